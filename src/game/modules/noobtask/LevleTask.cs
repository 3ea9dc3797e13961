/*
 * Wraps one static novice goal config row together with its server record. The constructor parses
 * the rewards from config, and InitNet attaches the server record later. Until that record
 * arrives, the task reports the Go state and is not finished. State is read from the record's
 * state field; CompleteTask writes 3, which IsFinish treats as finished. The lock check uses
 * either a required player level or a campaign level that must be passed, both taken from config.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.common.info.data;
using game.data;
using game.common;
using jalvonia.game.common.manager;
using game.CsvObj;

namespace game.modules.noobtask
{
    public class LevleTask
	{
		NoviceGoalObj _cnf;
		MsgPb.NoviceGoalData _data;
		ENoobTaskType _taskType;
		List<ItemData> _rewards = new List<ItemData>();

		public LevleTask(NoviceGoalObj cnf)
		{
			_cnf = cnf;
			Id = _cnf.ID;
			_taskType = (ENoobTaskType)cnf.total_type;

			// Each task_award entry has the form "id%count", for example "1001%5" becomes
			// ItemData(1001, 5); a malformed entry makes int.Parse throw while the task is being
			// built.
			for (int i = 0; i < _cnf.task_award.Length; i++) {
				string[] data = _cnf.task_award[i].Split('%');
				int id = int.Parse(data[0]);
				int count = int.Parse(data[1]);
				_rewards.Add(new ItemData(id, count));
			}
		}

		public int Id{ get; private set; }

		public NoviceGoalObj Cnf{
			get{ return _cnf;}
		}

		public MsgPb.NoviceGoalData Data{
			get{ return _data;}
		}

		public void InitNet(MsgPb.NoviceGoalData data)
		{
			_data = data;
		}

		public string GetChildTaskDes()
		{
			return NoobTaskHelper.GetChildTaskDes (_taskType, _cnf);
		}

		public ENoobTaskType GetNoobType()
		{
			return _taskType;
		}

		/// <summary>
		/// Any state other than Go shows the completed text. While the task is in Go, the progress
		/// text needs the server record, and without it the result is empty.
		/// </summary>
		public string GetProgressDes()
		{
			if (GetTaskState () != ENoobTaskState.EState_Go) {
                return NoobLoc.DangQianJinDU.Loc(NoobLoc.CompleteTask.Loc());
			}
			if (_data == null) {
                return string.Empty;
			}
			return NoobTaskHelper.GetProcessText(this);
		}

		public ENoobTaskState GetTaskState()
		{
			if (_data == null) {
				return ENoobTaskState.EState_Go;
			}

			return (ENoobTaskState)_data.state;
		}

		public bool HasReward()
		{
			return GetTaskState () == ENoobTaskState.EState_CanAward;
		}

		public List<ItemData> GetRewards()
		{
			return _rewards;
		}

		/// <summary>
		/// A nonzero player-level requirement takes precedence over the campaign-level one. When
		/// both are zero the task reports locked.
		/// </summary>
		public bool IsLock()
		{
			if(Cnf.total_type_unlock_lv != 0)
			{
				return UserManager.Instance.UserInfo.level < Cnf.total_type_unlock_lv;
			}
			else if(Cnf.total_type_unlock_level != 0){
				CustomeLevelObj levels = StaticConfig.dicLevel[Cnf.total_type_unlock_level];
				bool pass = CampaignDataManager.Instance.LevelIsPass(levels.ID);
				return !pass;
			}
			return true;
		}

		public bool IsFinish()
		{
			if (_data == null)
			{
				return false;
			}
			// State 3 is the finished value here, and it is the same value CompleteTask writes.
			return _data.state == 3;
		}

		public void CompleteTask()
		{
			if (_data == null) {
				return;
			}
			_data.state = 3;
		}
	}
}
