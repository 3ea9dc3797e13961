/*
 * Runs the guild red packet window, which has three tab pages: system packets, sending and
 * grabbing. Awake hides all three pages and gives the system and grab pages one shared request
 * function, OnReqRedPacketInfo. That function fetches packet info through GuildManager, updates
 * the red dots on the system and grab tab buttons, and then passes the reply to the caller's
 * callback. Open resets to tab 0 and subscribes three event bus keys, and Close removes them, so
 * each Open needs a matching Close. Event handlers refresh a page only when its tab is the current
 * one.
 */
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using DG.Tweening;
using game.common.info.data;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// UI_society_redenvelopes.prefab
    /// 视图类
    /// 公会红包
    /// </summary>
    public class GuildPacketMainView : ViewBase
    {
        #region 配置的playeny
        /// <summary>
        /// Its CurrentIndex is compared with ERedPacketTabIndex values in the refresh handlers, and
        /// its clicked index (0, 1, 2) picks the background panel.
        /// </summary>
        [UIChild("TabController")]
        private TabController m_tabController;
        [UIChild("Panel_bg_ghhb")]
        private GameObject m_objBackGuild;      // 公会红包界面背景
        [UIChild("Panel_bg_fhb")]
        private GameObject m_objBackSend;       // 发红包界面背景
        [UIChild("Panel_bg_qhb")]
        private GameObject m_objBackGrab;       // 抢红包界面背景
        [UIChild("btn_rule")]
        private GameObject m_btnRule;
        [UIChild("Panel_ghhb")]
        private WidgetGuildPacketPage m_guildRedPacket;
        [UIChild("Panel_fhb")]
        private WidgetSendPage m_send;
        [UIChild("Panel_qhb")]
        private WidgetGrabPage m_grab;
        [UIChild("Text_tip")]
        private Text m_textTips;

        /// <summary>
        /// Target of the red dot that shows while any of the three system packets can be taken.
        /// </summary>
        [UIChild("btn_ghhb")]
        private GameObject m_btnSystemRedPacket;    // 系统红包按钮
        /// <summary>
        /// Target of the red dot that shows while a personal packet can still be grabbed.
        /// </summary>
        [UIChild("btn_qhb")]
        private GameObject m_btnGrab;               // 个人红包按钮
        #endregion

        private TabPage m_currentPage;

        private void Awake()
        {
            // Must run before any [UIChild] field below is touched, since every following line
            // uses them.
            this.InitAllChildren();
            m_textTips.text = GuildTextConst.GuildReadPacketText4;
            m_tabController.OnButtonClicked += OnTabControllerButtonClicked;
            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;
            m_guildRedPacket.gameObject.SetActive(false);
            // The system and grab pages get the same delegate, so every fetch they make also
            // refreshes both red dots. The send page gets no delegate and reads its counts from
            // GuildManager directly.
            m_guildRedPacket.ReqRedPacketInfo = OnReqRedPacketInfo;
            m_grab.ReqRedPacketInfo = OnReqRedPacketInfo;
            m_send.gameObject.SetActive(false);
            m_grab.gameObject.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_guildRedPacket.gameObject.SetActive(false);
            m_send.gameObject.SetActive(false);
            m_grab.gameObject.SetActive(false);
            // Every open starts on the system tab. All three pages were hidden just above, so
            // nothing from the previous session stays visible.
            m_tabController.SetToButton(0);
            // These subscriptions are added on every Open and removed in Close. Opening twice
            // without closing would register the handlers twice.
            EventBus.Instance.Add("GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH", NeedRereshSendPage);
            EventBus.Instance.Add("GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH", NeedRefreshGrabPage);
            EventBus.Instance.Add("GUILD_RED_PACKET_HAVE_NEW", NeedShowRedPoint);
        }

        /// <summary>
        /// 请求系统的红包信息
        /// </summary>
        /// <param name="retCallback">返回的回调., 可不传</param>
        private void OnReqRedPacketInfo(System.Action<MsgPb.RetConsortiaHongbaoInfo> retCallback)
        {
            GuildManager.Instance.ReqGuildRedPacketInfo(new MsgPb.ReqConsortiaHongbaoInfo(), (retResult) =>
            {
                // For any non-success code, the red dots and the callback are skipped. Only
                // NotInGuild shows an alert, and other failures are silent.
                if (retResult.retcode != (int)ERetGetRedPacketInfoType.Success)
                {
                    if (retResult.retcode == (int)ERetGetRedPacketInfoType.NotInGuild)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }
                    // 获取红包信息失败时，后面就不用走了
                    return;
                }

                bool isShowSystemPot = false;
                bool isShowGrabPot = false;
                // The system dot is on if at least one of the gold, diamond or research point
                // statuses held by GuildManager is CanGet.
                isShowSystemPot = GuildManager.Instance.GuildGoldReadPacketStatus == RedPacketStatus.CanGet ||
                                  GuildManager.Instance.GuildDiamondReadPacketStatus == RedPacketStatus.CanGet ||
                                  GuildManager.Instance.GuildSRPointReadPacketStatus == RedPacketStatus.CanGet;
                RedDotCreater.Instance.SetRedDotState(isShowSystemPot, m_btnSystemRedPacket, Assets.Scripts.utils.RedPosition.Top_Left, Assets.Scripts.utils.RedDotType.NormalRed);

                // The grab dot needs both remaining grab times and at least one personal packet
                // with state 0. Example: 2 times left and states [2, 0] turns the dot on, while 0
                // times left keeps it off whatever the states are.
                if (GuildManager.Instance.LeftGrabRedPacketTimes > 0)
                {
                    for (int i = 0; i < retResult.person_hongbao_info.Count; i++)
                    {
                        var redPacket = retResult.person_hongbao_info[i];
                        if (redPacket.state == 0)
                        {
                            isShowGrabPot = true;
                            break;
                        }
                    }
                }
                RedDotCreater.Instance.SetRedDotState(isShowGrabPot, m_btnGrab, Assets.Scripts.utils.RedPosition.Top_Left, Assets.Scripts.utils.RedDotType.NormalRed);

                // The callback is optional. NeedShowRedPoint passes null so that only the red dots
                // are refreshed.
                if (retCallback != null)
                {
                    retCallback(retResult);
                }
            });
        }

        /// <summary>
        /// 需要刷新抢红包页面
        /// </summary>
        /// <param name="obj"></param>
        private void NeedRefreshGrabPage(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            // Refresh events that arrive while another tab is showing are dropped. The grab page
            // refreshes itself again when it becomes active.
            if (m_tabController.CurrentIndex != (int)ERedPacketTabIndex.GrabPacket)
            {
                return;
            }
            
            m_grab.RefreshUI(null);
        }

        /// <summary>
        /// 需要刷新发红包页面
        /// </summary>
        /// <param name="obj"></param>
        private void NeedRereshSendPage(SimpleEvent obj)
        {
            // Only the send tab's counter text is refreshed; no request is sent.
            if (m_tabController.CurrentIndex != (int)ERedPacketTabIndex.SendPacket)
            {
                return;
            }

            m_send.RefreshTimes();
        }

        /// <summary>
        /// 需要显示红点
        /// </summary>
        /// <param name="obj"></param>
        private void NeedShowRedPoint(Assets.Scripts.lib.eventBus.SimpleEvent obj)
        {
            // This runs only when the send tab is current. It refetches with no callback, so the
            // sole effect is updating the two red dots.
            if (m_tabController.CurrentIndex != (int)ERedPacketTabIndex.SendPacket)
            {
                return;
            }

            OnReqRedPacketInfo(null);
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH", NeedRereshSendPage);
            EventBus.Instance.Remove("GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH", NeedRefreshGrabPage);
            EventBus.Instance.Remove("GUILD_RED_PACKET_HAVE_NEW", NeedShowRedPoint);
            // Guards the deactivate call so Close works even when no current page is set.
            if (m_currentPage != null)
            {
                m_currentPage.OnTabPageDeactive(m_tabController.CurrentIndex);
            }
        }

        /// <summary>
        /// 规则描述按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UIRuleModel refModel = new UIRuleModel();
            // The rule text is loaded by key from the text table and shown in the shared rule
            // panel.
            refModel.ruleStr = TextCsv.Load("UI_society_redenvelopes_rule");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, refModel);
        }

        /// <summary>
        /// 切换按钮触发事件
        /// </summary>
        /// <param name="index"></param>
        private void OnTabControllerButtonClicked(int index)
        {
            // Index 0, 1 and 2 show the guild, send and grab backgrounds respectively. Any other
            // index hides all three.
            m_objBackGuild.SetActive(index == 0);
            m_objBackSend.SetActive(index == 1);
            m_objBackGrab.SetActive(index == 2);
        }
    }
}
