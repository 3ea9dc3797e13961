/*
 * Groups the level tasks that share one chapter type and answers chapter-wide questions from them.
 * Title, story text, lock text, lock state and task type are all read from the first child, so a
 * chapter must hold at least one task before those are called. Reward, finish and claim checks
 * scan every child in the order they were added. Children arrive through AddChildTask and are
 * found by id with a linear search.
 */
using System.Collections.Generic;
using game.common.info.data;


namespace game.modules.noobtask
{
    public class ChapterTask
	{
		public int TotalOrder;

		List<LevleTask> _tasks = new List<LevleTask>(16);

		public ChapterTask(int totalType)
		{
			TotalType = totalType;
			_tasks.Clear();
		}

		public int TotalType{ get; private set;}

		public void AddChildTask(LevleTask childTask)
		{
			_tasks.Add(childTask);
		}

		public LevleTask GetChildTask(int taskId)
		{
			for (int i = 0, length = _tasks.Count; i < length; ++i) {
				if (_tasks [i].Id == taskId) {
					return _tasks [i];
				}
			}

			return null;
		}

		public List<LevleTask> GetAllLevelTask()
		{
			return _tasks;
		}

		public ENoobTaskType GetNoobTaskType()
		{
			return _tasks [0].GetNoobType ();
		}

		public string GetDes()
		{
			return _tasks [0].Cnf.total_type_story_desc.Loc ();
		}

		public string GetLockDes()
		{
			return NoobTaskHelper.GetLockDes (_tasks [0].Cnf);
		}

		public string GetChapterTitle()
		{
			return _tasks [0].Cnf.total_type_desc.Loc ();;
		}

		/// <summary>
		/// Returns the first reward of the first unfinished task, so the chapter previews the next
		/// reward still to earn; null once all tasks are finished or the chapter is empty.
		/// </summary>
		public ItemData GetReward()
		{
			for (int i = 0, length = _tasks.Count; i < length; ++i) {
				if (!_tasks [i].IsFinish ()) {
					return _tasks [i].GetRewards () [0];
				}
			}

			return null;
		}

		public bool IsLock()
		{
			return _tasks[0].IsLock ();
		}
		/// <summary>
		/// An empty chapter counts as finished, because the loop never runs.
		/// </summary>
		public bool IsFinish()
		{
			for (int i = 0, length = _tasks.Count; i < length; ++i) {
				LevleTask task = _tasks[i];
				if (!task.IsFinish())
				{
					return false;
				}
			}

			return true;
		}

		public bool HasReward()
		{
			for (int i = 0, length = _tasks.Count; i < length; ++i) {
				LevleTask task = _tasks[i];
				if (task.HasReward())
				{
					return true;
				}
			}

			return false;
		}
	}
}
