/*
 * Skill tree node colours numbered from zero, so the default value is gray.
 */
using game.common;
using UnityEngine;

namespace game.modules.Skill
{
    // 技能树节点颜色
    public enum BollColor
    {
        gray = 0,
        green,
        bule,
        yellow,
        red,
        purple
    }
   
}
