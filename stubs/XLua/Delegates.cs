// Stand-ins for xLua's delegate types that the project's generated bridge names: a C function
// callable from Lua, and the translator's per-type check and cast hooks.
using System;

namespace XLua.LuaDLL
{
    public delegate int lua_CSFunction(IntPtr L);
}

namespace XLua
{
    public delegate bool ObjectCheck(IntPtr L, int idx);

    public delegate object ObjectCast(IntPtr L, int idx, object target);
}
