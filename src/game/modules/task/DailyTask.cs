/*
 * Builds and refreshes the daily task tab. InitData fills the shared list and ID map from daily
 * task config, keeping tasks whose unlock conditions all pass and that have no unlock time. It
 * must run before FinishRefreshData, which looks entries up in that map. FinishRefreshData picks
 * the activity box set for the player's day-start level and updates the slider, counter and box
 * widgets. It then merges server progress and states into the task entries, sorts the list and
 * hands it to the super list.
 */
namespace game.modules.task {
  using Assets.Scripts.lib.superList;
  using jalvonia.game.common.manager;
  using jalvonia.game.common.ui;
  using jalvonia.game.common.ui.model;
  using UnityEngine.UI;

  public class DailyTask : TaskPanelBase {
    [UIChild("super_list")]
    private SuperList m_superList;

    [UIChild("Plane_task_hyd")]
    private Slider m_sliderProgress;

    [UIChild("Text_mrhyd")]
    private Text m_textActive;

    [UIList("Panel_task_", 1, 5)]
    private System.Collections.Generic.List<WidgetDailyAwardBox> m_listBoxes;

    public DailyTask() {
    }

    private void Awake() {
      this.InitAllChildren();
    }

    public override void InitData() {
      // Key 1 selects the daily task group; MainTask reads key 2.
      System.Collections.Generic.List<DailyTaskObj> allTask = StaticConfig.DictTaskByType[1];
      this.m_listTaskDatas.Clear();
      this.m_dictTaskDatas.Clear();
      for (int i = 0; i < allTask.Count; i++) {
        DailyTaskUnlockObj conditionObj = StaticData.GetData<DailyTaskUnlockObj>(allTask[i].task_type);
        System.Collections.Generic.List<string[]> taskUnlock = game.modules.guild.GuildCommonUse.TransConfig(allTask[i].task_main_unlock);
        // Each condition overwrites bUnlock and the loop stops at the first failing one, so every
        // condition must pass. A task with no conditions stays locked, and LastTaskId always
        // counts as passed here.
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
        // Tasks whose unlock object lists an unlock time are left out of the starting list, though
        // FinishRefreshData can still add them once they are claimable.
        if (conditionObj.task_unlock_time.Length > 0) {
          continue;
        }
        UIDailyTaskData uiData = new UIDailyTaskData();
        uiData.ConfigData = allTask[i];
        uiData.FinishValue = 0;
        uiData.TaskState = ETaskState.EState_Go;         
        // Casting the unlock object's ID keeps TaskType usable as a DailyTaskUnlockObj key, which
        // is how DailyTaskJump.Jump looks it up.
        uiData.TaskType = (ETaskType)conditionObj.ID;
        uiData.IsDailyTask = true;
        this.m_listTaskDatas.Add(uiData);
        this.m_dictTaskDatas.Add(allTask[i].ID, uiData);
      }
    }

    public override void Close() {
      // The super list is emptied before the tab is hidden so its rows no longer show the old
      // entries.
      this.m_superList.SetData<UIDailyTaskData>(new System.Collections.Generic.List<UIDailyTaskData>());
      base.Close();
    }

