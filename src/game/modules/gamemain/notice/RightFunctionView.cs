/*
 * Sidebar entry for the current function notice. Refresh asks RightNoticeManager for that notice,
 * fills the title, state text and icon, or hides the view when there is none. Refresh reruns on
 * user level changes and when the seven-day advertise view closes. When the notice asks for a
 * first-time notice, Refresh also triggers it automatically.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.manager;
using game.common.ui.events;
using game.modules.gamemain;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using game.modules.shop;

namespace game.modules.gamemain.notice
{
    public class RightFunctionView : MonoBehaviour
    {
        [UIChild("Image_sidebar_frame2")]
        public GameObject btnFunction;
        [UIChild("Text_gnmc")]
        public Text txtGNMC;
        [UIChild("Text_func_state")]
        public Text txtFuncState;
        [UIChild("Image_icon_2")]
        public GameObject funcIcon;
        RightNotice Notice;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(btnFunction).onClick = (go) => { if (Notice != null) { Notice.OnTrigger(); } };
            EventBus.Instance.Add("USER_LV_CHANGE", OnUserLevelChanged);
            EventBus.Instance.Add(UIEvent7DaysAdvertiseEventManager.EventAdvertiseViewClosed, OnADViewClosed);
        }

        void OnUserLevelChanged(SimpleEvent e)
        {
            this.Refresh();
        }
        void OnADViewClosed(SimpleEvent e)
        {
            this.Refresh();
        }

        protected void OnDestroy()
        {
            EventBus.Instance.Remove("USER_LV_CHANGE", OnUserLevelChanged);
            EventBus.Instance.Remove(UIEvent7DaysAdvertiseEventManager.EventAdvertiseViewClosed, OnADViewClosed);
        }

        public void Refresh()
        {
            Notice = RightNoticeManager.Instance.GetFunction();
            if (Notice != null)
            {
                this.gameObject.SetActive(true);
                txtGNMC.text = Notice.Title;
                txtFuncState.text = Notice.ShortMessage;
                TextureUtil.SetImageWithPng(funcIcon, Notice.Icon, GameUIPath.Main, null);

                // activeInHierarchy stays false while a parent is inactive, even right after
                // SetActive(true). In that case the automatic trigger waits for a later Refresh,
                // and it is also suppressed while the guide runs.
                if (Notice.NeedFirstTimeNotice && this.gameObject.activeInHierarchy && !Guide.isStart)
                {
                    Notice.OnTrigger();
                }
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Callable from the component's context menu in the Unity editor. For a FunctionNotice it
        /// deletes the stored shown flag, so the first-time popup can appear again.
        /// </summary>
        [ContextMenu("CleanLocalRecord")]
        void CleanLocalRecord()
        {
            if (Notice != null)
            {
                Notice.CleanLocalRecord();
            }
        }
    }
}
