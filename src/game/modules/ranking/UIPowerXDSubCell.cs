/*
 * Fills one row of the formation-power ranking list from a RankTotalPowerUnit: the head icon
 * looked up by user_icon, plus name, level, user_total_power, VIP level and rank. Clicking the row
 * plays the normal button sound and asks the ranking manager for that player's details.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Assets.Scripts.lib.superList;
using UnityEngine.UI;
using game.common;

namespace game.modules.ranking
{
    public class UIPowerXDSubCell : SuperListCell
    {
        [UIChild("Image_list_xd_rank1")]
        private Image m_RankImg = null;

        [UIChild("Text_list_xd_rank_num")]
        private Text m_RankText = null;

        [UIChild("Text_list_xd_zdl")]
        private Text m_PowerNumText = null;

        [UIChild("Image_list_xd_icon")]
        private GameObject m_HeadIcon = null;

        [UIChild("Text_list_xd_name")]
        private Text m_NameText = null;

        [UIChild("Text_list_xd_lv")]
        private Text m_LvText = null;

        [UIChild("Text_list_xd_vip")]
        private Text m_VipText = null;
        /// <summary>
        /// Replaced on each SetData and read on click, so a click opens the player last bound to
        /// this cell.
        /// </summary>
        private MsgPb.RankTotalPowerUnit m_Data;
        void Awake()
        {
            this.InitAllChildren();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The false argument is passed as-is to the manager's player-info request, as in the
            // other ranking cells.
            UITotalRankingListManager.Instance.RequestPlayerInfo(m_Data.user_id, false);
        }

        public override bool SetData(object data)
        {
            this.gameObject.SetActive(true);
            m_Data = data as MsgPb.RankTotalPowerUnit;
            InitCell(m_Data);
            return base.SetData(data);
        }

        private void InitCell(MsgPb.RankTotalPowerUnit data)
        {
            // A missing icon object is only logged. The icon call below still runs with it.
            if(m_HeadIcon==null)
            {
                SuperDebug.LogError("=== UIPowerXDSubCell empty object. ===");
            }
            // user_icon is resolved through the UserHeadObj table, and the icon name found there
            // is loaded with GameUIPath.GoodsIcon as its path.
            TextureUtil.SetImageWithPng(
                m_HeadIcon,
                StaticData.GetData<UserHeadObj>(data.user_icon).user_head_icon, 
                game.modules.GameUIPath.GoodsIcon);
            m_NameText.text = data.user_name;
            m_LvText.text = data.user_lv.ToString();
            m_PowerNumText.text = data.user_total_power.ToString();
            m_VipText.text = data.user_vip_lv.ToString();

            UITotalRankingListManager.SetRankInfo(true, data.rank, m_RankImg, m_RankText);
        }
    }
}
