/*
 * Routes calls made through C# delegate signatures to one Lua function held by the bridge. Each
 * method locks the Lua environment, prepares a protected call, and pushes its arguments in
 * declared order. It then calls the function and converts any result back into the C# return, out
 * or ref value. Every method shares luaEnv's raw state pointer, its translator, and the
 * errorFuncRef and luaReference pair, so the lock has to cover every stack step from preparation
 * to cleanup. The index returned by pcall_prepare anchors the stack layout: the first result sits
 * one slot above it, and resetting the top to one below it clears whatever the call left behind.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
                /// <summary>
                /// Sends a sender object and a LockContentedEventArgs to the Lua function and keeps
                /// no result.
                /// </summary>
                public void __Gen_Delegate_Imp245(System.Object p0, ProtoBuf.Meta.LockContentedEventArgs p1)
        {
            // Every method here locks the same luaEnvLock, so two threads calling bridge methods
            // cannot interleave pushes and pops on the one shared Lua stack.
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            // The returned index is the reference point for the rest of the method. It must be
            // taken before any argument is pushed, so the arguments land above it.
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            // The sender is declared as System.Object, so it goes through PushAny. The event-args
            // value has a concrete type and uses the typed Push overload.
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            // The argument count given to PCall must equal the number of pushes after
            // pcall_prepare, two here. The 0 asks for no results to be kept.
            PCall(L,2, 0, _gen_error);
            // Setting the top to _gen_error - 1 removes the slot at _gen_error and every slot
            // above it. For example, with _gen_error at 4 the top drops back to 3, so the stack
            // ends at the height it had before the call was prepared.
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Same sender-plus-event-args shape as the previous method, carrying a
                /// TypeFormatEventArgs instead.
                /// </summary>
                public void __Gen_Delegate_Imp246(System.Object p0, ProtoBuf.Meta.TypeFormatEventArgs p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Passes one int to the Lua function and turns its single result into a
                /// System.Type.
                /// </summary>
                public System.Type __Gen_Delegate_Imp247(int p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            // A primitive int is pushed directly with xlua_pushinteger rather than through the
            // translator.
            LuaAPI.xlua_pushinteger(L, p0);
            
            // One argument goes in and one result is requested. The result is then read from slot
            // _gen_error + 1.
            PCall(L,1, 1, _gen_error);
            
                                    // If GetObject returns an object that is not a Type, the
                                    // explicit cast throws InvalidCastException. A null reference
                                    // passes through the cast as null.
                                    System.Type __gen_ret = (System.Type)_translator.GetObject(L, _gen_error + 1, typeof(System.Type));
                // The result must be read before this reset, because lua_settop discards the slot
                // holding it.
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Both arguments are primitives pushed with LuaAPI calls, so this method never
                /// fetches the translator.
                /// </summary>
                public void __Gen_Delegate_Imp248(int p0, bool p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            LuaAPI.xlua_pushinteger(L, p0);
            // A C# bool becomes a Lua boolean, so p1 arrives in Lua as true or false, not as a
            // number.
            LuaAPI.lua_pushboolean(L, p1);
            
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Pushes a GameObject and its PointerEventData, both through typed Push overloads,
                /// and expects no result.
                /// </summary>
                public void __Gen_Delegate_Imp249(UnityEngine.GameObject p0, UnityEngine.EventSystems.PointerEventData p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Forwards a single ReqPveFormation message to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp250(MsgPb.ReqPveFormation p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The whole array goes through one Push call as a single Lua value, so the
                /// argument count stays 1 whatever the array length, including for an empty array.
                /// </summary>
                public void __Gen_Delegate_Imp251(game.modules.fashion.FashionData[] p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Forwards a single RetBorn message to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp252(MsgPb.RetBorn p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The System.Action is handed to Lua through the translator as an ordinary
                /// argument after the int.
                /// </summary>
                public void __Gen_Delegate_Imp253(int p0, System.Action p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Forwards one AvgView instance to Lua and discards any result.
                /// </summary>
                public void __Gen_Delegate_Imp254(game.modules.avg.AvgView p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Forwards one EmailAttachmentCell to Lua and discards any result.
                /// </summary>
                public void __Gen_Delegate_Imp255(game.modules.email.EmailAttachmentCell p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Asks the Lua function about a HeroData value and returns its answer as a bool.
                /// </summary>
                public bool __Gen_Delegate_Imp256(game.data.HeroData p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    // lua_toboolean follows Lua truthiness: only nil and false
                                    // give false. A Lua result of 0 or an empty string therefore
                                    // returns true, and a function that returns nothing leaves nil
                                    // here, which gives false.
                                    bool __gen_ret = LuaAPI.lua_toboolean(L, _gen_error + 1);
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Sends a string to Lua and converts the returned value into a Sprite.
                /// </summary>
                public UnityEngine.Sprite __Gen_Delegate_Imp257(string p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            // The translator is fetched even though the string argument uses lua_pushstring. It is
            // needed to convert the Sprite result.
            ObjectTranslator _translator = luaEnv.translator;
            
            LuaAPI.lua_pushstring(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    UnityEngine.Sprite __gen_ret = (UnityEngine.Sprite)_translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Sprite));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Forwards one WidgetOneListCards instance to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp258(game.modules.guild.guildLottery.WidgetOneListCards p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The string goes in with lua_pushstring and the nested enum value through the
                /// translator's typed Push.
                /// </summary>
                public void __Gen_Delegate_Imp259(string p0, game.modules.guild.guildNotice.GuildNoticeView.EChangeTextType p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            
            LuaAPI.lua_pushstring(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The callback is pushed as a single value, so Lua receives something it can hold
                /// or invoke later.
                /// </summary>
                public void __Gen_Delegate_Imp260(System.Action<MsgPb.RetConsortiaHongbaoInfo> p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Two ints, pushed in declared order, so p0 becomes the Lua function's first
                /// argument and p1 its second.
                /// </summary>
                public void __Gen_Delegate_Imp261(int p0, int p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            LuaAPI.xlua_pushinteger(L, p0);
            LuaAPI.xlua_pushinteger(L, p1);
            
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// An int followed by an Itemstone message. Only the message needs the translator.
                /// </summary>
                public void __Gen_Delegate_Imp262(int p0, MsgPb.Itemstone p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            LuaAPI.xlua_pushinteger(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// A bool is pushed first and then a BeachFestivalGuessCardItem. No result is kept.
                /// </summary>
                public void __Gen_Delegate_Imp263(bool p0, game.modules.operateactivity.oabeachfestival.BeachFestivalGuessCardItem p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            LuaAPI.lua_pushboolean(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Int in, int out, with no translator involved at any step.
                /// </summary>
                public int __Gen_Delegate_Imp264(int p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            LuaAPI.xlua_pushinteger(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    // The single requested result is read back with xlua_tointeger
                                    // from the slot just above the anchor index.
                                    int __gen_ret = LuaAPI.xlua_tointeger(L, _gen_error + 1);
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Forwards one WidgetOneListNumbers instance to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp265(game.modules.operateActivity.WidgetOneListNumbers p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// A HeroData and a callback are pushed in that order, so the Lua function receives
                /// the callback as its second argument.
                /// </summary>
                public void __Gen_Delegate_Imp266(game.data.HeroData p0, System.Action p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Sender-plus-event-args shape carrying a DirectoryEventArgs. The sender goes
                /// through PushAny.
                /// </summary>
                public void __Gen_Delegate_Imp267(System.Object p0, ICSharpCode.SharpZipLib.Core.DirectoryEventArgs p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Same sender and event pattern, carrying a ScanEventArgs.
                /// </summary>
                public void __Gen_Delegate_Imp268(System.Object p0, ICSharpCode.SharpZipLib.Core.ScanEventArgs p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Same sender and event pattern, carrying a ScanFailureEventArgs.
                /// </summary>
                public void __Gen_Delegate_Imp269(System.Object p0, ICSharpCode.SharpZipLib.Core.ScanFailureEventArgs p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Same sender and event pattern, carrying a KeysRequiredEventArgs.
                /// </summary>
                public void __Gen_Delegate_Imp270(System.Object p0, ICSharpCode.SharpZipLib.Zip.KeysRequiredEventArgs p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.Push(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Forwards one SuperListCell to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp271(Assets.Scripts.lib.superList.SuperListCell p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Calls the Lua function with no arguments and converts its single result into a
                /// NotifyConfig.
                /// </summary>
                public DOALocalNotification.NotifyConfig __Gen_Delegate_Imp272()
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            
            // With zero arguments, nothing is pushed between preparation and the call, so only the
            // prepared slots sit above the anchor index.
            PCall(L,0, 1, _gen_error);
            
                                    DOALocalNotification.NotifyConfig __gen_ret = (DOALocalNotification.NotifyConfig)_translator.GetObject(L, _gen_error + 1, typeof(DOALocalNotification.NotifyConfig));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Forwards one RedDot instance to Lua with no result.
                /// </summary>
                public void __Gen_Delegate_Imp273(Assets.Scripts.utils.RedDot p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.Push(L, p0);
            PCall(L,1, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Takes no arguments and returns whatever Lua produced as a plain object.
                /// </summary>
                public System.Object __Gen_Delegate_Imp274()
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            
            PCall(L,0, 1, _gen_error);
            
                                    // Asking for typeof(object) means no cast follows, so any
                                    // value GetObject yields is returned as is.
                                    System.Object __gen_ret = _translator.GetObject(L, _gen_error + 1, typeof(object));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Takes no arguments and converts the Lua function's single result into a
                /// System.Type.
                /// </summary>
                public System.Type __Gen_Delegate_Imp275()
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            
            PCall(L,0, 1, _gen_error);
            
                                    System.Type __gen_ret = (System.Type)_translator.GetObject(L, _gen_error + 1, typeof(System.Type));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Sends any object through PushAny and converts the result into an IEnumerator.
                /// </summary>
                public System.Collections.IEnumerator __Gen_Delegate_Imp276(System.Object p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    System.Collections.IEnumerator __gen_ret = (System.Collections.IEnumerator)_translator.GetObject(L, _gen_error + 1, typeof(System.Collections.IEnumerator));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// An object-typed value followed by an int. No result is kept.
                /// </summary>
                public void __Gen_Delegate_Imp277(System.Object p0, int p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            LuaAPI.xlua_pushinteger(L, p1);
            
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The float is widened to a double by lua_pushnumber. Every float value fits a
                /// double exactly, so nothing is lost on the way in.
                /// </summary>
                public void __Gen_Delegate_Imp278(System.Object p0, float p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            LuaAPI.lua_pushnumber(L, p1);
            
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Three object-typed arguments, each pushed with PushAny in declared order, with
                /// no result.
                /// </summary>
                public void __Gen_Delegate_Imp279(System.Object p0, System.Object p1, System.Object p2)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            _translator.PushAny(L, p2);
            PCall(L,3, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// The out parameter has no Lua-side input. Instead, the Lua function's single
                /// return value supplies it, so only two arguments are pushed.
                /// </summary>
                public void __Gen_Delegate_Imp280(System.Object p0, System.Object p1, out UnityEngine.Camera p2)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            
            PCall(L,2, 1, _gen_error);
            
                                    // p2 is assigned from the first result. C# requires an out
                                    // parameter to be assigned before the method returns normally,
                                    // and this line does that.
                                    p2 = (UnityEngine.Camera)_translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Camera));
                LuaAPI.lua_settop(L, _gen_error-1);
                }
                    }
        
                /// <summary>
                /// Float in, float out, through Lua numbers, without the translator.
                /// </summary>
                public float __Gen_Delegate_Imp281(float p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            
            LuaAPI.lua_pushnumber(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    // The Lua double is narrowed to float. A value outside the
                                    // float range, such as 1e40, becomes float infinity, and 0.1
                                    // comes back as the nearest float.
                                    float __gen_ret = (float)LuaAPI.lua_tonumber(L, _gen_error + 1);
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Two objects, two vectors and a float go to Lua, and one Vector4 comes back.
                /// </summary>
                public UnityEngine.Vector4 __Gen_Delegate_Imp282(System.Object p0, System.Object p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, float p4)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            // Vector3 values use the translator's dedicated Vector3 push rather than the general
            // Push overload.
            _translator.PushUnityEngineVector3(L, p2);
            _translator.PushUnityEngineVector3(L, p3);
            LuaAPI.lua_pushnumber(L, p4);
            
            // The count of five must match the five pushes above.
            PCall(L,5, 1, _gen_error);
            
                                    // Get fills the local Vector4 through its out argument, so
                                    // __gen_ret holds the converted first result.
                                    UnityEngine.Vector4 __gen_ret;_translator.Get(L, _gen_error + 1, out __gen_ret);
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Models a ref parameter as a round trip: the matrix goes to Lua as its current
                /// value, and the Lua function's single return replaces it.
                /// </summary>
                public void __Gen_Delegate_Imp283( ref UnityEngine.Matrix4x4 p0, UnityEngine.Vector4 p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            // The current value of the ref matrix is pushed as the first argument, followed by the
            // Vector4 through its dedicated push.
            _translator.Push(L, p0);
            _translator.PushUnityEngineVector4(L, p1);
            
            PCall(L,2, 1, _gen_error);
            
                                    // The first result overwrites the caller's matrix through the
                                    // ref parameter, so the Lua function must return the updated
                                    // matrix.
                                    _translator.Get(L, _gen_error + 1, out p0);
                LuaAPI.lua_settop(L, _gen_error-1);
                }
                    }
        
                /// <summary>
                /// Sends any object through PushAny and converts the result into a Material.
                /// </summary>
                public UnityEngine.Material __Gen_Delegate_Imp284(System.Object p0)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            
            PCall(L,1, 1, _gen_error);
            
                                    UnityEngine.Material __gen_ret = (UnityEngine.Material)_translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Material));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Two object-typed arguments through PushAny, with no result.
                /// </summary>
                public void __Gen_Delegate_Imp285(System.Object p0, System.Object p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            PCall(L,2, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Two object-typed arguments go in, and the single result comes back as a Camera.
                /// </summary>
                public UnityEngine.Camera __Gen_Delegate_Imp286(System.Object p0, System.Object p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            
            PCall(L,2, 1, _gen_error);
            
                                    UnityEngine.Camera __gen_ret = (UnityEngine.Camera)_translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.Camera));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
                /// <summary>
                /// Two objects and a LayerMask, three arguments in all, with no result.
                /// </summary>
                public void __Gen_Delegate_Imp287(System.Object p0, System.Object p1, UnityEngine.LayerMask p2)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            // The LayerMask struct goes through the typed Push overload, not PushAny.
            _translator.Push(L, p2);
            PCall(L,3, 0, _gen_error);
            LuaAPI.lua_settop(L, _gen_error-1);}
        }
        
                /// <summary>
                /// Two object-typed arguments go in, and the single result is converted to a
                /// RenderTexture.
                /// </summary>
                public UnityEngine.RenderTexture __Gen_Delegate_Imp288(System.Object p0, System.Object p1)
        {
            lock (luaEnv.luaEnvLock){
            RealStatePtr L = luaEnv.rawL;
            int _gen_error = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
            ObjectTranslator _translator = luaEnv.translator;
            _translator.PushAny(L, p0);
            _translator.PushAny(L, p1);
            
            PCall(L,2, 1, _gen_error);
            
                                    // The same cast rule as the other object results applies: a
                                    // null passes through, while an object of another type makes
                                    // the cast throw.
                                    UnityEngine.RenderTexture __gen_ret = (UnityEngine.RenderTexture)_translator.GetObject(L, _gen_error + 1, typeof(UnityEngine.RenderTexture));
                LuaAPI.lua_settop(L, _gen_error-1);
                return __gen_ret;}
                    }
        
    }
}
