using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using game.modules.fashion;
using game.modules.hero;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.ladder
{
    /// <summary>
    /// A hero head (UIHeroLeverUPPrefabNew) in the ladder line-ups: shows a LadderHeroBrief (head
    /// of its fashion, level, stars, quality frame), or an empty slot with or without the add
    /// icon; gray marks a hero that lost.
    /// </summary>
    public class LadderHeadIcon : MonoBehaviour
    {
        private GameObject Image_hero_icon;
        private GameObject Image_hero_icon_frame;
        private GameObject Panel_hero_quality;
        private Text Text_hero_icon_lv;
        private GameObject Image_icon_add;
        private List<GameObject> _starList;

        private void Awake()
        {
            Image_hero_icon = PublicTools.FindChild(gameObject, "Image_hero_icon");
            Image_hero_icon_frame = PublicTools.FindChild(gameObject, "Image_hero_icon_frame");
            Panel_hero_quality = PublicTools.FindChild(gameObject, "Panel_hero_quality");
            Text_hero_icon_lv = PublicTools.FindChild(gameObject, "Text_hero_icon_lv").GetComponent<Text>();
            Image_icon_add = PublicTools.FindChild(gameObject, "Image_icon_add");
            _starList = new List<GameObject>();
            for (int i = 1; i <= 7; i++)
            {
                _starList.Add(PublicTools.FindChild(gameObject, "Image_hero_icon_star" + i));
            }
            foreach (string name in new[] { "Image_hero_icon_select", "Image_hero_icon_select2", "Panel_hero_num", "Image_hero_icon_battle", "Image_hero_debris2", "Image_lock" })
            {
                GameObject child = PublicTools.FindChild(gameObject, name);
                if (child != null)
                {
                    child.SetActive(false);
                }
            }
        }

        /// <summary>
        /// A brief with hero id 0 is an empty slot.
        /// </summary>
        public void SetData(LadderHeroBrief brief)
        {
            if (brief == null || brief.id == 0)
            {
                Empty();
                return;
            }
            HeroObj heroObj = StaticData.GetData<HeroObj>(brief.id);
            FashionData fashionData = brief.fashion != 0 ? new FashionData(brief.fashion) : FashionTools.GetHeroDefaultFashionFromConfig(heroObj.ID);
            Image_hero_icon.SetActive(true);
            TextureUtil.SetImageWithPng(Image_hero_icon, fashionData.HeadIcon, GameUIPath.GoodsIcon);
            Image_hero_icon_frame.SetActive(true);
            Text_hero_icon_lv.gameObject.SetActive(brief.level > 0);
            Text_hero_icon_lv.text = brief.level.ToString();
            for (int i = 0; i < _starList.Count; i++)
            {
                _starList[i].SetActive(i < brief.star);
            }
            QualityFameBigObj quality = StaticData.GetData<QualityFameBigObj>(1001000 + brief.quality);
            HeroCommon.SetHeroIconBg(Image_hero_icon_frame, heroObj);
            HeroCommon.SetQualityStarByObjNew(Panel_hero_quality, quality);
            ShowAddIcon(false);
        }

        public void Empty(bool showAddIcon = true)
        {
            Image_hero_icon.SetActive(false);
            Text_hero_icon_lv.gameObject.SetActive(false);
            for (int i = 0; i < _starList.Count; i++)
            {
                _starList[i].SetActive(false);
            }
            TextureUtil.SetImageWithPng(Image_hero_icon_frame, "head_1", GameUIPath.Common);
            ShowAddIcon(showAddIcon);
        }

        /// <summary>
        /// 1 grays the head, 0 restores it.
        /// </summary>
        public void Gray(int gray)
        {
            UiUtils.SetGaryMask(gameObject, gray);
        }

        public void ShowAddIcon(bool isShow)
        {
            Image_icon_add.SetActive(isShow);
        }
    }
}
