/*
 * Tracks whether the main and daily task tabs need a red dot, through one lazily created instance.
 * Init subscribes to red-dot, task-finish and unlock events. The handlers set IsMainTaskActive and
 * IsDailyTaskActive and dispatch TASK_RED_DOT_NOTIFY when something is active. SetDailyData and
 * SetMainData recompute the flags from a full task list response. The Check properties combine
 * each flag with the function-unlock check, so a flag set while a function is locked shows
 * nothing.
 */
namespace game.modules.task {
  using jalvonia.game.common.manager;
  using game.common.manager;
  using Assets.Scripts.lib.eventBus;

  public class TaskRedDot {
    private static TaskRedDot m_instance;

    private TaskRedDot() {
      this.IsMainTaskActive = false;
      this.IsDailyTaskActive = false;
    }

    public static TaskRedDot Instance {
      get {
        if (m_instance == null) {
          m_instance = new TaskRedDot();
        }
        return m_instance;
      }
    }

    /// <summary>
    /// -1 marks the level as not yet read from config.
    /// </summary>
    private int m_unlockLevel = -1;
    public int UnlockLevel {
      get {
        if (m_unlockLevel == -1) {
          // The first condition of type 1 supplies the level, which is then cached; with no such
          // condition the level is 1.
          SystemUnlockObj sysObj = StaticData.GetData<SystemUnlockObj>(10702);
          System.Collections.Generic.List<string[]> taskUnlock = game.modules.guild.GuildCommonUse.TransConfig(sysObj.system_unlock_lv);
          for (int i = 0; i < taskUnlock.Count; i++) {
            if (int.Parse(taskUnlock[i][0]) != 1) {
              continue;
            }
            this.m_unlockLevel = int.Parse(taskUnlock[i][1]);
            return this.m_unlockLevel;
          }
          this.m_unlockLevel = 1;
        }
        return this.m_unlockLevel;
      }
    }

    public bool IsTaskActive {
      get {
        return this.CheckMainTaskRedDot || this.CheckDailyTaskRedDot;
      }
    }

    public bool CheckMainTaskRedDot {
      get {
        return UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncMainTask) &&
          this.IsMainTaskActive;
      }
    }

