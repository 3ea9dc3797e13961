/*
 * Shows the total-power ranking board and the local player's own row, including head icon and VIP
 * level. InitView asks the server for the list. A successful reply is merged with the player's
 * entry, then sorted, renumbered and bound to the SuperList. The player's resulting rank then
 * fills the self panel. A non-zero retcode shows a generic alert instead. The list is cleared on
 * each disable.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using game.common;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.ranking
{
    public class UIPowerQYSubView:MonoBehaviour
    {
        [UIChild("Image_list_qy_fanwei")]
        private SuperList m_SuperList = null;

        [UIChild("Panel_list_animation")]
        private Animation m_ListAnimation = null;

        [UIChild("Panel_list_qy_cell")]
        private GameObject m_ListCell = null;

        [UIChild("Panel_qy_myself")]
        private GameObject m_SelfInfoPanel = null;

        [UIChild("Image_list_qy_icon_myself")]
        private GameObject m_SelfHeadIcon = null;

        [UIChild("Text_list_qy_name_myself")]
        private Text m_SelfNameText = null;

        [UIChild("Text_list_qy_lv_myself")]
        private Text m_SelfLvText = null;

        [UIChild("Text_list_qy_zdl_myself")]
        private Text m_SelfPowerNumText = null;

        [UIChild("Image_list_qy_rank1_myself")]
        private Image m_SelfRankImg = null;

        [UIChild("Text_list_qy_rank_num_myself")]
        private Text m_SelfRankText = null;

        [UIChild("Text_list_qy_vip_myself")]
        private Text m_SelfVipText = null;

        [UIChild("Text_qy_rank_wsb")]
        private GameObject m_NoRankObj = null;

        /// <summary>
        /// Row limit for the board. Awake replaces the 50 with client_display_count from
        /// RanklistObj entry 0.
        /// </summary>
        private int m_ShowNum = 50;


        void Awake()
        {
            this.InitAllChildren();
            // The cell template and the self panel stay hidden until a successful reply fills the
            // panel.
            m_ListCell.SetActive(false);
            m_SelfInfoPanel.SetActive(false);
            m_ShowNum = StaticData.GetData<RanklistObj>(0).client_display_count;
        }

        void OnDisable()
        {
            // Clearing on disable means the next InitView starts from an empty list.
            m_SuperList.Clear();
        }
        public void InitView()
        {
            RequestQYRankingInfo();
        }

        private void RequestQYRankingInfo()
        {
            ReqRankList reqVal = new ReqRankList();
            reqVal.rank_type = (int)ENUM_RANK_TYPE.ENUM_RANK_TYPE_TOTAL_POWER;
            DOAService.Instance.CallRemote<ReqRankList>(game.common.Command.REQ_RANK_LIST, 
                                                        reqVal, 
                                                        game.common.Command.RET_RANK_LIST_TOTAL_POWER_LIST, 
                                                        ResponseQYRankingInfo);
        }

        private void ResponseQYRankingInfo(byte[] msg)
        {
            RetRankListTotalPowerList retVal = ProtobufHelper.DeSerialize<RetRankListTotalPowerList>(msg);
            // On failure nothing below runs, so the earlier list and self panel stay as they were.
            if (retVal.retcode != 0)
            {
               AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }

            // sort and reset rank value
            int rankNumber = 0;
            // The rank comes back by ref. 0 means unranked to SetSelfInfo.
            SetQYPowerRankInfo(retVal.rank_list, retVal.rank_self, ref rankNumber);
            SetSelfInfo(retVal.rank_self, rankNumber);
            m_ListAnimation.Play();
        }

        IEnumerator ListAnimation() 
        {
            yield return Yielders.EndOfFrame;
            m_ListAnimation.Play();
        }

        public int CombatQYCompareDelegate(RankTotalPowerUnit a, RankTotalPowerUnit b)
        {
            // Descending by total power. The board sorts stably instead, so players on equal power
            // keep the server's order.
            return b.user_total_power - a.user_total_power;
        }
        /// <summary>
        /// When the player's total power reaches rank_limit of RanklistObj entry 0, the player's
        /// row (matched by user_id alone) is replaced by rankSelf, or rankSelf is appended. The
        /// list is then sorted by descending power, trimmed by one row past m_ShowNum, and
        /// renumbered from 1. Example: powers 500, 400 with self at 450 not listed become 500, 450,
        /// 400, and self gets rank 2. Below the limit, the server's rank for the player is kept.
        /// </summary>
        private void SetQYPowerRankInfo(List<RankTotalPowerUnit> rankList, RankTotalPowerUnit rankSelf, ref int rank)
        {
            RankTotalPowerUnit selfData = rankSelf;
            List<RankTotalPowerUnit> serverData = new List<RankTotalPowerUnit>();
            if (rankList != null)
            {
                // serverData is the server's own list here, not a copy, until the sort makes a new
                // one.
                serverData = rankList;
            }

            bool hasThis = false;
            hasThis = (selfData.user_total_power >= StaticData.GetData<RanklistObj>(0).rank_limit);
            if(hasThis)
            {
                // Only user_id is compared, so each player has at most one row from this search.
                int index = serverData.FindIndex( x =>
                        {
                            if(x.user_id == selfData.user_id)
                                return true;
                            return false;
                        }
                   );
                if(index<0)
                {
                    serverData.Add(selfData);
                }
                else
                {
                    serverData[index] = selfData;
                }
                // Ties keep list order, so an appended self entry ranks below rows with equal
                // power.
                serverData = serverData.OrderByDescending(x => x.user_total_power).ToList();
                if(serverData.Count>m_ShowNum)
                {
                    // Removes just the entry at index m_ShowNum. For example, 51 rows with
                    // m_ShowNum 50 lose the 51st.
                    serverData.RemoveAt(m_ShowNum);
                }                
                // -1 here means the player's row was the one dropped, so selfData.rank keeps the
                // server's value.
                index=serverData.FindIndex(x =>
                    {
                        if(x.user_id == selfData.user_id)
                            return true;
                        return false;
                    }
                                            );

                for(int i=0;i<serverData.Count;i++)
                {
                    serverData[i].rank = i+1;
                }
                if (index > -1 )
                {
                        selfData.rank = index+1;
                }

            }
            rank = selfData.rank;
            m_SuperList.SetData(serverData);
        }

        /// <summary>
        /// The rank argument, not selfRankInfo.rank, picks the display. 0 shows the no-rank marker
        /// and passes false to SetRankInfo.
        /// </summary>
        private void SetSelfInfo(RankTotalPowerUnit selfRankInfo, int rank)
        {
            m_SelfInfoPanel.SetActive(true);
            TextureUtil.SetImageWithPng(
                            m_SelfHeadIcon,
                StaticData.GetData<UserHeadObj>(selfRankInfo.user_icon).user_head_icon, 
                game.modules.GameUIPath.GoodsIcon);
            m_SelfNameText.text = selfRankInfo.user_name;
            m_SelfLvText.text = selfRankInfo.user_lv.ToString();
            m_SelfPowerNumText.text = selfRankInfo.user_total_power.ToString();
            m_SelfVipText.text = selfRankInfo.user_vip_lv.ToString();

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
