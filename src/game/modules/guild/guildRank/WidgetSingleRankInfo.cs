/*
 * One rank row. Setup stores the guild data, fills the guild info display and shows the rank. A
 * click on the row raises OnSingleInfoClicked with the stored data.
 */
using DG.Tweening;
using game.modules.share;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildRank
{
    public class WidgetSingleRankInfo : MonoBehaviour
    {
        private GuildData m_guildData;
        
        [UIChild("this")]
        private UIGuildData m_uiGuildData;

        [UIChild("image_special")]
        private Image m_imgRank;
        private GameObject m_specialRankEffect;
        [UIChild("rank")]
        private Text m_textRank;
        [UIChild("this")]
        private GameObject m_btnSelf;
        
        public delegate void DOnSingleInfoClicked(GuildData guildData);
        public event DOnSingleInfoClicked OnSingleInfoClicked;

        public void Setup(GuildData guildData)
        {
            m_guildData = guildData;
            m_uiGuildData.SetInfo(guildData);
            SetRank(guildData.Rank);
        }

        void Awake()
        {
            this.InitAllChildren();
            m_btnSelf.AddComponent<PointerClickComponent>().OnClick = OnBtnSelfClicked;
        }

        /// <summary>
        /// Ranks are zero-based. Ranks 0 to 2 hide the number and show a special image chosen by
        /// rank type, resized to its native size once loaded. From 3 up the text shows rank + 1;
        /// for example, 3 shows 4.
        /// </summary>
        void SetRank(int rank)
        {
            if(m_specialRankEffect != null)
            {
                GameObject.Destroy(m_specialRankEffect.gameObject);
                m_specialRankEffect = null;
            }

            m_textRank.gameObject.SetActive(rank>=3);
            m_imgRank.gameObject.SetActive(rank < 3);
            
            if(rank<3)
            {
                TextureUtil.SetImageWithPng(m_imgRank.gameObject,GuildCommonUse.GetSpecialRankImgPath((ESpecialRankType)rank),GameUIPath.Common, ()=>{
                    m_imgRank.SetNativeSize();
                });
            }else
            {
                m_textRank.text = (rank+1).ToString();
            }
        }
        
        /// <summary>
        /// The log line reads m_guildData, so Setup must have run before the row is clicked.
        /// </summary>
        void OnBtnSelfClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("公会被点击 name:"+m_guildData.Name);
            if(OnSingleInfoClicked != null)
            {
                OnSingleInfoClicked(m_guildData);
            }
        }
    }
}
