/*
 * Holds the chapter and level task model and its server traffic. The singleton builds one
 * ChapterTask per total_type from every static novice goal config when it is created, so static
 * data must be loaded before Instance is first used. RequestGetNoobTask fetches the server state,
 * attaches each record to its LevleTask, and then dispatches GET_NOOBTASKS. RequestTakeTask claims
 * a reward, and on success it marks the task complete, runs the callback and dispatches the same
 * event, which both views listen to.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib.eventBus;
using game.common.info.data;
using game.common;

namespace game.modules.noobtask
{
    /// <summary>
    /// Panel model that carries one int id into the panel it opens.
    /// </summary>
    public class PanelModelId : PanelModelBase
    {
		public int Id;
	}

	public class NoobTaskProxy
	{
		/// <summary>
		/// Created when the type is initialized, which runs _init against the static config at that
		/// moment.
		/// </summary>
		public static NoobTaskProxy Instance = new NoobTaskProxy();
		public const string GET_NOOBTASKS = "NoobTaskProxy.GET_NOOBTASKS";
		public const string TAKE_NOOBTAK = "NoobTaskProxy.TAKE_NOOBTAK";
		public int _currTaskId;

		public Dictionary<int, ChapterTask> _chapters = new Dictionary<int, ChapterTask>();

		public NoobTaskProxy()
		{
			_init();
		}

		public ChapterTask GetChapter(int id)
		{
			if (_chapters.ContainsKey(id)) {
				return _chapters [id];
			}
			return null;
		}

		public Dictionary<int, ChapterTask> GetChapters()
		{
			return _chapters;
		}

		/// <summary>
		/// Finds the chapter through the config's total_type, then finds the task inside it by id.
		/// </summary>
		public LevleTask GetLevelTask(int taskId)
		{
			NoviceGoalObj cnf = StaticData.GetData<NoviceGoalObj>(taskId);   
			ChapterTask chapterTask = GetChapter (cnf.total_type);
			return chapterTask.GetChildTask (taskId);
		}

		/// <summary>
		/// True when there are no chapters, as well as when every chapter is finished.
		/// </summary>
		public bool IsFinish()
		{
            foreach (var taskPair in _chapters)
			{
				if (!taskPair.Value.IsFinish())
				{
					return false;
				}
			}
			return true;
		}

		public bool HasReward()
		{
            foreach (var taskPair in _chapters)
			{
				if (taskPair.Value.HasReward())
				{
					return true;
				}
			}
			return false;
		}

		public void RequestTakeTask(int taskId, System.Action action)
		{
			MsgPb.ReqNoviceGoalAward req = new MsgPb.ReqNoviceGoalAward ();
			req.task_id = taskId;
			// Stored in a field as the latest claimed id; each reply acts on the id it was sent
			// with.
			_currTaskId = taskId;
			jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqNoviceGoalAward>(Command.REQ_NOVICE_GOAL_AWARD, req, Command.RET_NOVICE_GOAL_AWARD, (bytes) => {
				MsgPb.RetNoviceGoalAward ret = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetNoviceGoalAward>(bytes);
				// With a nonzero retcode nothing changes: the task keeps its state, the callback
				// is skipped and no event is raised.
				if (ret.retcode != 0)
				{
					return;
				}
				LevleTask ta = GetLevelTask(taskId);
				ta.CompleteTask();
				if (action != null)
				{
					action();
				}
				// Raises GET_NOOBTASKS rather than TAKE_NOOBTAK, so both views redraw from the
				// updated state.
				EventBus.Instance.Dispatch(GET_NOOBTASKS);
				return;
			});
		}

		public void RequestGetNoobTask()
		{
			MsgPb.ReqNoviceGoalList req = new MsgPb.ReqNoviceGoalList ();
			jalvonia.game.common.network.DOAService.Instance.CallRemote<MsgPb.ReqNoviceGoalList>(Command.REQ_NOVICE_GOAL_LIST, req, Command.RET_NOVICE_GOAL_LIST, ResponseGetNoobTask);
		}

		public void ResponseGetNoobTask(byte[] bytes)
		{
			MsgPb.RetNoviceGoalList ret = jalvonia.game.common.network.ProtobufHelper.DeSerialize<MsgPb.RetNoviceGoalList>(bytes);
			List<MsgPb.NoviceGoalData> datas = ret.task_list;
			// Each server record replaces the task's data reference; tasks missing from the reply
			// keep whatever record they had before.
			for (int i = 0, length = datas.Count; i < length; ++i) {
				int taskId = datas [i].task_id;
				LevleTask ta = GetLevelTask (taskId);
				ta.InitNet (datas [i]);
			}
			EventBus.Instance.Dispatch(GET_NOOBTASKS);
		}

		void _init()
		{
			_chapters.Clear();
			Dictionary<int, NoviceGoalObj> dic = StaticData.GetDic<NoviceGoalObj>();

            foreach (KeyValuePair<int, NoviceGoalObj> cnfPair in dic)
			{
				NoviceGoalObj cnf = cnfPair.Value;
				int totalType = cnf.total_type;
				ChapterTask task;
				// Only the first config of each type creates the chapter and sets its TotalOrder.
				// Later configs of the same type only add tasks, in the order the config
				// dictionary enumerates them, and that order decides which task is the chapter's
				// first.
				if(!_chapters.ContainsKey(totalType)){
					task = new ChapterTask (totalType);
				    task.TotalOrder = cnf.total_order;
					_chapters.Add (task.TotalType, task);
				}

				LevleTask levelTask = new LevleTask (cnf);
				_chapters [totalType].AddChildTask (levelTask);
			}
		}
	}
}
