/*
 * Builds and refreshes the main quest tab. InitData fills the shared list and map with main-group
 * tasks whose level, VIP and previous-quest conditions pass. FinishRefreshData copies server
 * progress and state onto those entries and drops the quests reported finished. It also drops any
 * quest whose previous-quest condition names a quest not reported finished in the same response,
 * then sorts the list and hands it to the super list. Entries removed there stay removed until
 * InitData runs again.
 */
namespace game.modules.task {
  using Assets.Scripts.lib.superList;
  using jalvonia.game.common.manager;
  using jalvonia.game.common.ui;
  using jalvonia.game.common.ui.model;
  using System.Collections.Generic;

  public class MainTask : TaskPanelBase {
    [UIChild("super_list")]
    private SuperList m_superList;

    public MainTask() {
    }

    private void Awake() {
      this.InitAllChildren();
    }

    public override void InitData() {
      base.InitData();

      List<DailyTaskObj> allMainTask = StaticConfig.DictTaskByType[2];
      this.m_listTaskDatas.Clear();
      this.m_dictTaskDatas.Clear();

      for (int i = 0; i < allMainTask.Count; i++) {
        List<string[]> taskUnlock = game.modules.guild.GuildCommonUse.TransConfig(allMainTask[i].task_main_unlock);
        // Same rule as DailyTask: every condition must pass, a task with no conditions stays
        // locked, and LastTaskId passes for now.
        bool bUnlock = false;
        for (int k = 0; k < taskUnlock.Count; k++) {
          ETaskUnLockType taskType = (ETaskUnLockType)int.Parse(taskUnlock[k][0]);
          switch (taskType) {
            case ETaskUnLockType.PlayerLevel:
              bUnlock = UserManager.Instance.UserInfo.level >= int.Parse(taskUnlock[k][1]);
              break;
            case ETaskUnLockType.LastTaskId:
              bUnlock = true;
              break;
            case ETaskUnLockType.VipLevel:
              bUnlock = game.modules.vip.VipDataManager.Instance.VipLevel >= int.Parse(taskUnlock[k][1]);
              break;
            default:
              bUnlock = false;
              break;
          }
          if (!bUnlock) {
            break;
          }
        }
        if (!bUnlock) {
          continue;
        }
        UIDailyTaskData uiData = new UIDailyTaskData();
        uiData.ConfigData = allMainTask[i];
        uiData.FinishValue = 0;
        uiData.TaskState = ETaskState.EState_Go;
        // Unlike DailyTask, the type is the task's own task_type, and no unlock-time filter is
        // applied.
        uiData.TaskType = (ETaskType)allMainTask[i].task_type;
        uiData.IsDailyTask = false;
        this.m_listTaskDatas.Add(uiData);
        this.m_dictTaskDatas.Add(allMainTask[i].ID, uiData);
      }
    }

    public override void Close() {
      this.m_superList.SetData<UIDailyTaskData>(new System.Collections.Generic.List<UIDailyTaskData>());
      base.Close();
    }

    public override void FinishRefreshData(MsgPb.RetDailyTaskList retCallback) {
      base.FinishRefreshData(retCallback);

      Dictionary<int, MsgPb.DailyTaskItemData> finishTask = new Dictionary<int, MsgPb.DailyTaskItemData>();
      for (int i = 0; i < retCallback.dailytask.Count; i++) {
        for (int j = 0; j < retCallback.dailytask[i].items.Count; j++) {
          MsgPb.DailyTaskItemData taskItem = retCallback.dailytask[i].items[j];
          // Only quests kept by InitData are updated; the rest of the response is ignored.
          if (!this.m_dictTaskDatas.ContainsKey(taskItem.task_id)) {
            continue;
          }
          this.m_dictTaskDatas[taskItem.task_id].FinishValue = retCallback.dailytask[i].progress;
          this.m_dictTaskDatas[taskItem.task_id].MsgData = taskItem;
          this.m_dictTaskDatas[taskItem.task_id].TaskState = (ETaskState)taskItem.state;

          // Only items in the Finished state are collected. finishTask.Add throws if one task_id
          // is reported Finished twice.
          if (taskItem.state != (int)ETaskState.EState_Finished) {
            continue;
          }
          finishTask.Add(taskItem.task_id, taskItem);
        }
      }

      // 排除已经做完的，或做不了的
      for (int i = this.m_listTaskDatas.Count - 1; i >= 0; i--) {
        // The list is walked from the end so RemoveAt does not shift entries not yet checked. Each
        // removal also drops the map entry, keeping map and list in step.
        if (finishTask.ContainsKey(this.m_listTaskDatas[i].ConfigData.ID)) {
          if (this.m_dictTaskDatas.ContainsKey(this.m_listTaskDatas[i].ConfigData.ID)) {
            this.m_dictTaskDatas.Remove(this.m_listTaskDatas[i].ConfigData.ID);
          }
          this.m_listTaskDatas.RemoveAt(i);
          continue;
        }

        List<string[]> taskUnlock = game.modules.guild.GuildCommonUse.TransConfig(this.m_listTaskDatas[i].ConfigData.task_main_unlock);
        // Level and VIP conditions were checked in InitData, so here they simply count as passed;
        // only LastTaskId is re-checked against this response. Example: conditions [PlayerLevel,
        // 10] and [LastTaskId, 501] keep the quest only if 501 came back Finished.
        bool bUnlock = true;
        for (int k = 0; k < taskUnlock.Count; k++) {
          ETaskUnLockType taskType = (ETaskUnLockType)int.Parse(taskUnlock[k][0]);
          if (taskType != ETaskUnLockType.LastTaskId) {
            bUnlock = true;
            continue;
          }

          // The first unfinished previous-quest condition ends the check and locks the quest.
          bUnlock = finishTask.ContainsKey(int.Parse(taskUnlock[k][1]));
          if (!bUnlock) {
            break;
          }
        }

        if (!bUnlock) {
          if (this.m_dictTaskDatas.ContainsKey(this.m_listTaskDatas[i].ConfigData.ID)) {
            this.m_dictTaskDatas.Remove(this.m_listTaskDatas[i].ConfigData.ID);
          }
          this.m_listTaskDatas.RemoveAt(i);
        }
      }

      m_listTaskDatas.Sort();
      this.m_superList.SetData<UIDailyTaskData>(this.m_listTaskDatas);
    }
  }
}
