/*
 * Checks that a Lua function fetched as Action<int> comes back as a delegate on a DelegateBridge
 * that passes its argument into Lua.
 */
using System;
using XLua;
using Xunit;

namespace Game.Tests.HotFix
{
    public class DelegateBridgeTests
    {
        [Fact]
        public void LuaFunctionAsDelegateReceivesTheArgument()
        {
            var env = new LuaEnv();
            env.DoString("function onValue(v) received = v end");

            Action<int> onValue = env.Global.Get<Action<int>>("onValue");
            Assert.IsType<DelegateBridge>(onValue.Target);
            onValue(42);

            // The Lua global comes back as a long, so 42 is compared as 42L.
            Assert.Equal(42L, env.DoString("return received")[0]);
        }
    }
}
