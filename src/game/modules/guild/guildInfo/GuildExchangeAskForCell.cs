/*
 * Renders one hero row in the guild fragment-request list and passes clicks up to its parents.
 * SetData fills the fragment progress bar by comparing the bag count of the hero's fragment item
 * with the fragment cost of its star row. It also sets the level, icon, stars and quality, and
 * shows a lock overlay when the hero's aptitude is above the cap in the player's level row.
 * OnPointerClick repeats that aptitude test, so a locked hero sends no CellClick message.
 */
using System.Collections.Generic;
using game.data;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace game.modules.guild.guildinfo
{
    public class GuildExchangeAskForCell : SuperListCell
    {
        /// <summary>
        /// Set by SetData. While it is null, clicks are ignored.
        /// </summary>
        private HeroData m_heroData;

        [UIChildAttribute("Slider_progress")]
        private Slider m_sliderProgress;
        [UIChildAttribute("Text_progress")]
        private Text m_textProgress;
        [UIChildAttribute("Text_level")]
        private Text m_textLevel;
        [UIChildAttribute("Image_hero_icon")]
        private GameObject m_imageIcon;
        [UIChildAttribute("Image_hero_icon_bg")]
        private GameObject m_imageBg;
        /// <summary>
        /// SetData's star loop indexes entries 0 to 6 of this list.
        /// </summary>
        [UIListAttribute("Image_hero_icon_star", 1, 7)]
        private List<GameObject> m_starList;
        [UIChildAttribute("Image_shade")]
        private GameObject m_panelLock;
        [UIChildAttribute("Text_unlock_desc")]
        private Text m_textUnlockDesc;
        [UIListAttribute("Image_hero_quality", 1, 6)]
        private List<GameObject> m_imageQuality;

        protected void Awake()
        {
            this.InitAllChildren();
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (m_heroData == null)
                return;
            // Heroes above the current level's aptitude cap cannot be clicked. Equal aptitude
            // passes, the same test that hides the lock overlay in SetData.
            if (m_heroData.Aptitude > StaticData.GetData<PlayerLevelExpObj>(UserManager.Instance.UserInfo.level).guild_exchange_unlock_aptitude)
                return;
            // Goes to a CellClick method on this object or its parents. DontRequireReceiver keeps
            // the call silent when no receiver exists.
            SendMessageUpwards("CellClick", this, SendMessageOptions.DontRequireReceiver);
        }

        public override bool SetData(object _data)
        {
            m_heroData = _data as HeroData;
            int count = BagManager.Instance.GetItemDataByTid(m_heroData.heroObj.fragment_id).num;
            HeroStarObj starObj = StaticData.GetData<HeroStarObj>(m_heroData.GetStarId());
            // A star row with zero or negative fragment cost gives no ratio, so the bar is simply
            // full when any fragment is held and empty otherwise.
            if (starObj.addstar_fragment <= 0)
            {
                if (count > 0)
                {
                    m_sliderProgress.value = 1f;
                }
                else
                {
                    m_sliderProgress.value = 0f;
                }
            }
            else
            {
                // Example: 30 fragments held against a cost of 80 gives 0.375. A count above the
                // cost gives a value over 1, which the Slider clamps to its maximum.
                m_sliderProgress.value = (float)count / starObj.addstar_fragment;
            }
            m_textProgress.text = count + "/" + starObj.addstar_fragment;
            m_textLevel.text = m_heroData.Level.ToString();
            TextureUtil.SetImageWithPng(m_imageIcon, m_heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
            for (int i = 0; i < 7; i++)
            {
                m_starList[i].SetActive(false);
                // Star i is lit when i + 1 is within the hero's star count. For example, 3 stars
                // lights indices 0 to 2.
                if (i + 1 <= m_heroData.heroInfoAll.hero.star)
                {
                    m_starList[i].SetActive(true);
                }
            }
            game.modules.hero.HeroCommon.SetHeroIconBg(m_imageBg, m_heroData.heroObj);
            game.modules.hero.HeroCommon.SetQuality(m_imageQuality, m_heroData);
            PlayerLevelExpObj playerLevelExpObj = StaticData.GetData<PlayerLevelExpObj>((UserManager.Instance.UserInfo.level));
            m_panelLock.SetActive((m_heroData.Aptitude > playerLevelExpObj.guild_exchange_unlock_aptitude));
            // The needed player level for this aptitude is written for every hero, locked or not.
            int needLv = GuildCommonUse.GEGetAptitudeUnlockLevel(m_heroData.Aptitude);
            m_textUnlockDesc.text = string.Format(GuildTextConst.AskForUnlockDesc, needLv);

            return base.SetData(_data);
        }

        public override void SetSelected(bool _value)
        {
        }
    }
}
