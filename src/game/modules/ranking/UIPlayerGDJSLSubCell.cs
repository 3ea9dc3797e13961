/*
 * Shows one row of the rank type 5 list built by UIPlayerGDJSLSubView. SetData stores the row and
 * fills the head icon, name, user_atk_first, hero_num, VIP level and rank. A tap plays the button
 * sound and asks UITotalRankingListManager for that player's info by user_id, so SetData must come
 * first.
 */
namespace game.modules.ranking
{
	using jalvonia.game.common.manager;
	using game.common;
    using MsgPb;
	using Assets.Scripts.lib.superList;
	using UnityEngine;
	using UnityEngine.EventSystems;
	using UnityEngine.UI;

    public class UIPlayerGDJSLSubCell : SuperListCell
    {
        [UIChild("Image_list_gdjsl_rank1")]
        private Image m_RankImg;
        [UIChild("Text_list_gdjsl_rank_num")]
        private Text m_RankText;
        [UIChild("Text_list_gdjsl_gdjsl")]
        private Text m_GDJSLText;
        [UIChild("Image_list_gdjsl_icon")]
        private GameObject m_HeadIcon;
        [UIChild("Text_list_gdjsl_name")]
        private Text m_NameText;
        [UIChild("Text_list_gdjsl_lv")]
        private Text m_LvText;
        [UIChild("Text_list_xsz_vip")]
        private Text m_VipText;

        private RankTotalPowerUnit m_Data;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            UITotalRankingListManager.Instance.RequestPlayerInfo(m_Data.user_id, false);
        }

        public override bool SetData(object data)
        {
            gameObject.SetActive(true);
            // Another type or null leaves m_Data null, and InitCell then throws.
            m_Data = data as RankTotalPowerUnit;
            InitCell(m_Data);
            return base.SetData(data);
        }

        private void InitCell(RankTotalPowerUnit data)
        {
            TextureUtil.SetImageWithPng(m_HeadIcon, StaticData.GetData<UserHeadObj>(data.user_icon).user_head_icon, GameUIPath.GoodsIcon, null);
            this.m_NameText.text = data.user_name;
            // The field named m_LvText shows user_atk_first, the value this board is sorted by,
            // not a level.
            this.m_LvText.text = data.user_atk_first.ToString();
            // m_GDJSLText shows hero_num, which plays no part in the ordering.
            this.m_GDJSLText.text = data.hero_num.ToString();
            this.m_VipText.text = data.user_vip_lv.ToString();
            UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
        }
    }
}
