/*
 * Routes calls from fixed C# signatures into the Lua function held by this DelegateBridge, one
 * method per signature. Every method follows the same sequence. It takes the owning LuaEnv's
 * luaEnvLock. It calls pcall_prepare to get the base stack index errFunc, pushes its arguments in
 * the order Lua should see them, and calls PCall with the argument and result counts. It then
 * converts results read from errFunc + 1 upward into return values or ref/out parameters. Finally
 * it trims the stack back to errFunc - 1 and releases the lock in a finally block. The shared
 * state is the LuaEnv's raw state pointer, its translator and its lock, so all methods on bridges
 * of the same environment run one at a time.
 */
using System;
using System.Collections.Generic;


namespace XLua
{
    public partial class DelegateBridge : DelegateBridgeBase
    {
        /// <summary>
        /// Sends six values to the Lua function and writes its first two results back into the ref
        /// longs. Lua sees p4 and p5 as its fifth and sixth arguments. For example, a Lua function
        /// that returns its fifth argument plus one and its sixth unchanged turns p4 = 10, p5 = 20
        /// into p4 = 11, p5 = 20.
        /// </summary>
        public void __Gen_Delegate_Imp1989(object p0, object p1, object p2, bool p3, ref long p4, ref long p5)
        {
            LuaEnv luaEnv = this.luaEnv;
            // The lock belongs to the environment, not to this bridge, so two bridges on the same
            // LuaEnv block each other while either is inside a call.
            object lockObj = luaEnv.luaEnvLock;
            // Enter comes before the try, so the finally's Exit only runs once the lock is
            // actually held.
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                // rawL is the Lua state pointer that every stack operation below works on; it is
                // read under the lock.
                System.IntPtr L = luaEnv.rawL;
                // errFunc is the reference point for the whole call: results are read at errFunc +
                // 1 and up, and the final settop trims to errFunc - 1.
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Arguments must be pushed after pcall_prepare and in parameter order, because Lua
                // receives them positionally. PushAny picks a conversion from each object's
                // runtime type.
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                // Booleans and 64-bit integers go onto the stack through direct LuaDLL pushes
                // rather than through the translator.
                LuaDLL.Lua.lua_pushboolean(L, p3);
                LuaDLL.Lua.lua_pushint64(L, p4);
                LuaDLL.Lua.lua_pushint64(L, p5);
                
                // The counts passed here must match the code around them: six values were pushed
                // above, and two results are read below.
                this.PCall(L, 6, 2, errFunc);
                // The first result sits one slot above errFunc and the second two slots above.
                // Both are read before settop discards them.
                p4 = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
                p5 = LuaDLL.Lua.lua_toint64(L, errFunc + 2);
                // Setting the top to errFunc - 1 removes the slot at errFunc and every result
                // above it, so repeated calls do not leave values behind on the stack.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                // Runs whether the body returns normally or any step inside the try throws, so the
                // environment lock is not left held.
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Same scheme with one in-out long: p3 enters as Lua's fourth argument, and the single
        /// result replaces it.
        /// </summary>
        public void __Gen_Delegate_Imp1990(object p0, object p1, object p2, ref long p3)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushint64(L, p3);
                
                // Four arguments pushed, one result requested.
                this.PCall(L, 4, 1, errFunc);
                // The incoming p3 is not kept: whatever the first result converts to through
                // lua_toint64 overwrites it.
                p3 = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Returns an unsigned 16-bit value narrowed from the Lua function's integer result.
        /// </summary>
        public System.UInt16 __Gen_Delegate_Imp1991(object p0)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, errFunc);
                // xlua_tointeger gives a 32-bit value (it is assigned straight to an Int32
                // elsewhere in this class). In the default unchecked context the cast keeps only
                // the low 16 bits, so a Lua result of 70000 becomes 4464 (70000 − 65536), and -1
                // becomes 65535.
                UInt16 __gen_ret = (UInt16)LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                // The value is copied into a local before the stack is trimmed, because settop
                // discards the slot it came from.
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                // Returning inside the try still runs the finally block, so the lock is released
                // after the return value has been computed.
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Mixes integer widths: the Int32 arguments use xlua_pushinteger and the Int64 argument
        /// uses lua_pushint64, each pushed through the routine for its own C# width.
        /// </summary>
        public System.Int64 __Gen_Delegate_Imp1992(object p0, System.Int32 p1, System.Int64 p2, System.Int32 p3, System.Int32 p4)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // p1 is Lua's second argument; p0 before it went through the translator because it
                // is an object.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                LuaDLL.Lua.lua_pushint64(L, p2);
                LuaDLL.Lua.xlua_pushinteger(L, p3);
                LuaDLL.Lua.xlua_pushinteger(L, p4);
                
