/*
 * Calls into Lua on behalf of C# delegates. Each method takes the environment lock and has
 * pcall_prepare set up the error handler and target function on the shared Lua stack. It then
 * pushes its parameters left to right, invokes PCall with the argument and result counts, and cuts
 * the stack back to just below the handler slot. All methods share luaEnv's raw state, translator
 * and lock with errorFuncRef and luaReference from the base class, so calls on one environment run
 * one at a time. Objects go through the translator, Vector3 through its own push, and int, long,
 * bool and string through direct native pushes. Only __Gen_Delegate_Imp54 asks for a result, and
 * it reads that result before the reset.
 */
using System;
using System.Collections.Generic;
using XLua;
using XLua.LuaDLL;

namespace XLua
{
    /// <summary>
    /// The bridge methods GetDelegateByType names between the first part (0-47) and the second
    /// (198 on), in the first part's form: one method a delegate signature, pushing its arguments
    /// in order and reading back its result.
    /// </summary>
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Hands a RespDamageAwardInfo to the Lua function this bridge refers to and returns
        /// nothing. Its body is the template every one-object method below follows, so the step
        /// notes here apply to them too.
        /// </summary>
        public void __Gen_Delegate_Imp48(WorldBoss.RespDamageAwardInfo p0)
        {
            // Holding luaEnv.luaEnvLock for the whole call stops another thread on the same
            // environment from pushing onto or trimming this Lua stack between the prepare, the
            // pushes and the reset. The lock statement releases it on any exit, including an
            // exception from PCall, though in that case the settop below does not run.
            lock (luaEnv.luaEnvLock)
            {
                // rawL is the native Lua state shared by every bridge in the environment. Every
                // push, the call and the reset below must go to this same pointer.
                System.IntPtr L = luaEnv.rawL;
                // pcall_prepare receives the error handler reference and this bridge's function
                // reference and returns errFunc, the stack index the rest of the method measures
                // from. The first result is read at errFunc + 1, and the reset goes to errFunc -
                // 1.
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The translator converts C# objects into Lua values for this environment. It
                    // is read from luaEnv on each call, after pcall_prepare and before the first
                    // push.
                    ObjectTranslator translator = luaEnv.translator;
                    // Exactly one value has to land on the stack here, because PCall below is told
                    // the call has one argument.
                    translator.Push(L, p0);
                    
                    // The counts 1 and 0 give PCall the number of pushed arguments and the number
                    // of results wanted. The argument count must equal the number of pushes above,
                    // and with 0 results nothing is read back.
                    PCall(L, 1, 0, errFunc);
            
                // Setting the top to errFunc - 1 cuts the stack back to just below the handler
                // slot, discarding the handler and everything above it. Without this, each call
                // would leave slots behind on the shared stack.
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RespGetAward to Lua as the sole argument and discards any result, using the
        /// same lock, prepare, push, call and reset order as __Gen_Delegate_Imp48.
        /// </summary>
        public void __Gen_Delegate_Imp49(WorldBoss.RespGetAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    // One argument and 0 results, so whatever the Lua function returns is never
                    // read by this method.
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RespBattleReport as one translator-pushed argument. The errFunc index from
        /// pcall_prepare bounds both the call and the final reset.
        /// </summary>
        public void __Gen_Delegate_Imp50(WorldBoss.RespBattleReport p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Delivers a RespBattleInfo to the Lua callee. The settop has to stay after PCall, because
        /// trimming to errFunc - 1 any earlier would remove the prepared function and its argument
        /// before they are used.
        /// </summary>
        public void __Gen_Delegate_Imp51(WorldBoss.RespBattleInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RespRedDot argument and no results. Like its neighbours, it holds the environment
        /// lock across every stack operation.
        /// </summary>
        public void __Gen_Delegate_Imp52(WorldBoss.RespRedDot p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Pushes a TabButton object through the translator as the only argument to the Lua
        /// function.
        /// </summary>
        public void __Gen_Delegate_Imp53(jalvonia.game.common.ui.tabButton.TabButton p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// The one bridge in this file with a return value: it hands an int to Lua and converts the
        /// first Lua result into a bool for the C# caller.
        /// </summary>
        public bool __Gen_Delegate_Imp54(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The int goes straight onto the stack with xlua_pushinteger, so this method
                    // never fetches the translator.
                    LuaDLL.Lua.xlua_pushinteger(L, p0);
                    
                    // The result count of 1 matches the single read at errFunc + 1 below. Under
                    // Lua's call rules, a fixed count of one pads a missing return with nil and
                    // drops any extra returns.
                    PCall(L, 1, 1, errFunc);
                    
                    
                    // The value is read at errFunc + 1, just above the handler, and before the
                    // reset. lua_toboolean gives false only for nil and false, so a Lua return of
                    // 0 or an empty table comes back as true, and a function that returns nothing
                    // gives false.
                    bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                // The stack is cut back only after the value has been copied into __gen_ret.
                // Trimming first would leave errFunc + 1 referring to a discarded slot.
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                // Returns from inside the lock, after the stack has already been trimmed, so no
                // other thread sees the intermediate stack state.
                return __gen_ret;
            }
        }
        
        /// <summary>
        /// Sends an AvgRole object to the Lua function as its single argument and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp55(game.modules.avg.AvgRole p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes one ItemData through the translator, which decides how the object appears on the
        /// Lua side.
        /// </summary>
        public void __Gen_Delegate_Imp56(game.common.info.data.ItemData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Takes a list, an item and a variable tail of extra values, and pushes them in that
        /// order. Lua sees the list first, the item second and the extras after that.
        /// </summary>
        public void __Gen_Delegate_Imp57(System.Collections.Generic.List<game.common.info.data.ItemData> p0, game.common.info.data.ItemData p1, params object[] p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The whole list goes through one translator push, so it occupies a single Lua
                    // argument rather than one per element.
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    // A params array can itself be null when a caller passes null explicitly. This
                    // check turns that case into zero extra arguments instead of a
                    // NullReferenceException on p2.Length.
                    if (p2 != null)
                    {
                        // Extras are pushed in array order, so p2[0] becomes the third Lua
                        // argument and p2[1] the fourth.
                        for (int __gen_i = 0; __gen_i < p2.Length; ++__gen_i)
                        {
                            // PushAny takes each element as a plain object, so values of different
                            // types can share the same params array.
                            translator.PushAny(L, p2[__gen_i]);
                        }
                    }
                    
                    // The argument count must equal the pushes above. With p2 holding three values
                    // it is 2 + 3 = 5, and with p2 null or empty it is just 2.
                    PCall(L, 2 + (p2 == null ? 0 : p2.Length), 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Pairs a native int with a BuffData object. The int is pushed directly and the object
        /// through the translator, in the declared order.
        /// </summary>
        public void __Gen_Delegate_Imp58(int p0, game.data.BuffData p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    LuaDLL.Lua.xlua_pushinteger(L, p0);
                    translator.Push(L, p1);
                    
                    // Two pushes precede this call, so PCall gets 2 arguments and 0 results.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a HeroCultivateListWYBQCell and its HeroData as two translator-pushed arguments,
        /// with the cell first.
        /// </summary>
        public void __Gen_Delegate_Imp59(game.modules.bianqiang.HeroCultivateListWYBQCell p0, game.data.HeroData p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// The long goes through lua_pushint64 instead of the int push. It is never narrowed to int
        /// here, so a value such as 5,000,000,000 is handed over as is rather than cut to 32 bits.
        /// </summary>
        public void __Gen_Delegate_Imp60(long p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    LuaDLL.Lua.lua_pushint64(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Single CommonDialogStory argument, pushed through the translator, with no result read.
        /// </summary>
        public void __Gen_Delegate_Imp61(game.modules.commonStory.CommonDialogStory p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Same single-argument shape, this time for a CommonSelectStory.
        /// </summary>
        public void __Gen_Delegate_Imp62(game.modules.commonStory.CommonSelectStory p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Pushes a UIEquipItem as the only argument to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp63(game.modules.equip.UIEquipItem p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// A HeroData on its own, pushed through the translator. Compare __Gen_Delegate_Imp59,
        /// where HeroData is the second argument.
        /// </summary>
        public void __Gen_Delegate_Imp64(game.data.HeroData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes an EquipData object to Lua and ignores any return values.
        /// </summary>
        public void __Gen_Delegate_Imp65(game.modules.equip.EquipData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Two primitives, a bool and then an int, both pushed natively. No translator is fetched
        /// because neither parameter is an object.
        /// </summary>
        public void __Gen_Delegate_Imp66(bool p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // lua_pushboolean turns the C# bool into a Lua boolean, so a false p0 arrives
                    // in Lua as false rather than nil.
                    LuaDLL.Lua.lua_pushboolean(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// The parameter is typed object, so PushAny is used. The static type gives no hint about
        /// which conversion applies.
        /// </summary>
        public void __Gen_Delegate_Imp67(object p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.PushAny(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a LoginHeroController to the Lua function as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp68(game.modules.gamelogin.LoginHeroController p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a UIHeadIconData object: one argument, with no result kept.
        /// </summary>
        public void __Gen_Delegate_Imp69(game.modules.gamemain.settingsinfo.userinfo.UIHeadIconData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Starts a long run of bridges that each pass a single MsgPb response object. Every
        /// distinct parameter type needs its own method, so the bodies repeat and only the
        /// signature changes.
        /// </summary>
        public void __Gen_Delegate_Imp70(MsgPb.RetConsortiaInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Delivers a RetConsortiaList to Lua as the single argument and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp71(MsgPb.RetConsortiaList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaSearch goes through translator.Push, and the lock is held until after the
        /// stack reset.
        /// </summary>
        public void __Gen_Delegate_Imp72(MsgPb.RetConsortiaSearch p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaRank argument. errFunc from pcall_prepare anchors both the call and the
        /// trim.
        /// </summary>
        public void __Gen_Delegate_Imp73(MsgPb.RetConsortiaRank p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaCreate. Nothing is returned to the C# caller.
        /// </summary>
        public void __Gen_Delegate_Imp74(MsgPb.RetConsortiaCreate p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaDissolve is the lone argument, pushed after the handler and function have
        /// been set up.
        /// </summary>
        public void __Gen_Delegate_Imp75(MsgPb.RetConsortiaDissolve p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaChangeName object. There is one push, so PCall gets an argument
        /// count of 1.
        /// </summary>
        public void __Gen_Delegate_Imp76(MsgPb.RetConsortiaChangeName p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaChangeIcon to Lua and discards any results.
        /// </summary>
        public void __Gen_Delegate_Imp77(MsgPb.RetConsortiaChangeIcon p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends RetConsortiaIconList as one translator-pushed value, not one value per entry.
        /// </summary>
        public void __Gen_Delegate_Imp78(MsgPb.RetConsortiaIconList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaIconBuy is the single argument, and the stack is trimmed below errFunc
        /// afterwards.
        /// </summary>
        public void __Gen_Delegate_Imp79(MsgPb.RetConsortiaIconBuy p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaChangeNotice to the Lua function with no return.
        /// </summary>
        public void __Gen_Delegate_Imp80(MsgPb.RetConsortiaChangeNotice p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaReadNotice argument and no results.
        /// </summary>
        public void __Gen_Delegate_Imp81(MsgPb.RetConsortiaReadNotice p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaRecruit while holding the environment lock.
        /// </summary>
        public void __Gen_Delegate_Imp82(MsgPb.RetConsortiaRecruit p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaChangeIntroduce is the single argument, pushed through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp83(MsgPb.RetConsortiaChangeIntroduce p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaLogger object using the same single-push call shape.
        /// </summary>
        public void __Gen_Delegate_Imp84(MsgPb.RetConsortiaLogger p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaMemberList is passed as one value and is not expanded into its members.
        /// </summary>
        public void __Gen_Delegate_Imp85(MsgPb.RetConsortiaMemberList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaApplyList argument, with results ignored.
        /// </summary>
        public void __Gen_Delegate_Imp86(MsgPb.RetConsortiaApplyList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaApply to Lua as its only argument.
        /// </summary>
        public void __Gen_Delegate_Imp87(MsgPb.RetConsortiaApply p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaApplyCancel is the sole argument, and the call keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp88(MsgPb.RetConsortiaApplyCancel p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetConsortiaApplyClear: one argument, zero results.
        /// </summary>
        public void __Gen_Delegate_Imp89(MsgPb.RetConsortiaApplyClear p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaApplyLevel through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp90(MsgPb.RetConsortiaApplyLevel p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaAccept as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp91(MsgPb.RetConsortiaAccept p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaLeave argument and no return value.
        /// </summary>
        public void __Gen_Delegate_Imp92(MsgPb.RetConsortiaLeave p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaContribute while the lock is held.
        /// </summary>
        public void __Gen_Delegate_Imp93(MsgPb.RetConsortiaContribute p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaContributeAward is the lone Lua argument.
        /// </summary>
        public void __Gen_Delegate_Imp94(MsgPb.RetConsortiaContributeAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaChangePosition to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp95(MsgPb.RetConsortiaChangePosition p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaImpeachment, sent with one translator push.
        /// </summary>
        public void __Gen_Delegate_Imp96(MsgPb.RetConsortiaImpeachment p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends RetConsortiaImpeachmentVote as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp97(MsgPb.RetConsortiaImpeachmentVote p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaFastJoin and keeps no results.
        /// </summary>
        public void __Gen_Delegate_Imp98(MsgPb.RetConsortiaFastJoin p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaTrainInfo object to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp99(MsgPb.RetConsortiaTrainInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaTrainSkill is the only argument, with 0 results requested.
        /// </summary>
        public void __Gen_Delegate_Imp100(MsgPb.RetConsortiaTrainSkill p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaTrainJoin under the environment lock.
        /// </summary>
        public void __Gen_Delegate_Imp101(MsgPb.RetConsortiaTrainJoin p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaTrainPositionUnlock as one value.
        /// </summary>
        public void __Gen_Delegate_Imp102(MsgPb.RetConsortiaTrainPositionUnlock p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaTrainAccelerateList is pushed whole as a single argument.
        /// </summary>
        public void __Gen_Delegate_Imp103(MsgPb.RetConsortiaTrainAccelerateList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaTrainAccelerate. The reset at the end trims everything from errFunc
        /// upward.
        /// </summary>
        public void __Gen_Delegate_Imp104(MsgPb.RetConsortiaTrainAccelerate p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaTreasureInfo to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp105(MsgPb.RetConsortiaTreasureInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaTreasureStart argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp106(MsgPb.RetConsortiaTreasureStart p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaTreasureEnd through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp107(MsgPb.RetConsortiaTreasureEnd p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaTreasureBattle is the sole argument.
        /// </summary>
        public void __Gen_Delegate_Imp108(MsgPb.RetConsortiaTreasureBattle p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaNoticeAndIntroduce as one value, even though it covers two kinds of
        /// content.
        /// </summary>
        public void __Gen_Delegate_Imp109(MsgPb.RetConsortiaNoticeAndIntroduce p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards RetConsortiaLotteryInfo with no result read back.
        /// </summary>
        public void __Gen_Delegate_Imp110(MsgPb.RetConsortiaLotteryInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaLotteryTry argument.
        /// </summary>
        public void __Gen_Delegate_Imp111(MsgPb.RetConsortiaLotteryTry p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends RetConsortiaLotteryAutoTry to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp112(MsgPb.RetConsortiaLotteryAutoTry p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaLotteryAward is the lone argument.
        /// </summary>
        public void __Gen_Delegate_Imp113(MsgPb.RetConsortiaLotteryAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaLotteryRank, pushed through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp114(MsgPb.RetConsortiaLotteryRank p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaBattleJoin under the lock.
        /// </summary>
        public void __Gen_Delegate_Imp115(MsgPb.RetConsortiaBattleJoin p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaBattleMemberList is passed whole as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp116(MsgPb.RetConsortiaBattleMemberList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends RetConsortiaBattleMemberReset with zero results requested.
        /// </summary>
        public void __Gen_Delegate_Imp117(MsgPb.RetConsortiaBattleMemberReset p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaBattleInfo argument.
        /// </summary>
        public void __Gen_Delegate_Imp118(MsgPb.RetConsortiaBattleInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetConsortiaBattleChangePosition to the Lua callee.
        /// </summary>
        public void __Gen_Delegate_Imp119(MsgPb.RetConsortiaBattleChangePosition p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaBattleReportList is the single argument. The same type also appears inside
        /// the delegate parameter of __Gen_Delegate_Imp141.
        /// </summary>
        public void __Gen_Delegate_Imp120(MsgPb.RetConsortiaBattleReportList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaExchangeList object.
        /// </summary>
        public void __Gen_Delegate_Imp121(MsgPb.RetConsortiaExchangeList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaExchangeGet, sent with one translator push.
        /// </summary>
        public void __Gen_Delegate_Imp122(MsgPb.RetConsortiaExchangeGet p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaExchangeSend as the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp123(MsgPb.RetConsortiaExchangeSend p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetConsortiaBossMissionInfo and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp124(MsgPb.RetConsortiaBossMissionInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaBossMissionDetail argument.
        /// </summary>
        public void __Gen_Delegate_Imp125(MsgPb.RetConsortiaBossMissionDetail p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaBossMissionAward to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp126(MsgPb.RetConsortiaBossMissionAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaBossMemberHurtList is pushed as one value.
        /// </summary>
        public void __Gen_Delegate_Imp127(MsgPb.RetConsortiaBossMemberHurtList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaBossMemberJoinProcessList as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp128(MsgPb.RetConsortiaBossMemberJoinProcessList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetConsortiaBossPassRankList under the lock.
        /// </summary>
        public void __Gen_Delegate_Imp129(MsgPb.RetConsortiaBossPassRankList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaBossHurtAwardList argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp130(MsgPb.RetConsortiaBossHurtAwardList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaBossBattleResult object.
        /// </summary>
        public void __Gen_Delegate_Imp131(MsgPb.RetConsortiaBossBattleResult p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaBossManualBattleStart is the lone argument.
        /// </summary>
        public void __Gen_Delegate_Imp132(MsgPb.RetConsortiaBossManualBattleStart p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetConsortiaPositionAward through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp133(MsgPb.RetConsortiaPositionAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetConsortiaBattleList as one value.
        /// </summary>
        public void __Gen_Delegate_Imp134(MsgPb.RetConsortiaBattleList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetConsortiaHongbaoInfo argument.
        /// </summary>
        public void __Gen_Delegate_Imp135(MsgPb.RetConsortiaHongbaoInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetConsortiaSendHongbao with no results kept.
        /// </summary>
        public void __Gen_Delegate_Imp136(MsgPb.RetConsortiaSendHongbao p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetConsortiaGrabHongbao is the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp137(MsgPb.RetConsortiaGrabHongbao p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetRankListConsortiaHongbaoSendList to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp138(MsgPb.RetRankListConsortiaHongbaoSendList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetRankListConsortiaHongbaoGrabList as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp139(MsgPb.RetRankListConsortiaHongbaoGrabList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetRankListConsortiaHongbaoList argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp140(MsgPb.RetRankListConsortiaHongbaoList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// The argument is itself a C# delegate, an Action taking a RetConsortiaBattleReportList.
        /// The translator pushes the delegate object as the single argument, the same way it pushes
        /// any other object.
        /// </summary>
        public void __Gen_Delegate_Imp141(System.Action<MsgPb.RetConsortiaBattleReportList> p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a formationitem object as the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp142(MsgPb.formationitem p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes an EGuildFuncType through translator.Push rather than the native integer push
        /// used for int parameters.
        /// </summary>
        public void __Gen_Delegate_Imp143(game.modules.guild.EGuildFuncType p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One ApplyMBRData argument, pushed through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp144(game.modules.guild.ApplyMBRData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Three arguments in order: the widget, its ApplyMBRData and a bool. The bool is pushed
        /// natively, and PCall is told 3.
        /// </summary>
        public void __Gen_Delegate_Imp145(game.modules.guild.guildInfo.WidgetSingleApplyMBRInfo p0, game.modules.guild.ApplyMBRData p1, bool p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    LuaDLL.Lua.lua_pushboolean(L, p2);
                    
                    PCall(L, 3, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a GuildMBRData object to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp146(game.modules.guild.GuildMBRData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes one GuildData and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp147(game.modules.guild.GuildData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// A string and a bool, both pushed natively with no translator. The string goes through
        /// lua_pushstring.
        /// </summary>
        public void __Gen_Delegate_Imp148(string p0, bool p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    LuaDLL.Lua.lua_pushboolean(L, p1);
                    
                    // Two native pushes precede this call, so the argument count is 2.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// A HongbaoInfo followed by a RedPacketType, both through the translator, so the Lua
        /// function receives two arguments.
        /// </summary>
        public void __Gen_Delegate_Imp149(MsgPb.HongbaoInfo p0, game.modules.guild.RedPacketType p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a TrainHeroData as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp150(game.modules.guild.guildTrainingCenter.TrainHeroData p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a ConsortiaTreasureInfo object, pushed whole as one value.
        /// </summary>
        public void __Gen_Delegate_Imp151(MsgPb.ConsortiaTreasureInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One GeneObj argument through the translator, with no return.
        /// </summary>
        public void __Gen_Delegate_Imp152(GeneObj p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards an Itemstone to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp153(MsgPb.Itemstone p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a HeroXingYunStoneSlotView as the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp154(game.modules.hero.HeroXingYunStoneSlotView p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetLadderField and keeps no result.
        /// </summary>
        public void __Gen_Delegate_Imp155(MsgPb.RetLadderField p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetLadderFormat argument.
        /// </summary>
        public void __Gen_Delegate_Imp156(MsgPb.RetLadderFormat p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetLadderFormatDetail object under the lock.
        /// </summary>
        public void __Gen_Delegate_Imp157(MsgPb.RetLadderFormatDetail p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetLadderSignUp is the lone argument.
        /// </summary>
        public void __Gen_Delegate_Imp158(MsgPb.RetLadderSignUp p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetLadderChangeFormatSort through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp159(MsgPb.RetLadderChangeFormatSort p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetLadderSignUpCount as one value.
        /// </summary>
        public void __Gen_Delegate_Imp160(MsgPb.RetLadderSignUpCount p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetLadderBetList is pushed whole as a single argument.
        /// </summary>
        public void __Gen_Delegate_Imp161(MsgPb.RetLadderBetList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetLadderBet argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp162(MsgPb.RetLadderBet p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetLadderBattleLog to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp163(MsgPb.RetLadderBattleLog p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends RetLadderMyRace as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp164(MsgPb.RetLadderMyRace p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetLadderTimeConfig object.
        /// </summary>
        public void __Gen_Delegate_Imp165(MsgPb.RetLadderTimeConfig p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetLadderReview argument, with 0 results requested.
        /// </summary>
        public void __Gen_Delegate_Imp166(MsgPb.RetLadderReview p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetLadderReviewSelfBtInfo.
        /// </summary>
        public void __Gen_Delegate_Imp167(MsgPb.RetLadderReviewSelfBtInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetLadderGetAward is the only argument.
        /// </summary>
        public void __Gen_Delegate_Imp168(MsgPb.RetLadderGetAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetLadderBattleReplay through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp169(MsgPb.RetLadderBattleReplay p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetLadderBuffDisplay to the Lua callee.
        /// </summary>
        public void __Gen_Delegate_Imp170(MsgPb.RetLadderBuffDisplay p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetLadderTopThree argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp171(MsgPb.RetLadderTopThree p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Two GameObjects, pushed p0 then p1, so the Lua function's first parameter receives p0.
        /// </summary>
        public void __Gen_Delegate_Imp172(UnityEngine.GameObject p0, UnityEngine.GameObject p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    
                    // Two pushes above, so the argument count is 2.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a Ret2048Info as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp173(MsgPb.Ret2048Info p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// A whole List&lt;FightTeamScourProperty&gt; travels as one translator push and so counts
        /// as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp174(System.Collections.Generic.List<MsgPb.FightTeamScourProperty> p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetArrowAction to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp175(MsgPb.RetArrowAction p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetArrowEnd argument and no result.
        /// </summary>
        public void __Gen_Delegate_Imp176(MsgPb.RetArrowEnd p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetArrowSupply through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp177(MsgPb.RetArrowSupply p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetArrowSend is the lone argument.
        /// </summary>
        public void __Gen_Delegate_Imp178(MsgPb.RetArrowSend p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetArrowRank object.
        /// </summary>
        public void __Gen_Delegate_Imp179(MsgPb.RetArrowRank p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes RetArrowSendStar as one value.
        /// </summary>
        public void __Gen_Delegate_Imp180(MsgPb.RetArrowSendStar p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetArrowRecv argument, with results ignored.
        /// </summary>
        public void __Gen_Delegate_Imp181(MsgPb.RetArrowRecv p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a RetArrowSendRandom to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp182(MsgPb.RetArrowSendRandom p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetArrowBuy is the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp183(MsgPb.RetArrowBuy p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Mixes a GameObject, an ArrowBullet and a Vector3. The vector goes through
        /// PushUnityEngineVector3, a push specific to that struct type, while the other two use the
        /// general Push.
        /// </summary>
        public void __Gen_Delegate_Imp184(UnityEngine.GameObject p0, game.modules.operateActivity.OAArrow.ArrowBullet p1, UnityEngine.Vector3 p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    translator.PushUnityEngineVector3(L, p2);
                    
                    // Three pushes above, so 3 arguments and no results.
                    PCall(L, 3, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes an ArrowBullet on its own as one argument.
        /// </summary>
        public void __Gen_Delegate_Imp185(game.modules.operateActivity.OAArrow.ArrowBullet p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards an ArrowMonster object to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp186(game.modules.operateActivity.OAArrow.ArrowMonster p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetBeachLifeGetDice argument.
        /// </summary>
        public void __Gen_Delegate_Imp187(MsgPb.RetBeachLifeGetDice p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends an OAChampionPunchTipsModel as the single argument.
        /// </summary>
        public void __Gen_Delegate_Imp188(game.modules.operateactivity.oachampionpunch.OAChampionPunchTipsModel p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes an EnemyModelInfo through the translator.
        /// </summary>
        public void __Gen_Delegate_Imp189(game.modules.operateactivity.oachampionpunch.EnemyModelInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetRankListCkList is the lone argument.
        /// </summary>
        public void __Gen_Delegate_Imp190(MsgPb.RetRankListCkList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetptInfo with no result kept.
        /// </summary>
        public void __Gen_Delegate_Imp191(MsgPb.RetptInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetBuyPt argument.
        /// </summary>
        public void __Gen_Delegate_Imp192(MsgPb.RetBuyPt p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Sends a SyncWorkdayWelfareList to Lua.
        /// </summary>
        public void __Gen_Delegate_Imp193(MsgPb.SyncWorkdayWelfareList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Passes a RetStarStoneInfo object.
        /// </summary>
        public void __Gen_Delegate_Imp194(MsgPb.RetStarStoneInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// One RetStarStoneAttack argument and no return.
        /// </summary>
        public void __Gen_Delegate_Imp195(MsgPb.RetStarStoneAttack p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// Forwards a RetStarStoneAvenge under the lock.
        /// </summary>
        public void __Gen_Delegate_Imp196(MsgPb.RetStarStoneAvenge p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        /// <summary>
        /// RetStarStoneAttackListRefresh is the single argument. This is the last bridge in the
        /// file and has the same prepare, push, call and reset shape as the rest.
        /// </summary>
        public void __Gen_Delegate_Imp197(MsgPb.RetStarStoneAttackListRefresh p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                // Trims the stack to below errFunc once more, inside the lock.
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
    }
}
