/*
 * Hosts the competition ranking sub-tabs and switches among three sub-views. Each tab click first
 * goes through OnSubPageClickCheck, which blocks a locked ZJSL tab with an alert and rejects a
 * click on the current tab. An accepted click updates m_LastIndex, initialises the chosen sub-view
 * and records the index on UITotalRankingListManager. InitData reopens at the given tab, or at the
 * last one when it is passed a negative index.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.tabButton;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionRankingListView : MonoBehaviour
    {
		void Awake()
		{
			this.InitAllChildren();
			// The handlers are registered once in Awake; PreButtonClicked decides whether a click
			// goes on to OnButtonClicked.
			m_PageLabelCtrl.OnButtonClicked += OnSubPageLabelClicked;
			m_PageLabelCtrl.PreButtonClicked += OnSubPageClickCheck;
		}

		public void InitData(int pageLabelIdx)
		{
			if (pageLabelIdx > -1)
			{
				this.m_LastIndex = pageLabelIdx;
			}

			// UpdateSubPageInfo is called directly, so the selected sub-view sends its request
			// here. DefaultIndex and Reset then align the tab controller with m_LastIndex.
			this.UpdateSubPageInfo(this.m_LastIndex);
			this.m_PageLabelCtrl.DefaultIndex = this.m_LastIndex;
			this.m_PageLabelCtrl.Reset();
		}

		bool OnSubPageClickCheck(int clickIdx)
		{
			if ((int)RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_ZJSL == clickIdx)
			{
				string content = string.Empty;
				if (
					!UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncDWAChampionship, out content)
					)
				{
					AlertPup.Instance().Alert(content);
					return false;
				}
			}
			// Returning false for the current index stops a repeat click from requesting the same
			// data again.
			return !(this.m_LastIndex == clickIdx);
		}

		void UpdateSubPageInfo(int clickIdx)
		{
			// An index outside the three enum cases initialises no view, but it is still stored as
			// SubPageLabelType.
			switch ((RANKING_SUB_PAGE_LABEL_TYPE)clickIdx)
			{
				case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_JJC:
					m_JJCPanelView.InitView();
					break;
				case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GDZBS:
					m_GDZBSPanelView.InitView();
					break;
				case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_ZJSL:
					m_ZJSLPanelView.InitView();
					break;
			}

			UITotalRankingListManager.Instance.SubPageLabelType = clickIdx;
		}

		void OnSubPageLabelClicked(int clickIdx)
		{
			if (this.m_LastIndex == clickIdx)
			{
				return;
			}

			this.m_LastIndex = clickIdx;
			this.UpdateSubPageInfo(clickIdx);
		}

		[UIChildAttribute("PageSubLabelCtrl")]
		TabController m_PageLabelCtrl;
		[UIChildAttribute("list_jj_jjc")]
		UICompetitionJJCSubView m_JJCPanelView;
		[UIChildAttribute("list_jj_gdzbs")]
		UICompetitionGDZBSSubView m_GDZBSPanelView;
		[UIChildAttribute("list_jj_zjsl")]
		UICompetitionZJSLSubView m_ZJSLPanelView;
		private int m_LastIndex;
    }
}
