/*
 * Fills one row of the 2048 leaderboard from a Rank2048Unit: name, VIP level, score, merge count,
 * head icon and rank. Awake binds the UIChild-tagged fields. SetData then shows the row, fills it,
 * and returns whatever the base list cell returns.
 */
using Assets.Scripts.lib.superList;
using MsgPb;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.littlegame2048
{
    public class Game2048RankCell : SuperListCell
    {
        #region ui

        [UIChild("Image_1st")]
        private Image m_RankImg_1;
        [UIChild("Image_2nd")]
        private Image m_RankImg_2;
        [UIChild("Image_3rd")]
        private Image m_RankImg_3;

        [UIChild("Text_ranking_num")]
        private Text m_RankText;

        [UIChild("Image_icon_wj")]
        private GameObject m_HeadIcon;

        [UIChild("Text_name")]
        private Text m_NameText;

        [UIChild("Text_num")]
        private Text m_CombineNumText;

        [UIChild("Text_jf_num")]
		private Text m_ScoreText;

        [UIChild("Text_vip_lv")]
        private Text m_VipText;
        #endregion

		private Rank2048Unit m_Data;

		#region api
		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren (this);
		}

        public override void OnPointerClick(PointerEventData eventData)
        {
        }

        public override bool SetData(object data)
        {
            gameObject.SetActive(true);
            // The data is cast with as, and InitCell reads its fields directly, so the list must
            // hand this cell only Rank2048Unit objects.
            this.m_Data = (data as Rank2048Unit);
            this.InitCell(this.m_Data);
            return base.SetData(data);
        }
        #endregion


        /// <summary>
        /// 初始化cell 显示
        /// </summary>
        /// <param name="data"></param>
        private void InitCell(Rank2048Unit data)
		{
            m_NameText.text = data.user_name;
            m_VipText.text = data.user_viplv.ToString();
            m_ScoreText.text = data.score.ToString();
            m_CombineNumText.text = data.composite_num.ToString();
            this.SetRankText(data.rank);
            // Icon ids of zero or below fall back to 1 before the UserHeadObj lookup.
            var iconId = data.user_icon <= 0 ? 1 : data.user_icon;
            TextureUtil.SetImageWithPng(m_HeadIcon, StaticData.GetData<UserHeadObj>(iconId).user_head_icon, GameUIPath.GoodsIcon);
		}

        /// <summary>
        /// 设置排名
        /// </summary>
        /// <param name="rank"></param>
        private void SetRankText(int rank)
        {
            // Ranks 1 to 3 show only their medal image, and rank 4 and up show only the number;
            // e.g. rank 5 hides all medals and displays 5. Rank 0 or below shows neither.
            m_RankImg_1.gameObject.SetActive(rank == 1);
            m_RankImg_2.gameObject.SetActive(rank == 2);
            m_RankImg_3.gameObject.SetActive(rank == 3);
            m_RankText.enabled = rank > 3;
            m_RankText.text = rank.ToString();
        }
    }
}