                // Five arguments pushed, one result requested.
                this.PCall(L, 5, 1, errFunc);
                // The single result is read as a 64-bit integer from the first slot above errFunc.
                System.Int64 __gen_ret = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Two objects in, one Int64 out, read with lua_toint64.
        /// </summary>
        public System.Int64 __Gen_Delegate_Imp1993(object p0, object p1)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                
                // Two arguments, one result.
                this.PCall(L, 2, 1, errFunc);
                System.Int64 __gen_ret = LuaDLL.Lua.lua_toint64(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Returns a Stream converted from the Lua function's first result.
        /// </summary>
        public System.IO.Stream __Gen_Delegate_Imp1994(object p0, object p1, object p2)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                
                this.PCall(L, 3, 1, errFunc);
                // GetObject is given the Lua slot and typeof(Stream) as the target type. The
                // explicit cast then gives the value its static return type.
                System.IO.Stream __gen_ret = (System.IO.Stream)translator.GetObject(L, errFunc + 1, typeof(System.IO.Stream));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// One-argument form of the Stream-returning call.
        /// </summary>
        public System.IO.Stream __Gen_Delegate_Imp1995(object p0)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, errFunc);
                // Same conversion as the three-argument form: result slot errFunc + 1, target type
                // Stream.
                System.IO.Stream __gen_ret = (System.IO.Stream)translator.GetObject(L, errFunc + 1, typeof(System.IO.Stream));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Returns an enum result, obtained through the translator's typed Get overload with an out
        /// parameter instead of GetObject plus a cast.
        /// </summary>
        public ICSharpCode.SharpZipLib.Zip.FileUpdateMode __Gen_Delegate_Imp1996(object p0)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, errFunc);
                // The declaration and the Get call share one line; __gen_ret receives its value
                // only through the out parameter.
                ICSharpCode.SharpZipLib.Zip.FileUpdateMode __gen_ret;translator.Get(L, errFunc + 1, out __gen_ret);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Takes an object and an enum and requests no result. The enum goes through
        /// translator.Push, a typed overload, rather than PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp1997(object p0, ICSharpCode.SharpZipLib.Zip.FileUpdateMode p1)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.Push(L, p1);
                
