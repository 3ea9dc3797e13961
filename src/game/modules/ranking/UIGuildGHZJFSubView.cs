/*
 * Fills the guild score ranking page (rank type 6). InitView sends the rank-list request. The
 * reply handler merges the player's own guild into the server list, re-sorts it by score, trims it
 * to the configured display count, renumbers it and hands it to the SuperList. It then fills the
 * own-guild panel with the rank passed back through ref and plays the list animation. Both the
 * display count and the minimum guild level come from static RanklistObj row 6, and OnDisable
 * clears the list so the next InitView rebuilds it from a fresh reply.
 */
namespace game.modules.ranking
{
	using DG.Tweening;
	using jalvonia.game.common;
	using Assets.Scripts.lib.superList;
	using jalvonia.game.common.manager;
	using jalvonia.game.common.network;
	using jalvonia.game.common.ui.model;
	using game.common;
	using game.modules.guild;
	using LitJson;
	using MsgPb;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;
    using utils;

    public class UIGuildGHZJFSubView : MonoBehaviour
    {
        [UIChild("Image_list_ghzjf_fanwei")]
        private SuperList m_SuperList;
        [UIChild("Panel_list_animation")]
        private Animation m_ListAnimation;
        [UIChild("Panel_list_ghzjf_cell")]
        private GameObject m_ListCell;

        [UIChild("Panel_ghzjf_myself")]
        private GameObject m_SelfInfoPanel;
		[UIChild("Image_list_ghzjf_icon_myself")]
        private Image m_SelfGuildIcon;
        [UIChild("Text_list_ghzjf_name_myself")]
        private Text m_SelfGuildNameText;
        [UIChild("Text_list_ghzjf_sjjf_myself")]
        private Text m_SelfGuildScoreText;
        [UIChild("Text_list_ghzjf_dj_myself")]
        private Text m_SelfGuildLevelText;
        [UIChild("Image_list_ghzjf_rank1_myself")]
        private Image m_SelfRankImg;
        [UIChild("Text_list_ghzjf_rank_num_myself")]
        private Text m_SelfRankText;
        [UIChild("Text_ghzjf_rank_wsb")]
        private GameObject m_NoRankObj;
		[UIChild("Panel_ghzjf_detail_info")]
        private GameObject m_SelfDetailInfoPanel;
		[UIChild("Text_ghzjf_no_guild")]
		private GameObject m_NoGuildObj;

        /// <summary>
        /// Maximum rows shown; the 50 is replaced in Awake by the configured client_display_count.
        /// </summary>
        private int m_ShowNum = 50;

        private void Awake()
        {
            this.InitAllChildren();
            // The template cell and own-guild panel stay hidden until a reply arrives; SetSelfInfo
            // turns the panel on.
            m_ListCell.SetActive(false);
            m_SelfInfoPanel.SetActive(false);
            m_ShowNum = StaticData.GetData<RanklistObj>(6).client_display_count;
        }

        private void OnDisable()
        {
            this.m_SuperList.Clear();
        }

        public void InitView()
        {
            RequestGHZJFRankingInfo();
        }

        private void RequestGHZJFRankingInfo()
        {
            ReqRankList req = new ReqRankList();
            req.rank_type = 6;
            // Request and reply use different commands; the reply is routed to the handler below
            // by RET_RANK_LIST_CONSORTIA_SCORE.
            DOAService.Instance.CallRemote<ReqRankList>(Command.REQ_RANK_LIST, req, Command.RET_RANK_LIST_CONSORTIA_SCORE, ResponseGHZJFRankingInfo);
        }

        private void ResponseGHZJFRankingInfo(byte[] msg)
        {
            RetRankListConsortiaBattleScoreList retData = ProtobufHelper.DeSerialize<RetRankListConsortiaBattleScoreList>(msg);
            // On failure only an alert is shown; the list and own-guild panel keep whatever they
            // showed before.
            if (retData.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }
            // Stays 0, meaning unranked, when the player has no guild; SetSelfInfo treats 0 as off
            // the board.
            int rank = 0;
            SetGHZJFRankInfo(retData.rank_list, retData.self, ref rank);
            SetSelfInfo(retData.self, rank);
            this.m_ListAnimation.Play();
        }

        private IEnumerator ListAnimation()
        {
            yield return Yielders.EndOfFrame;
            this.m_ListAnimation.Play();
        }

        // 排序方法
        public int GuildBattlePointsCompareDelegate(RankConsortiaBattleScoreUnit a, RankConsortiaBattleScoreUnit b)
        {
            // Sorts descending by score. Subtraction can overflow for scores of opposite sign more
            // than int range apart. The board sorts stably instead, so ties keep the server's order.
            return b.score - a.score;
        }

