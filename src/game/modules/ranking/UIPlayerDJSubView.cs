/*
 * Fills the player level ranking page (rank type 3) the same way as the guild score page, keyed by
 * user_id and sorted by user_lv. The reply handler merges the player's own row into the server
 * list when their level meets the configured limit. It then sorts, trims to the display count,
 * renumbers, sets the SuperList and fills the own-row panel with the rank passed back through ref.
 * There is no no-guild case here: rank_self must be present, since both SetPlayerDJRankInfo and
 * SetSelfInfo read its fields without a null check.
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

    public class UIPlayerDJSubView : MonoBehaviour
	{
		[UIChild("Image_list_dj_fanwei")]
		private SuperList m_SuperList;
		[UIChild("Panel_list_animation")]
		private Animation m_ListAnimation;
		[UIChild("Panel_list_dj_cell")]
		private GameObject m_ListCell;
		[UIChild("Panel_dj_myself")]
		private GameObject m_SelfInfoPanel;
		[UIChild("Image_list_dj_icon_myself")]
		private GameObject m_SelfHeadIcon;
		[UIChild("Text_list_dj_name_myself")]
		private Text m_SelfNameText;
		[UIChild("Text_list_dj_lv_myself")]
		private Text m_SelfLvText;
		[UIChild("Text_list_dj_ssgh_myself")]
		private Text m_SelfGuildText;
		[UIChild("Image_list_dj_rank1_myself")]
		private Image m_SelfRankImg;
		[UIChild("Text_list_dj_rank_num_myself")]
		private Text m_SelfRankText;
		[UIChild("Text_list_dj_vip_myself")]
		private Text m_SelfVipText;
		[UIChild("Text_dj_rank_wsb")]
		private GameObject m_NoRankObj;

		private int m_ShowNum = 50;

		private void Awake()
		{
			this.InitAllChildren();
			m_ListCell.SetActive(false);
			m_SelfInfoPanel.SetActive(false);
			// Display count from static RanklistObj row 3, the same row whose rank_limit gates
			// merging below.
			m_ShowNum = StaticData.GetData<RanklistObj>(3).client_display_count;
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
			req.rank_type = 3;
            DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, req, Command.RET_RANK_LIST_USER_LEVEL_LIST, ResponsePlayerDJRankInfo);
		}

		private void ResponsePlayerDJRankInfo(byte[] msg)
		{
			RetRankListUserLevelList retData = ProtobufHelper.DeSerialize<RetRankListUserLevelList>(msg);
            // On failure only an alert shows; the previous list and panel stay.
            if (retData.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }
			// Filled with rank_self.rank by SetPlayerDJRankInfo; 0 means unranked.
			int rank = 0;
			SetPlayerDJRankInfo(retData.rank_list, retData.rank_self, ref rank);
			SetSelfInfo(retData.rank_self, rank);
			this.m_ListAnimation.Play();
		}

		private IEnumerator ListAnimation()
		{
			yield return Yielders.EndOfFrame;
			this.m_ListAnimation.Play();
		}

        // 排序方法
        public int PlayerLevelCompareDelegate(RankUserLevelUnit a, RankUserLevelUnit b)
        {
            // Orders by level, highest first. The board sorts stably instead, so players on the
            // same level keep the server's order.
            int value = b.user_lv - a.user_lv;
            return value;
        }

        private void SetPlayerDJRankInfo(List<RankUserLevelUnit> rankList, RankUserLevelUnit rankSelf, ref int rank)
        {
            RankUserLevelUnit selfData = rankSelf;
            List<RankUserLevelUnit> hasEquipedList = new List<RankUserLevelUnit>();
            if (rankList != null)
            {
                // hasEquipedList is the server's list itself, so the add or replace below changes
                // retData.rank_list too.
                hasEquipedList = rankList;
            }

            // Below the level limit the server list is shown unchanged and rank_self.rank from the
            // server is used as is.
            if (selfData.user_lv >= StaticData.GetData<RanklistObj>(3).rank_limit)
            {

                // 如果 列表的数量已经带自己的数量要大，首先判断自己是不是已经在上榜，算出自己的名次
                int indexOf = hasEquipedList.FindIndex((RankUserLevelUnit x) =>
                {
                    if (x.user_id == selfData.user_id) return true;
                    else return false;
                });
                if (indexOf < 0) hasEquipedList.Add(selfData);// 如果没有上榜，就直接加上
                else hasEquipedList[indexOf] = selfData;// 如果上榜就更新数据

                // An added own row was appended last, so it sorts after every player on the same
                // level.
                hasEquipedList = hasEquipedList.OrderByDescending(x => x.user_lv).ToList();// 进行排序
                // Drops just the entry at index m_ShowNum. Example with m_ShowNum 3: levels 60,
                // 55, 50 plus own level 58 sort to 60, 58, 55, 50; the 50 is dropped and the own
                // row sits at index 1.
                if (hasEquipedList.Count > m_ShowNum) hasEquipedList.RemoveAt(m_ShowNum);// 删除超出的名次

                // -1 only if the own row was the one dropped, leaving its server rank in place.
                indexOf = hasEquipedList.FindIndex((RankUserLevelUnit x) =>
                {
                    if (x.user_id == selfData.user_id) return true;
                    else return false;
                });// 替换排序名次后，再次查找

                // Ranks follow positions, so in the example above the own row becomes rank 2, and
                // equal levels still get distinct ranks.
                for (int i = 0; i < hasEquipedList.Count; i++)// 重新设置排行数据
                    hasEquipedList[i].rank = i + 1;

                if (indexOf > -1)// 设置自己的数据
                {
                    selfData.rank = indexOf + 1;
                }
            }
            rank = selfData.rank;
            m_SuperList.SetData(hasEquipedList);
        }

        private void SetSelfInfo(RankUserLevelUnit selfRankInfo, int rank)
		{
			//确定显示信息面板
			this.m_SelfInfoPanel.SetActive(true);

			TextureUtil.SetImageWithPng(m_SelfHeadIcon, StaticData.GetData<UserHeadObj>(selfRankInfo.user_icon).user_head_icon, GameUIPath.GoodsIcon, null);
			this.m_SelfNameText.text = selfRankInfo.user_name;
			this.m_SelfLvText.text = selfRankInfo.user_lv.ToString();
			this.m_SelfGuildText.text = selfRankInfo.consortia_name;
			this.m_SelfVipText.text = selfRankInfo.user_viplv.ToString();

			// Rank 0 shows the not-on-board marker and passes false to the shared rank helper;
			// otherwise the marker is hidden and true is passed.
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
