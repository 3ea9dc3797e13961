/*
 * Checks two click components, UIEventListener and PointerClickComponent. The Click helper sends
 * pointer down, up and click straight to the object through ExecuteEvents, as one tap. Each test
 * counts the callbacks, then turns the component off (enabled false, or Interactable false) and
 * checks that the next tap's click is ignored.
 */
using game.common.ui.events;
using game.modules.share;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.Framework
{
    [Collection("Engine")]
    public class UIEventTests
    {
        static void Click(GameObject go)
        {
            // One PointerEventData instance is shared by the three events, so they form a single
            // tap.
            var data = new PointerEventData(EventSystem.current);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
        }

        [Fact]
        public void UIEventListenerAnswersAClickUntilDisabled()
        {
            EngineHost.Reset();
            var button = new GameObject("Button_ok");
            GameObject clicked = null;
            int downs = 0, ups = 0;
            UIEventListener.Get(button).onClick = go => clicked = go;
            UIEventListener.Get(button).onDown = go => downs++;
            UIEventListener.Get(button).onUp = go => ups++;

            Click(button);
            Assert.Same(button, clicked);
            Assert.Equal(1, downs);
            Assert.Equal(1, ups);
            // Get was called three times yet only one listener is on the object, so Get returns
            // the component it added before.
            Assert.Single(button.GetComponents<UIEventListener>());

            clicked = null;
            // Disabling the component stops its onClick from running on the next tap.
            UIEventListener.Get(button).enabled = false;
            Click(button);
            Assert.Null(clicked);
        }

        [Fact]
        public void PointerClickComponentAnswersAClickOnlyWhileInteractable()
        {
            EngineHost.Reset();
            var button = new GameObject("Button_buy");
            int clicks = 0, presses = 0, ups = 0;
            PointerClickComponent.Get(button).OnClick = go => clicks++;
            PointerClickComponent.Get(button).OnPress = go => presses++;
            PointerClickComponent.Get(button).OnUp = go => ups++;

            Click(button);
            Assert.Equal(1, clicks);
            Assert.Equal(1, presses);
            Assert.Equal(1, ups);

            // Interactable false is the switch that stops OnClick from running.
            PointerClickComponent.Get(button).Interactable = false;
            Click(button);
            // The click count stays at 1 after the second tap.
            Assert.Equal(1, clicks);
        }
    }
}
