/*
 * Base for the hero icon cells in list views. It offers one Show method per part of the icon:
 * portrait and frame, level, battle marker, growth stars, quality stars, and the add, lock and
 * select markers. Each method switches child objects on or off from a plain value. Subclasses
 * choose the values; the subclasses shown here read them from a HeroData in a fixed Refresh order.
 * Awake must run before any Show call, because ShowStar reads the star list that Awake builds. A
 * non-positive or empty input hides the matching part instead of showing a zero.
 */
using DG.Tweening;
using Assets.Scripts.lib.publicTools;
using game.data;
using game.modules.equip;
using game.modules.fashion;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.hero
{
    /// <summary>
    /// 灵兽单元基类
    /// </summary>
    public abstract class HeroCell : Assets.Scripts.lib.superList.SuperListCell
    {
        [UIChildAttribute("Image_hero_icon_select")]
        protected GameObject Image_hero_icon_select;

        [UIChildAttribute("Text_hero_icon_lv")]
        protected Text Text_hero_icon_lv;

        [UIChildAttribute("Panel_hero_num")]
        protected GameObject Panel_hero_num;

        //上阵标识
        [UIChildAttribute("Image_hero_icon_battle")]
        protected GameObject Image_hero_icon_battle;

        [UIChildAttribute("Image_hero_debris2")]
        protected GameObject Image_hero_debris2;

        [UIChildAttribute("Image_hero_icon_frame")]
        protected GameObject Image_hero_icon_frame;

        [UIChildAttribute("Image_hero_icon_bg")]
        protected GameObject Image_hero_icon_bg;

        //品阶星级
        [UIListAttribute("Image_hero_quality", 1, 6)]
        protected List<GameObject> _hero_quality_star_list;

        //等级阴影
        [UIChildAttribute("Image_goods_shade")]
        protected GameObject Image_goods_shade;

        //加号图标
        [UIChildAttribute("Image_icon_add")]
        protected GameObject Image_icon_add;

        [UIChildAttribute("Image_lock")]
        protected GameObject Image_lock;

        /// <summary>
        /// This is a different object from Image_icon_add. Only ShowAddIcon toggles this one, while
        /// Image_icon_add follows ShowHeroIcon.
        /// </summary>
        [UIChildAttribute("Image_hero_add")]
        protected GameObject Image_add;

        /// <summary>
        /// Awake fills this list in descending order: index 0 is Image_hero_icon_star7 and index 6
        /// is Image_hero_icon_star1.
        /// </summary>
        protected List<GameObject> _starList;

        [UIChildAttribute("Image_hero_icon")]
        protected GameObject Image_hero_icon;

        [UIChildAttribute("Panel_hero_quality")]
        protected GameObject Panel_hero_quality;

        [UIChildAttribute("Panel_hero_icon_star")]
        protected GameObject Panel_hero_icon_star;

        protected HeroCell() : base()
        {
        }

        /// <summary>
        /// Casts the bound list data with "as", so it returns null when dch is null or is not a T
        /// instead of throwing.
        /// </summary>
        public T GetData<T>() where T : class
        {
            return dch as T;
        }

        protected virtual void Awake()
        {
            this.InitAllChildren();
            _starList = new List<GameObject>();
            // Adds children from star7 down to star1, so ShowStar lights the highest-numbered
            // objects first. For example, ShowStar(2) turns on star7 and star6.
            for (int i = 7; i >= 1; i--)
            {
                _starList.Add(PublicTools.FindChild(gameObject, "Image_hero_icon_star" + i));
            }
        }

        public void ShowQuality(int qualityID)
        {
            if (qualityID > 0)
            {
                Panel_hero_quality.SetActive(true);
                // The quality ID is resolved to a star count and a colour index; the colour index
                // is appended to EquipQualityPath to pick the sprite.
                int star = HeroData.GetQualityStarNum(qualityID);
                int starColor = HeroData.GetQualityStarColor(qualityID);
                // Always walks six slots, so _hero_quality_star_list must hold at least six
                // entries. Example: 3 stars with colour 2 gives slots 1-3 the sprite
                // EquipQualityPath + "2" and hides slots 4-6.
                for (int i = 1; i <= 6; i++)
                {
                    if (i <= star)
                    {
                        TextureUtil.SetImageWithPng(_hero_quality_star_list[i - 1], EquipTypeConst.EquipQualityPath + starColor, GameUIPath.Common);
                        _hero_quality_star_list[i - 1].SetActive(true);
                    }
                    else
                    {
                        _hero_quality_star_list[i - 1].SetActive(false);
                    }
                }
            }
            else
            {
                // With a non-positive ID only the panel is hidden; the star objects keep whatever
                // state they had.
                Panel_hero_quality.SetActive(false);
            }
        }

        public void ShowHeroIcon(FashionData fashion, HeroObj heroObj)
        {
            if (fashion != null && heroObj != null)
            {
                // The frame index is the tens digit of aptitude_color plus one. For example, 35
                // gives 35/10 = 3, 3 % 10 = 3, plus 1, so "head_4".
                ShowHeroIcon(fashion.HeadIcon, "head_" + (heroObj.aptitude_color / 10 % 10 + 1));
            }
            else
            {
                // A missing fashion or hero falls through to the empty branch of the string
                // overload, which shows the add icon.
                ShowHeroIcon(string.Empty, string.Empty);
            }
        }

        public void ShowHeroIcon(string headIcon, string frameIcon)
        {
            // Both names must be non-empty. If either is missing, the portrait and frame are
            // hidden and the add icon is shown, so no half-filled icon is ever drawn.
            if (!string.IsNullOrEmpty(headIcon) && !string.IsNullOrEmpty(frameIcon))
            {
                Image_icon_add.SetActive(false);
                Image_hero_icon.SetActive(true);
                Image_hero_icon_frame.SetActive(true);
                TextureUtil.SetImageWithPng(Image_hero_icon, headIcon, GameUIPath.GoodsIcon);
                TextureUtil.SetImageWithPng(Image_hero_icon_frame, frameIcon, GameUIPath.Common);
            }
            else
            {
                Image_icon_add.SetActive(true);
                Image_hero_icon_frame.SetActive(false);
                Image_hero_icon.SetActive(false);
            }
        }

        public void ShowHeroLv(int lv)
        {
            // A level of 0 or below hides both the number and the shade behind it.
            if (lv > 0)
            {
                Image_goods_shade.SetActive(true);
                Text_hero_icon_lv.gameObject.SetActive(true);
                Text_hero_icon_lv.text = lv.ToString();
            }
            else
            {
                Image_goods_shade.SetActive(false);
                Text_hero_icon_lv.gameObject.SetActive(false);
            }
        }

        public void ShowEmbattle(bool show)
        {
            Image_hero_icon_battle.SetActive(show);
        }

        public void ShowStar(int num)
        {
            if (num > 0)
            {
                Panel_hero_icon_star.SetActive(true);
                // Every star is first turned off and then the first num are turned on, so a
                // smaller count also clears stars left from an earlier call. A num of 7 or more
                // shows all seven.
                for (int i = 0; i < _starList.Count; i++)
                {
                    _starList[i].SetActive(false);
                    if (i + 1 <= num)
                    {
                        _starList[i].SetActive(true);
                    }
                }
            }
            else
            {
                // A count of 0 or below hides the whole star panel; the individual star objects
                // keep their last state.
                Panel_hero_icon_star.SetActive(false);
            }
        }

        public void ShowAddIcon(bool show)
        {
            Image_add.SetActive(show);
        }

        public void ShowLockIcon(bool show)
        {
            Image_lock.SetActive(show);
        }

        public void ShowSelectIcon(bool show)
        {
            Image_hero_icon_select.SetActive(show);
        }
    }
}