                // Zero results: nothing is read back, but settop below still runs to clear the
                // stack from errFunc upward.
                this.PCall(L, 2, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Same as the preceding method with one more leading object; Lua receives three arguments,
        /// with the enum last.
        /// </summary>
        public void __Gen_Delegate_Imp1998(object p0, object p1, ICSharpCode.SharpZipLib.Zip.FileUpdateMode p2)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.Push(L, p2);
                
                this.PCall(L, 3, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Returns a MemoryStream converted from the Lua function's first result.
        /// </summary>
        public System.IO.MemoryStream __Gen_Delegate_Imp1999(object p0)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, errFunc);
                // The requested type is MemoryStream itself, and the cast expects exactly that
                // type or a subclass.
                System.IO.MemoryStream __gen_ret = (System.IO.MemoryStream)translator.GetObject(L, errFunc + 1, typeof(System.IO.MemoryStream));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Takes no arguments: nothing is pushed between pcall_prepare and PCall, and one result is
        /// converted to an EventBus.
        /// </summary>
        public Assets.Scripts.lib.eventBus.EventBus __Gen_Delegate_Imp2000()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                // The zero argument count matches the absence of pushes above.
                this.PCall(L, 0, 1, errFunc);
                Assets.Scripts.lib.eventBus.EventBus __gen_ret = (Assets.Scripts.lib.eventBus.EventBus)translator.GetObject(L, errFunc + 1, typeof(Assets.Scripts.lib.eventBus.EventBus));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call that converts its one result to ScreenFit.
        /// </summary>
        public lib.fit.ScreenFit __Gen_Delegate_Imp2001()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                // The type passed to GetObject and the cast must name the same type, as they do on
                // every result line in this class.
                lib.fit.ScreenFit __gen_ret = (lib.fit.ScreenFit)translator.GetObject(L, errFunc + 1, typeof(lib.fit.ScreenFit));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call that converts its one result to GameObjectFactory.
        /// </summary>
        public Assets.Scripts.lib.gameObjectFactory.GameObjectFactory __Gen_Delegate_Imp2002()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                Assets.Scripts.lib.gameObjectFactory.GameObjectFactory __gen_ret = (Assets.Scripts.lib.gameObjectFactory.GameObjectFactory)translator.GetObject(L, errFunc + 1, typeof(Assets.Scripts.lib.gameObjectFactory.GameObjectFactory));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Takes three objects and two booleans and returns a GameObject. Lua sees them as
        /// arguments one to five, in parameter order.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp2003(object p0, object p1, object p2, bool p3, bool p4)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                
                // Five arguments, one result.
                this.PCall(L, 5, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Like the preceding method without the final boolean: four arguments, one GameObject
        /// result.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp2004(object p0, object p1, object p2, bool p3)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                this.PCall(L, 4, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Six objects followed by two booleans, for eight Lua arguments and one GameObject result.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp2005(object p0, object p1, object p2, object p3, object p4, object p5, bool p6, bool p7)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                LuaDLL.Lua.lua_pushboolean(L, p6);
                LuaDLL.Lua.lua_pushboolean(L, p7);
                
                // The count 8 covers the six PushAny calls and the two boolean pushes.
                this.PCall(L, 8, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Same arguments as the five-argument GameObject call, but the result is requested as
        /// GameObject[].
        /// </summary>
        public UnityEngine.GameObject[] __Gen_Delegate_Imp2006(object p0, object p1, object p2, bool p3, bool p4)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                LuaDLL.Lua.lua_pushboolean(L, p4);
                
                this.PCall(L, 5, 1, errFunc);
                // The target type is GameObject[], and the cast expects an array of exactly that
                // element type.
                UnityEngine.GameObject[] __gen_ret = (UnityEngine.GameObject[])translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject[]));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Two objects and two booleans in, one GameObject out.
        /// </summary>
        public UnityEngine.GameObject __Gen_Delegate_Imp2007(object p0, object p1, bool p2, bool p3)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                LuaDLL.Lua.lua_pushboolean(L, p3);
                
                this.PCall(L, 4, 1, errFunc);
                UnityEngine.GameObject __gen_ret = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// The ref int sits in second position: it is pushed as Lua's second argument, and the
        /// single result replaces it. The four trailing objects are input only.
        /// </summary>
        public void __Gen_Delegate_Imp2008(object p0, ref System.Int32 p1, object p2, object p3, object p4, object p5)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                // Pushed as an integer between two translator pushes, so its position among the
                // arguments matches the C# parameter order.
                LuaDLL.Lua.xlua_pushinteger(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                
                // Six arguments in, one result out, which goes into p1 below.
                this.PCall(L, 6, 1, errFunc);
                // The result is stored straight into the ref parameter without a cast.
                p1 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Returns a List&lt;Transform&gt; converted from the first result of a one-argument call.
        /// </summary>
        public System.Collections.Generic.List<UnityEngine.Transform> __Gen_Delegate_Imp2009(object p0)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                
                this.PCall(L, 1, 1, errFunc);
                System.Collections.Generic.List<UnityEngine.Transform> __gen_ret = (System.Collections.Generic.List<UnityEngine.Transform>)translator.GetObject(L, errFunc + 1, typeof(System.Collections.Generic.List<UnityEngine.Transform>));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Mixes ref and out parameters. Lua receives six arguments in the order p0, p1, p2, p3,
        /// p4, p7. The out parameters p5 and p6 have no value on entry and are not pushed. The
        /// three results are assigned to p0, p5 and p6, in that order.
        /// </summary>
        public void __Gen_Delegate_Imp2010(ref UnityEngine.GameObject p0, object p1, object p2, object p3, float p4, out UnityEngine.Mesh p5, out UnityEngine.Material p6, bool p7)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // p0 is pushed with the typed Push overload for its declared GameObject type, not
                // with PushAny.
                translator.Push(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.PushAny(L, p3);
                // The float is pushed as a Lua number.
                LuaDLL.Lua.lua_pushnumber(L, p4);
                // p7 follows p4 directly, skipping the out slots, so Lua's sixth argument is p7.
                LuaDLL.Lua.lua_pushboolean(L, p7);
                
                // Six arguments, three results.
                this.PCall(L, 6, 3, errFunc);
                // The first result overwrites the caller's p0, so the GameObject passed in may
                // come back replaced.
                p0 = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.GameObject));
                // Out parameters must be assigned on every normal return, so results two and three
                // fill p5 and p6 unconditionally.
                p5 = (UnityEngine.Mesh)translator.GetObject(L, errFunc + 2, typeof(UnityEngine.Mesh));
                p6 = (UnityEngine.Material)translator.GetObject(L, errFunc + 3, typeof(UnityEngine.Material));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Three inputs and three outs. The results map to Mesh, GameObject and Material in that
        /// order, which differs from the preceding method, where the Mesh and Material results come
        /// second and third.
        /// </summary>
        public void __Gen_Delegate_Imp2011(object p0, object p1, float p2, out UnityEngine.Mesh p3, out UnityEngine.GameObject p4, out UnityEngine.Material p5)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                
                // Three arguments in, three results out, read at errFunc + 1 through errFunc + 3.
                this.PCall(L, 3, 3, errFunc);
                p3 = (UnityEngine.Mesh)translator.GetObject(L, errFunc + 1, typeof(UnityEngine.Mesh));
                p4 = (UnityEngine.GameObject)translator.GetObject(L, errFunc + 2, typeof(UnityEngine.GameObject));
                p5 = (UnityEngine.Material)translator.GetObject(L, errFunc + 3, typeof(UnityEngine.Material));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Takes two objects and a Color, with no result; the Color uses the translator's dedicated
        /// PushUnityEngineColor routine instead of PushAny.
        /// </summary>
        public void __Gen_Delegate_Imp2012(object p0, object p1, UnityEngine.Color p2)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushUnityEngineColor(L, p2);
                
                this.PCall(L, 3, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Twenty arguments with booleans and floats placed among the objects. Positions follow the
        /// parameter list exactly: for example, p2 is Lua's third argument, p9 its tenth and p12
        /// its thirteenth.
        /// </summary>
        public void __Gen_Delegate_Imp2013(object p0, object p1, bool p2, object p3, object p4, object p5, object p6, object p7, object p8, float p9, object p10, object p11, float p12, object p13, object p14, object p15, object p16, object p17, bool p18, bool p19)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushboolean(L, p2);
                translator.PushAny(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                translator.PushAny(L, p7);
                translator.PushAny(L, p8);
                LuaDLL.Lua.lua_pushnumber(L, p9);
                translator.PushAny(L, p10);
                translator.PushAny(L, p11);
                LuaDLL.Lua.lua_pushnumber(L, p12);
                translator.PushAny(L, p13);
                translator.PushAny(L, p14);
                translator.PushAny(L, p15);
                translator.PushAny(L, p16);
                translator.PushAny(L, p17);
                LuaDLL.Lua.lua_pushboolean(L, p18);
                LuaDLL.Lua.lua_pushboolean(L, p19);
                
                // The count 20 must stay equal to the number of pushes above; adding or removing a
                // push without changing it shifts which values Lua treats as arguments.
                this.PCall(L, 20, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// The ref int comes first: it is Lua's first argument, and the single result replaces it.
        /// The other seventeen parameters are input only.
        /// </summary>
        public void __Gen_Delegate_Imp2014(ref System.Int32 p0, object p1, object p2, float p3, float p4, object p5, object p6, object p7, object p8, object p9, object p10, object p11, object p12, object p13, object p14, object p15, bool p16, bool p17)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                // Pushed before any translator push, so the integer occupies the first argument
                // slot.
                LuaDLL.Lua.xlua_pushinteger(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                LuaDLL.Lua.lua_pushnumber(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                translator.PushAny(L, p7);
                translator.PushAny(L, p8);
                translator.PushAny(L, p9);
                translator.PushAny(L, p10);
                translator.PushAny(L, p11);
                translator.PushAny(L, p12);
                translator.PushAny(L, p13);
                translator.PushAny(L, p14);
                translator.PushAny(L, p15);
                LuaDLL.Lua.lua_pushboolean(L, p16);
                LuaDLL.Lua.lua_pushboolean(L, p17);
                
                // Eighteen arguments, one result.
                this.PCall(L, 18, 1, errFunc);
                // The first result overwrites p0; the value passed in is not preserved.
                p0 = LuaDLL.Lua.xlua_tointeger(L, errFunc + 1);
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Same argument shape as the preceding method, except the first argument is an object
        /// rather than a ref int and no result is read; seventeen arguments in total.
        /// </summary>
        public void __Gen_Delegate_Imp2015(object p0, object p1, float p2, float p3, object p4, object p5, object p6, object p7, object p8, object p9, object p10, object p11, object p12, object p13, object p14, bool p15, bool p16)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                LuaDLL.Lua.lua_pushnumber(L, p2);
                LuaDLL.Lua.lua_pushnumber(L, p3);
                translator.PushAny(L, p4);
                translator.PushAny(L, p5);
                translator.PushAny(L, p6);
                translator.PushAny(L, p7);
                translator.PushAny(L, p8);
                translator.PushAny(L, p9);
                translator.PushAny(L, p10);
                translator.PushAny(L, p11);
                translator.PushAny(L, p12);
                translator.PushAny(L, p13);
                translator.PushAny(L, p14);
                LuaDLL.Lua.lua_pushboolean(L, p15);
                LuaDLL.Lua.lua_pushboolean(L, p16);
                
                // Zero results requested, so only settop follows.
                this.PCall(L, 17, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call converting its one result to FileLog.
        /// </summary>
        public Summer.FileLog __Gen_Delegate_Imp2016()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                Summer.FileLog __gen_ret = (Summer.FileLog)translator.GetObject(L, errFunc + 1, typeof(Summer.FileLog));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Three objects and a LogType enum, with no result; the enum goes through the typed Push
        /// overload.
        /// </summary>
        public void __Gen_Delegate_Imp2017(object p0, object p1, object p2, UnityEngine.LogType p3)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                translator.PushAny(L, p1);
                translator.PushAny(L, p2);
                translator.Push(L, p3);
                
                this.PCall(L, 4, 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Spreads p3 into separate Lua arguments after p2 instead of passing the array as one
        /// value. For example, p3 = { "a", 5 } gives Lua five arguments, while a null or empty
        /// array gives three.
        /// </summary>
        public void __Gen_Delegate_Imp2018(object p0, bool p1, object p2, object[] p3)
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                translator.PushAny(L, p0);
                LuaDLL.Lua.lua_pushboolean(L, p1);
                translator.PushAny(L, p2);
                // A null array adds no arguments instead of failing on its Length.
                if (p3 != null)
                {
                    for (int __gen_i = 0; __gen_i < p3.Length; __gen_i++)
                    {
                        // Each element goes through PushAny, so each is converted by its own
                        // runtime type.
                        translator.PushAny(L, p3[__gen_i]);
                    }
                }
                // The argument count repeats the loop's null test, so it always equals the number
                // of values actually pushed: 3 plus the array length, or 3 when p3 is null.
                this.PCall(L, 3 + (p3 != null ? p3.Length : 0), 0, errFunc);
                
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call converting its one result to RuntimeLog.
        /// </summary>
        public Summer.RuntimeLog __Gen_Delegate_Imp2019()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                Summer.RuntimeLog __gen_ret = (Summer.RuntimeLog)translator.GetObject(L, errFunc + 1, typeof(Summer.RuntimeLog));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call converting its one result to StringBuilderLog.
        /// </summary>
        public Summer.StringBuilderLog __Gen_Delegate_Imp2020()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                Summer.StringBuilderLog __gen_ret = (Summer.StringBuilderLog)translator.GetObject(L, errFunc + 1, typeof(Summer.StringBuilderLog));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
        /// <summary>
        /// Argument-free call converting its one result to UnityLog, following the same lock,
        /// prepare, call, read and trim sequence as the rest of the class.
        /// </summary>
        public Summer.UnityLog __Gen_Delegate_Imp2021()
        {
            LuaEnv luaEnv = this.luaEnv;
            object lockObj = luaEnv.luaEnvLock;
            System.Threading.Monitor.Enter(lockObj);
            try
            {
                System.IntPtr L = luaEnv.rawL;
                int errFunc = LuaDLL.Lua.pcall_prepare(L, errorFuncRef, luaReference);
                ObjectTranslator translator = luaEnv.translator;
                
                this.PCall(L, 0, 1, errFunc);
                Summer.UnityLog __gen_ret = (Summer.UnityLog)translator.GetObject(L, errFunc + 1, typeof(Summer.UnityLog));
                LuaDLL.Lua.lua_settop(L, errFunc - 1);
                return __gen_ret;
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObj);
            }
        }
        
    }
}
