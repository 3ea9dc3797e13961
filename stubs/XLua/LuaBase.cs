// Stand-in for xLua's LuaBase, LuaTable and LuaFunction: C# handles on Lua values held by a registry
// reference in one LuaEnv, over KeraLua (real Lua 5.4).
using System;
using KeraLua;

namespace XLua
{
    public abstract class LuaBase
    {
        protected int luaReference;
        protected LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        internal int Reference { get { return luaReference; } }
    }

    /// <summary>A Lua table; Get reads one field converted to the asked C# type.</summary>
    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public T Get<T>(string key)
        {
            lock (luaEnv.luaEnvLock)
            {
                IntPtr L = luaEnv.rawL;
                var lua = LuaDLL.Lua.State(L);
                int top = lua.GetTop();
                lua.RawGetInteger(LuaRegistry.Index, luaReference);
                lua.GetField(-1, key);
                try
                {
                    T value;
                    luaEnv.translator.Get(L, -1, out value);
                    return value;
                }
                finally
                {
                    lua.SetTop(top);
                }
            }
        }
    }

    /// <summary>A Lua function held as a plain value (it becomes a typed delegate through DelegateBridge).</summary>
    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }
    }
}
