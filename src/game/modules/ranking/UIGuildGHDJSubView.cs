/*
 * Runs the guild-level ranking board and the panel for the player's own guild. Awake hides the
 * template cell and self panel and reads the display cap from ranking config entry 4. InitView
 * sends a rank_type 4 request. The reply goes through SetGHDJRankInfo, which merges the own guild
 * into the list, sorts, caps and renumbers it. It hands the own rank back by ref to SetSelfInfo,
 * so the list step must run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.network;
using jalvonia.game.common;
using game.common;

namespace game.modules.ranking
{
	public class UIGuildGHDJSubView : MonoBehaviour
	{
		[UIChild("Image_list_ghdj_fanwei")]
		private SuperList m_SuperList;

		[UIChild("Panel_list_animation")]
		private Animation m_ListAnimation;

		[UIChild("Panel_list_ghdj_cell")]
		private GameObject m_ListCell;

		[UIChild("Panel_ghdj_myself")]
		private GameObject m_SelfInfoPanel;
		[UIChild("Image_list_ghdj_icon_myself")]
		private GameObject m_SelfGuildIcon;
		[UIChild("Text_list_ghdj_name_myself")]
		private Text m_SelfGuildNameText;
		[UIChild("Text_list_ghdj_chief_myself")]
		private Text m_SelfGuildChiefText;
		[UIChild("Text_list_ghdj_dj_myself")]
		private Text m_SelfGuildLevelText;
		[UIChild("Image_list_ghdj_rank1_myself")]
		private Image m_SelfRankImg;
		[UIChild("Text_list_ghdj_rank_num_myself")]
		private Text m_SelfRankText;

		[UIChild("Text_ghdj_rank_wsb")]
		private GameObject m_NoRankObj;
		[UIChild("Panel_ghdj_detail_info")]
		private GameObject m_SelfDetailInfoPanel;
		[UIChild("Text_ghdj_no_guild")]
		private GameObject m_NoGuildObj;

		/// <summary>
		/// Default cap, replaced in Awake by client_display_count from the config.
		/// </summary>
		private int m_ShowNum = 50;

		private void Awake()
		{
			this.InitAllChildren();
			m_ListCell.SetActive(false);
			m_SelfInfoPanel.SetActive(false);

			m_ShowNum = StaticData.GetData<RanklistObj>(4).client_display_count;
		}

		private void OnDisable()
		{
			m_SuperList.Clear();
		}

		public void InitView()
		{
			RequestGHDJRankingInfo();
		}

		private void RequestGHDJRankingInfo()
		{
			ReqRankList req = new ReqRankList();
			req.rank_type = 4;
			// The reply arrives under a different command id than the request.
			DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, req, Command.RET_RANK_LIST_CONSORTIA_LEVEL_LIST, ResponseGHDJRankingInfo);
		}

		private void ResponseGHDJRankingInfo(byte[] msg)
		{
			RetRankListConsortiaLevelList info = ProtobufHelper.DeSerialize<RetRankListConsortiaLevelList>(msg);

			// On a non-zero retcode only an alert is shown; list and self panel stay as they were.
			if (info.retcode != 0)
			{
				//error
				AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
				return;
			}

			int rank = 0;
			//先设置排行榜,在设置自己的信息
			SetGHDJRankInfo(info.rank_list, info.rank_self, ref rank);
			//自己的信息
			SetSelfInfo(info.rank_self, rank);

			m_ListAnimation.Play();
		}

		IEnumerator ListAnimation()
		{
			yield return utils.Yielders.EndOfFrame;
			m_ListAnimation.Play();
		}

		/// <summary>
		/// Orders guilds by level, highest first. The board sorts stably instead, so guilds of
		/// equal level keep the server's order.
		/// </summary>
		public int GuildLevelCompareDelegate(RankConsortiaLevelUnit a, RankConsortiaLevelUnit b)
		{
			return b.con_lv - a.con_lv;
		}

		private void SetGHDJRankInfo(List<RankConsortiaLevelUnit> rankList, RankConsortiaLevelUnit rankSelf, ref int rank)
		{
			RankConsortiaLevelUnit selfData = rankSelf;
			List<RankConsortiaLevelUnit> unitList = new List<RankConsortiaLevelUnit>();
			// A null server list is treated as empty.
			if (rankList != null)
			{
				unitList = rankList;
			}

			// With no guild (null or con_id 0), the server list is bound unchanged and rank stays
			// 0.
			if (selfData == null || selfData.con_id == 0)
			{
				m_SelfDetailInfoPanel.SetActive(false);
				m_NoGuildObj.SetActive(true);
			}
			else
			{
				RanklistObj rankingListObj = StaticData.GetData<RanklistObj>(4);
				// The own guild is merged only at or above rank_limit. Below it, rank is taken as
				// the server sent it.
				if (selfData.con_lv >= rankingListObj.rank_limit)
				{
					int listIndex = unitList.FindIndex(x =>
					{
						if (x.con_id == selfData.con_id)
						{
							return true;
						}
						return false;
					});

					// A missing own guild is appended; a present one is replaced by the self
					// entry, so the list row and selfData are the same object.
					if (listIndex < 0)
					{
						unitList.Add(selfData);
					}
					else
					{
						unitList[listIndex] = selfData;
					}

					// Creates a new list, so later removals do not touch the server's list.
					unitList = unitList.OrderByDescending(x => x.con_lv).ToList();

					// Removes one entry at index m_ShowNum, enough when one guild was appended.
					// For example, with a cap of 50 and 51 entries, the entry at index 50 goes.
					if (unitList.Count > m_ShowNum)
					{
						unitList.RemoveAt(m_ShowNum);
					}

					listIndex = unitList.FindIndex(x =>
					{
						if (x.con_id == selfData.con_id)
						{
							return true;
						}
						return false;
					});

					// Rewrites every rank 1..n in sorted order, overwriting the server ranks.
					for (int i  = 0; i < unitList.Count; i++)
					{
						unitList[i].rank = i + 1;
					}

					// Index -1 means the own guild was the one cut off, so it keeps its server
					// rank.
					if(listIndex > -1)
					{
						selfData.rank = listIndex + 1;
					}
				}

				// Handed back to the caller; SetSelfInfo treats 0 as unranked.
				rank = selfData.rank;
			}
			m_SuperList.SetData(unitList);
		}

		private void SetSelfInfo(RankConsortiaLevelUnit selfRankInfo, int rank)
		{
			m_SelfInfoPanel.SetActive(true);

			if (selfRankInfo == null || selfRankInfo.con_id == 0)
			{
				//you can't see the info aboot your guild
				m_NoGuildObj.SetActive(true);
				m_SelfDetailInfoPanel.SetActive(false);
			}
			else
			{
				m_NoGuildObj.SetActive(false);
				m_SelfDetailInfoPanel.SetActive(true);

				m_SelfGuildChiefText.text = selfRankInfo.con_charman_name;
				m_SelfGuildLevelText.text = selfRankInfo.con_lv.ToString();
				m_SelfGuildNameText.text = selfRankInfo.con_name;
				TextureUtil.SetImageWithPng(m_SelfGuildIcon, StaticData.GetData<SocietyBadgeObj>(selfRankInfo.con_icon).badge_icon, GameUIPath.GoodsIcon);

				// Rank 0 shows the no-rank object and asks the helper for its unranked display.
				if(rank == 0)
				{
					m_NoRankObj.SetActive(true);
					UITotalRankingListManager.SetRankInfo(false, rank, m_SelfRankImg, m_SelfRankText);
				}
				else
				{
					m_NoRankObj.SetActive(false);
					UITotalRankingListManager.SetRankInfo(true, rank, m_SelfRankImg, m_SelfRankText);
				}
			}
		}
	}
}
