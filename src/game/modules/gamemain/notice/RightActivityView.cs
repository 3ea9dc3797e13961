/*
 * Sidebar entry for the current activity notice. Refresh asks RightNoticeManager for that notice,
 * shows the view with the notice's title, state text and icon, or hides the view when there is
 * none. Refresh runs when the "RightNoticeManager:ActivityNoticeRefresh" event or the
 * system-unlock notification fires. These listeners are added in Awake and removed in OnDestroy.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.utils;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules.gamemain;
using game.modules.ladder;
using game.modules.loading;
using game.modules.shop;
using Assets.Scripts.lib.eventBus;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.user;
using game.modules.guild;
using game.modules.WorldBoss;

namespace game.modules.gamemain.notice
{
    public class RightActivityView : MonoBehaviour
    {

        [UIChild("Image_sidebar_frame1")]
        public GameObject btnActivity;
        [UIChild("Text_hdmc")]
        public Text txtHDMC;
        [UIChild("Text_act_state")]
        public Text txtActState;
        [UIChild("Image_icon_1")]
        public GameObject actIcon;
        RightNotice Notice;

        void Awake()
        {
            this.InitAllChildren();
            // The click acts on the notice cached by the last Refresh. Before any Refresh the
            // notice is null, and clicks do nothing.
            UIEventListener.Get(btnActivity).onClick = (go) => { if (Notice != null) { Notice.OnTrigger(); } };
            EventBus.Instance.Add("RightNoticeManager:ActivityNoticeRefresh", OnActivityRefresh);
            EventBus.Instance.Add(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnActivityRefresh);
        }

        void OnDestroy()
        {
            // Removes the same two listeners Awake added, so a destroyed view no longer receives
            // refresh events.
            EventBus.Instance.Remove("RightNoticeManager:ActivityNoticeRefresh", OnActivityRefresh);
            EventBus.Instance.Remove(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnActivityRefresh);
        }
        void OnActivityRefresh(SimpleEvent e)
        {
            this.Refresh();
        }
        public void Refresh()
        {
            Notice = RightNoticeManager.Instance.GetActivity();
            if (Notice != null)
            {
                this.gameObject.SetActive(true);
                txtHDMC.text = Notice.Title;
                txtActState.text = Notice.ShortMessage;
                TextureUtil.SetImageWithPng(actIcon, Notice.Icon, GameUIPath.Main, null);
            }
            else
            {
                // Hiding only deactivates the object and keeps the event subscriptions, so a later
                // event can show the view again.
                this.gameObject.SetActive(false);
            }
        }
    }
}
