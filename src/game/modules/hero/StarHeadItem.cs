/*
 * Wraps one hero portrait panel in the star-upgrade result view. The constructor finds the child
 * objects once by name. Show fills the portrait, frame, background, quality stars and name from
 * the hero's current data, and only the star icons follow the star argument, so one hero can be
 * shown at two star levels side by side.
 */
using Assets.Scripts.lib.publicTools;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common;
using game.data;
using Assets.Scripts.utils;

namespace game.modules.hero
{
    public class StarHeadItem
    {
        private GameObject Image_hero;

        private Text Text_starlevel_hero_name;

        private GameObject Image_hero_bg1;

        private GameObject Image_hero_bg2;

        private GameObject[] _star;

        private GameObject Panel_hero_quality;

        public StarHeadItem(GameObject go)
        {
            _star = new GameObject[7];
            // Seven star children are expected, named Image_hero_star1 to Image_hero_star7.
            for(int i = 0;i < 7;i++)
            {
                _star[i] = PublicTools.FindChild(go, "Image_hero_star" + (i + 1));
            }

            Image_hero = PublicTools.FindChild(go, "Image_hero");

            Image_hero_bg1 = PublicTools.FindChild(go, "Image_hero_bg1");

            Image_hero_bg2 = PublicTools.FindChild(go, "Image_hero_bg2");

            Text_starlevel_hero_name = PublicTools.FindChild(go, "Text_starlevel_hero_name").GetComponent<Text>();

            Panel_hero_quality = PublicTools.FindChild(go, "Panel_hero_quality");

        }

        public void Show(HeroData heroData,int star)
        {
            TextureUtil.SetImageWithPng(Image_hero, heroData.fashionData.HeadIcon, GameUIPath.GoodsIcon);
            QualityFameBigObj q = StaticData.GetData<QualityFameBigObj>(heroData.GetQualityId());
            HeroCommon.SetHeroIconFrame(Image_hero_bg1, heroData.heroObj);
            HeroCommon.SetHeroIconBg(Image_hero_bg2, heroData.heroObj);
            HeroCommon.SetQualityStarNew(Panel_hero_quality, heroData);

            heroData.SetHeroName(Text_starlevel_hero_name);
            // Only this line uses the star argument; everything above it reflects the hero as it
            // is now.
            HeroCommon.ShowStar(_star, star);
        }
    }
}
