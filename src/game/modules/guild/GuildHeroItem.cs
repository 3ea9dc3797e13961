/*
 * UI list item that shows a guild member's hero from a ConsortiaHeroItem message: head icon,
 * frame, background, quality pips, stars and level. Awake clones the hidden template star
 * HeroMaxStar times, and SetStar then shows only the first clones. Awake must run before
 * SetWithGuildData for any stars to appear.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using UnityEngine.UI;
using game.modules.fashion;
using jalvonia.game.common.manager;
using game.modules.equip;

namespace game.modules.guild
{
    public class GuildHeroItem : UIItem
    {
        [Header("英雄等级"),SerializeField] private Text Level;

        [Space(15),Header("英雄最大的星数"),SerializeField] private int HeroMaxStar;

        [Header("英雄的星数"),SerializeField] private int StarCount;

        [Header("星星的图片资源"), SerializeField]
        private Image ImageStar;

        /// <summary>
        /// Quality pip objects; each gets the same colour texture, and only the first quality_star
        /// are shown.
        /// </summary>
        [UIList("Image_hero_quality", 1, 6)] private List<GameObject> m_listQualitys;

        private List<Image> m_listStars = new List<Image>();

        /// <summary>
        /// Write-only. A value at or above the clone count shows every star, and zero or below
        /// hides them all. At most HeroMaxStar stars can be shown.
        /// </summary>
        public int SetStar
        {
            set
            {
                if (ImageStar == null) return;
                for (int i = 0; i < m_listStars.Count; i++)
                {
                    m_listStars[i].gameObject.SetActive(i < value);
                }
            }
        }

        public int SetLevel
        {
            set
            {
                if (Level == null) return;
                Level.text = value.ToString();
            }
        }

        public void SetWithGuildData(MsgPb.ConsortiaHeroItem itemData)
        {
            SetPanelNum1Active(false);
            SetIcon(new FashionData(itemData.fashion).HeadIcon);

            HeroObj obj = StaticData.GetData<HeroObj>(itemData.id);

            // The quality row ID is the hero's base quality_id plus the message's quality offset.
            int qualityID = obj.quality_id + itemData.quality;
            QualityFameBigObj tempQualityFameObj = StaticData.GetData<QualityFameBigObj>(qualityID);
            // Takes the tens digit of aptitude_color plus one. For example, 34 gives 3 + 1 = 4,
            // which is used for both frame and background.
            int c = obj.aptitude_color / 10 % 10 + 1;
            SetFrame(c);
            SetQualityBg(c);
            SetStar = itemData.star;
            SetLevel = itemData.level;
            GoodDebrisActive = false;

            for (int i = 0; i < m_listQualitys.Count; i++)
            {
                TextureUtil.SetImageWithPng(m_listQualitys[i], EquipTypeConst.EquipQualityPath + tempQualityFameObj.quality_colour, GameUIPath.Common);
                m_listQualitys[i].SetActive(i < tempQualityFameObj.quality_star);
            }
        }

        /// <summary>
        /// Requires ImageStar to be assigned. The clones share its parent and scale and start at
        /// local zero.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            ImageStar.gameObject.SetActive(false);
            for (int i = 0; i < HeroMaxStar; i++)
            {
                Image image = Instantiate(ImageStar);
                image.transform.SetParent(ImageStar.transform.parent);
                image.transform.localScale = ImageStar.transform.localScale;
                image.transform.localPosition = Vector3.zero;
                m_listStars.Add(image);
            }
        }
    }

}