        /// <summary>
        /// rankList is changed in place (self added or replaced, entries renumbered) whenever it
        /// is not null; the sorted, trimmed copy is what the list shows.
        /// </summary>
        private void SetGHZJFRankInfo(List<RankConsortiaBattleScoreUnit> rankList, RankConsortiaBattleScoreUnit rankSelf, ref int rank)
        {
            RankConsortiaBattleScoreUnit selfData = rankSelf;
            List<RankConsortiaBattleScoreUnit> hasEquipedList = new List<RankConsortiaBattleScoreUnit>();
            if (rankList != null)
            {
                hasEquipedList = rankList;
            }

            // A null self entry or con_id 0 means the player has no guild: nothing is merged, rank
            // stays 0 and the server list is shown as sent.
            if (selfData != null && selfData.con_id != 0)
            {
                // Guilds below the configured level are not merged; the server list is shown
                // unchanged and the server's own rank is used.
                if(selfData.con_lv >= StaticData.GetData<RanklistObj>(6).rank_limit)
                {
                    // 如果 列表的数量已经带自己的数量要大，首先判断自己是不是已经在上榜，算出自己的名次
                    int indexOf = hasEquipedList.FindIndex((RankConsortiaBattleScoreUnit x) =>
                    {
                        if (x.con_id == selfData.con_id) return true;
                        else return false;
                    });
                    // Adding or replacing keeps the own guild in the list exactly once, carrying
                    // the self entry's data.
                    if (indexOf < 0) hasEquipedList.Add(selfData);// 如果没有上榜，就直接加上
                    else hasEquipedList[indexOf] = selfData;// 如果上榜就更新数据

                    hasEquipedList = hasEquipedList.OrderByDescending(x => x.score).ToList();// 进行排序
                    // Only the single entry at index m_ShowNum is dropped: with m_ShowNum 50, a
                    // full server list of 50 plus the added own guild makes 51, and the lowest
                    // score falls off to leave 50.
                    if (hasEquipedList.Count > m_ShowNum) hasEquipedList.RemoveAt(m_ShowNum);// 删除超出的名次

                    // Returns -1 if the own guild was the entry just trimmed; its rank then keeps
                    // the server's value.
                    indexOf = hasEquipedList.FindIndex((RankConsortiaBattleScoreUnit x) =>
                    {
                        if (x.con_id == selfData.con_id) return true;
                        else return false;
                    });// 替换排序名次后，再次查找

                    // Ranks are positions after sorting, so tied scores still get distinct ranks:
                    // scores 900, 900, 800 become ranks 1, 2 and 3.
                    for (int i = 0; i < hasEquipedList.Count; i++)// 重新设置排行数据
                        hasEquipedList[i].rank = i + 1;

                    if (indexOf > -1)// 设置自己的数据
                    {
                        // selfData is the same object as the list entry, so the loop above has
                        // already set this value.
                        selfData.rank = indexOf + 1;
                    }
                }
                
                rank = selfData.rank;
            }
            else
            {
                this.m_SelfDetailInfoPanel.SetActive(false);
                this.m_NoGuildObj.SetActive(true);
            }
            // The list is set in every branch, including when the player has no guild.
            m_SuperList.SetData(hasEquipedList);
        }

        private void SetSelfInfo(RankConsortiaBattleScoreUnit selfRankInfo, int rank)
        {
            //确定显示信息面板
            this.m_SelfInfoPanel.SetActive(true);


			if(selfRankInfo == null || selfRankInfo.con_id == 0)
			{
				//自己没有工会，显示没有工会的面板
				this.m_NoGuildObj.SetActive(true);
				this.m_SelfDetailInfoPanel.SetActive(false);
			}
			else
			{
	            //有工会，显示正常的信息
	            this.m_NoGuildObj.SetActive (false);
				this.m_SelfDetailInfoPanel.SetActive(true);

                this.m_SelfGuildScoreText.text = selfRankInfo.score.ToString();
                this.m_SelfGuildLevelText.text = selfRankInfo.con_lv.ToString();
                this.m_SelfGuildNameText.text = selfRankInfo.con_name;
                TextureUtil.SetImageWithPng(this.m_SelfGuildIcon.gameObject, StaticData.GetData<SocietyBadgeObj>(selfRankInfo.con_icon).badge_icon, GameUIPath.GoodsIcon, () =>
                {
                    this.m_SelfGuildIcon.SetNativeSize();
                });

                // A rank of 0 shows the not-on-board marker and passes false to the shared rank
                // helper; any other rank hides the marker and passes true.
                if (rank == 0)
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
}
