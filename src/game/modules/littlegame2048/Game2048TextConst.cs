namespace game.modules.littlegame2048
{
    /// <summary>
    /// Localised strings are loaded once, at first access of this class; a language switch after
    /// that is not picked up.
    /// </summary>
    public class Game2048TextConst
    {
        /// <summary>
        /// 合成成功，奖励已经发放至您的邮箱中
        /// </summary>
        public static string saveSuccess = TextCsv.Load("Localize_Text_Manual_Replace_11");

        /// <summary>
        /// 老兵大赛活动已结束
        /// </summary>
        public static string activityOver = TextCsv.Load("Localize_Text_Manual_Replace_12");

        /// <summary>
        /// 老兵大赛不需要援助时
        /// </summary>
        public static string notNeedHelp = TextCsv.Load("Localize_Text_Manual_Replace_13");

        /// <summary>
        /// 没有援助次数时
        /// </summary>
        public static string noHelpTimes = TextCsv.Load("Localize_Text_Manual_Replace_14");

        /// <summary>
        /// 互助次数用完但未满15次次数时
        /// </summary>
        public static string noPlayTimes = TextCsv.Load("Localize_Text_Manual_Replace_15");

        /// <summary>
        /// 钻石不足
        /// </summary>
        public static string insufficientDiamond = TextCsv.Load("Localize_Text_Manual_Replace_16");

        /// <summary>
        /// 老兵大赛游戏开局失败
        /// </summary>
        public static string startFailed = TextCsv.Load("Localize_Text_Manual_Replace_17");

        /// <summary>
        /// 作弊 同步失败，撤销并保存
        /// </summary>
        public static string syncFailAndRevert = TextCsv.Load("2048_cheat_tips");

        /// <summary>
        /// 数据异常提示
        /// </summary>
        public static string dataError = TextCsv.Load("Localize_Text_Manual_Replace_18");
    }

}