    public override void FinishRefreshData(MsgPb.RetDailyTaskList retCallback) {
      base.FinishRefreshData(retCallback);
      System.Collections.Generic.Dictionary<int[], System.Collections.Generic.List<DailyTaskActiveObj>> dict = StaticConfig.dictTaskActive;
      System.Collections.Generic.List<DailyTaskActiveObj> activeBox = new System.Collections.Generic.List<DailyTaskActiveObj>();
      foreach (System.Collections.Generic.KeyValuePair<int[], System.Collections.Generic.List<DailyTaskActiveObj>> obj in dict) {
        // Each key is a level band open at the bottom and closed at the top: with key [20, 40],
        // levels 21 to 40 match. The first matching band wins. If none matches, activeBox stays
        // empty, the slider keeps its old value and every box widget is hidden.
        if (UserManager.Instance.UserInfo.today_init_level > obj.Key[0] &&
          UserManager.Instance.UserInfo.today_init_level <= obj.Key[1]) {
          activeBox = obj.Value;
          break;
        }
      }

      int maxActive = 0;
      if (activeBox.Count > 0) {
        maxActive = activeBox[activeBox.Count - 1].active_need;
        this.SetSliderValue(retCallback.activity_num, activeBox);
      }
      this.m_textActive.text = retCallback.activity_num.ToString();
      for (int i = 0; i < this.m_listBoxes.Count; i++) {
        if (i >= activeBox.Count) {
          this.m_listBoxes[i].gameObject.SetActive(false);
        } else {
          DailyTaskActiveObj box = activeBox[i];
          EDailyActiveBoxState state = EDailyActiveBoxState.CanNotGet;
          // A box becomes claimable once activity reaches its need, and shows as taken when the
          // server lists its ID in award_box_id.
          if (retCallback.activity_num >= box.active_need) {
            state = EDailyActiveBoxState.CanGet;
            if (retCallback.award_box_id.Contains(activeBox[i].ID)) {
              state = EDailyActiveBoxState.HasGot;
            }
          }
          this.m_listBoxes[i].Setup(activeBox[i].ID, retCallback.activity_num, state);
        }
      }

      for (int i = 0; i < retCallback.dailytask.Count; i++) {
        for (int j = 0; j < retCallback.dailytask[i].items.Count; j++) {
          MsgPb.DailyTaskItemData taskItem = retCallback.dailytask[i].items[j];
          // Server items not kept by InitData are added only when they await a reward and have
          // config, so a claimable task shows even if its unlock checks failed. These entries stay
          // until the next InitData.
          if (!this.m_dictTaskDatas.ContainsKey(taskItem.task_id)) {
            if (taskItem.state != (int)ETaskState.EState_CanAward) {
              continue;
            }
            DailyTaskObj dailyTask = StaticData.GetData<DailyTaskObj>(taskItem.task_id);
            if (dailyTask == null) {
              continue;
            }
            UIDailyTaskData uiData = new UIDailyTaskData();
            uiData.ConfigData = dailyTask;
            DailyTaskUnlockObj unlockObj = StaticData.GetData<DailyTaskUnlockObj>(dailyTask.task_type);
            uiData.TaskType = (ETaskType)unlockObj.ID;
            uiData.IsDailyTask = true;
            this.m_listTaskDatas.Add(uiData);
            this.m_dictTaskDatas.Add(taskItem.task_id, uiData);
          }
          // Progress comes from the enclosing task group, so every item in one group gets the same
          // FinishValue.
          this.m_dictTaskDatas[taskItem.task_id].FinishValue = retCallback.dailytask[i].progress;
          this.m_dictTaskDatas[taskItem.task_id].MsgData = taskItem;
          this.m_dictTaskDatas[taskItem.task_id].TaskState = (ETaskState)taskItem.state;
        }
      }

      // When UIDailyTaskData.IsOver() holds, only the last entry whose config ID equals VIPID is
      // removed.
      if (UIDailyTaskData.IsOver()) {
        for (int i = this.m_listTaskDatas.Count - 1; i >= 0; i--) {
          if (this.m_listTaskDatas[i].ConfigData.ID == UIDailyTaskData.VIPID) {
            this.m_listTaskDatas.RemoveAt(i);
            break;
          }
        }
      }

      m_listTaskDatas.Sort();
      this.m_superList.SetData<UIDailyTaskData>(this.m_listTaskDatas);
    }

    /// <summary>
    /// Splits the slider into equal parts, one per box, and fills each part by how far currenNum
    /// has come between the previous box's need and this one's. Example with needs 20, 50, 100 and
    /// currenNum 35: part one is full (1/3), part two adds (35-20)/(50-20)/3 ≈ 0.167, and part
    /// three breaks because 35 &lt; 50, giving 0.5.
    /// </summary>
    private void SetSliderValue(int currenNum, System.Collections.Generic.List<DailyTaskActiveObj> allDailyTask) {
      float value = 0f;
      float box_progress = 1f / allDailyTask.Count;
      for (int i = 0; i < allDailyTask.Count; i++) {
        int s = 0;
        if (i == 0) {
          s = 0;
        } else {
          s = allDailyTask[i - 1].active_need;
        }
        int e = allDailyTask[i].active_need;
        if ((currenNum) < (s)) {
          break;
        } else if (currenNum > e) {
          // (e - s) - (e - e) equals e - s, so a passed segment adds a whole box_progress, the
          // same as reaching e exactly in the branch below.
          value += 1f * ((e - s) - (e - e)) / (e - s) * box_progress;
        } else {
          value += 1f * ((currenNum) - (s)) / (e - s) * box_progress;
        }
      }
      this.m_sliderProgress.value = value;
    }
  }
}
