/*
 * Lets C# code call a single referenced Lua function through typed entry points, one per delegate
 * signature. Each method takes the environment's lock, has pcall_prepare put an error handler on
 * the raw Lua stack and return its index, pushes the C# arguments in parameter order, and runs
 * PCall with fixed argument and result counts. Any results sitting just above the handler are then
 * converted back to C#, and the stack is cut to one slot below the handler. Every method follows
 * this same sequence; they differ only in how each argument is pushed and how each result is read.
 */
using System;
using System.Collections.Generic;
using XLua;
using XLua.LuaDLL;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Holds no entries as declared, so indexing it before something assigns a new array throws
        /// IndexOutOfRangeException; being static, it is shared by every bridge instance.
        /// </summary>
        internal static DelegateBridge[] DelegateBridgeList = new DelegateBridge[] {};
        
        /// <summary>
        /// Starts as false and is then set to true by the static constructor; because the class
        /// declares an explicit static constructor, that constructor runs before any static member
        /// is first read, so a read of this flag sees true unless code later sets it back.
        /// </summary>
        public static bool Gen_Flag = false;
        
        int _oldTop;
        Stack<int> _stack = new Stack<int>();

        /// <summary>
        /// Adds no state of its own; all the work is done by the base constructor with the same two
        /// arguments.
        /// </summary>
        public DelegateBridge(int reference, LuaEnv luaenv)
            : base(reference, luaenv)
        {
        }

        /// <summary>
        /// Runs once, before the first use of the type, so the flag above is already true by the
        /// time any caller can look at it.
        /// </summary>
        static DelegateBridge()
        {
            Gen_Flag = true;
        }

        public void __Gen_Delegate_Imp0()
        {
            // The whole exchange runs under the environment lock because the Lua state has one
            // stack, and pushes from two threads at once would interleave their arguments and
            // results.
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                // pcall_prepare returns the stack index of the error handler it placed, with the
                // function to call directly above it; after the call, results take over that
                // function's slot, which is why methods with results read from errFunc + 1.
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // No arguments and no results, so the Lua function is run only for its
                    // effects.
                    PCall(L, 0, 0, errFunc);
            
                // Setting the top to errFunc - 1 drops the handler and everything above it,
                // returning the stack to its height before pcall_prepare; without this, each call
                // would leave at least the handler behind and the stack would keep growing.
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp1(MsgPb.ResponseShopItemList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // Message objects have no primitive Lua form, so they go through the
                    // environment's ObjectTranslator, which decides how a C# object is represented
                    // on the Lua side.
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    // One argument and zero results; whatever the Lua function returns is dropped
                    // by the call itself because nresults is 0.
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp2(int p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // An int is pushed as a Lua integer with xLua's own push, so the value arrives
                    // unchanged.
                    LuaDLL.Lua.xlua_pushinteger(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp3(ulong p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // A ulong has no implicit conversion to int, so it needs this dedicated
                    // unsigned 64-bit push rather than the integer push used for int.
                    LuaDLL.Lua.lua_pushuint64(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp4(game.modules.chat.ChatMessagePrivateTabBtnItem p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The chat tab item is an ordinary C# object, so it is handed over through the
                    // translator like the message types.
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    // Zero results requested, so only the handler remains to be removed
                    // afterwards.
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public char __Gen_Delegate_Imp5(string p0, int p1, char p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // Arguments are pushed in parameter order, which is the order the Lua function
                    // receives them: string first, then the two integers.
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    // The char converts implicitly to its UTF-16 code and is pushed as an integer,
                    // so 'A' reaches Lua as 65.
                    LuaDLL.Lua.xlua_pushinteger(L, p2);
                    
                    // Three arguments and one result; Lua pads a missing return value with nil, so
                    // exactly one value sits at errFunc + 1 afterwards.
                    PCall(L, 3, 1, errFunc);
                    
                    
                    // The integer result is cast back to char; in an unchecked context only the
                    // low 16 bits are kept, so 66 gives 'B' and 65601 gives 'A' because 65601 -
                    // 65536 = 65.
                    char __gen_ret = (char)LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                // The result is copied into a local first because this settop discards the slot it
                // was read from.
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp6(bool p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // A C# bool maps directly onto a Lua boolean.
                    LuaDLL.Lua.lua_pushboolean(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public int __Gen_Delegate_Imp7(System.IntPtr p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The IntPtr is pushed as light userdata, so Lua holds only the raw pointer
                    // value and no C# object is attached to it.
                    LuaDLL.Lua.lua_pushlightuserdata(L, p0);
                    
                    // One argument and one result; the result slot is the one the function
                    // occupied before the call.
                    PCall(L, 1, 1, errFunc);
                    
                    
                    // Read as an integer while it is still on the stack; the settop below removes
                    // it.
                    int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public bool __Gen_Delegate_Imp8(System.IntPtr p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // Pointer first, then the integer, matching the parameter order the Lua
                    // function sees.
                    LuaDLL.Lua.lua_pushlightuserdata(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    
                    PCall(L, 2, 1, errFunc);
                    
                    
                    // lua_toboolean follows Lua truthiness: only nil and false give false, so a
                    // Lua function returning 0 or an empty string makes this method return true.
                    bool __gen_ret = LuaDLL.Lua.lua_toboolean(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public object __Gen_Delegate_Imp9(System.IntPtr p0, int p1, object p2)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The translator is only needed here for the object argument and the object
                    // result; the pointer and the int use direct pushes.
                    ObjectTranslator translator = luaEnv.translator;
                    LuaDLL.Lua.lua_pushlightuserdata(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    // PushAny picks a push based on the value's runtime type, since the static
                    // type object gives no guidance.
                    translator.PushAny(L, p2);
                    
                    PCall(L, 3, 1, errFunc);
                    
                    
                    // The result is requested as object, the widest target type, so no conversion
                    // to a narrower C# type is asked for.
                    object __gen_ret = translator.GetObject(L, errFunc + 1, typeof(object));
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public byte[] __Gen_Delegate_Imp10(ref string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The ref string's incoming value is the only argument.
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    
                    // Two results are requested: the first becomes the byte[] return value and the
                    // second is written back into the ref parameter.
                    PCall(L, 1, 2, errFunc);
                    
                    // p0 is overwritten with the second Lua result at errFunc + 2; for example, a
                    // Lua function that returns the values data and "x" leaves p0 equal to "x".
                    p0 = LuaDLL.Lua.lua_tostring(L, errFunc + 2);
                    // Both results are read before the settop below, since those stack slots are
                    // gone once the top is cut back.
                    byte[] __gen_ret = LuaDLL.Lua.lua_tobytes(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp11(float p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The float widens implicitly to a double Lua number without losing precision,
                    // so 0.1f arrives as 0.100000001490116..., its exact float value, not 0.1.
                    LuaDLL.Lua.lua_pushnumber(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp12(string p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    
                    // Two arguments and zero results; the string is pushed below the integer, so
                    // Lua sees the string as its first parameter.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp13(game.common.effect.EffectUnit p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The effect unit goes through the translator because it is a C# object, not a
                    // Lua primitive.
                    ObjectTranslator translator = luaEnv.translator;
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp14(MsgPb.RetAchievementList p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The achievement list response is pushed as a C# object; no fields are copied
                    // out of it here.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp15(MsgPb.RetAchievementGetAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Same single-object shape as the other message handlers: one translator push,
                    // zero results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp16(MsgPb.RetNotUpdate p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The message object is the only argument; the handler is cleaned up after the
                    // call.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp17(MsgPb.retMissAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Pushed through the translator, then called with one argument and no expected
                    // results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp18(System.Collections.Generic.List<MsgPb.ChatInfo> p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The generic list is handed over as a single C# object through the
                    // translator, not unpacked into separate Lua values.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp19(System.Collections.Generic.List<MsgPb.formationitem> p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // As with the chat list, the whole List is one argument, so Lua receives a
                    // single value for it.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public int __Gen_Delegate_Imp20(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // Both ints are pushed as Lua integers in parameter order.
                    LuaDLL.Lua.xlua_pushinteger(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    
                    // Two arguments and one result, read back as an integer from the slot just
                    // above the handler.
                    PCall(L, 2, 1, errFunc);
                    
                    
                    // Captured in a local before the stack is cut back, since the settop discards
                    // this slot.
                    int __gen_ret = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc-1);
                return __gen_ret;
            }
        }
        
        public void __Gen_Delegate_Imp21(MsgPb.RetDynamicActivity p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The activity response object goes through the translator; one argument, zero
                    // results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp22(MsgPb.RetDynamicActivityGetAward p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Pushed as a C# object through the translator, like every message type in
                    // this class.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp23(MsgPb.RetDayChargeGet p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // One translator push and a call that discards any Lua return values.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp24(uint p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // A uint has no implicit conversion to int, so it uses its own unsigned push;
                    // a value such as 4000000000 would not fit in an int.
                    LuaDLL.Lua.xlua_pushuint(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp25(UIAcquireGoodsModel p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The model is a C# object, so the translator decides its Lua representation.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp26(byte[] p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The byte array goes through the lua_pushstring overload that takes bytes, so
                    // Lua receives it as a string value, not as a C# object.
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp27(byte[] p0, System.Action<byte[]> p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The bytes become a Lua string, while the Action below is pushed through the
                    // translator as a C# object.
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    translator.Push(L, p1);
                    
                    // Two arguments, bytes first and the Action second, with zero results.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp28(UnityEngine.GameObject p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The GameObject is pushed through the translator as a C# object; one
                    // argument, no results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp29(game.modules.gamemain.UIRole p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The role object is passed as the single argument through the translator.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp30(System.DateTime p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // DateTime is a struct, but it has no Lua primitive form, so it still goes
                    // through the translator like the reference types.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp31(System.Collections.Generic.List<int> p0, int p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The list is pushed as one C# object through the translator, and the int
                    // after it as a Lua integer, giving Lua two arguments in parameter order.
                    translator.Push(L, p0);
                    LuaDLL.Lua.xlua_pushinteger(L, p1);
                    
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp32(AssemblyCSharp.UIRuleModel p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The rule model is pushed through the translator; the call expects nothing
                    // back.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp33(MsgPb.RetBt p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Single message argument, zero results, then the stack is cut back below the
                    // handler.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp34(bool p0, float p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The bool maps to a Lua boolean and the float widens to a double Lua number,
                    // pushed in parameter order.
                    LuaDLL.Lua.lua_pushboolean(L, p0);
                    LuaDLL.Lua.lua_pushnumber(L, p1);
                    
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp35(game.modules.DailyActivity.DailyDriftEvaluation p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The evaluation object is passed through the translator as the only argument.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp36(game.modules.DailyActivity.DailyDriftQTEAnim p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Pushed through the translator; any Lua return value is discarded because
                    // nresults is 0.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp37(game.modules.DailyActivity.DailyDriftQTEView p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The view object is the only argument; cleanup still removes the handler even
                    // though there are no results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp38(game.modules.DailyActivity.QTEData p0, System.Action<bool, float> p1)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The data object and the Action are both pushed through the translator, data
                    // first, so Lua receives them in parameter order.
                    translator.Push(L, p0);
                    translator.Push(L, p1);
                    
                    // Two arguments and zero results, so nothing is read back before the settop.
                    PCall(L, 2, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp39(MsgPb.RetChka p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The message object is pushed through the translator as the only argument.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp40(MsgPb.RetCliBox p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // One translator push and a call expecting no results.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp41(string p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    // The string becomes a Lua string; one argument, no results.
                    LuaDLL.Lua.lua_pushstring(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp42(WorldBoss.RespInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The boss info response goes through the translator as a single C# object.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp43(WorldBoss.RespBattle p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Single object argument pushed through the translator, then a call that
                    // expects nothing back.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp44(WorldBoss.RespTrusteeship p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Same sequence as the other boss responses: one translator push, zero
                    // results, then the stack is cut back.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp45(WorldBoss.RespFlushCD p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The response object is the only argument passed to the Lua function.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp46(WorldBoss.RespHp p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // Pushed as a C# object through the translator; Lua return values are
                    // discarded.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
        public void __Gen_Delegate_Imp47(WorldBoss.RespRankInfo p0)
        {
            lock (luaEnv.luaEnvLock)
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                    ObjectTranslator translator = luaEnv.translator;
                    // The rank info response is the single argument; after the call, the settop
                    // below removes the handler as in every method here.
                    translator.Push(L, p0);
                    
                    PCall(L, 1, 0, errFunc);
            
                LuaDLL.Lua.lua_settop(L, errFunc-1);
            }
        }
        
    }
}
