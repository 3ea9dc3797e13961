using doa;
using doa.bag;
using jalvonia.game.common;
using jalvonia.game.common.conf;
using jalvonia.game.common.conf.data.Ladder;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.events;
using jalvonia.game.common.ui.layer;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.util;
using doa.proto;
using jalvonia.utils;
using doo.net.message;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules.common.manager;
using game.modules.common.manager.conf;
using game.modules.gamemain;
using game.modules.ladder;
using game.modules.loading;
using Assets.Scripts.Game.Build;
using Assets.Scripts.Game.Build.Model;
using Assets.Scripts.game.common.timer;
using Assets.Scripts.game.modules.draw;
using Assets.Scripts.game.modules.Guide;
using game.modules.push;
using game.modules.themesale;
using game.modules.shop;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.modules.user;
using game.modules.guild;
using game.modules.WorldBoss;
using game.modules.guild.model;
using game.modules.guild.message;
using game.modules.guild.events;
using game.modules.guild.name;
using game.modules.guild.panelguildbattle;
using game.modules.guild.postContoller;
using game.modules.guild.tasknew;
using game.modules.guild.Gift;
using Assets.Scripts.game.modules.rank;

namespace game.modules.gamemain.notice
{
    /// <summary>
    /// Side-panel slot for the current time-limited event; it shows whatever
    /// RightNoticeManager.GetActivity returns and hides itself when that is null.
    /// </summary>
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
            // Clicks are ignored until Refresh has found a notice, so an early tap before the
            // first refresh does nothing.
            UIEventListener.Get(btnActivity).onClick = (go) => { if (Notice != null) { Notice.OnTrigger(); } };
            // The activity notices raise this event after they record a trigger, so the slot
            // re-queries and drops the event it just opened.
            EventBus.Instance.Add("RightNoticeManager:ActivityNoticeRefresh", OnActivityRefresh);
            EventBus.Instance.Add(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnActivityRefresh);
        }

        void OnDestroy()
        {
            // Both subscriptions made in Awake are removed here; without this a destroyed view
            // would still receive refresh events.
            EventBus.Instance.Remove("RightNoticeManager:ActivityNoticeRefresh", OnActivityRefresh);
            EventBus.Instance.Remove(UserEventName.SYSTEM_UNLOCK_NOTIFY, OnActivityRefresh);
        }
        void OnActivityRefresh(SimpleEvent e)
        {
            this.Refresh();
        }
        public void Refresh()
        {
            // The notice is fetched again on every refresh rather than kept, because which event
            // is showing depends on the time of day and on the daily record.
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
                // Hiding the whole object also stops the icon and texts from showing stale values
                // from the previous notice.
                this.gameObject.SetActive(false);
            }
        }
    }
}
