/*
 * Fills the rank type 5 ranking page with the same request, merge, sort, trim and renumber flow as
 * the player level page, but orders rows by user_atk_first. Static RanklistObj row 5 supplies both
 * the display count and the rank_limit that user_atk_first must reach before the player's own row
 * is merged. The own-row panel shows user_atk_first in the text named m_SelfLvText and hero_num in
 * m_SelfGDJSLText. rank_self is read without a null check in both SetGDJSLRankInfo and
 * SetSelfInfo, so the reply must carry it.
 */
namespace game.modules.ranking
{
	using jalvonia.game.common;
	using Assets.Scripts.lib.superList;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.network;
	using game.common;
	using MsgPb;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UnityEngine.UI;
    using utils;

    public class UIPlayerGDJSLSubView : MonoBehaviour
	{
		[UIChild("Image_list_gdjsl_fanwei")]
		private SuperList m_SuperList;
		[UIChild("Panel_list_animation")]
		private Animation m_ListAnimation;
		[UIChild("Panel_list_gdjsl_cell")]
		private GameObject m_ListCell;
		[UIChild("Panel_gdjsl_myself")]
		private GameObject m_SelfInfoPanel;
		[UIChild("Image_list_gdjsl_icon_myself")]
		private GameObject m_SelfHeadIcon;
		[UIChild("Text_list_gdjsl_name_myself")]
		private Text m_SelfNameText;
		[UIChild("Text_list_gdjsl_lv_myself")]
		private Text m_SelfLvText;
		[UIChild("Text_list_gdjsl_gdjsl_myself")]
		private Text m_SelfGDJSLText;
		[UIChild("Image_list_gdjsl_rank1_myself")]
		private Image m_SelfRankImg;
		[UIChild("Text_list_gdjsl_rank_num_myself")]
		private Text m_SelfRankText;
		[UIChild("Text_list_xsz_vip_myself")]
		private Text m_SelfVipText;
		[UIChild("Text_gdjsl_rank_wsb")]
		private GameObject m_NoRankObj;

		/// <summary>
		/// Default 50, overwritten in Awake by row 5's client_display_count.
		/// </summary>
		private int m_ShowNum = 50;

		private void Awake()
		{
            this.InitAllChildren();
            m_ListCell.SetActive(false);
			m_SelfInfoPanel.SetActive(false);
			m_ShowNum = StaticData.GetData<RanklistObj>(5).client_display_count;
		}

		private void OnDisable()
		{
			this.m_SuperList.Clear();
		}

        public void InitView()
		{
			RequestQYRankingInfo();
		}

		private void RequestQYRankingInfo()
		{
			ReqRankList req = new ReqRankList();
			req.rank_type = 5;
            // The reply is routed to ResponseGDJSLRankInfo by RET_RANK_LIST_HERO_NUM_LIST.
            DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, req, Command.RET_RANK_LIST_HERO_NUM_LIST, ResponseGDJSLRankInfo);
		}

		private void ResponseGDJSLRankInfo(byte[] msg)
		{
			RetRankListHeroNumList retData = ProtobufHelper.DeSerialize<RetRankListHeroNumList>(msg);
            if (retData.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }
			// Receives rank_self.rank, set by SetGDJSLRankInfo; 0 means unranked.
			int rank = 0;
			SetGDJSLRankInfo(retData.rank_list, retData.rank_self, ref rank);
			SetSelfInfo(retData.rank_self, rank);
			this.m_ListAnimation.Play();
		}

		private IEnumerator ListAnimation()
		{
			yield return Yielders.EndOfFrame;
			this.m_ListAnimation.Play();
		}

        // 排序方法
        public int CombatGDJSLCompareDelegate(RankTotalPowerUnit a, RankTotalPowerUnit b)
        {
            // Positive when b has the larger user_atk_first, placing b first, which gives
            // descending order.
            int value = b.user_atk_first - a.user_atk_first;
            return value;
        }

