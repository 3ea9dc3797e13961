// Stand-in for xLua's DelegateBridgeBase: the base of the project's generated XLua.DelegateBridge,
// holding the Lua function's registry reference and the error handler, and running the protected call.
using System;
using KeraLua;

namespace XLua
{
    public abstract class DelegateBridgeBase : LuaBase
    {
        protected int errorFuncRef;

        protected DelegateBridgeBase(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
            errorFuncRef = luaenv.errorFuncRef;
        }

        /// <summary>The generated part overrides this with one entry per delegate type it bridges.</summary>
        public virtual Delegate GetDelegateByType(Type type)
        {
            return null;
        }

        /// <summary>Calls the function pushed after pcall_prepare with nArgs arguments; on a Lua error
        /// restores the stack below the error handler and throws LuaException with Lua's message.</summary>
        protected void PCall(IntPtr L, int nArgs, int nResults, int errFunc)
        {
            var lua = LuaDLL.Lua.State(L);
            var status = lua.PCall(nArgs, nResults, errFunc);
            if (status != LuaStatus.OK)
            {
                string message = lua.ToString(-1, false) ?? ("lua error " + status);
                lua.SetTop(errFunc - 1);
                throw new LuaException(message);
            }
        }
    }
}
