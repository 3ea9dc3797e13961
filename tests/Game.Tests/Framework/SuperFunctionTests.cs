/*
 * Checks SuperFunction's event routing, where a listener is registered for one GameObject and one
 * event name. A dispatch reaches only the listeners added for both that object and that name. Each
 * of the three removal forms (by the returned id, by object and name, by object, name and
 * callback) stops just the listeners it names.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using UnityEngine;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class SuperFunctionTests
    {
        [Fact]
        public void DispatchReachesOnlyTheListenersOfThatObjectAndName()
        {
            EngineHost.Reset();
            var role = new GameObject("role");
            var other = new GameObject("other");
            var got = new List<string>();
            // The handler records the target's name and the first data item, so "role:role:7"
            // shows both were passed through.
            SuperFunction.Instance.AddEventListener(role, "effect_stop", e => got.Add("role:" + e.target.name + ":" + e.data[0]));
            SuperFunction.Instance.AddEventListener(role, "pose_stop", e => got.Add("pose"));
            SuperFunction.Instance.AddEventListener(other, "effect_stop", e => got.Add("other"));

            var se = new SuperEvent("effect_stop");
            se.data = new object[] { 7 };
            SuperFunction.Instance.DispatchEvent(role, se);

            // A single entry means neither the pose_stop listener on role nor the effect_stop
            // listener on other ran.
            Assert.Equal(new[] { "role:role:7" }, got.ToArray());
        }

        [Fact]
        public void RemovedListenersAreNotCalled()
        {
            EngineHost.Reset();
            var go = new GameObject("effect");
            int byId = 0, byName = 0, byCallBack = 0, kept = 0;
            // The delegate is kept in a variable so that the same instance can be handed to the
            // removal call.
            System.Action<SuperEvent> callBack = e => byCallBack++;
            int id = SuperFunction.Instance.AddEventListener(go, "stop", e => byId++);
            SuperFunction.Instance.AddEventListener(go, "over", e => byName++);
            SuperFunction.Instance.AddEventListener(go, "stop", callBack);
            // A second "stop" listener on the same object shows that removal by callback leaves
            // the others with that name.
            SuperFunction.Instance.AddEventListener(go, "stop", e => kept++);

            SuperFunction.Instance.RemoveEventListener(id);
            SuperFunction.Instance.RemoveEventListener(go, "over");
            SuperFunction.Instance.RemoveEventListener(go, "stop", callBack);
            SuperFunction.Instance.DispatchEvent(go, new SuperEvent("stop"));
            // Dispatching "over" checks the removal by object and name.
            SuperFunction.Instance.DispatchEvent(go, new SuperEvent("over"));

            Assert.Equal(0, byId);
            Assert.Equal(0, byName);
            Assert.Equal(0, byCallBack);
            Assert.Equal(1, kept);
        }
    }
}
