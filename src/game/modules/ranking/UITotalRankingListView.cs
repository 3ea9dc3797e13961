/*
 * Hosts the ranking panel with four tabbed pages, each driven by a list component added in Awake.
 * Open chooses the panel model and the tab and sub-page to restore, and InitView then resets the
 * tab controller, which calls OnPageLabelClicked for that tab. Later tab clicks reset the sub-page
 * to that tab's first index and record the tab in the model. Back clears the stored model, so the
 * next Open takes the caller's model.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using UnityEngine;

namespace game.modules.ranking
{
    public class UITotalRankingListView : ViewBase
    {
        [UIChild("PageLabelCtrl")]
        private TabController m_PageLabelCtrl;

        [UIChild("Panel_zdl")]
        private GameObject m_ZdlPanel;

        [UIChild("Panel_jj")]
        private GameObject m_JjPanel;

        [UIChild("Panel_wj")]
        private GameObject m_WjPanel;

        [UIChild("Panel_gh")]
        private GameObject m_GhPanel;

        private UIPowerRankingListView m_ZdlRankingList;
        private UICompetitionRankingListView m_JjRankingList;
        private UIPlayerRankingListView m_WjRankingList;
        private UIGuildRankingListView m_GhRankingList;
        private int m_LastPageIndex;
        /// <summary>
        /// Current tab and sub-page indices; they seed InitView and are used as they are on the
        /// first OnPageLabelClicked.
        /// </summary>
        private int m_LastSubPageIndex;
        private RankingListViewModel m_PanelModel;
        /// <summary>
        /// True at start and after Back, which marks the next Open as a fresh one; Open sets it
        /// false.
        /// </summary>
        private bool m_IsBack = true;
        /// <summary>
        /// While true, OnPageLabelClicked keeps the restored sub-page instead of the tab's default.
        /// </summary>
        private bool m_IsFirstOpen = true;

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            m_ZdlRankingList = m_ZdlPanel.AddComponent<UIPowerRankingListView>();
            m_JjRankingList = m_JjPanel.AddComponent<UICompetitionRankingListView>();
            m_WjRankingList = m_WjPanel.AddComponent<UIPlayerRankingListView>();
            m_GhRankingList = m_GhPanel.AddComponent<UIGuildRankingListView>();
            m_PageLabelCtrl.OnButtonClicked += OnPageLabelClicked;
            // PreButtonClicked is routed to OnPageClickCheck before a tab switch takes place.
            m_PageLabelCtrl.PreButtonClicked += OnPageClickCheck;
        }

        public override void Back()
        {
            m_IsBack = true;
            m_PanelModel = null;
            m_IsFirstOpen = true;
            base.Back();
        }

        public override void Open(PanelModelBase model)
        {
            // A null model leaves m_PanelModel unchanged, and its stored page and sub-page are
            // reused.
            if (model != null)
            {
                RankingListViewModel viewModel = model as RankingListViewModel;
                // A fresh open takes the caller's model. Returning from a child panel keeps the
                // stored model and restores its sub-page from the manager; with no stored model
                // it takes the caller's model.
                if (m_IsBack || m_PanelModel == null)
                {
                    m_PanelModel = viewModel;
                }
                else
                {
                    m_PanelModel.SubPageLabelType = (RANKING_SUB_PAGE_LABEL_TYPE)UITotalRankingListManager.Instance.SubPageLabelType;
                }
            }

            if (m_PanelModel != null)
            {
                // With no model from either source, both indices fall back to 0.
                m_LastPageIndex = (int)m_PanelModel.PageLabelType;
                m_LastSubPageIndex = (int)m_PanelModel.SubPageLabelType;
            }
            else
            {
                m_LastPageIndex = 0;
                m_LastSubPageIndex = 0;
            }

            m_IsBack = false;
            InitView();
            base.Open(model);
        }

        private void InitView()
        {
            // Reset clicks DefaultIndex, which runs OnPageLabelClicked while m_IsFirstOpen is
            // true, so the saved sub-page is used only for this load.
            m_IsFirstOpen = true;
            m_PageLabelCtrl.DefaultIndex = m_LastPageIndex;
            m_PageLabelCtrl.Reset();
            m_IsFirstOpen = false;
        }

        private bool OnPageClickCheck(int clickIdx)
        {
            // Returns false for the tab that is already shown and true for any other tab.
            return m_LastPageIndex != clickIdx;
        }

        private void OnPageLabelClicked(int clickIdx)
        {
            // Each tab has a fixed first sub-page: 0, 3, 6 and 8 for the four cases in order, so
            // sub-page numbering continues across tabs. After the first load, a tab click jumps to
            // its first sub-page; for example, the WJ tab loads sub-page 6. An unknown index logs
            // a warning and falls back to 0 and the first list.
            m_LastPageIndex = clickIdx;
            switch ((RANKING_PAGE_LABEL_TYPE)m_LastPageIndex)
            {
                case RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_ZDL:
                    if (!m_IsFirstOpen)
                    {
                        m_LastSubPageIndex = 0;
                    }
                    m_ZdlRankingList.InitData(m_LastSubPageIndex);
                    break;
                case RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_JJ:
                    if (!m_IsFirstOpen)
                    {
                        m_LastSubPageIndex = 3;
                    }
                    m_JjRankingList.InitData(m_LastSubPageIndex);
                    break;
                case RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_WJ:
                    if (!m_IsFirstOpen)
                    {
                        m_LastSubPageIndex = 6;
                    }
                    m_WjRankingList.InitData(m_LastSubPageIndex);
                    break;
                case RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_GH:
                    if (!m_IsFirstOpen)
                    {
                        m_LastSubPageIndex = 8;
                    }
                    m_GhRankingList.InitData(m_LastSubPageIndex);
                    break;
                default:
                    SuperDebug.LogWarning("=== Ranking list page index error!!! ===");
                    m_LastSubPageIndex = 0;
                    m_LastPageIndex = 0;
                    m_ZdlRankingList.InitData(m_LastSubPageIndex);
                    break;
            }

            if (m_PanelModel != null)
            {
                // Records the tab in the stored model, which Open reuses when returning from a
                // child panel; the sub-page is restored from the manager instead.
                m_PanelModel.PageLabelType = (RANKING_PAGE_LABEL_TYPE)m_LastPageIndex;
            }
        }
    }
}
