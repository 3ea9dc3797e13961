/*
 * Runs the grab tab. It shows remaining/total grab times, a log list of recent grabs, and a sorted
 * list of personal packets that other members have sent. Data comes through the ReqRedPacketInfo
 * delegate set by GuildPacketMainView; until that is set, RefreshUI does nothing. Refreshes happen
 * when the tab activates, on GUILD_RED_PACKET_HAVE_NEW, and when the main view relays the grab
 * page refresh event.
 */
using jalvonia.game.common.ui.tabButton;
using Assets.Scripts.lib.superList;
using System;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using game.common.info.data;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 抢红包页面
    /// </summary>
    public class WidgetGrabPage : TabPage
    {

        /// <summary>
        /// 请求红包数据
        /// </summary>
        public Action<System.Action<MsgPb.RetConsortiaHongbaoInfo>> ReqRedPacketInfo;

        #region 配置playeny
        /// <summary>
        /// 抢红包次数 的作用
        /// </summary>
        [UIChild("Text_qhbcs_num")]
        private Text m_textGrabTimes;

        /// <summary>
        /// 右上角的信息
        /// </summary>
        [UIChild("Panel_left_range")]
        private SuperList m_logSuperList;

        /// <summary>
        /// 抢到的信息的预制体
        /// </summary>
        [UIChild("Panel_notice_cell")]
        private GameObject m_logModel;

        /// <summary>
        /// 其他人发的红包
        /// </summary>
        [UIChild("Panel_right_range")]
        private SuperList m_RPSuperList;

        /// <summary>
        /// 红包的预制体
        /// </summary>
        [UIChild("Panel_red_packet_cell")]
        private GameObject m_RPModel;

        /// <summary>
        /// 查看抢红包排行榜
        /// </summary>
        [UIChild("Btn_ranking")]
        private GameObject m_btnRank;

        #endregion

        private void Awake()
        {
            this.InitAllChildren();
            m_textGrabTimes.text = "0/0";
            UIEventListener.Get(m_btnRank).onClick = OnBtnRankClicked;
            // This subscription is removed only on destroy, so any "new envelope" event refreshes this
            // page, even while it is hidden.
            EventBus.Instance.Add("GUILD_RED_PACKET_HAVE_NEW", RefreshUI);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_RED_PACKET_HAVE_NEW", RefreshUI);
        }

        private void OnBtnRankClicked(GameObject obj)
        {
            SendOrGrabRedPacketRankModel m = new SendOrGrabRedPacketRankModel();
            m.IsSend = false;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildSendRedPacketRank, m);
        }

        void Start()
        {
            // The two template objects are hidden at start so they never show as entries
            // themselves.
            m_logModel.SetActive(false);
            m_RPModel.SetActive(false);
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            // Each activation refetches, which also updates the main view's red dots through the
            // shared delegate.
            RefreshUI(null);
        }

        public void RefreshUI(SimpleEvent obj)
        {
            // Refresh requests that arrive before the owner assigns the delegate are ignored.
            if (ReqRedPacketInfo == null)
            {
                return;
            }
            ReqRedPacketInfo((retCallback) => 
            {
                // The times come from GuildManager when the reply arrives, not from the reply
                // message itself.
                m_textGrabTimes.text = GuildManager.Instance.LeftGrabRedPacketTimes + "/" + GuildManager.Instance.GrabRedPacketTotalTimes;
                m_logSuperList.SetData(retCallback.grab_list);
                // Sorts the reply's list in place: CanGet first, then Got, then HasFinish, and
                // newest id first within a state. Example: (Got,5), (CanGet,2), (CanGet,9) becomes
                // (CanGet,9), (CanGet,2), (Got,5). A state outside the three falls through to 0,
                // which means equal.
                retCallback.person_hongbao_info.Sort((a, b) =>
                {
                    if (a.state != b.state)
                    {
                        switch ((RedPacketStatus)a.state)
                        {
                            case RedPacketStatus.CanGet:
                                switch ((RedPacketStatus)b.state)
                                {
                                    case RedPacketStatus.CanGet:
                                        return 0;
                                    case RedPacketStatus.Got:
                                        return -1;
                                    case RedPacketStatus.HasFinish:
                                        return -1;
                                }
                                break;
                            case RedPacketStatus.Got:
                                switch ((RedPacketStatus)b.state)
                                {
                                    case RedPacketStatus.CanGet:
                                        return 1;
                                    case RedPacketStatus.Got:
                                        return 0;
                                    case RedPacketStatus.HasFinish:
                                        return -1;
                                }
                                break;
                            case RedPacketStatus.HasFinish:
                                switch ((RedPacketStatus)b.state)
                                {
                                    case RedPacketStatus.CanGet:
                                        return 1;
                                    case RedPacketStatus.Got:
                                        return 1;
                                    case RedPacketStatus.HasFinish:
                                        return 0;
                                }
                                break;
                        }
                    }
                    else
                    {
                        if (a.id != b.id)
                        {
                            // A larger id sorts earlier, so the order by id is descending.
                            return a.id < b.id ? 1 : -1;
                        }
                    }
                    // Reached for equal state and id, or when a state is not one of the three
                    // handled.
                    return 0;
                });
                // The list is handed over only after sorting, so the display follows the order
                // above.
                m_RPSuperList.SetData(retCallback.person_hongbao_info);
            });
        }
    }
}
