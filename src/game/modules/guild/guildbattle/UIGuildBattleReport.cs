/*
 * Shows the guild battle report page: both guilds' names and total scores, plus a scrolling list
 * of single-fight reports for either the nearest report or the last one. Open picks the starting
 * tab from the model's report_total. It draws straight from the model when the nearest report has
 * entries and asks the server otherwise. A later tab switch first passes OnPreButtonClicked, which
 * refuses a tab whose count is zero, then OnTabButtonClickedCallback, which requests fresh data.
 * Each successful reply replaces m_model.Data and is drawn by SetUI, so m_pageType and
 * m_model.Data together decide what is on screen.
 */
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using game.common;
using jalvonia.game.modules.battle.pvp;
using Assets.Scripts.lib.gameObjectFactory;
using utils;
using jalvonia.game.common.ui.model;

namespace game.modules.guild.guildbattle
{
    /// <summary>
    /// 军团战（战报）页面
    /// </summary>
    public partial class UIGuildBattleReport : ViewBase
    {
        /// <summary>
        /// 关闭按钮
        /// </summary>
        [UIChildAttribute("Button_x")]
        private GameObject m_btnClose = null;

        /// <summary>
        /// 页签
        /// </summary>
        [UIChildAttribute("yeqian")]
        private TabController m_tabPage = null;

        /// <summary>
        /// 战方联名称
        /// </summary>
        [UIChildAttribute("Text_up_myself")]
        private Text m_textSelfGuildName = null;

        /// <summary>
        /// 敌方联名称
        /// </summary>
        [UIChildAttribute("Text_up_rival")]
        private Text m_textEnemyGuildName = null;

        /// <summary>
        /// 战方联积分
        /// </summary>
        [UIChildAttribute("Text_myself_zjf_num")]
        private Text m_textSelfGuildIntegral = null;

        /// <summary>
        /// 敌方联积分
        /// </summary>
        [UIChildAttribute("Text_rival_zjf_num")]
        private Text m_textEnemyGuildIntegral = null;

        /// <summary>
        /// 单次战报列表
        /// </summary>
        [UIChildAttribute("super_list")]
        private SuperList m_superList = null;

        /// <summary>
        /// 单次战报Model
        /// </summary>
        [UIChildAttribute("single_model")]
        private GameObject m_singleModel = null;

        /// <summary>
        /// 军团对战特效挂点
        /// </summary>
        [UIChildAttribute("eff_fight")]
        private Transform m_effFight = null;

        /// <summary>
        /// 当前战报页签类型
        /// </summary>
        private BattleReportPageType m_pageType;

        /// <summary>
        /// 界面数据Model
        /// </summary>
        private GuildBattleReportModel m_model;
        #region MonoBehaviour Functions

