/*
 * Friend tab button that shows or hides its red dot when a bus event names the relationship type
 * matching its Index.
 */
using Assets.Scripts.lib.eventBus;
using MsgPb;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.common.manager;
using game.common.ui.events;
using UnityEngine;
using Assets.Scripts.utils;

namespace game.modules.friend
{
    public class FriendTabBtn : TabButton
    {
        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            EventBus.Instance.Add("SET_FRIEND_TAB_BUTTON_RED_DOT_STATE", OnRedDotStateChange);
        }

        private void OnRedDotStateChange(SimpleEvent e)
        {
            // data[0] is a RelationshipType and data[1] a bool. The tab reacts only when its Index
            // equals the type's int value.
            RelationshipType relationshipType = (RelationshipType)e.data[0];
            if (this.Index == (int)relationshipType)
            {
                bool redDotState = (bool)e.data[1];
                RedDotCreater.Instance.SetRedDotState(redDotState, gameObject, RedPosition.Top_Left, RedToCenterOffset.friendTabBtn, RedDotType.NormalRed);
            }
        }

        private void OnDestroy()
        {
            // Unsubscribing here stops the bus from calling into this button after it is
            // destroyed.
            EventBus.Instance.Remove("SET_FRIEND_TAB_BUTTON_RED_DOT_STATE", OnRedDotStateChange);
        }
    }
}
