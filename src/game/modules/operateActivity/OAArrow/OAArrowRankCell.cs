/*
 * A row of the arrow ranking list: SetData takes an OAArrowRankCellData, loads the head icon by
 * headId, fills in name, VIP and score, and shows either a rank image or a rank number.
 */
using Assets.Scripts.lib.superList;
using game.common;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowRankCellData
    {
        public int index;
        public ulong playerId;
        public int rank;
        public int headId;
        public string name;
        public int vip;
        public int score;
    }

    public class OAArrowRankCell : SuperListCell
    {
        [UIChild("Image_head")]
        private Image m_imageHead;
        [UIChild("Text_name")]
        private Text m_textName;
        [UIChild("Text_vip")]
        private Text m_textVip;
        [UIChild("Text_score")]
        private Text m_textScore;
        [UIChild("Text_rank")]
        private Text m_textRank;
        [UIChild("Image_rank")]
        private Image m_imageRank;

        /// <summary>
        /// The data object passed to the last SetData call.
        /// </summary>
        private OAArrowRankCellData m_cellData;

        private void Awake()
        {
            this.InitAllChildren();
        }

        public override bool SetData(object _data)
        {
            m_cellData = _data as OAArrowRankCellData;
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(m_cellData.headId);
            TextureUtil.SetImageWithPng(m_imageHead.gameObject, userHeadObj.user_head_icon, GameUIPath.GoodsIcon);
            m_textName.text = m_cellData.name;
            // The VIP badge's parent is hidden when vip is 0; the text is still written.
            m_textVip.transform.parent.gameObject.SetActive(m_cellData.vip != 0);
            m_textVip.text = m_cellData.vip.ToString();
            m_textScore.text = m_cellData.score.ToString();
            // A rank of 3 or less takes its image from ArenaData, and any higher rank is written
            // as text.
            if (m_cellData.rank <= 3)
            {
                TextureUtil.SetImageWithPng(m_imageRank.gameObject, ArenaData.GetRankImage(m_cellData.rank), GameUIPath.Common);
            }
            else
            {
                m_textRank.text = m_cellData.rank.ToString();
            }

            // Exactly one of the two rank displays stays visible; rank 4, for example, shows the
            // text "4" with the image hidden.
            m_imageRank.gameObject.SetActive(m_cellData.rank <= 3);
            m_textRank.gameObject.SetActive(m_cellData.rank > 3);

            return base.SetData(_data);
        }
    }
}
