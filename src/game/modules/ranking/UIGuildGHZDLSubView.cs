/*
 * Runs the guild-power ranking board. InitView asks GuildManager for page 0 of the guild ranking.
 * The callback shows the self panel with either the no-guild text or the own guild's badge, name,
 * leader and power, which are read from GuildManager rather than the reply. It then sets the own
 * rank and binds the rows built from the reply items.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.modules.guild;

namespace game.modules.ranking
{
	public class UIGuildGHZDLSubView : MonoBehaviour
	{
		[UIChild("Image_list_ghzdl_fanwei")]
		private SuperList m_SuperList;

		[UIChild("Panel_list_animation")]
		private Animation m_ListAnimation;

		[UIChild("Panel_list_ghzdl_cell")]
		private GameObject m_ListCell;

		[UIChild("Panel_ghzdl_myself")]
		private GameObject m_SelfInfoPanel;
		[UIChild("Image_list_ghzdl_icon_myself")]
		private Image m_SelfGuildIcon;
		[UIChild("Text_list_ghzdl_name_myself")]
		private Text m_SelfGuildNameText;
		[UIChild("Text_list_ghzdl_chief_myself")]
		private Text m_SelfGuildChiefText;
		[UIChild("Text_list_ghzdl_zzdl_myself")]
		private Text m_SelfGuildPowerText;
		[UIChild("Image_list_ghzdl_rank1_myself")]
		private Image m_SelfRankImg;
		[UIChild("Text_list_ghzdl_rank_num_myself")]
		private Text m_SelfRankText;

		[UIChild("Text_ghzdl_rank_wsb")]
		private GameObject m_NoRankObj;
		[UIChild("Panel_ghzdl_detail_info")]
		private GameObject m_SelfDetailInfoPanel;
		[UIChild("Text_ghzdl_no_guild")]
		private GameObject m_NoGuildObj;

		/// <summary>
		/// Write-only, with the same 0-based rule as the cell: below 3 an image, otherwise the text
		/// value + 1. For example, self_rank 0 shows the first-place image and 9 shows "10".
		/// </summary>
		private int Rank { set {
				m_SelfRankImg.gameObject.SetActive(value < 3);
				m_SelfRankText.gameObject.SetActive(value >= 3);
				if (value < 3)
				{
					TextureUtil.SetImageWithPng(m_SelfRankImg.gameObject, GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)value), GameUIPath.Common);
				}
				else
				{
					m_SelfRankText.text = (value + 1).ToString();
				}
			}
		}

		private void Awake()
		{
			this.InitAllChildren();
			m_NoRankObj.SetActive(false);
			m_ListCell.SetActive(false);
			m_SelfInfoPanel.SetActive(false);
		}

		private void OnDisable()
		{
			m_SuperList.Clear();
		}

		public void InitView()
		{
			RequestGHZDLRankInfo();
		}

		private void RequestGHZDLRankInfo()
		{
			ReqConsortiaRank req = new ReqConsortiaRank();
			req.page_nr = 0;
			GuildManager.Instance.ReqGuildRank(req, retCallback =>
			{
				GuildDebug.LogServiceNomal("请求排行榜成功");
				m_SelfInfoPanel.SetActive(true);
				// A negative self_rank shows the no-guild text and hides the detail panel; zero or
				// above does the reverse.
				m_NoGuildObj.SetActive(retCallback.self_rank < 0);
				m_SelfDetailInfoPanel.SetActive(retCallback.self_rank >= 0);
				if (retCallback.self_rank >= 0)
				{
					TextureUtil.SetImageWithPng(m_SelfGuildIcon.gameObject, StaticData.GetData<SocietyBadgeObj>(GuildManager.Instance.Icon).badge_icon, GameUIPath.GoodsIcon, () =>
						{
							m_SelfGuildIcon.SetNativeSize();
						});
					m_SelfGuildNameText.text = GuildManager.Instance.Name;
					m_SelfGuildChiefText.text = GuildManager.Instance.LeaderName;
					m_SelfGuildPowerText.text = GuildManager.Instance.FightPower.ToString();
					Rank = retCallback.self_rank;
				}
				// Rows are converted from the reply items before binding; the own guild is not
				// merged into them here.
				List<ListGuildData> list = ListGuildData.GetGuildRankDatas(retCallback.items);
				m_SuperList.SetData(list);
				m_ListAnimation.Play();
			});
		}
	}
}
