/*
 * Keeps the battle log list for the ladder. It registers itself as a state listener of its manager
 * in the constructor. The list is replaced on Update and cleared on any main state change that
 * lands outside LadderState_Eliminate. Both paths dispatch EvtChanged.
 */
using MsgPb;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;

namespace game.modules.ladder
{
	public class LadderBattleRecord : LadderStateListener
	{
		public const string EvtChanged = "LadderManager:BattleLogChanged";					// 状态改变

		private LadderManager owner;

		public LadderBattleRecord(LadderManager mgr)
		{
			owner = mgr;

			Logs = new List<LadderBattleLog>();

			owner.AddStateListener(this);
		}

		public List<LadderBattleLog> Logs { get; private set; }

		/// <summary>
		/// A null list leaves the logs empty, and the change event is still sent.
		/// </summary>
		public void Update(List<LadderBattleLog> list)
		{
			Logs.Clear();
			if (list != null)
			{
				Logs.AddRange(list);
			}

			EventBus.Instance.Dispatch(EvtChanged);
		}

		public void OnMainStateChanged(LadderState old)
		{
			var cur = owner.MainState;
			if (cur != LadderState.LadderState_Eliminate)
			{
				Logs.Clear();

				EventBus.Instance.Dispatch(EvtChanged);
			}
		}

		public void OnSubStateChanged(LadderSubState old)
		{
			
		}
	}
}