    public bool CheckDailyTaskRedDot {
      get {
        return UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncDailyTask) &&
          this.IsDailyTaskActive;
      }
    }

    public bool IsMainTaskActive { get; private set; }
    public bool IsDailyTaskActive { get; private set; }

    public void Init() {
      // Removing each handler before adding it lets Init run more than once without registering
      // that handler twice.
      EventBus.Instance.Remove("RED_DOT_STATE_DATA_INIT_FINISH", this.onRedDotNotifyCallback);
      EventBus.Instance.Remove(DailyTaskCommonUse.DAILY_TASK_FINISH_NOTIFY, this.TaskFinishNotify);
      EventBus.Instance.Remove(DailyTaskCommonUse.DAILY_TASK_IS_UNLOCK, this.onTaskUnlockNotify);

      EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", this.onRedDotNotifyCallback);
      EventBus.Instance.Add(DailyTaskCommonUse.DAILY_TASK_FINISH_NOTIFY, this.TaskFinishNotify);
      EventBus.Instance.Add(DailyTaskCommonUse.DAILY_TASK_IS_UNLOCK, this.onTaskUnlockNotify);
    }

    /// <summary>
    /// 获取日常任务完成数据
    /// </summary>
    public void SetDailyData(MsgPb.RetDailyTaskList retTaskList) {
      if (!UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncDailyTask)) {
        this.IsDailyTaskActive = false;
        return;
      }

      // A claimable activity box is enough to set the flag; the task scan runs only when no box is
      // claimable.
      if (this.CheckDailyBox(retTaskList)) {
        this.IsDailyTaskActive = true;
        return;
      }

      for (int i = 0; i < retTaskList.dailytask.Count; i++) {
        MsgPb.DailyTaskData data = retTaskList.dailytask[i];
        for (int j = 0; j < data.items.Count; j++) {
          MsgPb.DailyTaskItemData taskItem = data.items[j];
          DailyTaskObj taskObj = StaticData.GetData<DailyTaskObj>(taskItem.task_id);
          // Only Daily-class items count here; items of other classes are left to SetMainData.
          if (taskObj.task_class != (int)TaskType.Daily) {
            continue;
          }
          if (taskItem.state == (int)ETaskState.EState_CanAward) {
            this.IsDailyTaskActive = true;
            return;
          }
        }
      }
      this.IsDailyTaskActive = false;
    }

    /// <summary>
    /// 检查日常任务箱子是否可领取
    /// </summary>    
    private bool CheckDailyBox(MsgPb.RetDailyTaskList retTaskList) {
      System.Collections.Generic.Dictionary<int[], System.Collections.Generic.List<DailyTaskActiveObj>> dict = StaticConfig.dictTaskActive;
      System.Collections.Generic.List<DailyTaskActiveObj> activeBox = new System.Collections.Generic.List<DailyTaskActiveObj>();
      foreach (System.Collections.Generic.KeyValuePair<int[], System.Collections.Generic.List<DailyTaskActiveObj>> obj in dict) {
        // Uses the same level-band lookup as DailyTask.FinishRefreshData, and with no matching
        // band no box is claimable. Example: a box needing 20, with activity_num 25 and its ID
        // absent from award_box_id, returns true.
        if (UserManager.Instance.UserInfo.today_init_level > obj.Key[0] &&
          UserManager.Instance.UserInfo.today_init_level <= obj.Key[1]) {
          activeBox = obj.Value;
          break;
        }
      }

      for (int i = 0; i < activeBox.Count; i++) {
        DailyTaskActiveObj box = activeBox[i];        
        if (retTaskList.activity_num >= box.active_need
          && !retTaskList.award_box_id.Contains(activeBox[i].ID)) {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// 获取主线任务完成数据
    /// </summary>
    public void SetMainData(MsgPb.RetDailyTaskList retTaskList) {
      if (!UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncMainTask)) {
        this.IsMainTaskActive = false;
        return;
      }
      for (int i = 0; i < retTaskList.dailytask.Count; i++) {
        MsgPb.DailyTaskData data = retTaskList.dailytask[i];
        for (int j = 0; j < data.items.Count; j++) {
          MsgPb.DailyTaskItemData taskItem = data.items[j];
          DailyTaskObj taskObj = StaticData.GetData<DailyTaskObj>(taskItem.task_id);
          if (taskObj.task_class != (int)TaskType.Main) {
            continue;
          }
          if (taskItem.state == (int)ETaskState.EState_CanAward) {
            this.IsMainTaskActive = true;
            return;
          }
        }
      }
      this.IsMainTaskActive = false;
    }

    private void onRedDotNotifyCallback(SimpleEvent obj) {
      // Flags come from the initial red-dot state and are cleared for locked functions. The notify
      // is dispatched only when IsTaskActive.
      this.IsDailyTaskActive = UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncDailyTask) &&
        RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.DailyTask);
      this.IsMainTaskActive = UserManager.Instance.CheckFuncUnlock(game.common.EFuncUnlockType.FuncMainTask) &&
        RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.MainTask);
      if (!this.IsTaskActive) {
        return;
      }
      Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(DailyTaskCommonUse.TASK_RED_DOT_NOTIFY);
    }

    /// <summary>
    /// 任务完成通知
    /// </summary>
    private void TaskFinishNotify(SimpleEvent obj) {
      // data[0] must be a List<int> of finished task IDs. Flags are only set here, never cleared,
      // so an earlier true flag also leads to a dispatch.
      System.Collections.Generic.List<int> taskIds = obj.data[0] as System.Collections.Generic.List<int>;
      for (int i = 0; i < taskIds.Count; i++) {
        DailyTaskObj taskObj = StaticData.GetData<DailyTaskObj>(taskIds[i]);
        if (taskObj.task_class == (int)TaskType.Daily) {
          this.IsDailyTaskActive = true;
        }
        if (taskObj.task_class == (int)TaskType.Main) {
          this.IsMainTaskActive = true;
        }
      }
      if (!(this.IsDailyTaskActive || this.IsMainTaskActive)) {
        return;
      }
      Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(DailyTaskCommonUse.TASK_RED_DOT_NOTIFY);
    }

    /// <summary>
    /// 日常任务解锁
    /// </summary>
    private void onTaskUnlockNotify(SimpleEvent obj) {
      // The flag is set and the notify dispatched without an unlock check; CheckDailyTaskRedDot
      // still applies that check when read.
      this.IsDailyTaskActive = true;
      Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(DailyTaskCommonUse.TASK_RED_DOT_NOTIFY);
    }
  }
}
