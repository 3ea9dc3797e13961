/*
 * Shows the hero-power ranking board and the local player's own row. InitView sends a rank-list
 * request. On a successful reply, SetGDJPowerRankInfo merges the player's entry into the server
 * list, sorts and renumbers it, and gives it to the SuperList. It returns the player's rank by
 * ref, and SetSelfInfo uses that rank for the self panel. A failed reply shows a generic alert and
 * updates nothing. The list is cleared on every disable, and the self hero-head made in Awake is
 * destroyed with the view.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.network;
using System.Collections.Generic;
using System.Linq;
using jalvonia.game.common.ui.tabButton;
using MsgPb;
using UnityEngine.UI;
using game.common;
using Assets.Scripts.lib.gameObjectFactory;
using utils;

namespace game.modules.ranking
{
    public class UIPowerGDJSubView:MonoBehaviour
    {
        [UIChild("Image_list_gdj_fanwei")]
        private SuperList m_SuperList = null;

        [UIChild("Panel_list_animation")]
        private Animation m_ListAnimation = null;

        [UIChild("Panel_list_gdj_cell")]
        private GameObject m_ListCell = null;

        [UIChild("Panel_gdj_myself")]
        private GameObject m_SelfInfoPanel = null;

        [UIChild("Image_list_gdj_icon_myself")]
        private Transform m_SelfHeadIconPos = null;

        [UIChild("Text_list_gdj_name_myself")]
        private Text m_SelfNameText = null;

        [UIChild("Text_list_gdj_lv_myself")]
        private Text m_SelfLvText = null;

        [UIChild("Text_list_gdj_zdl_myself")]
        private Text m_SelfHeroPowerNumText = null;

        [UIChild("Image_list_gdj_rank1_myself")]
        private Image m_SelfRankImg = null;

        [UIChild("Text_list_gdj_rank_num_myself")]
        private Text m_SelfRankText = null;

        [UIChild("Text_gdj_rank_wsb")]
        private GameObject m_NoRankObj = null;

        /// <summary>
        /// Row limit for the board. Awake replaces the 50 with client_display_count from
        /// RanklistObj entry 2.
        /// </summary>
        private int m_ShowNum = 50;
        private GameObject m_SelfHeroHeadObj = null;
        void Awake()
        {
            this.InitAllChildren();

            // The cell template and the self panel stay hidden until a successful reply fills the
            // panel.
            m_ListCell.SetActive(false);
            if (m_SelfHeroHeadObj == null)
            {
                m_SelfHeroHeadObj = GameObjectFactory.Instance.GetGameObject(
                                                    "Assets/Prefabs/GUI/UIHeroLeverUPPrefabNew2.prefab", null, true);
                m_SelfHeroHeadObj.transform.SetParent(m_SelfHeadIconPos);
                m_SelfHeroHeadObj.transform.localPosition = Vector3.zero;
                m_SelfHeroHeadObj.transform.localScale = Vector3.one;
            }
            m_SelfHeroHeadObj.SetActive(false);
            m_SelfInfoPanel.SetActive(false);
            m_ShowNum = StaticData.GetData<RanklistObj>(2).client_display_count;
        }

        void OnDisable()
        {
            // Clearing here means a reopened view shows no old rows until a new reply arrives.
            m_SuperList.Clear();
        }
        void OnDestroy()
        {
            if(m_SelfHeroHeadObj!=null)
            {
                Object.Destroy(m_SelfHeroHeadObj);
            }
        }
        public void InitView()
        {
            RequestGDJRankingInfo();
        }

        private void RequestGDJRankingInfo()
        {
            ReqRankList reqVal = new ReqRankList();
            reqVal.rank_type = (int)ENUM_RANK_TYPE.ENUM_RANK_TYPE_HERO_POWER;
            DOAService.Instance.CallRemote<ReqRankList>(
                            game.common.Command.REQ_RANK_LIST, 
                            reqVal,
                            game.common.Command.RET_RANK_LIST_HERO_POWER_LIST,
                            ResponseGDJRankingInfo);
        }

        private void ResponseGDJRankingInfo(byte[] msg)
        {
            RetRankListHeroPowerList retVal = ProtobufHelper.DeSerialize<RetRankListHeroPowerList>(msg);
            // Any non-zero retcode counts as failure: the alert shows, and neither the list nor
            // the self panel changes.
            if (retVal.retcode != 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
                return;
            }

            // sort and reset rank value
            int rankNumber = 0;
            // rankNumber gets the self rank chosen there. A 0 makes SetSelfInfo show the player as
            // unranked.
            SetGDJPowerRankInfo(retVal.rank_list, retVal.rank_self, ref rankNumber);
            SetSelfInfo(retVal.rank_self, rankNumber);
            m_ListAnimation.Play();
        }
        IEnumerator ListAnimation() 
        {
            yield return Yielders.EndOfFrame;
            m_ListAnimation.Play();
        }

        /// <summary>
        /// Sorts by descending hero power. The board sorts stably instead, so ties keep the
        /// server's order.
        /// </summary>
        public int CombatGDJCompareDelegate(RankHeroPowerUnit a, RankHeroPowerUnit b)
        {
            return b.hero_power - a.hero_power;
        }
        /// <summary>
        /// Merges the player's entry into the server list. When the player's hero power reaches
        /// rank_limit, the row that matches on both user_id and hero_id is replaced by rankSelf, or
        /// rankSelf is appended. The list is then sorted by descending power, one overflow row is
        /// dropped, and all rows are renumbered from 1. Example: powers 900, 800, 700 with self at
        /// 750 not listed become 900, 800, 750, 700, and self gets rank 3. Below the limit, the
        /// server's data is used as given.
        /// </summary>
        private void SetGDJPowerRankInfo(List<RankHeroPowerUnit> rankList, 
                                        RankHeroPowerUnit rankSelf, ref int rank)
        {
            RankHeroPowerUnit selfData = rankSelf;
            List<RankHeroPowerUnit> serverData = new List<RankHeroPowerUnit>();
            // A null list becomes an empty one. Otherwise serverData is the server's list itself,
            // so Add and the index write change it until the sort builds a new list.
            if (rankList != null)
            {
                serverData = rankList;
            }
            
            // The limit comes from the same RanklistObj entry as m_ShowNum. Power equal to the
            // limit qualifies.
            if(selfData.hero_power >= StaticData.GetData<RanklistObj>(2).rank_limit)
            {
                // Both ids must match, so another hero of the same player stays a separate row.
                int index = serverData.FindIndex(x =>
                    {
                        if(x.user_id == selfData.user_id && x.hero_id == selfData.hero_id)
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
                // OrderByDescending is stable, so an appended self entry lands after rows with
                // equal power.
                serverData = serverData.OrderByDescending(x => x.hero_power).ToList();
                // Only the entry at index m_ShowNum is removed. For example, with m_ShowNum 50 and
                // 51 rows, the 51st row goes.
                if(serverData.Count>m_ShowNum)
                {
                    serverData.RemoveAt(m_ShowNum);
                }                
                // If the player's row was the one removed, this returns -1 and selfData.rank keeps
                // its server value.
                index=serverData.FindIndex(x =>
                    {
                        if(x.user_id == selfData.user_id && x.hero_id == selfData.hero_id)
                            return true;
                        return false;
                    }
                                                );

                for(int i=0;i<serverData.Count;i++)
                {
                    // Ranks are written onto the unit objects themselves, and the cells read them
                    // when they show each row.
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
        /// The rank argument decides what is shown, not selfRankInfo.rank. A 0 shows the no-rank
        /// marker and passes false to SetRankInfo.
        /// </summary>
        private void SetSelfInfo(RankHeroPowerUnit selfRankInfo, int rank)
        {
            m_SelfInfoPanel.SetActive(true);
            m_SelfHeroHeadObj.SetActive(true);
            var heroHead = m_SelfHeroHeadObj.GetComponent<UIHeroHead>();
            if (heroHead == null)
            {
                heroHead = m_SelfHeroHeadObj.AddComponent<UIHeroHead>();
            }
            var fashion = game.modules.fashion.FashionTools
                                .GetHeroDefaultFashionFromConfig(selfRankInfo.hero_id);
            heroHead.SetIsNormalUse(false);
            heroHead.SetData(fashion, selfRankInfo.hero_star, 
                                selfRankInfo.hero_quality, false);
            m_SelfNameText.text = selfRankInfo.user_name;
            m_SelfLvText.text = selfRankInfo.user_lv.ToString();
            m_SelfHeroPowerNumText.text = selfRankInfo.hero_power.ToString();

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
