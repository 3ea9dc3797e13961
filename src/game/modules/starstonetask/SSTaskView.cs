/*
 * Builds the star stone assist panel and a display record for related players. The panel has
 * Friend, Guild and Log tabs. Friend and Guild request the accelerate list with type 2 or 1, put
 * helpable players first and hand the list to the SuperList. Log requests past assist records and
 * shows them unsorted. Heart icons show the assists remaining; they are refreshed on Open and on
 * SS_TASK_LIST_NEED_REFRESH, which is subscribed only between Open and Close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MsgPb;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.game.modules.DailyActivity;
using System.Linq;
using System.Security.Cryptography;
using Assets.Scripts.lib.eventBus;
using game.modules.starstonetask;
using game.modules.guild;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.modules.guild.guildbosslevel;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.manager;

namespace game.modules.starstonetask
{
    public class AssitItemData
    {
        /// <summary>
        /// Copies base info, level, VIP level, fight point and formatted logout time from a
        /// RelationInfo. The record is marked as not a log record, and AssitTime is not set here.
        /// </summary>
        public static AssitItemData GetItemData(RelationInfo relationInfo)
        {
            var item = new AssitItemData();
            item.IsRecord = false;
            item.UserId = relationInfo.extend_info.base_info.id;
            // The portrait id is resolved through the static UserHeadObj table to an icon name.
            var myObj = StaticData.GetData<UserHeadObj>((int)relationInfo.extend_info.base_info.portrait);
            item.UserHeadIcon = myObj.user_head_icon;
            item.UserName = relationInfo.extend_info.base_info.name;
            item.Level = (int)relationInfo.extend_info.level;
            item.VipLevel = (int)relationInfo.extend_info.vip_level;
            item.FightPower = (int)relationInfo.extend_info.fight_point;
            item.LastLoginTime = TimeUtils.GetLastLoginTime((int)relationInfo.extend_info.base_info.logout_time);

            return item;
        }

        public bool IsRecord { get; private set; }
        public ulong UserId { get; private set; }
        public string UserHeadIcon { get; private set; }
        public string UserName { get; private set; }
        public int Level { get; private set; }
        public int VipLevel { get; private set; }
        public int FightPower { get; private set; }
        public string LastLoginTime { get; private set; }
        public string AssitTime { get; private set; }
    }

    public class WidgetSSAssist : ViewBase
    {
        /// <summary>
        /// Remembers the last tab chosen, starting at -1, so Open can replay it.
        /// </summary>
        private int m_lastTabIndex = -1;

        #region unity component
        [UIChild("select_button_controller")]
        private TabController m_tabController;

        [UIChild("Panel_fanwei")]
        private SuperList m_superList;

        [UIList("Image_ing_", 1, 5)]
        private List<GameObject> m_listPeachHeart;

        [UIChild("btn_close")]
        private GameObject m_btnCancel;
        #endregion

        #region life cycle
        //after all UI init, call this method
        void Awake()
        {
            this.InitAllChildren();

            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
            UIEventListener.Get(m_btnCancel).onClick = OnBtnCancelClicked;
        }
        #endregion
        #region public function

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // The subscription is removed in Close, so the hearts follow refresh events only while
            // the panel is open.
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, OnTaskListNeedRefresh);
            OnTaskListNeedRefresh();

            OnTabButtonClickedCallback(m_lastTabIndex);
        }

        public override void Close()
        {
            //super close
            base.Close();

            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, OnTaskListNeedRefresh);
        }
        #endregion

        #region private function
        private void OnTaskListNeedRefresh(SimpleEvent obj = null)
        {
            var ssMgr = StarStoneTaskManager.Instance;
            for (int i = 0; i < m_listPeachHeart.Count; i++)
            {
                // The number of lit hearts is MaxAssitTimes minus the assists used. For example, a
                // max of 5 with 2 used lights the first three, and a negative remainder lights
                // none.
                m_listPeachHeart[i].SetActive(i < (ssMgr.MaxAssitTimes - ssMgr.AssitList.Count));
            }
        }

        private void OnTabButtonClickedCallback(int index)
        {
            m_lastTabIndex = index;
            switch ((ESSAssistTabType)index)
            {
                case ESSAssistTabType.Friend:
                case ESSAssistTabType.Guild:
                    ReqAssitList((ESSAssistTabType)index);
                    break;

                case ESSAssistTabType.Log:
                    // Log records go to the list as returned, without sorting.
                    StarStoneTaskManager.Instance.ReqSSAssitLogger((retCallback) =>
                    {
                        m_superList.SetData(retCallback.items);
                    });
                    break;
            }
        }

        void ReqAssitList(ESSAssistTabType type)
        {
            var _req = new ReqStarStoneAccelerateList();
            switch (type)
            {
                case ESSAssistTabType.Friend:
                    // Friend requests use type 2 and Guild requests type 1; any other tab returns
                    // without sending a request.
                    _req.type = 2;
                    break;

                case ESSAssistTabType.Guild:
                    _req.type = 1;
                    break;

                default:
                    return;
            }

            StarStoneTaskManager.Instance.GetSSAssitList(_req, retCallback =>
            {
                var _list = retCallback.items;
                // Players with can_help come first. List.Sort is not stable, so order within each
                // group can change.
                _list.Sort((StarStoneAccelerateItem a, StarStoneAccelerateItem b) =>
                {
                    if (a.can_help && !b.can_help)
                    {
                        //a在前面
                        return -1;
                    }
                    else if (!a.can_help && b.can_help)
                    {
                        //a在后面
                        return 1;
                    }

                    return 0;
                });
                m_superList.SetData(_list);
            });
        }

        void SetFriendData()
        {
        }

        void OnBtnCancelClicked(UnityEngine.GameObject go)
        {
            // Plays the close sound, then leaves through Back.
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);

            Back();
        }
        #endregion
    }
}
