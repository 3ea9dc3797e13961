/*
 * String keys for achievement notifications. Each value matches its constant's name except
 * ACHIEVEMENT_TAB_RED_STATE_CHANGE, whose value differs, so listeners must use the constant rather
 * than typing its name.
 */
using UnityEngine;

namespace game.modules.achievement
{
    public class AchievementConst
    {
        /// <summary>
        /// 通知玩家完成的成就
        /// </summary>
        public const string INFORM_NOW_ACHIEVEMENT_LIST = "INFORM_NOW_ACHIEVEMENT_LIST";
        /// <summary>
        /// 成就主界面的小红点状态发生改变
        /// </summary>
        public const string ACHIEVEMENT_TAB_RED_STATE_CHANGE = "ACHIEVEMENT_TABBUTTON_REDDOT_STATE_CHANGE";
        /// <summary>
        /// 成就完成
        /// </summary>
        public const string ACHIEVEMENT_FINISH = "ACHIEVEMENT_FINISH";
        /// <summary>
        /// 成就进度同步
        /// </summary>
        public const string ACHIEVEMENT_PROGRESS_SYNC = "ACHIEVEMENT_PROGRESS_SYNC";
        /// <summary>
        /// 成功领取一个成就的奖励
        /// </summary>
        public const string ACHIEVEMENT_GET_AWARD_SUCCEED = "ACHIEVEMENT_GET_AWARD_SUCCEED";
    }

}
