/*
 * Cultivate-list cell whose red dot reflects only HeroRedHot.GetStrengthRedDot, while the base
 * class keeps all the drawing and the selection handling.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.common;
using game.data;
using game.modules.equip;
using game.modules.fashion;
using game.modules.guide;
using game.modules.Skill;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;

namespace game.modules.hero
{
    public class HeroCultivateListHeroViewCell : HeroCultivateListCell
    {
        public HeroCultivateListHeroViewCell() : base() { }

        protected override bool CheckRedDot()
        {
            return HeroRedHot.GetStrengthRedDot(_heroData);
        }
    }
}
