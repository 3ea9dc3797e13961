/*
 * Localization keys for novice task texts, resolved with Loc at each call site.
 */
namespace game.modules.noobtask
{
    public class NoobLoc
	{
		public static string CompleteTask = "NoobTaskComplete";
		public static string PingZhi = "PingZhi_";
		public static string DangQianJinDU = "dangqian_jindu";
        public static string MeiYouMingCi = "UI_Common_Text_273";
    }
}
