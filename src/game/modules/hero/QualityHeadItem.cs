/*
 * Wraps one hero portrait panel in the quality-upgrade result view and draws the hero at a given
 * quality, not necessarily its current one. The constructor looks up the child objects once by
 * name. Show reads the quality row for the passed id to pick the frame and the quality stars,
 * builds the name from the hero and that row, and takes the star icons from the hero's current
 * star level.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common;
using game.data;
using Assets.Scripts.utils;
using Assets.Scripts.lib;

namespace game.modules.hero
{
    public class QualityHeadItem
    {
        private GameObject Image_hero;

        private Text Text_top_hero_name;

        private GameObject Image_hero_bg2;

        private GameObject[] _star;
        //著名度框
        private GameObject Panel_hero_quality;
        
        public QualityHeadItem(GameObject go)
        {
            _star = new GameObject[7];
            // Seven star children are expected, named Image_hero_star1 to Image_hero_star7, so the
            // array index is one less than the number in the name.
            for (int i = 0; i < 7;i++ )
            {
                _star[i] = PublicTools.FindChild(go, "Image_hero_star" + (i+1));
            }
          

            Image_hero = PublicTools.FindChild(go, "Image_hero");

            Image_hero_bg2 = PublicTools.FindChild(go, "Image_hero_bg2");

            Panel_hero_quality = PublicTools.FindChild(go, "Panel_hero_quality");

            Text_top_hero_name = PublicTools.FindChild(go, "Text_top_hero_name").GetComponent<Text>();

        }
        public void Show(HeroData heroData,int qualityid)
        {
            TextureUtil.SetImageWithPng(Image_hero, heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
            // The row comes from qualityid rather than the hero's current quality, so the same
            // hero can be drawn at its old quality on one side and its new quality on the other.
            QualityFameBigObj data = StaticData.GetData<QualityFameBigObj>(qualityid);
            TextureUtil.SetImageWithPng(Image_hero_bg2, "equip_icon_frame" + data.quality_colour, GameUIPath.Common);
            HeroCommon.SetQualityStarByObjNew(Panel_hero_quality, StaticData.GetData<QualityFameBigObj>(qualityid));
            string showName = TextCsv.Load("hero_name_" + heroData.heroObj.ID);
            if (data.quality_star == 0)
            {
                showName += "";
            }
            else
            {
                showName += " +" + data.quality_star;
            }
            heroData.SetHeroName(Text_top_hero_name, data);
            HeroCommon.ShowStar(_star, heroData.heroInfoAll.hero.star);
        }
    }
}
