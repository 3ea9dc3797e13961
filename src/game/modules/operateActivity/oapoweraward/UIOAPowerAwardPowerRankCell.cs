/*
 * Shows one row of the total-power ranking. A row with an empty user name is a placeholder: the
 * detail panel is hidden and the Image_xzyd object is shown instead. Otherwise the name, level,
 * power and head icon are filled in. Ranks below 4 show a rank image from ArenaData, resized to
 * its native size once loaded; other ranks show the number as text.
 */
using game.common;
using game.data;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardPowerRankCell : SuperListCell
    {
        [UIChild("Image_rank")]
        private Image m_RankImg = null;

        [UIChild("Text_rank")]
        private Text m_RankText = null;

        [UIChild("Text_power_num")]
        private Text m_Effectiveness = null;

        [UIChild("Text_name")]
        private Text m_NameText = null;

        [UIChild("Text_lv_num")]
        private Text m_LvNumText = null;

        [UIChild("Image_head")]
        private GameObject m_HeadImg = null;

        [UIChild("Panel_detail_info")]
        private GameObject m_DetailInfoPanel = null;

        [UIChild("Image_xzyd")]
        private GameObject m_XZYDImageObj = null;

        private GameObject m_ImageObj = null;

        private GameObject m_TextObj = null;

        private MsgPb.RankTotalPowerUnit m_Data = null;

        private void Awake()
        {
            this.InitAllChildren();

            // Cached so that InitCell can switch between the image and text forms of the rank.
            this.m_ImageObj = this.m_RankImg.gameObject;
            this.m_TextObj = this.m_RankText.gameObject;
        }

        public override bool SetData(object data)
        {
            this.gameObject.SetActive(true);
            this.m_Data = data as MsgPb.RankTotalPowerUnit;

            this.InitCell();

            return base.SetData(data);
        }

        private void InitCell()
        {
            // Empty names include the padding rows added by UIOAPowerAwardPowerRankView.
            if (string.IsNullOrEmpty(this.m_Data.user_name))
            {
                this.m_DetailInfoPanel.SetActive(false);
                this.m_XZYDImageObj.SetActive(true);
            }
            else
            {
                this.m_DetailInfoPanel.SetActive(true);
                this.m_XZYDImageObj.SetActive(false);
                this.m_NameText.text = this.m_Data.user_name;
                this.m_LvNumText.text = this.m_Data.user_lv.ToString();
                this.m_Effectiveness.text = this.m_Data.user_total_power.ToString();
                // The icon name comes from the UserHeadObj record keyed by the user's icon id and
                // is loaded from the goods icon path.
                TextureUtil.SetImageWithPng(this.m_HeadImg, StaticData.GetData<UserHeadObj>((int)this.m_Data.user_icon).user_head_icon, GameUIPath.GoodsIcon);
            }

            // Example: rank 2 shows the image form, and rank 7 shows "7" as text.
            if (this.m_Data.rank < 4)
            {
                this.m_ImageObj.SetActive(true);
                this.m_TextObj.SetActive(false);
                TextureUtil.SetImageWithPng(this.m_ImageObj, ArenaData.GetRankImage(this.m_Data.rank),
                    GameUIPath.Common, () =>
                    {
                        // Runs after the png is applied, so the image takes the size of its
                        // texture.
                        this.m_RankImg.SetNativeSize();
                    });
            }
            else
            {
                this.m_ImageObj.SetActive(false);
                this.m_TextObj.SetActive(true);
                this.m_RankText.text = this.m_Data.rank.ToString();
            }
        }
    }
}
