namespace AssemblyCSharp
{
    /*战斗特效常量 */
    public class BattleEffectConst
    {
        /* 增加怒气 */
        public const int ANGER_UP_EFFECT_ID = 1590007;
        /* 减少怒气 */
        public const int ANGER_DOWN_EFFECT_ID = 1590008;
        /* 回血特效 */
        public const int BACK_BLOOD_EFFECT_ID = 1590009;
        /* 吸血特效*/
        public const int OUT_BLOOD_EFFECT_ID = 1590010;
    }
}
