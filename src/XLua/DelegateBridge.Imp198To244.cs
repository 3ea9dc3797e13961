/*
 * Routes calls made through C# delegates into a single Lua function held by this DelegateBridge,
 * with one method per delegate signature, and converts any result back to C#. Every method follows
 * the same fixed order. It takes luaEnv's lock, then passes errorFuncRef and luaReference to
 * pcall_prepare to get the stack index errFunc. It then pushes the arguments in parameter order
 * and calls PCall with the argument and result counts. Results are read from errFunc + 1 upward,
 * and the top is reset to errFunc - 1. All methods share luaEnv's lock, raw state and translator,
 * and each releases the lock in a finally block.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;

#pragma warning disable CS0618

namespace XLua
{
    using System.Collections.Generic;
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Passes one MsgPb.RetStarStoneAttackList to the Lua function and expects nothing back.
        /// The void, one-argument methods below repeat these steps exactly and differ only in the
        /// argument type and the push call used for it.
        /// </summary>
        public void __Gen_Delegate_Imp198(MsgPb.RetStarStoneAttackList p0)
        {
            // The lock object is read into a local once, so the instance handed to Monitor.Enter
            // is the same one handed to Monitor.Exit in the finally block.
            var LuaEnvLock = luaEnv.luaEnvLock;
            // Enter happens before the try block, so if Enter itself throws, the finally block
            // does not run and Exit is never called on a lock that was not taken. Monitor locks
            // are reentrant, so a Lua function that calls back into another bridge method on the
            // same thread will not block here.
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                // L is the raw Lua state shared by every bridge on this environment; all stack
                // work below happens while the lock is held.
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                // errFunc anchors every later stack position: the first result is read at errFunc
                // + 1 and cleanup resets the top to errFunc - 1. Arguments are pushed only after
                // this call, so they sit above whatever it has placed on the stack.
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // This single push must match the argument count of 1 given to PCall. Adding or
                // removing a push without changing that count would shift which stack values the
                // Lua function receives.
                translator.Push(L, p0);
                
                // Asks PCall for one argument and zero results, so nothing is expected above
                // errFunc for this method to read afterwards.
                PCall(L, 1, 0, errFunc);
                
                // Resetting the top to errFunc - 1 drops the slot at errFunc and everything above
                // it. Without this step, each call would leave values behind on the shared Lua
                // stack.
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                // Exit runs whether the call returned normally or threw, so an exception from the
                // Lua call does not leave the environment locked for other threads.
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Same sequence as the method above, for a MsgPb.RetStarStoneAvengeList: one value pushed,
        /// PCall told 1 argument and 0 results, stack reset afterwards.
        /// </summary>
        public void __Gen_Delegate_Imp199(MsgPb.RetStarStoneAvengeList p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneBattleReportList as the Lua function's only parameter,
        /// discarding anything the function returns.
        /// </summary>
        public void __Gen_Delegate_Imp200(MsgPb.RetStarStoneBattleReportList p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneAccelerateList as the only argument, with no result read
        /// back.
        /// </summary>
        public void __Gen_Delegate_Imp201(MsgPb.RetStarStoneAccelerateList p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a single MsgPb.RetStarStoneAccelerate, the non-list counterpart of the method
        /// above, through the translator's typed Push.
        /// </summary>
        public void __Gen_Delegate_Imp202(MsgPb.RetStarStoneAccelerate p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneAccelerateLogger as the one argument, with a zero result
        /// count.
        /// </summary>
        public void __Gen_Delegate_Imp203(MsgPb.RetStarStoneAccelerateLogger p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneRefreshTask; like its neighbours, it returns nothing and
        /// touches only the stack region from errFunc upward.
        /// </summary>
        public void __Gen_Delegate_Imp204(MsgPb.RetStarStoneRefreshTask p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneStartTask as the one argument to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp205(MsgPb.RetStarStoneStartTask p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneFinishTask as the one argument to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp206(MsgPb.RetStarStoneFinishTask p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneStopTask as the one argument to the Lua function.
        /// </summary>
        public void __Gen_Delegate_Imp207(MsgPb.RetStarStoneStopTask p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a MsgPb.RetStarStoneBuyAccelerateItem, the last of this run of single-message
        /// methods.
        /// </summary>
        public void __Gen_Delegate_Imp208(MsgPb.RetStarStoneBuyAccelerateItem p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and converts its first result to
        /// LitJson.IJsonWrapper. This is the first method here that reads a value back before
        /// cleanup.
        /// </summary>
        public LitJson.IJsonWrapper __Gen_Delegate_Imp209()
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                // Zero arguments and one requested result: nothing is pushed between pcall_prepare
                // and this call, so the stack above errFunc holds only what the call leaves
                // behind.
                PCall(L, 0, 1, errFunc);
                
                
                // The result is read before the reset on the next line, because that reset
                // discards the slot. GetObject converts the value with IJsonWrapper as the
                // expected type. If it returns a non-null object of some other type, the cast
                // throws InvalidCastException, and the finally block still releases the lock.
                LitJson.IJsonWrapper __gen_ret = (LitJson.IJsonWrapper)translator.GetObject(L, errFunc + 1, typeof(LitJson.IJsonWrapper));
                // Cleanup sits between the read and the return. The converted managed value
                // survives, while the Lua slot it came from is dropped.
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.Material as the one argument; no result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp210(UnityEngine.Material p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.Material array as one value. The whole array fills a single
        /// argument slot, which is why the count given to PCall is 1 rather than the array length.
        /// </summary>
        public void __Gen_Delegate_Imp211(UnityEngine.Material[] p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.AnimationClip as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp212(UnityEngine.AnimationClip p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.RuntimeAnimatorController as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp213(UnityEngine.RuntimeAnimatorController p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.AssetBundle as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp214(UnityEngine.AssetBundle p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.AudioClip as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp215(UnityEngine.AudioClip p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// The parameter is declared as the interface System.IAsyncResult, and it is pushed with
        /// PushAny rather than a typed Push overload.
        /// </summary>
        public void __Gen_Delegate_Imp216(System.IAsyncResult p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // PushAny is used here, as in the other methods whose parameter is declared as
                // object or an interface.
                translator.PushAny(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Two arguments in declaration order: the object-typed sender goes through PushAny and the
        /// ProgressEventArgs through Push. The Lua function therefore receives them as its first
        /// and second parameters.
        /// </summary>
        public void __Gen_Delegate_Imp217(object p0, ICSharpCode.SharpZipLib.Core.ProgressEventArgs p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // The argument count of 2 matches the two pushes above; no result is kept.
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a TarArchive, a TarEntry and a string as three Lua parameters, in that order.
        /// </summary>
        public void __Gen_Delegate_Imp218(ICSharpCode.SharpZipLib.Tar.TarArchive p0, ICSharpCode.SharpZipLib.Tar.TarEntry p1, string p2)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                // Strings go straight onto the stack with lua_pushstring instead of through the
                // translator, so Lua receives a native string value.
                LuaAPI.lua_pushstring(L, p2);
                
                // Three arguments, matching the three pushes, and zero results.
                PCall(L, 3, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes one string and turns the Lua function's first result into a bool.
        /// </summary>
        public bool __Gen_Delegate_Imp219(string p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // lua_toboolean yields false only for Lua nil and false. Any other value,
                // including the number 0, gives true, so a Lua function returning 0 makes this
                // method return true.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a ZipFile TestStatus object through Push and a string through lua_pushstring,
        /// giving the Lua function two parameters.
        /// </summary>
        public void __Gen_Delegate_Imp220(ICSharpCode.SharpZipLib.Zip.TestStatus p0, string p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Takes a byte array and returns the dictionary keyed by System.Type that the Lua function
        /// produces.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Type, System.Collections.IDictionary> __Gen_Delegate_Imp221(byte[] p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // The byte array is pushed with lua_pushstring, so Lua receives it as one string
                // made of those bytes rather than as a C# array object.
                LuaAPI.lua_pushstring(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // The first result is converted with the full dictionary type as the expected
                // type. The read happens before the reset so the slot still holds the value.
                System.Collections.Generic.Dictionary<System.Type, System.Collections.IDictionary> __gen_ret = (System.Collections.Generic.Dictionary<System.Type, System.Collections.IDictionary>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.Dictionary<System.Type, System.Collections.IDictionary>));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards an eventBus SimpleEvent as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp222(Assets.Scripts.lib.eventBus.SimpleEvent p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.GameObject array as a single argument slot.
        /// </summary>
        public void __Gen_Delegate_Imp223(UnityEngine.GameObject[] p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// The IBaseSignal interface argument goes through PushAny. The object array goes through
        /// Push as one value, so Lua sees two parameters, not one per array element.
        /// </summary>
        public void __Gen_Delegate_Imp224(signal.api.IBaseSignal p0, object[] p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a superFunction SuperEvent as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp225(Assets.Scripts.lib.superFunction.SuperEvent p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// The Vector3 struct is pushed with the translator's dedicated PushUnityEngineVector3
        /// method rather than the general Push.
        /// </summary>
        public void __Gen_Delegate_Imp226(UnityEngine.Vector3 p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushUnityEngineVector3(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Same as the Vector3 method, using PushUnityEngineVector2 for the two-component struct.
        /// </summary>
        public void __Gen_Delegate_Imp227(UnityEngine.Vector2 p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushUnityEngineVector2(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Calls the Lua function with no arguments and returns its first result as a bool. A nil
        /// or false result gives false; any other value gives true.
        /// </summary>
        public bool __Gen_Delegate_Imp228()
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                
                PCall(L, 0, 1, errFunc);
                
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a string and a System.Action as two Lua parameters. The delegate is handed to the
        /// translator's Push as an ordinary value in the second slot.
        /// </summary>
        public void __Gen_Delegate_Imp229(string p0, System.Action p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes an int and returns the Lua function's first result as a string.
        /// </summary>
        public string __Gen_Delegate_Imp230(int p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // xlua_pushinteger puts the int onto the stack as a Lua integer value rather than
                // as a translator-managed object.
                LuaAPI.xlua_pushinteger(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                // lua_tostring reads the slot at errFunc + 1 into a C# string before the stack
                // reset removes it.
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// String in, string out: one argument pushed with lua_pushstring, one result read back
        /// with lua_tostring.
        /// </summary>
        public string __Gen_Delegate_Imp231(string p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                string __gen_ret = LuaAPI.lua_tostring(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Maps a delegate with a ref string parameter onto a Lua function that returns two values.
        /// The first result becomes the bool return value, and the second replaces p0.
        /// </summary>
        public bool __Gen_Delegate_Imp232(ref string p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                LuaAPI.lua_pushstring(L, p0);
                
                // One argument and two results. The Lua function's return values land at errFunc +
                // 1 and errFunc + 2, in the order they are returned.
                PCall(L, 1, 2, errFunc);
                
                // The second result is written back into p0 before the reset. For example, if Lua
                // returns true and "abc", the caller's string becomes "abc" and the method returns
                // true. p0 is overwritten on every call that reaches this line.
                p0 = LuaAPI.lua_tostring(L, errFunc + 2);
                // The first result decides the return value. Both reads must come before
                // lua_settop, since they use stack positions that the reset discards.
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards a UnityEngine.WWW as the one argument; the CS0618 suppression at the top of the
        /// file covers uses of obsolete members.
        /// </summary>
        public void __Gen_Delegate_Imp233(UnityEngine.WWW p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Forwards an SRF.UI.SRText as the one argument.
        /// </summary>
        public void __Gen_Delegate_Imp234(SRF.UI.SRText p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView, a bool and a string, using three different push calls. The order on
        /// the stack matches the parameter order Lua sees.
        /// </summary>
        public void __Gen_Delegate_Imp235(UniWebView p0, bool p1, string p2)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                // lua_pushboolean gives Lua a native boolean, so the Lua side can test it
                // directly.
                LuaAPI.lua_pushboolean(L, p1);
                LuaAPI.lua_pushstring(L, p2);
                
                PCall(L, 3, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView and a string as two Lua parameters; no result is kept.
        /// </summary>
        public void __Gen_Delegate_Imp236(UniWebView p0, string p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                LuaAPI.lua_pushstring(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView and a UniWebViewMessage, both through the translator's Push, as two
        /// Lua parameters.
        /// </summary>
        public void __Gen_Delegate_Imp237(UniWebView p0, UniWebViewMessage p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView and returns the truthiness of the Lua function's first result: false
        /// for nil or false, true otherwise.
        /// </summary>
        public bool __Gen_Delegate_Imp238(UniWebView p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView and an int; the int goes through xlua_pushinteger.
        /// </summary>
        public void __Gen_Delegate_Imp239(UniWebView p0, int p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                LuaAPI.xlua_pushinteger(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a UniWebView and a UniWebViewOrientation and converts the first Lua result to
        /// UniWebViewEdgeInsets through GetObject and a cast.
        /// </summary>
        public UniWebViewEdgeInsets __Gen_Delegate_Imp240(UniWebView p0, UniWebViewOrientation p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                // The conversion is done while the result still sits at errFunc + 1. The cast
                // checks the object GetObject returns against UniWebViewEdgeInsets.
                UniWebViewEdgeInsets __gen_ret = (UniWebViewEdgeInsets)translator.GetObject(L, errFunc + 1, typeof(UniWebViewEdgeInsets));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Pushes a LuaEnv and an ObjectTranslator as ordinary arguments. These are separate from
        /// the luaEnv field whose lock, state and translator perform the call.
        /// </summary>
        public void __Gen_Delegate_Imp241(LuaEnv p0, ObjectTranslator p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.Push(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes an object through PushAny and returns the Lua function's first result as a bool,
        /// with nil and false giving false.
        /// </summary>
        public bool __Gen_Delegate_Imp242(object p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                translator.PushAny(L, p0);
                
                PCall(L, 1, 1, errFunc);
                
                
                bool __gen_ret = LuaAPI.lua_toboolean(L, errFunc + 1);
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes a raw IntPtr to Lua as a single argument.
        /// </summary>
        public void __Gen_Delegate_Imp243(System.IntPtr p0)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // lua_pushlightuserdata pushes the pointer value itself as light userdata. Lua
                // does not manage what it points to, so that memory stays the C# side's concern.
                LuaAPI.lua_pushlightuserdata(L, p0);
                
                PCall(L, 1, 0, errFunc);
                
                LuaAPI.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
        
        /// <summary>
        /// Passes an int and a LuaEnv and converts the Lua function's first result to LuaBase.
        /// </summary>
        public LuaBase __Gen_Delegate_Imp244(int p0, LuaEnv p1)
        {
            var LuaEnvLock = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(LuaEnvLock);
            try
            {
                var L = luaEnv.rawL;
                var translator = luaEnv.translator;
                int errFunc = LuaAPI.pcall_prepare(L, errorFuncRef, luaReference);
                // The int goes through xlua_pushinteger first and the LuaEnv through the
                // translator second, so Lua receives them as parameters one and two.
                LuaAPI.xlua_pushinteger(L, p0);
                translator.Push(L, p1);
                
                PCall(L, 2, 1, errFunc);
                
                
                // The returned value is converted with LuaBase as the expected type and cast
                // before the stack reset drops its slot.
                LuaBase __gen_ret = (LuaBase)translator.GetObject(L, errFunc + 1, typeof(LuaBase));
                LuaAPI.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                // As in every method here, the lock is released last, after the stack has been
                // reset on the normal path.
                System.Threading.Monitor.Exit(LuaEnvLock);
            }
        }
    }
}
