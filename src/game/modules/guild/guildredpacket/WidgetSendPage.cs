/*
 * Runs the send tab: three type nodes, a sender rank button and a remaining/total send counter.
 * Clicking a node opens the selection view for that node's resource type. The counter is read from
 * GuildManager when the tab activates and when the main view relays the send page refresh event.
 * This page sends no server request itself.
 */
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 发红包界面
    /// </summary>
    public class WidgetSendPage : TabPage
    {
        #region 配置的playeny
        /// <summary>
        /// 金钱红包
        /// </summary>
        [UIChild("Panel_red_packet_gold")]
        private NodeRedPacket m_goldRP;

        /// <summary>
        /// 钻石红包
        /// </summary>
        [UIChild("Panel_red_packet_diamond")]
        private NodeRedPacket m_diamondRP;

        /// <summary>
        /// 研究红包
        /// </summary>
        [UIChild("Panel_red_packet_research")]
        private NodeRedPacket m_SRPointRP;

        /// <summary>
        /// 红包发送人排行榜
        /// </summary>
        [UIChild("Button_ranking")]
        private GameObject m_btnRank;

        /// <summary>
        /// 已经发送次数
        /// </summary>
        [UIChild("Text_fhbcs_num")]
        private Text m_textHaveSendCount;

        #endregion

        private void Awake()
        {
            this.InitAllChildren();
            // The shared handler uses only the type; the packet argument is ignored.
            m_goldRP.OnRedPacketClicked += OnBtnRedPacketClickedCallback;
            m_diamondRP.OnRedPacketClicked += OnBtnRedPacketClickedCallback;
            m_SRPointRP.OnRedPacketClicked += OnBtnRedPacketClickedCallback;
            m_textHaveSendCount.text = "0/0";

            UIEventListener.Get(m_btnRank).onClick = OnBtnRankClicked;
        }

        private void OnBtnRankClicked(GameObject obj)
        {
            SendOrGrabRedPacketRankModel m = new SendOrGrabRedPacketRankModel();
            // The same rank panel serves both tabs, and IsSend true selects the senders' list.
            m.IsSend = true;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildSendRedPacketRank, m);
        }

        /// <summary>
        /// 红包点击处理事件
        /// </summary>
        /// <param name="redPacketInfo"></param>
        /// <param name="redPacketType"></param>
        private void OnBtnRedPacketClickedCallback(MsgPb.HongbaoInfo redPacketInfo, RedPacketType redPacketType)
        {
            // Only the resource type is passed, so a node without packet data still opens the
            // selection view.
            GuildRedPacketSelectModel m = new GuildRedPacketSelectModel();
            m.RedPacketType = redPacketType;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildRedPacketSelectView, m);
        }


        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            RefreshTimes();
        }

        /// <summary>
        /// 刷新次数显示
        /// </summary>
        public void RefreshTimes()
        {
            // Left over total, e.g. 1 left of 3 shows "1/3". It is a plain read of GuildManager,
            // so it is only as current as the manager's values.
            m_textHaveSendCount.text = GuildManager.Instance.LeftSendRedPacketTimes + "/" + GuildManager.Instance.SendRedPacketTotalTimes;
        }
    }
}
