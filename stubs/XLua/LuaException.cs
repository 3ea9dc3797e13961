// Stand-in for xLua's LuaException: an error raised by a Lua chunk or callback, with Lua's message.
using System;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}
