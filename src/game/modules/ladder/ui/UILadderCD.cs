/*
 * Shows the time left in a ladder phase as a countdown, refreshed once per second by a coroutine
 * started on enable. With SpecifiedState set, it tracks the phase in MState and SState; otherwise
 * it follows LadderManager's current state. A phase with no time entry shows 00:00.
 */
using MsgPb;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.ladder.ui
{
	[RequireComponent(typeof(Text))]
	public class UILadderCD : MonoBehaviour
	{
		public LadderState MState;
		public LadderSubState SState;
		public bool SpecifiedState;

		private Text CDNumber;

		private void Awake()
		{
			CDNumber = GetComponent<Text>();
		}

		private void OnEnable()
		{
			// Started on each enable; deactivating the GameObject stops it.
			StartCoroutine("CDRoutine");
		}

		private IEnumerator CDRoutine()
		{
			while (true)
			{
				TimeSpan CD = default(TimeSpan);
				if (SpecifiedState)
				{
					LadderTime t = LadderManager.Instance.TimeSystem.Get(MState, SState);
					if (t != null)
					{
						CD = t.TimeToEnd();
					}
				}
				else
				{
					var curState = LadderManager.Instance.MainState;
					var subState = LadderManager.Instance.SubState;
					LadderTime t = LadderManager.Instance.TimeSystem.Get(curState, subState);
					if (t != null)
					{
						CD = t.TimeToEnd();
					}
				}
				// Hours are only shown when at least one is left. Whole days are counted into the
				// hours shown, because TotalHours is read.
				if (CD.TotalHours >= 1)
				{
					CDNumber.text = string.Format("{0:00}:{1:00}:{2:00}", (int)CD.TotalHours, CD.Minutes, CD.Seconds);
				}
				else
				{
					CDNumber.text = string.Format("{0:00}:{1:00}", CD.Minutes, CD.Seconds);
				}
				yield return Yielders.WaitForSeconds(1f);
			}
		}
	}
}