        private void SetGDJSLRankInfo(List<RankTotalPowerUnit> rankList, RankTotalPowerUnit rankSelf, ref int rank)
        {
            RankTotalPowerUnit selfData = rankSelf;
            List<RankTotalPowerUnit> hasEquipedList = new List<RankTotalPowerUnit>();
            if (rankList != null)
            {
                // Aliases the server list, so the add or replace below changes retData.rank_list
                // as well.
                hasEquipedList = rankList;
            }

            bool needRank = false;
            // Only a user_atk_first at or above rank_limit is merged; otherwise the server list
            // and the server's rank are used unchanged.
            needRank = selfData.user_atk_first >= StaticData.GetData<RanklistObj>(5).rank_limit;

            if (needRank)
            {
                // 如果 列表的数量已经带自己的数量要大，首先判断自己是不是已经在上榜，算出自己的名次
                int indexOf = hasEquipedList.FindIndex((RankTotalPowerUnit x) =>
                {
                    if (x.user_id == selfData.user_id) return true;
                    else return false;
                });
                // Add when absent, replace when present, so the own row appears exactly once.
                if (indexOf < 0) hasEquipedList.Add(selfData);// 如果没有上榜，就直接加上
                else hasEquipedList[indexOf] = selfData;// 如果上榜就更新数据

                // An appended own row sorts after every row with an equal user_atk_first, since
                // OrderByDescending keeps earlier rows first among equals.
                hasEquipedList = hasEquipedList.OrderByDescending(x => x.user_atk_first).ToList();// 进行排序
                // Only the one entry at index m_ShowNum is dropped: with m_ShowNum 50 and 51 rows
                // after the merge, the 51st row, holding the lowest value, goes.
                if (hasEquipedList.Count > m_ShowNum) hasEquipedList.RemoveAt(m_ShowNum);// 删除超出的名次

                // -1 only when the own row was the entry just dropped; its rank then stays the
                // server's.
                indexOf = hasEquipedList.FindIndex((RankTotalPowerUnit x) =>
                {
                    if (x.user_id == selfData.user_id) return true;
                    else return false;
                });// 替换排序名次后，再次查找

                // Positions become ranks: values 900, 900, 700 get ranks 1, 2 and 3.
                for (int i = 0; i < hasEquipedList.Count; i++)// 重新设置排行数据
                    hasEquipedList[i].rank = i + 1;

                if (indexOf > -1)// 设置自己的数据
                {
                    // Same value the loop above gave this object, since selfData is the list
                    // entry.
                    selfData.rank = indexOf + 1;
                }


            }
            rank = selfData.rank;
            m_SuperList.SetData(hasEquipedList);
        }

        private void SetSelfInfo(RankTotalPowerUnit selfRankInfo, int rank)
		{
			//确定显示信息面板
			this.m_SelfInfoPanel.SetActive(true);

			TextureUtil.SetImageWithPng(m_SelfHeadIcon, StaticData.GetData<UserHeadObj>(selfRankInfo.user_icon).user_head_icon, GameUIPath.GoodsIcon, null);
			this.m_SelfNameText.text = selfRankInfo.user_name;
			this.m_SelfLvText.text = selfRankInfo.user_atk_first.ToString();
			this.m_SelfGDJSLText.text = selfRankInfo.hero_num.ToString();
			this.m_SelfVipText.text = selfRankInfo.user_vip_lv.ToString();

			// Rank 0 shows the not-on-board marker with false passed to the shared helper; any
			// other rank hides it and passes true.
			if(rank == 0)
			{
				this.m_NoRankObj.SetActive(true);
				UITotalRankingListManager.SetRankInfo(false, rank, this.m_SelfRankImg, this.m_SelfRankText);
			}
			else
			{
				this.m_NoRankObj.SetActive(false);
				UITotalRankingListManager.SetRankInfo(true, rank, this.m_SelfRankImg, this.m_SelfRankText);
			}
		}
	}
}
