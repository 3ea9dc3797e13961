/*
 * Shows the guild information panel and switches its tab pages: member, contribution, review,
 * exchange and log. Awake binds the tab controller so that PreButtonClickedCallback can veto
 * entering a tab and OnTabButtonClickedCallback shows the matching background. Each Open reapplies
 * the default tab, shows the review tab only to the leader or vice chairman, and refreshes the red
 * dots. Open also subscribes to guild EventBus events that refresh the red dots again, and Close
 * removes those same subscriptions, so each Open must be paired with a Close.
 */
using UnityEngine;
using game.common.ui.events;
using game.modules.chat;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.manager;
using System.Collections.Generic;
using System;
using Assets.Scripts.utils;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;

namespace game.modules.guild.guildInfo
{
    /// <summary>
    /// 公会信息
    /// </summary>
    public class GuildInfoView : ViewBase
    {
        /// <summary>
        /// Null if Open was given a model that is not a GuildInfoModel; the default tab is then
        /// left unchanged.
        /// </summary>
        private GuildInfoModel m_model;
        [UIChild("TabController")]
        private TabController m_tabController;
        [UIChild("Panel_Member")]
        private WidgetGuildMBR m_WigetGuildMBR;
        /// <summary>
        /// The review tab button, which Open adds to or removes from the tab controller according
        /// to the player's position.
        /// </summary>
        [UIChild("btn_check")]
        private TabButton m_btnCheckProposer;
        [UIChild("btn_guize")]
        private GameObject m_btnRule;
        //成员页
        [UIChild("member_back")]
        private GameObject m_memberBack;
        //贡献页
        [UIChild("contribution_back")]
        private GameObject m_contributeBack;
        //审核页
        [UIChild("check_back")]
        private GameObject m_checkBack;
        //兑换页
        [UIChild("exchange_back")]
        private GameObject m_exchangeBack;
        /// <summary>
        /// Lets the first Open skip the tab reset; every later Open resets the tabs, because the
        /// panel is reused rather than rebuilt.
        /// </summary>
        private bool m_isFirstOpen = true;
        /// <summary>
        /// The four page backgrounds, filled in Awake. OnTabButtonClickedCallback activates at most
        /// one of them.
        /// </summary>
        private List<GameObject> m_listBack;
        //贡献页
        [UIChild("btn_contribution")]
        private GameObject m_btnContribution;
        //兑换页
        [UIChild("btn_exchange")]
        private GameObject m_btnEXChange;
        //日志页
        [UIChild("btn_log")]
        private GameObject m_btnLog;
        //审核页
        [UIChild("btn_check")]
        private GameObject m_btnApply;

        void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;

            // After leaving the guild, the guild list panel is opened.
            m_WigetGuildMBR.OnLeaveGuildSuccess += LeaveGuildCallback;
            m_tabController.OnButtonClicked += OnTabButtonClickedCallback;
            m_tabController.PreButtonClicked += PreButtonClickedCallback;
            m_listBack = new List<GameObject>();
            m_listBack.Add(m_memberBack);
            m_listBack.Add(m_contributeBack);
            m_listBack.Add(m_checkBack);
            m_listBack.Add(m_exchangeBack);
        }

