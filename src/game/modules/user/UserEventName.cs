using UnityEngine;
namespace game.modules.user
{
    /// <summary>
    /// 业务事件 消息名.
    /// </summary>
    public class UserEventName
    {

        /// <summary>
        ///  玩家等级改变事件
        /// </summary>
        public const string USER_LV_CHANGE = "USER_LV_CHANGE";
        /// <summary>
        /// 玩家经验改变事件
        /// </summary>
        public const string USER_EXP_CHANGE = "USER_EXP_CHANGE";

        /// <summary>
        /// 系统解锁事件
        /// </summary>
        public static string SYSTEM_UNLOCK_NOTIFY = "SYSTEM_UNLOCK_NOTIFY";
    }
}