        /// <summary>
        /// Children are bound first, because every field used below is filled by InitAllChildren.
        /// The fight effect prefab arrives through a callback. It is parented under m_effFight and
        /// reset to zero offset and unit scale, so it sits on the anchor whatever transform the
        /// prefab carried.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            m_tabPage.OnButtonClicked += this.OnTabButtonClickedCallback;
            m_tabPage.PreButtonClicked += OnPreButtonClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UIGuildBattleReportPrefab_duizhan.prefab", (obj) =>
            {
                obj.transform.SetParent(m_effFight);
                obj.transform.localPosition = UnityEngine.Vector3.zero;
                obj.transform.localScale = UnityEngine.Vector3.one;
            }, true);
        }

        private void Start()
        {
            m_singleModel.SetActive(false);
        }

        #endregion
        #region Event Handle

        /// <summary>
        /// 关闭按钮点击回调
        /// </summary>
        /// <param name="obj">pBtnObj.</param>
        private void OnBtnCloseClicked(GameObject obj)
        {
            this.Back();
        }

        /// <summary>
        /// 检查tab页签是否可以切换
        /// </summary>
        /// <returns><c>true</c>, if PreButton was clicked, <c>false</c> otherwise.</returns>
        /// <param name="index">Index.</param>
        private bool OnPreButtonClicked(int index)
        {
            // Gatekeeper for tab changes. A tab may be selected only if the current data reports
            // at least one fight for it; otherwise an alert is shown and false cancels the switch.
            // Any index that is neither page type is refused outright. Open must have set m_model
            // before the user can click, since both branches read it.
            switch ((BattleReportPageType)index)
            {
                case BattleReportPageType.NearestReport:
                    // Both totals are read from whatever reply last filled m_model.Data, so this
                    // check depends on that reply carrying counts for both pages, not just the
                    // page it was requested for.
                    if (m_model.Data.report_total > 0)
                    {
                        return true;
                    }
                    else
                    {
                        AlertPup.Instance().Alert(GuildTextConst.BattleText4);
                        return false;
                    }
                case BattleReportPageType.LastReprot:
                    if (m_model.Data.last_report_total > 0)
                    {
                        return true;
                    }
                    else
                    {
                        AlertPup.Instance().Alert(GuildTextConst.BattleText4);
                        return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Tab下标切换事件
        /// </summary>
        /// <param name="index">下标索引.</param>
        private void OnTabButtonClickedCallback(int index)
        {
            // The tab index is cast straight to BattleReportPageType, so the tab order in the
            // prefab must match the enum order.
            var pageType = (BattleReportPageType)index;
            // 避免多次点击同一按钮发送请求
            if (pageType == m_pageType)
            {
                return;
            }
            // m_pageType is updated before RefreshUI because the request reads it to decide
            // is_last.
            m_pageType = pageType;
            this.RefreshUI();
        }
        #endregion
        #region Override Functions
        /// <summary>
        /// 界面生命周期开始
        /// </summary>
        /// <param name="model">Model.</param>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Precondition: the model must be a GuildBattleReportModel whose Data is already
            // filled, since report_total is read on the next line.
            m_model = model as GuildBattleReportModel;
            // Example: report_total 5 selects NearestReport and the data already in the model is
            // drawn without a request; report_total 0 selects LastReprot and the last report is
            // fetched from the server.
            m_pageType = m_model.Data.report_total > 0 ? BattleReportPageType.NearestReport : BattleReportPageType.LastReprot;
            if (m_pageType == BattleReportPageType.NearestReport)
            {
                this.SetUI();
            }
            else
            {
                this.RefreshUI();
            }
            // The tab selection is aligned with the page chosen above after the data path has been
            // started.
            m_tabPage.DefaultIndex = (int)m_pageType;
            m_tabPage.Reset();
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// 刷新界面（从服务器拿数据）
        /// </summary>
        public void RefreshUI()
        {
            var reqMsg = new ReqConsortiaBattleReportList();
            // is_last is true only for the last-report page; battle_position is filled only for
            // the nearest page.
            reqMsg.is_last = m_pageType == BattleReportPageType.LastReprot;
            if (!reqMsg.is_last)   // 最近战报
            {
                // The position value sent follows the current battle status: NormalBattle sends 1,
                // EliteBattle 3, CommanderBattle 7, and any other status also sends 7.
                switch (GuildManager.Instance.BattleStatus.CurrentStatus)
                {
                    case EGuildBattleType.NormalBattle:
                        reqMsg.battle_position = 1;
                        break;
                    case EGuildBattleType.EliteBattle:
                        reqMsg.battle_position = 3;
                        break;
                    case EGuildBattleType.CommanderBattle:
                        reqMsg.battle_position = 7;
                        break;
                    default:
                        reqMsg.battle_position = 7;
                        break;
                }
                // The manager's HasBattleReport flag is cleared as soon as the nearest report is
                // requested, before any reply arrives, so it stays cleared even if the request
                // then fails.
                GuildManager.Instance.HasBattleReport = false;
            }
            GuildManager.Instance.ReqGuildBattleReportList(reqMsg, retCallback =>
            {
                // A nonzero retcode leaves the model and the display unchanged; only code 1 shows
                // an alert, and other codes return silently.
                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                    }
                    return;
                }
                // The reply replaces Data as a whole, so later OnPreButtonClicked checks read
                // their totals from it.
                m_model.Data = retCallback;
                this.SetUI();
            });
        }

        /// <summary>
        /// 刷新界面（通过Model中的数据）
        /// </summary>
        private void SetUI()
        {
            m_textSelfGuildName.text = GuildManager.Instance.Name;   // 从大厅传入军团名称
            int selfGuildIntegral = 0;   // 战方积分
            int enemyGuildIntegral = 0;  // 敌方积分
            // Both guild totals are summed by GuildCommonUse from the same fight items the list
            // shows, not taken from a reply field.
            GuildCommonUse.GetAllBattleIntegral(m_model.Data.items, out selfGuildIntegral, out enemyGuildIntegral);
            m_textSelfGuildIntegral.text = selfGuildIntegral.ToString();
            m_textEnemyGuildName.text = m_model.Data.rival_consortia_name;
            m_textEnemyGuildIntegral.text = enemyGuildIntegral.ToString();
            m_superList.SetData(m_model.Data.items);
        }
        #endregion
    }
}
