/*
 * Renders one row of the ladder ranking list from a LadderRankUnit. A row whose user_name is empty
 * is treated as a vacant slot: the detail panel is hidden, the alternate panel is shown, and for
 * ranks below 4 a rank image is loaded. A filled row shows the avatar, name, score, win count and
 * VIP level, and UITotalRankingListManager.SetRankInfo draws its rank. Clicking a filled row plays
 * a sound and requests that player's info by user_id.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.ranking
{
	public class UICompetitionGDZBSSubCell : SuperListCell
	{
		[UIChildAttribute("Image_list_gdzbs_rank1")]
		Image m_RankImg;
		[UIChildAttribute("Text_list_gdzbs_rank_num")]
		Text m_RankText;
		[UIChildAttribute("Text_list_gdzbs_jf")]
		Text m_ScoreText;
		[UIChildAttribute("Image_list_gdzbs_icon")]
		GameObject m_HeadIcon;
		[UIChildAttribute("Text_list_gdzbs_name")]
		Text m_NameText;
		[UIChildAttribute("Text_list_gdzbs_sc")]
		Text m_WinNumText;
		[UIChildAttribute("Text_list_gdzbs_vip")]
		Text m_VipText;
		[UIChildAttribute("Panel_detail_info")]
		GameObject m_DetailInfoPanel;
		[UIChildAttribute("Panel_xzyd")]
		GameObject m_XZYDPanel;
		private LadderRankUnit m_Data;

		void Awake()
		{
			this.InitAllChildren();
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
			// Vacant rows have no real user behind them, so clicks on them do nothing.
			if (string.IsNullOrEmpty(m_Data.user_name))
				return;
			SoundPlay.Instance.PlayEffectByID((int)Audio_uiType.BTN_Commit);
			UITotalRankingListManager.Instance.RequestPlayerInfo(m_Data.user_id, false);
		}

		public override bool SetData(object data)
		{
            this.gameObject.SetActive(true);
			// m_Data is set here before InitCell runs, and OnPointerClick later reads the same
			// object.
			m_Data = data as LadderRankUnit;

			InitCell(m_Data);
			return base.SetData(data);
		}

		void InitCell(LadderRankUnit data)
		{
            if (string.IsNullOrEmpty(data.user_name))
            {
                m_DetailInfoPanel.SetActive(false);
                m_XZYDPanel.SetActive(true);
                // Only vacant rows ranked 1 to 3 get a rank image. SetNativeSize runs in the load
                // callback, so the image takes the loaded PNG's size.
                if (data.rank < 4)
                {
                    m_RankImg.gameObject.SetActive(true);
                    m_RankText.gameObject.SetActive(false);
					TextureUtil.SetImageWithPng(m_RankImg.gameObject, game.common.ArenaData.GetRankImage(data.rank), GameUIPath.Common, () => { m_RankImg.SetNativeSize(); });
				}
			}
			else
			{
				m_DetailInfoPanel.SetActive(true);
				m_XZYDPanel.SetActive(false);
				// The avatar file name comes from the static UserHeadObj entry keyed by user_icon.
				TextureUtil.SetImageWithPng(m_HeadIcon, StaticData.GetData<UserHeadObj>(data.user_icon).user_head_icon, GameUIPath.GoodsIcon);
				m_NameText.text = data.user_name;
				m_ScoreText.text = data.score.ToString();
                m_WinNumText.text = data.win_cnt.ToString();
				m_VipText.text = data.user_vip_lv.ToString();
				// This call always passes true; the self panel in UICompetitionGDZBSSubView passes
				// false when its rank is 0.
				UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
			}
		}
	}
}
