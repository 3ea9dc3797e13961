/*
 * Shows one hero in the dispatch hero list: SetData takes a hero id, loads the hero's config and
 * its default fashion, and sets the icon image, frame and background.
 */
using Assets.Scripts.lib.superList;
using jalvonia.game.common;
using game.modules.fashion;
using game.modules.hero;
using UnityEngine;

namespace game.modules.starstonetask
{
    /// <summary>
    /// 派遣格斗家cell
    /// </summary>
    public class SSTaskDispatchHeroCell : SuperListCell
    {
        [UIChildAttribute("Image_goods_bg")]
        private GameObject m_imgHeroBg;
        [UIChildAttribute("Image_goods")]
        private GameObject m_imgHeroIcon;
        [UIChildAttribute("Image_goods_frame")]
        private GameObject m_imgHeroFrame;
        /// <summary>
        /// The attribute-tagged child fields are filled here, so they stay null until Awake has
        /// run.
        /// </summary>
        void Awake()
        {
            this.InitAllChildren();
        }
        public override bool SetData(object _data)
        {
            // The list data must be a boxed int hero id; any other type makes this cast throw.
            int heroId = (int)_data;
            HeroObj heroObj = StaticData.GetData<HeroObj>(heroId);
            // The head icon comes from the hero's default fashion in config, not from a fashion
            // the player has equipped.
            FashionData fashiondata = FashionTools.GetHeroDefaultFashionFromConfig(heroId);
            TextureUtil.SetImageWithPng(m_imgHeroIcon, fashiondata.HeadIcon, GameUIPath.GoodsIcon);
            HeroCommon.SetHeroIconFrame(m_imgHeroFrame, heroObj);
            HeroCommon.SetHeroIconBg(m_imgHeroBg, heroObj);
            return base.SetData(_data);
        }
    }
}
