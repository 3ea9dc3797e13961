/*
 * Holds one row of the task list: its config entry, server item, progress, type and state, plus
 * the text and ordering used for display. Rows sort by state first (claimable, then meal tasks
 * claimable outside their hour window, then in progress, then the rest). Ties are broken by the
 * task type's configured order and then by config ID. The VIP reward helpers read the day count
 * that TaskView stores from the last task-list reply.
 */
using UnityEngine;
using jalvonia.game.common.ui;
using game.common;
using System;
using game.common.timer;
using game.CsvObj;

namespace game.modules.task
{
    public class UIDailyTaskData : IComparable
    {

        public static int VIPID = 9999;
        public DailyTaskObj ConfigData
        {
            get;
            set;
        }
        public int FinishValue
        {
            get;
            set;
        }
        public MsgPb.DailyTaskItemData MsgData
        {
            get;
            set;
        }
        public ETaskType TaskType
        {
            get;
            set;
        }
        public bool IsDailyTask
        {
            get;
            set;
        }
        public ETaskState TaskState
        {
            get;
            set;
        }
        public string TaskDesc
        {
            get
            {
                if (ConfigData == null)
                {
                    return String.Empty;
                }
                // Level-clear tasks fill the description with a stage label instead of the raw
                // number. For example, task_num 10203 becomes 203 after the modulo, which gives
                // big 2 and a remainder of 3, so the label is "2-3" followed by the level's name.
                if (TaskType == ETaskType.FinishNormalCustomCount || TaskType == ETaskType.FinishEliteCustomCount)
                {
                    // The dictionary indexer throws KeyNotFoundException when task_num has no
                    // level entry.
                    CustomeLevelObj levelObj = StaticConfig.dicLevel[ConfigData.task_num];
                    CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(levelObj.chapter_id);

                    int level_id = ConfigData.task_num;
                    level_id %= 10000;
                    int big = level_id / 100;
                    level_id %= 100;
                    string small = big + "-" + level_id;
                    string levelName = small + " " + TextCsv.Load(levelObj.level_name);
                    return TextCsv.Load(ConfigData.task_desc, levelName);
                }

                return TextCsv.Load(ConfigData.task_desc, ConfigData.task_num);
            }
        }

        public int CompareTo(object obj)
        {
            // Anything that is not a UIDailyTaskData compares as equal, null included.
            UIDailyTaskData item = obj as UIDailyTaskData;
            if (item == null)
            {
                return 0;
            }
            int selfValue = GetSortOrder();
            int otherValue = item.GetSortOrder();
            if (selfValue > otherValue)
            {
                return 1;
            }
            else if (selfValue < otherValue)
            {
                return -1;
            }
            else
            {
                return SameLayer(item);
            }
        }

        /// <summary>
        /// Lower values sort first: 1 for a claimable task, 2 for a claimable meal task outside its
        /// hour window, 3 for a task in progress, and 4 for any other state.
        /// </summary>
        public int GetSortOrder()
        {
            if (TaskState == ETaskState.EState_CanAward)
            {
                return IsReGetTask() ? 2 : 1;
            }

            if (TaskState == ETaskState.EState_Go)
            {
                return 3;
            }

            return 4;
        }

        public int SameLayer(UIDailyTaskData otherData)
        {
            // Within the same state, the lower task_order in the type's unlock config sorts first,
            // and ties fall back to the lower config ID.
            DailyTaskUnlockObj taskTypeConfig = StaticData.GetData<DailyTaskUnlockObj>(this.ConfigData.task_type);
            DailyTaskUnlockObj otherTaskTypeConfig = StaticData.GetData<DailyTaskUnlockObj>(otherData.ConfigData.task_type);

            if (otherTaskTypeConfig.task_order < taskTypeConfig.task_order)
            {
                return 1;
            }
            else if (otherTaskTypeConfig.task_order > taskTypeConfig.task_order)
            {
                return -1;
            }
            else
            {
                if (otherData.ConfigData.ID < this.ConfigData.ID)
                {
                    return 1;
                }
                else if (otherData.ConfigData.ID > this.ConfigData.ID)
                {
                    return -1;
                }
                return 0;
            }
        }

        private bool IsReGetTask()
        {
            if (TaskType != ETaskType.EatBreakfast && TaskType != ETaskType.EatLunch && TaskType != ETaskType.EatSupper && TaskType != ETaskType.EatDinner)
            {
                return false;
            }

            // Only the hour of server time is used. The window includes its start and excludes its
            // end, so with task_unlock_time {11, 14}, hour 13 returns false and hour 14 returns
            // true.
            int nowTime = TimeUtils.GetTime(ServerTime.Instance.GetTime()).Hour;
            DailyTaskUnlockObj unlockTimeModule = StaticData.GetData<DailyTaskUnlockObj>(this.ConfigData.task_type);
            if (nowTime >= unlockTimeModule.task_unlock_time[0] && nowTime < unlockTimeModule.task_unlock_time[1])
            {
                return false;
            }
            return true;
        }

        public bool IsVipTask()
        {
            return this.ConfigData.ID == VIPID;
        }

        /// <summary>
        /// The same array is reused by every GetVipTask call on this row, so a caller holding an
        /// earlier result sees it overwritten.
        /// </summary>
        private string[] vipReard = new string[2];
        public string[] GetVipTask()
        {
            int day = TaskView.vip_day_index;
            CommonObj comObj = StaticData.GetData<CommonObj>(1);
            string[] tempStr = comObj.task_award;
            string[] tempGetStr = null;
            // A day count past the end of the award table falls back to the first entry. The
            // chosen entry is split on '%', and its first two parts are returned.
            if (day >= tempStr.Length)
            {
                tempGetStr = tempStr[0].Split(new char[] { '%' });
            }
            else
            {
                tempGetStr = tempStr[day].Split(new char[] { '%' });
            }
            string vipId = tempGetStr[0];
            string vipSer = tempGetStr[1];

            vipReard[0] = vipId;
            vipReard[1] = vipSer;
            return vipReard;
        }

        /// <summary>
        /// Returns true once the day count reaches the table length, which is the same case in
        /// which GetVipTask falls back to entry 0.
        /// </summary>
        public static bool IsOver()
        {
            int day = TaskView.vip_day_index;
            CommonObj comObj = StaticData.GetData<CommonObj>(1);
            if (day < comObj.task_award.Length)
            {
                return false;
            }
            return true;
        }
    }
}
