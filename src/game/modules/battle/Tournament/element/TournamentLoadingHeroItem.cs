/*
 * Shows one hero's portrait on the tournament loading screen. SetData looks up the hero's default
 * fashion in config by the hero ID and loads that fashion's battle icon into Image_hero.
 */
using UnityEngine;
using DG.Tweening;
using Assets.Scripts.lib.eventBus;
using UnityEngine.UI;

namespace game.modules.battle.Tournament.element 
{
    public class TournamentLoadingHeroItem : MonoBehaviour 
    {
        [UIChildAttribute("Image_hero")]
        private Image Image_hero = null;

        public TournamentLoadingHeroItem()
        { 
        }

        void Awake() {
            this.InitAllChildren();
        }

        public void SetData(HeroObj obj)
        {
            TextureUtil.SetImageWithPng(Image_hero.gameObject, game.modules.fashion.FashionTools.GetHeroDefaultFashionFromConfig((int)obj.ID).BattleIcon, GameUIPath.HeroHeadIcon);

        }
    }
}
