/*
 * Holds the state shared by the task tabs: a list of task entries in display order and a map from
 * config task ID to the same entries. Subclasses fill both in InitData and update them in
 * FinishRefreshData. GetCanGetCount counts list entries waiting for a reward.
 */
namespace game.modules.task {
  using jalvonia.game.common.manager;
  using jalvonia.game.common.ui.tabButton;
  using System.Collections.Generic;

  public class TaskPanelBase : TabPage {
    protected List<UIDailyTaskData> m_listTaskDatas = new System.Collections.Generic.List<UIDailyTaskData>();
    protected Dictionary<int, UIDailyTaskData> m_dictTaskDatas = new System.Collections.Generic.Dictionary<int, UIDailyTaskData>();

    public TaskPanelBase() {
    }

    public virtual void FinishRefreshData(MsgPb.RetDailyTaskList retCallback) {
    }

    public int GetCanGetCount() {
      int count = 0;
      for (int i = 0; i < this.m_listTaskDatas.Count; i++) {
        if (this.m_listTaskDatas[i].TaskState == ETaskState.EState_CanAward) {
          count++;
        }
      }
      return count;
    }

    public virtual void InitData() { }

    public virtual void Close() {
      this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Values match the first field of each parsed task_main_unlock condition.
    /// </summary>
    protected enum ETaskUnLockType {
      PlayerLevel = 1,
      LastTaskId = 2,
      VipLevel = 3
    }
  }
}
