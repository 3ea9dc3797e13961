namespace game.common
{
    /// <summary>
    /// 在code里直接写死的特效ID
    /// </summary>
    public class SpecialIDConst
    {
        /// <summary>
        /// 小技能范围
        /// </summary>
        public const int SMALL_SKILL_CIRCLE = 1590011;
        /// <summary>
        /// 大技能范围
        /// </summary>
        public const int BIG_SKILL_CIRCLE = 1590010;
        /// <summary>
        /// 选中箭头
        /// </summary>
        public const int SELECT_ARROW = 1540003;
        /// <summary>
        /// Buff残留特效
        /// </summary>
        public const int HANGOVER = 9999999;
        /// <summary>
        /// 范围选中特效（出现在buff中）
        /// </summary>
        public const int RANGE_SELECT = 1560001;
        /// <summary>
        /// 持续特效（特别的）
        /// </summary>
        public const int HOLD_EFFECT = 1510400;
        /// <summary>
        /// 怒气+1
        /// </summary>
        public const int ANGER_UP = 1590007;
        /// <summary>
        /// 复活特效（死亡下 30 2.5）
        /// </summary>
        public const int REVIVE = 1590019;
    }
}
