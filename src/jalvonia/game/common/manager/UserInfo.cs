/*
 * Keeps per-user flags in one lazily created shared instance; setData resets them to a new player
 * with automatic battle turned off.
 */
namespace jalvonia.game.common.manager
{
    /// <summary>
    /// 用户信息
    /// </summary>
    public class UserInfo
    {
        private static UserInfo _Instance = null;


        public static UserInfo Instance
        {
            // The first read creates the instance; every later read returns that same object.
            get { return _Instance ?? (_Instance = new UserInfo()); }
        }
        /// <summary>
        /// 是否新手
        /// </summary>
        public bool IsNewPlayer
        {
            set;
            get;
        }
        /// <summary>
        /// 是否自动战斗
        /// </summary>
        public bool IsAutoBattle
        {
            get;
            set;
        }
        /// <summary>
        /// 新手状态
        /// </summary>
        public void setData()
        {
            IsNewPlayer = true;
            IsAutoBattle = false;

        }

    }
}
