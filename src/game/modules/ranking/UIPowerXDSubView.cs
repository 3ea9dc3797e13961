/*
 * Shows the formation-power ranking board and the local player's own row. InitView requests the
 * formation-power list. The reply is parsed into the same RetRankListTotalPowerList type that the
 * total-power view uses. On success, the player's entry is merged, the list is sorted and
 * renumbered, bound to the SuperList, and the resulting rank fills the self panel. A non-zero
 * retcode shows a generic alert. The list is cleared on disable only after it has been filled
 * once.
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
    public class UIPowerXDSubView : MonoBehaviour
    {
        [UIChild("Image_list_xd_fanwei")]
        private SuperList m_SuperList = null;

        [UIChild("Panel_list_animation")]
        private Animation m_ListAnimation = null;

        [UIChild("Panel_list_xd_cell")]
        private GameObject m_ListCell = null;

        [UIChild("Panel_xd_myself")]
        private GameObject m_SelfInfoPanel = null;

        [UIChild("Image_list_xd_icon_myself")]
        private GameObject m_SelfHeadIcon = null;

        [UIChild("Text_list_xd_name_myself")]
        private Text m_SelfNameText = null;

        [UIChild("Text_list_xd_lv_myself")]
        private Text m_SelfLvText = null;

        [UIChild("Text_list_xd_zdl_myself")]
        private Text m_SelfPowerNumText = null;

        [UIChild("Image_list_xd_rank1_myself")]
        private Image m_SelfRankImg = null;

        [UIChild("Text_list_xd_rank_num_myself")]
        private Text m_SelfRankText = null;

        [UIChild("Text_list_xd_vip_myself")]
        private Text m_SelfVipText = null;

        [UIChild("Text_xd_rank_wsb")]
        private GameObject m_NoRankObj = null;

        /// <summary>
        /// Set to true after the first SetData on the list and never reset. Until then, OnDisable
        /// leaves the list alone.
        /// </summary>
        private bool m_IsInitialized;
        /// <summary>
        /// Row limit for the board. Awake replaces the 50 with client_display_count from
        /// RanklistObj entry 1.
        /// </summary>
        private int m_ShowNum = 50;
        void Awake()
        {
            this.InitAllChildren();

            // The cell template and the self panel stay hidden until a successful reply fills the
            // panel.
            m_ListCell.SetActive(false);
            m_SelfInfoPanel.SetActive(false);
            m_ShowNum = StaticData.GetData<RanklistObj>(1).client_display_count;
        }

        void OnDisable()
        {
            if (m_IsInitialized)
            {
                m_SuperList.Clear();
            }
        }
        public void InitView()
        {
            RequestXDRankingInfo();
        }

        private void RequestXDRankingInfo()
        {
            ReqRankList reqVal = new ReqRankList();
            reqVal.rank_type = (int)ENUM_RANK_TYPE.ENUM_RANK_TYPE_FORMAT_POWER;          
            DOAService.Instance.CallRemote<ReqRankList>(game.common.Command.REQ_RANK_LIST, 
                                                        reqVal, 
                                                        game.common.Command.RET_RANK_LIST_FORMAT_POWER_LIST, 
                                                        ResponseXDRankingInfo);
        }

        private void ResponseXDRankingInfo(byte[] msg)
        {
            // The formation-power reply is read with the total-power message type, so
            // user_total_power holds the value shown.
            RetRankListTotalPowerList retVal = ProtobufHelper.DeSerialize<RetRankListTotalPowerList>(msg);
            // On failure nothing below runs, and the list and self panel keep their previous
            // contents.
            if (retVal.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }

            // sort and reset rank value
            int rankNumber = 0;
            SetXDPowerRankInfo(retVal.rank_list, retVal.rank_self, ref rankNumber);
            SetSelfInfo(retVal.rank_self, rankNumber);
            m_ListAnimation.Play();
        }

        IEnumerator ListAnimation() 
        {
            yield return Yielders.EndOfFrame;
            m_ListAnimation.Play();
        }
        public int CombatXDCompareDelegate(RankTotalPowerUnit a, RankTotalPowerUnit b)
        {
            // Descending by the power value. The board sorts stably instead, so equal values keep
            // the server's order.
            return b.user_total_power - a.user_total_power;
        }
        /// <summary>
        /// When the player's value reaches rank_limit of RanklistObj entry 1, the row that matches
        /// user_id is replaced by rankSelf, or rankSelf is appended. The list is then sorted by
        /// descending value, one row past m_ShowNum is dropped, and all rows are renumbered from 1.
        /// Example: values 300, 200, 100 with self at 250 not listed give self rank 2. Below the
        /// limit, the server's rank is kept.
        /// </summary>
        private void SetXDPowerRankInfo(List<RankTotalPowerUnit> rankList, RankTotalPowerUnit rankSelf, ref int rank)
        {
            RankTotalPowerUnit selfData = rankSelf;
            
            List<RankTotalPowerUnit> serverData = new List<RankTotalPowerUnit>();
            if (rankList != null)
            {
                // serverData is the server's own list, not a copy, until the sort makes a new one.
                serverData = rankList;
            }

            bool hasThis = false;
            hasThis = (selfData.user_total_power >= StaticData.GetData<RanklistObj>(1).rank_limit);
            if (hasThis)
            {
                int index = serverData.FindIndex(x =>
                    {
                        if (x.user_id == selfData.user_id)
                            return true;
                        return false;
                    }
                        );
                if (index < 0)
                {
                    serverData.Add(selfData);
                }
                else
                {
                    serverData[index] = selfData;
                }
                // The sort is stable, so an appended self entry ranks below rows with equal value.
                serverData = serverData.OrderByDescending(x => x.user_total_power).ToList();
                if (serverData.Count > m_ShowNum)
                {
                    // Removes only the entry at index m_ShowNum. For example, 51 rows with
                    // m_ShowNum 50 lose the 51st.
                    serverData.RemoveAt(m_ShowNum);
                }
                // -1 here means the player's row was the one dropped, so selfData.rank keeps the
                // server's value.
                index = serverData.FindIndex(x =>
                    {
                        if (x.user_id == selfData.user_id)
                            return true;
                        return false;
                    }
                        );

                for (int i = 0; i < serverData.Count; i++)
                {
                    serverData[i].rank = i + 1;
                }
                if (index > -1)
                {
                    selfData.rank = index + 1;
                }

            }
            rank = selfData.rank;
            m_SuperList.SetData(serverData);
            m_IsInitialized = true;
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
