using System;

namespace game.common.timer
{
	/// <summary>
	/// The lookup and pause members the other half of TimerManager calls.
	/// </summary>
	public partial class TimerManager
	{
		/// <summary>
		/// Index of the callback's entry in the list, -1 when it is not registered.
		/// </summary>
		private int GetRegisterIndex(Action callback)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].callback == callback)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Pauses or resumes the callback's timer; timers that cannot pause ignore it.
		/// </summary>
		public void SetPause(Action callback, bool pause)
		{
			int index = GetRegisterIndex(callback);
			if (index != -1)
			{
				list[index].Pause = pause;
			}
		}
	}
}
