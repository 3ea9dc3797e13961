/*
 * Builds display strings from novice goal config and server progress, and routes the go button to
 * another view. The lock text, the task description and the progress text each branch on config
 * fields or on task type, then format a localized key with Loc arguments.
 */
using game.data;
using jalvonia.game.common.manager;
using game.common;

namespace game.modules.noobtask
{
    public class NoobTaskHelper
	{
		public static string GetLockDes(NoviceGoalObj cnf)
		{
			if (cnf.total_type_unlock_lv != 0) {
                return "UI_Common_Text_271".Loc(cnf.total_type_unlock_lv);
			} else if (cnf.total_type_unlock_level != 0) {
				// The unlock level packs a rank above 10000 and two parts below it. For example,
				// 20305 gives rank 2 (the hard text), cl 305, f 3 and s 5. A rank other than 1, 2
				// or 3 leaves the type text empty.
				int rank = cnf.total_type_unlock_level / 10000;
				string levelTypeStr = string.Empty;
				if (rank == 1) {
					levelTypeStr = "UI_normal_level".Loc();
				} else if (rank == 2) {
					levelTypeStr = "UI_hard_level".Loc(); 
				} else if (rank == 3) {
					levelTypeStr = "UI_nightmare_level".Loc(); 
				}

				int cl = cnf.total_type_unlock_level % 10000;
				int s = cl % 100;
				int f = cl / 100;
				string levelStr = "UI_Common_Text_272".Loc(levelTypeStr, f, s);
				return levelStr;
			}
			return string.Empty;
		}

		public static string GetChildTaskDes(ENoobTaskType taskType, NoviceGoalObj cnf)
		{
			string desc = string.Empty;
			if (taskType == ENoobTaskType.ShengXin)
			{
				// Only the last three digits are used: 12345 becomes 345, so first is 3, val is
				// 45, and the text is "3-45".
				int val = cnf.task_target[0];
				val %= 1000;
				int first = val / 100;
				val %= 100;
				string second = first + "-" + val;
				desc = (cnf.task_desc.Loc(second));
			}
			else if (taskType == ENoobTaskType.ZhenRong)
			{
				desc = (cnf.task_desc.Loc(cnf.task_target[0]));
			}
			else if (taskType == ENoobTaskType.QianNengDian)
			{
				desc = (cnf.task_desc.Loc(cnf.task_target[0]));
			}
			else if (taskType == ENoobTaskType.DuanWeiTiShen)
			{
				// The second target picks a PingZhi_ key; for example 4 gives "PingZhi_4", which
				// is localized before formatting.
				desc = (cnf.task_desc.Loc(cnf.task_target[0], (NoobLoc.PingZhi+cnf.task_target[1]).Loc()));
			}
			else if (taskType == ENoobTaskType.ZhanLiTiShen)
			{
				desc = (cnf.task_desc.Loc(cnf.task_target[0]));
			}
			else if (taskType == ENoobTaskType.RongYaoJingJi)
			{
				desc = (cnf.task_desc.Loc(cnf.task_target[0]));
			}
			else
			{
				desc = (cnf.task_desc.Loc());
			}
			return desc;
		}

		public static string GetProcessText(LevleTask info)
		{
			if (info.GetNoobType() == ENoobTaskType.ShengXin)
			{
                // This type always shows a fixed "0/1" while the task is in progress.
                return NoobLoc.DangQianJinDU.Loc("0/1");
			}
			if (info.GetNoobType() == ENoobTaskType.RongYaoJingJi)
			{
				// A progress of 0 shows the no-rank text; any other value is shown as a bare
				// number with no target.
				if (info.Data.progress == 0)
				{
					return NoobLoc.MeiYouMingCi.Loc();
				}
				return NoobLoc.DangQianJinDU.Loc(info.Data.progress);
			}
            // Other types show "progress/target", for example "3/10".
            return NoobLoc.DangQianJinDU.Loc(info.Data.progress+"/"+info.Cnf.task_target[0]);
		}

		public static void OnLookTask(LevleTask taskInfo)
		{
			int wflag = taskInfo.Cnf.task_go_ui;
			// A value of 0 means the task has no destination, so the go button does nothing.
			if (wflag == 0)
			{
				return;
			}
			EFuncUnlockType goType = (EFuncUnlockType)wflag;
			WrapViewManager.Instance.WrapView(goType);
		}
	}
}
