/*
 * Holds event names, three of which TaskRedDot uses with EventBus, and two unlock IDs.
 * UnlockDailyTab equals the system unlock ID that TaskRedDot reads.
 */
namespace game.modules.task {
  public static class DailyTaskCommonUse {
    public const string ON_GET_ACTIVE_AWARDS_SUCCESS_CALLBACK = "ON_GET_ACTIVE_AWARDS_SUCCESS_CALLBACK";
    public const string ON_GET_TASK_AWARDS_SUCCESS_CALLBACK = "ON_GET_TASK_AWARDS_SUCCESS_CALLBACK";
    public const string DAILY_TASK_FINISH_NOTIFY = "DAILY_TASK_FINISH_NOTIFY";
    public const string DAILY_TASK_IS_UNLOCK = "DAILY_TASK_IS_UNLOCK";
    public const string TASK_RED_DOT_NOTIFY = "TASK_RED_DOT_NOTIFY";

    public static readonly int UnlockMainTab = 10701;
    public static readonly int UnlockDailyTab = 10702;
  }
}
