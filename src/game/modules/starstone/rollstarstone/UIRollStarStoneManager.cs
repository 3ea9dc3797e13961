/*
 * Holds shared star stone roll state: the pending roll kind, the number of daily free rolls
 * already used, and event name strings, two of which the exchange view subscribes to. The
 * constructor registers itself as the static instance, so the Instance getter builds it on first
 * access and reads the daily free roll count from CommonObj row 1 at that moment.
 * GetCurrentRollType and GetRollTypeAndTimes translate CurrentRollType into a numeric kind and a
 * roll count.
 */
namespace game.modules.starstone.rollstarstone
{
    using Assets.Scripts.lib.eventBus;
    using jalvonia.game.common.manager;
    using game.common;

    public class UIRollStarStoneManager
    {
        private static UIRollStarStoneManager m_Instance;
        /// <summary>
        /// Daily free roll allowance; the constructor overwrites the default of 1 with table data.
        /// </summary>
        private int m_FreeTimesEveryday = 1;
        public static string SHOW_ROLL_STARSTONE_SHOP = "ShowRollStarStoneShop";
        public static string HIDE_ROLL_STARSTONE_SHOP = "HideRollStarStoneShop";
        public static string CLOSE_ROLL_STARSTONE_RESULT_VIEW = "CloseRollStarStoneResultView";
        public static string START_ROLL_STARSTONE_FROM_RESULT_VIEW = "StartRollStarStoneFromResultView";
        public static string UPDATE_ROLL_STARSTONE_EFFECT_END = "UpdateRollStarStoneEffectEnd";
        public bool IsRollingStarStone;

        public UIRollStarStoneManager()
        {
            m_Instance = this;
            this.UsedDiamondFreeTimes = 0;
            this.CurrentRollType = ENUM_ROLL_STARSTONE_TYPE.E_Roll_Null;
            this.m_FreeTimesEveryday = StaticData.GetData<CommonObj>(1).star_free_open_box_num;
        }

        public bool CheckIsHasFreeTimes()
        {
            // Requires both the star stone feature unlocked and some unused allowance; with 1 free
            // roll per day, 0 used gives true and 1 used gives false.
            return (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JStarStoneView) && ((this.m_FreeTimesEveryday - this.UsedDiamondFreeTimes) > 0));
        }

        public int GetCurrentRollType()
        {
            // Free, diamond and ticket rolls share kind 2, while gold rolls and E_Roll_Null fall
            // through to 1.
            switch (this.CurrentRollType)
            {
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_FreeOne:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondOne:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondFive:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive:
                    return 2;
            }
            return 1;
        }

        public void GetRollTypeAndTimes(out int type, out int times)
        {
            switch (this.CurrentRollType)
            {
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldOne:
                    type = 1;
                    times = 1;
                    break;

                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_GoldFive:
                    type = 1;
                    times = 5;
                    break;

                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_FreeOne:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondOne:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketOne:
                    type = 2;
                    times = 1;
                    break;

                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_DiamondFive:
                case ENUM_ROLL_STARSTONE_TYPE.E_Roll_TicketFive:
                    type = 2;
                    times = 5;
                    break;

                // E_Roll_Null and any other value default to kind 1 with a single roll.
                default:
                    type = 1;
                    times = 1;
                    break;
            }
        }

        public static UIRollStarStoneManager Instance
        {
            get
            {
                // The constructor assigns m_Instance, so only the first access constructs an
                // instance.
                return (m_Instance ?? new UIRollStarStoneManager());
            }
        }

        public ENUM_ROLL_STARSTONE_TYPE CurrentRollType { get; set; }

        public int UsedDiamondFreeTimes { get; set; }

        /// <summary>
        /// The values GetCurrentRollType returns (1 gold, 2 otherwise).
        /// </summary>
        public static class ENUM_ROLL_STARSTONE_RES
        {
            public const int E_GOLD = 1;
        }

        public enum ENUM_ROLL_STARSTONE_TYPE
        {
            /// <summary>
            /// Reset value set by the constructor; both translation methods treat it like a single
            /// gold roll.
            /// </summary>
            E_Roll_Null,
            E_Roll_GoldOne,
            E_Roll_GoldFive,
            E_Roll_FreeOne,
            E_Roll_DiamondOne,
            E_Roll_DiamondFive,
            E_Roll_TicketOne,
            E_Roll_TicketFive
        }
    }
}
