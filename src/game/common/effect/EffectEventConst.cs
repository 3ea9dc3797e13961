/*
 * Event name strings for effect hit, start and stop; EffectAutoHide listens for the stop name.
 */
using System;

namespace game.common.effect
{
    public class EffectEventConst
    {
        /*1，伤害特效命中
         2，特效开始
         3，特效结束*/
        public const String EFFECT_HIT = "effect_hit";
        public const String EFFECT_START = "effect_start";
        public const String EFFECT_STOP = "effect_stop";
    }
}
