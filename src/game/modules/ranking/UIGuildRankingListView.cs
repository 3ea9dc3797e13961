/*
 * Hosts the three guild sub-rankings behind a tab bar and loads whichever one is selected.
 * InitData shows the guild score tab only when the player has a guild and passes the
 * FuncGuildBattle unlock check, then picks the starting tab, loads it and resets the tab
 * controller to it. Tab clicks first go through OnSubPageClickCheck, which returns false for the
 * tab already open; OnSubPageLabelClicked then records and loads the new one.
 */
namespace game.modules.ranking
{
	using jalvonia.game.common;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.ui.model;
	using jalvonia.game.common.ui.tabButton;
	using game.common;
	using game.modules.guild;
	using game.modules.guild.guildList;
	using LitJson;
	using MsgPb;
	using UnityEngine;
	using UnityEngine.UI;

	public class UIGuildRankingListView : MonoBehaviour
	{
		[UIChild("PageSubLabelCtrl")]
		private TabController m_PageLabelCtrl;
		[UIChild("list_gh_ghzdl")]
		private UIGuildGHZDLSubView m_GHZDLPanelView;
		[UIChild("list_gh_ghdj")]
		private UIGuildGHDJSubView m_GHDJPanelView;
		[UIChild("list_gh_ghzjf")]
		private UIGuildGHZJFSubView m_GHZJFPanelView;
		[UIChild("yeqian_ghzjf")]
		private GameObject m_GHZJFBtn;

		/// <summary>
		/// Last opened tab; kept between InitData calls so a negative index reopens it.
		/// </summary>
		private int m_LastIndex = 0;

		void Awake()
		{
			this.InitAllChildren();
			m_PageLabelCtrl.OnButtonClicked += OnSubPageLabelClicked;
			m_PageLabelCtrl.PreButtonClicked += OnSubPageClickCheck;
		}


		public void InitData(int pageLabelIdx)
		{
            if (!GuildManager.Instance.HasGuild)
            {
                m_GHZJFBtn.SetActive(false);
            }
            else
            {

                this.m_GHZJFBtn.SetActive(UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuildBattle));
            }

            // Any negative index keeps the previous tab: InitData(-1) after tab 2 was open reopens
            // tab 2.
            if (pageLabelIdx > -1)
			    m_LastIndex = pageLabelIdx;
		    UpdateSubPageInfo(m_LastIndex);
			m_PageLabelCtrl.DefaultIndex = m_LastIndex;
			m_PageLabelCtrl.Reset();
		}

		private bool OnSubPageClickCheck(int clickIdx)
		{
			bool canChange = true;
			if(m_LastIndex == clickIdx)
			{
				canChange = false;
			}
			return canChange;
		}

		private void UpdateSubPageInfo(int clickIdx)
		{
		    switch ((RANKING_SUB_PAGE_LABEL_TYPE)clickIdx)
		    {
		        case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZDL:
		            m_GHZDLPanelView.InitView();
		            break;
		        case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHDJ:
		            m_GHDJPanelView.InitView();
		            break;
		        case RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZJF:
		            m_GHZJFPanelView.InitView();
		            break;
		        // An index outside the three types loads nothing but is still stored in the
		        // manager below.
		        default:
		            break;
		    }
		    UITotalRankingListManager.Instance.SubPageLabelType = clickIdx;
		}

		private void OnSubPageLabelClicked(int clickIdx)
		{
			if(m_LastIndex == clickIdx) return;
			m_LastIndex = clickIdx;
			UpdateSubPageInfo(clickIdx);
		}
	}
}
