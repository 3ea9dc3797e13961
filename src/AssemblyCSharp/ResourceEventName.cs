/*
 * Holds string keys for resource and player-data change events. Dispatchers and listeners, such as
 * the EventBus calls in AddPhysicalView, match on the string value rather than the field name. All
 * but the first field are compile-time constants.
 */
namespace AssemblyCSharp {
    public class ResourceEventName
    {
        public static string PLAYER_HEADICON_CHANGE = "PLAYER_HEADICON_CHANGE";
        public const string MAIN_RESOURCE_CHANGE = "MAIN_RESOURCE_CHANGE";
        public const string GOLD_RESOURCE_CHANGE = "GOLD_RESOURCE_CHANGE";
        public const string TICKET_RESOURCE_CHANGE = "TICKET_RESOURCE_CHANGE";
        public const string TODAY_BUY_GOLD_TIMES_CHANGE = "TODAY_BUY_GOLD_TIMES_CHANGE";
        /// <summary>
        /// Listeners must subscribe with this string value, which differs from the field name.
        /// </summary>
        public const string TODAY_BUY_ENEMY_PHY_CHANGE = "TODAY_BUY_PHY_TIMES_CHANGE";
        public const string EVERYDAY_DATA_RESET = "EVERYDAY_DATA_RESET";
        public const string EVERYDAY_DATA_RESET_ZERO = "EVERYDAY_DATA_RESET_ZERO";
        public const string PLAYER_NACK_NAME_CHANGE = "PLAYER_NACK_NAME_CHANGE ";
        public const string PLAYER_SIGNATURE_CHANGE = "PLAYER_SIGNATURE_CHANGE";
    }
}