        void LeaveGuildCallback()
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildListView, null);
        }

        /// <summary>
        /// 标签页进入前回调，根据返回值决定是否继续进入。
        /// </summary>
        /// <param name="index">即将进入的标签页的index。</param>
        /// <returns></returns>
        private bool PreButtonClickedCallback(int index)
        {
            // The tab index is cast straight to EGuildInfoTabPageType, so the tab order must match
            // the enum values. Any index with no case is refused.
            switch ((EGuildInfoTabPageType)index)
            {
                case EGuildInfoTabPageType.Member:
                    return CheckFuncUnlock(EGuildFuncType.Member);

                case EGuildInfoTabPageType.Contribution:
                    return CheckFuncUnlock(EGuildFuncType.Contribute);

                case EGuildInfoTabPageType.Log:
                    return CheckFuncUnlock(EGuildFuncType.Log);

                case EGuildInfoTabPageType.Check:
                    return CheckFuncUnlock(EGuildFuncType.Check);

                case EGuildInfoTabPageType.Exchange:
                    return CheckFuncUnlock(EGuildFuncType.ExChange);

                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs two checks in order. The player's own function unlock is checked first, and its
        /// message is shown only when it is not empty. The guild level requirement is checked
        /// second; a type with no entry in DictGuildFuncUnlock has no level requirement. For
        /// example, if the table needs level 3 and the guild is level 2, the alert shows 3 and the
        /// tab is refused.
        /// </summary>
        private bool CheckFuncUnlock(EGuildFuncType type)
        {
            int curLevel = GuildManager.Instance.Level;
            string strInfo = string.Empty;
            if (!UserManager.Instance.CheckFuncUnlock(GuildCommonUse.FuncTypeTrans(type), out strInfo))
            {
                if (!string.IsNullOrEmpty(strInfo))
                {
                    AlertPup.Instance().Alert(strInfo);
                }
                return false;
            }
            if (StaticConfig.DictGuildFuncUnlock.ContainsKey(type) && StaticConfig.DictGuildFuncUnlock[type] > curLevel)
            {
                AlertPup.Instance().Alert(string.Format(GuildTextConst.GuildManagerText2, StaticConfig.DictGuildFuncUnlock[type]));
                return false;
            }
            return true;
        }

        private void OnTabButtonClickedCallback(int index)
        {
            GameObject openObject;
            // The log tab has no case here, so openObject becomes null and every background is
            // hidden.
            switch ((EGuildInfoTabPageType)index)
            {
                case EGuildInfoTabPageType.Member:
                    openObject = m_memberBack;
                    break;
                case EGuildInfoTabPageType.Contribution:
                    openObject = m_contributeBack;
                    break;
                case EGuildInfoTabPageType.Check:
                    openObject = m_checkBack;
                    break;
                case EGuildInfoTabPageType.Exchange:
                    openObject = m_exchangeBack;
                    break;
                default:
                    openObject = null;
                    break;
            }

            for (int i = 0; i < m_listBack.Count; i++)
            {
                // Activates the chosen background and deactivates the other three in one pass.
                m_listBack[i].SetActive(m_listBack[i] == openObject);
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as GuildInfoModel;
            if (m_model != null)
            {
                // The model's tab page type becomes the tab controller's default index.
                m_tabController.DefaultIndex = (int)m_model.TabPageType;
            }
            //  考虑到节约，不再关闭重开，此处需重置标签页状态
            if (!m_isFirstOpen)
            {
                m_tabController.Reset();
            }
            else
            {
                m_isFirstOpen = false;
            }
            //  会长副会长显示审核功能
            if (GuildManager.Instance.Position == (int)EGuildMBRPositionType.Leader || GuildManager.Instance.Position == (int)EGuildMBRPositionType.ViceChairman)
            {
                m_tabController.AddChild(m_btnCheckProposer, m_btnCheckProposer.Index);
                m_btnCheckProposer.gameObject.SetActive(true);
            }
            else
            {
                m_tabController.Remove(m_btnCheckProposer);
                m_btnCheckProposer.gameObject.SetActive(false);
            }

            // Red dots are refreshed once on open; the event handlers below refresh them again
            // whenever the listed guild events fire.
            CheckRedDot();
            EventBus.Instance.Add("GUILD_EVERYDAY_RESET", GuildEveryDayReset);
            EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", NeedRefreshRedDot);
            EventBus.Instance.Add("GUILD_EXCHANGE_ASK_FOR_SUCCEED", NeedRefreshRedDot);
            EventBus.Instance.Add("GUILD_EXCHANGE_BE_GIVE", NeedRefreshRedDot);
            EventBus.Instance.Add("GUILD_EXCHANGE_LOOK_OPEN", NeedRefreshRedDot);
            EventBus.Instance.Add("GUILD_CONTRIBUTE_BOX_STATE_CHANGE", NeedRefreshRedDot);
        }

        /// <summary>
        /// Each red dot pairs a GuildRedDot check with its tab button, with the same position,
        /// offset and style.
        /// </summary>
        void CheckRedDot()
        {
            // 贡献页奖励红点
            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildContributeAwards, m_btnContribution, RedPosition.Top_Right, RedToCenterOffset.mainViewBottomBtn, RedDotType.NormalRed);
            // 兑换页红点
            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildEXChange, m_btnEXChange, RedPosition.Top_Right, RedToCenterOffset.mainViewBottomBtn, RedDotType.NormalRed);
            // 日志页红点
            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildLog, m_btnLog, RedPosition.Top_Right, RedToCenterOffset.mainViewBottomBtn, RedDotType.NormalRed);
            // 审核页红点
            RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildApply, m_btnApply, RedPosition.Top_Right, RedToCenterOffset.mainViewBottomBtn, RedDotType.NormalRed);
        }

        public override void Close()
        {
            base.Close();

            // These event names and handlers must match the Add calls in Open exactly, or the
            // subscriptions stay live after Close.
            EventBus.Instance.Remove("GUILD_EVERYDAY_RESET", GuildEveryDayReset);
            EventBus.Instance.Remove("GUILD_CONTRIBUTE_CHANGE", NeedRefreshRedDot);
            EventBus.Instance.Remove("GUILD_EXCHANGE_ASK_FOR_SUCCEED", NeedRefreshRedDot);
            EventBus.Instance.Remove("GUILD_EXCHANGE_BE_GIVE", NeedRefreshRedDot);
            EventBus.Instance.Remove("GUILD_EXCHANGE_LOOK_OPEN", NeedRefreshRedDot);
            EventBus.Instance.Remove("GUILD_CONTRIBUTE_BOX_STATE_CHANGE", NeedRefreshRedDot);
        }

        public override void Back()
        {
            // The member widget's Back runs before the panel's own Back.
            m_WigetGuildMBR.Back();
            base.Back();
        }

        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("规则按钮");
            UIRuleModel model = new UIRuleModel();
            // The rule text comes from the "UI_society_rule" text key.
            model.ruleStr = TextCsv.Load("UI_society_rule");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        /// <summary>
        /// 有需要刷新红点的事件触发
        /// </summary>
        /// <param name="obj"></param>
        private void NeedRefreshRedDot(SimpleEvent obj)
        {
            // Every subscribed guild event leads to the same full red dot refresh.
            CheckRedDot();
        }

        /// <summary>
        /// 新的一天事件触发
        /// </summary>
        /// <param name="obj"></param>
        private void GuildEveryDayReset(SimpleEvent obj)
        {
            CheckRedDot();
        }
    }
}
