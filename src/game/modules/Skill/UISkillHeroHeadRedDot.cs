/*
 * A hero list cell whose red dot shows when the hero's skill data reports allTree as true.
 */
using UnityEngine;
using game.modules.hero;
using game.modules.Skill;

namespace game.modules.skill
{
    public class UISkillHeroHeadRedDot : HeroCultivateListCell
    {
        protected override bool CheckRedDot()
        {
            return SkillDataManager.Instance.HeroSkillDic[this._heroData.heroObj.ID].allTree;
        }
    }
}
