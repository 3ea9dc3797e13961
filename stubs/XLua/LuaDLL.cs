// Stand-in for xLua's native API class XLua.LuaDLL.Lua: the C-API calls the generated bridge
// (src/XLua/DelegateBridge*.cs) makes, carried out on real Lua 5.4 through the KeraLua package.
using System;
using KeraLua;

namespace XLua.LuaDLL
{
    public static class Lua
    {
        internal static KeraLua.Lua State(IntPtr L)
        {
            return KeraLua.Lua.FromIntPtr(L);
        }

        /// <summary>Pushes the error handler (registry ref errorFuncRef) and then the function
        /// (registry ref funcRef); returns the stack index of the error handler.</summary>
        public static int pcall_prepare(IntPtr L, int errorFuncRef, int funcRef)
        {
            var lua = State(L);
            lua.RawGetInteger(LuaRegistry.Index, errorFuncRef);
            int errFunc = lua.GetTop();
            lua.RawGetInteger(LuaRegistry.Index, funcRef);
            return errFunc;
        }

        public static void lua_settop(IntPtr L, int idx) { State(L).SetTop(idx); }

        public static void lua_pushboolean(IntPtr L, bool value) { State(L).PushBoolean(value); }
        public static void xlua_pushinteger(IntPtr L, int value) { State(L).PushInteger(value); }
        public static void xlua_pushuint(IntPtr L, uint value) { State(L).PushInteger(value); }
        public static void lua_pushint64(IntPtr L, long value) { State(L).PushInteger(value); }
        // Lua integers are 64-bit signed: a ulong keeps its bit pattern.
        public static void lua_pushuint64(IntPtr L, ulong value) { State(L).PushInteger(unchecked((long)value)); }
        public static void lua_pushnumber(IntPtr L, double value) { State(L).PushNumber(value); }
        public static void lua_pushlightuserdata(IntPtr L, IntPtr value) { State(L).PushLightUserData(value); }

        public static void lua_pushstring(IntPtr L, string value)
        {
            if (value == null) State(L).PushNil();
            else State(L).PushString(value);
        }

        public static void lua_pushstring(IntPtr L, byte[] value)
        {
            if (value == null) State(L).PushNil();
            else State(L).PushBuffer(value);
        }

        public static bool lua_toboolean(IntPtr L, int idx) { return State(L).ToBoolean(idx); }
        public static int xlua_tointeger(IntPtr L, int idx) { return unchecked((int)ToInteger(State(L), idx)); }
        public static long lua_toint64(IntPtr L, int idx) { return ToInteger(State(L), idx); }
        public static double lua_tonumber(IntPtr L, int idx) { return State(L).ToNumber(idx); }

        public static string lua_tostring(IntPtr L, int idx)
        {
            var lua = State(L);
            var t = lua.Type(idx);
            if (t != LuaType.String && t != LuaType.Number) return null;
            return lua.ToString(idx, false);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            var lua = State(L);
            var t = lua.Type(idx);
            if (t != LuaType.String && t != LuaType.Number) return null;
            return lua.ToBuffer(idx, false);
        }

        // A float result is truncated to an integer, as a C cast would.
        internal static long ToInteger(KeraLua.Lua lua, int idx)
        {
            if (lua.IsInteger(idx)) return lua.ToInteger(idx);
            return (long)lua.ToNumber(idx);
        }
    }
}
