/*
 * Event name strings for the punch mini-game: starting and exiting it, closing the trial and tips
 * views, hiding the game info view and refreshing the score from the trial view.
 */
namespace game.modules.operateactivity.oachampionpunch
{
	public class UIOAChampionPunchEvent
	{
		public static string StartMiniGame = "EVENT_START_MINI_GAME";

		public static string ExitMiniGame = "EVENT_Exit_MINI_GAME";

        public static string CloseTrialView = "EVENT_CLOSE_TRIAL_VIEW";

        public static string CloseTipsView = "EVENT_CLOSE_TIPS_VIEW";

        public static string HideGameInfoView = "EVENT_HIDE_GAME_INFO_VIEW";

        public static string RefreshScoreFromTrialView = "REFRESH_SCORE_FROM_TRIAL_VIEW";
    }
}
