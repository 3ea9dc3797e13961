/*
 * Renders one hero card in a scrolling list where a hero is picked for a swap, and reports the
 * pick to parent objects. Awake binds the tagged child widgets, collects seven star images and
 * hides the card controls this cell never uses. It must run before SetData, which reads those
 * bound fields. SetData takes a CardItemData and fills the name, level, power, art, quality
 * colours and stars from its hero. It then picks badges from the lineup, a saved new flag, a task
 * match and the trial state. Taps on a greyed cell are dropped, and other taps send
 * ChangeHeroProcess with the hero ID up the hierarchy.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.data;
using game.modules.fashion;
using game.modules.starstonetask;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.card
{
    public class CardChangeCell : SuperListCell
    {
        /// <summary>
        /// Hero shown by this cell. SetData takes it from the item data, and the click handler and
        /// GetHeroName read it.
        /// </summary>
        private HeroData m_HeroData;

        [UIChild("Image_hero_card_zy")]
        private GameObject m_HeroCareer;

        [UIChild("Image_hero_card_ysz")]
        private GameObject m_YszObj;

        [UIChild("Image_hero_card")]
        private GameObject m_HeroCard;

        [UIChild("Text_hero_card_name")]
        private Text m_HeroNameTxt;

        [UIChild("Text_hero_card_lv")]
        private Text m_HeroLevelTxt;

        [UIChild("Text_hero_card_zdl_num")]
        private Text m_HeroPowerTxt;

        [UIChild("Image_hero_card_quality")]
        private Image m_HeroCardQualityImg;

        [UIChild("Image_name_bg")]
        private GameObject m_HeroNameBg;

        [UIChild("panel_hero_card_lv")]
        protected GameObject m_HeroLvBg;

        [UIChild("Image_hero_card_new")]
        private GameObject m_HeroCardNewImg;

        [UIChild("Image_hero_card_tj")]
        private GameObject m_HeroCardTjImg;

        [UIChild("Image_hero_card_jd")]
        private GameObject m_ImgMatch;

        [UIChild("Text_jd")]
        private Text m_TextMatch;

        [UIChild("Image_icon_fashion_quality")]
        private GameObject m_FashionQualityImg;

        [UIChild("Image_grey")]
        private GameObject m_GreyObj;

        [UIChild("Panel_xl")]
        private GameObject m_PanelXl;

        [UIChild("Panel_nl")]
        private GameObject m_PanelNl;

        [UIChild("Panel_hero_card_xl")]
        private Slider m_XlSlider;

        [UIChild("Panel_hero_card_nl")]
        private Slider m_NlSlider;

        private List<GameObject> m_StarList = new List<GameObject>();

        private CardItemData m_CardItemData;

        private void Awake()
        {
            // Fills every UIChild-tagged field from the named children. The rest of Awake and all
            // of SetData depend on these references.
            MonBehaviourExtension.InitAllChildren(this);
            m_FashionQualityImg.SetActive(false);
            // Collects star images 1 to 7 in order, so m_StarList[i - 1] is star i when SetData
            // lights them.
            for (var i = 1; i < 8; i++)
            {
                m_StarList.Add(Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject,
                    "Image_hero_card_star" + i));
            }

            // Shared card controls that this cell keeps hidden.
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "btn_yc").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "btn_hc").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "btn_ly").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "btn_sz").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "btn_gh").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "Panel_hero_card_sp").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "Text_hero_card_sp_num").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "eff_herocard_frame").SetActive(false);
            Assets.Scripts.lib.publicTools.PublicTools.FindChild(gameObject, "Panel_hero_card_hc").SetActive(false);
        }

        public override void OnPointerClick(PointerEventData eventData)
        {
            // The grey overlay is shown only in trial battles for heroes that cannot enter, so
            // such taps neither notify parents nor reach the base handler.
            if (m_GreyObj.activeSelf)
            {
                return;
            }

            // SendMessageUpwards calls ChangeHeroProcess with the hero ID on this object and its
            // ancestors, before the base click handling runs.
            SendMessageUpwards("ChangeHeroProcess", m_HeroData.ID);
            base.OnPointerClick(eventData);
        }

        public override bool SetData(object _data)
        {
            // The data must be a CardItemData, because the next line reads the cast result without
            // a null check.
            dch = _data;
            m_CardItemData = dch as CardItemData;
            m_HeroData = m_CardItemData.HerdData;
            // With no hero, no widget is touched, so the cell keeps what it showed before and only
            // returns false.
            if (null != m_HeroData)
            {
                // Without a GetHeroAction, the lineup marker shows when the hero has a position
                // (index 0 or more) in the lineup for the item's entry type.
                if (null == m_CardItemData.GetHeroAction)
                {
                    m_YszObj.SetActive(
                        EmbattleDataManager.Instance.GetPosByHeroId(m_CardItemData.EmbattleEnterTpye,
                            m_HeroData.ID) >= 0);
                }
                else
                {
                    m_YszObj.SetActive(false);
                }

                // The tens digit of aptitude_color plus one picks the colour tier. For example,
                // 143 / 10 = 14, 14 % 10 = 4, and adding one gives tier 5.
                int heroColor = m_HeroData.heroObj.aptitude_color / 10 % 10 + 1;

                TextureUtil.SetImageWithPng(m_HeroNameBg,
                    CardCommonUse.CardNameBgIcon(heroColor), GameUIPath.Common);
                m_HeroNameTxt.text = GetHeroName();

                TextureUtil.SetImageWithPng(m_HeroLvBg,
                    CardCommonUse.CardLevelBgIcon(heroColor), GameUIPath.Common);
                m_HeroLevelTxt.text = m_HeroData.Level.ToString();
                m_HeroPowerTxt.text = m_HeroData.FightPower.ToString();

                // The fashion quality badge appears only for a quality above zero, and only then
                // is its icon loaded.
                m_FashionQualityImg.SetActive((int) m_HeroData.fashionData.FashionQuality > 0);

                if ((int) m_HeroData.fashionData.FashionQuality > 0)
                {
                    TextureUtil.SetImageWithPng(m_FashionQualityImg,
                        FashionCommonUse.GetFashionQualityIconName(m_HeroData.fashionData.FashionQuality),
                        GameUIPath.Equip);
                }

                TextureUtil.SetImageWithPng(m_HeroCareer, "card_career_" + m_HeroData.heroObj.career,
                    GameUIPath.Common);
                TextureUtil.SetImageWithPng(m_HeroCard, m_HeroData.fashionData.CardTexture,
                    GameUIPath.CardHero);
                m_HeroCardQualityImg.color = CardCommonUse.GetColor(heroColor);

                // A positive value saved under "isNew_" plus the hero's static ID shows the new
                // badge and hides m_HeroCardTjImg.
                var _isNew = PlayerPrefs.GetInt("isNew_" + m_HeroData.heroObj.ID);

                if (_isNew > 0)
                {
                    m_HeroCardNewImg.SetActive(true);
                    m_HeroCardTjImg.SetActive(false);
                }
                else
                {
                    m_HeroCardNewImg.SetActive(false);
                    // Otherwise m_HeroCardTjImg needs an aptitude_color of at least 140 and no
                    // lineup position, which GetPosByHeroID reports as -1.
                    if (m_HeroData.heroObj.aptitude_color >= 140 &&
                        EmbattleDataManager.Instance.GetPosByHeroID(m_HeroData.heroObj.ID) == -1)
                    {
                        m_HeroCardTjImg.SetActive(true);
                    }
                    else
                    {
                        m_HeroCardTjImg.SetActive(false);
                    }
                }


                // A task on the item overrides both badges set above.
                m_ImgMatch.SetActive(null != m_CardItemData.TaskObj);


                if (null != m_CardItemData.TaskObj)
                {
                    m_HeroCardTjImg.SetActive(false);
                    m_HeroCardNewImg.SetActive(false);
                    // The rounded match value is divided by 100 and truncated to a whole
                    // percentage, so 8750 shows as 87%.
                    int match = (int) (SSTaskTools.GetMatchDoubleRound(
                        SSTaskTools.GetHeroMatch(m_HeroData.ID, m_CardItemData.TaskObj)) / 100f);
                    m_TextMatch.text = match + "%";
                }

                // Each star is hidden first, then shown if its number is at most the hero's star
                // count. A count of 3 lights stars 1 to 3, and any count above 7 lights all seven.
                for (int i = 1; i < 8; i++)
                {
                    m_StarList[i - 1].SetActive(false);

                    if (i <= m_HeroData.heroInfoAll.hero.star)
                    {
                        m_StarList[i - 1].SetActive(true);
                    }
                }

                // Trial battles show the two bar panels.
                if (EmbattleType.TRIALBATTLE == m_CardItemData.EmbattleEnterTpye)
                {
                    m_PanelXl.SetActive(true);
                    m_PanelNl.SetActive(true);
                    var _heroCliData = TrialManager.Instance.GetHeroCliData(m_HeroData.ID);
                    // hp_p is divided by 100 and anger by 1000 to get the slider values, so an
                    // hp_p of 50 gives 0.5.
                    m_XlSlider.value = _heroCliData.hp_p / 100f;
                    m_NlSlider.value = _heroCliData.anger / 1000f;
                    // The cell greys out, which blocks clicks, when the hero's level fails
                    // CheckLevelCanTrial or hp_p is zero or below.
                    m_GreyObj.SetActive(!TrialManager.Instance.CheckLevelCanTrial(m_HeroData.Level)
                                        || _heroCliData.hp_p <= 0);
                }
                else
                {
                    // Other modes hide both bar panels and clear the grey overlay, so clicks stay
                    // enabled.
                    m_PanelXl.SetActive(false);
                    m_PanelNl.SetActive(false);
                    m_GreyObj.SetActive(false);
                }
            }

            // Returns false whether or not a hero was present.
            return false;
        }

        private string GetHeroName()
        {
            // Returns an empty name and logs an error when no hero is set. SetData calls this only
            // inside its hero check.
            if (null == m_HeroData)
            {
                SuperDebug.LogError("_heroData is null");
                return string.Empty;
            }

            // The quality row found by the hero's quality ID supplies the suffix star count and
            // the colour code.
            var qualityFameBigObj = StaticData.GetData<QualityFameBigObj>(m_HeroData.GetQualityId());
            string heroName = TextCsv.Load(m_HeroData.heroObj.name);
            string heroNameTurple;
            // A quality_star above zero adds a suffix such as " +2", and zero or less adds
            // nothing.
            if (qualityFameBigObj.quality_star > 0)
            {
                heroNameTurple = " +" + qualityFameBigObj.quality_star;
            }
            else
            {
                heroNameTurple = string.Empty;
            }

            string heroNameColor;
            // Colour codes 1 to 6 map to white, green, blue, purple, orange and red in that order.
            // Any other code leaves the colour string empty.
            if (qualityFameBigObj.quality_colour == 1)
            {
                heroNameColor = ColorConst.WhiteStr;
            }
            else if (qualityFameBigObj.quality_colour == 2)
            {
                heroNameColor = ColorConst.GreenStr;
            }
            else if (qualityFameBigObj.quality_colour == 3)
            {
                heroNameColor = ColorConst.BlueStr;
            }
            else if (qualityFameBigObj.quality_colour == 4)
            {
                heroNameColor = ColorConst.PurpleStr;
            }
            else if (qualityFameBigObj.quality_colour == 5)
            {
                heroNameColor = ColorConst.OrangeStr;
            }
            else if (qualityFameBigObj.quality_colour == 6)
            {
                heroNameColor = ColorConst.RedStr;
            }
            else heroNameColor = string.Empty;

            // Only the suffix sits inside the color tag and the localized name stays uncoloured,
            // so a hero with no quality stars gets a tag around empty text.
            return heroName + "<color=" + heroNameColor + ">" + heroNameTurple + "</color>";
        }
    }
}
