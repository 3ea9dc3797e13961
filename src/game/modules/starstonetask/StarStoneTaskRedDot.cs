/*
 * Computes the tab red dot for star stone tasks by checking each task in the manager's
 * AllTaskList, and it is true as soon as SSTaskTools reports a finished task.
 */
using game.modules.starstone;

namespace game.modules.starstonetask
{
    /// <summary>
    /// 观星台红点管理器
    /// </summary>
    public static class StarStoneTaskRedDot
    {
        /// <summary>
        /// 镜像静态主界面tab 红点判断
        /// </summary>
        public static bool CheckStarStoneTaskRedDot
        {
            get
            {
                string matchText = string.Empty;
                for (int i = 0; i < StarStoneTaskManager.Instance.AllTaskList.Count; i++)
                {
                    MsgPb.StarStoneTask task = StarStoneTaskManager.Instance.AllTaskList[i];
                    // The match text that GetTaskStatus outputs is not used here; only the status
                    // matters.
                    ESSTaskStatusType statuType = SSTaskTools.GetTaskStatus(task, out matchText);
                    if (statuType == ESSTaskStatusType.Finish)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
    }
}
