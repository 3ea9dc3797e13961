/*
 * Holds the ladder bet list, which UpdateList replaces. UpdateState sets flag on the matching
 * entries. Each change dispatches its own event.
 */
using System.Collections.Generic;
using MsgPb;
using Assets.Scripts.lib.eventBus;


namespace game.modules.ladder
{
	public class LadderBet
	{
		public const string EvtStateChanged = "Ladder:BetStateChanged";		// 竞猜状态变更
		public const string EvtListChanged = "Ladder:BetListChanged";		// 竞猜率变更

		private LadderManager owner;

		public LadderBet(LadderManager mgr)
		{
			owner = mgr;
			List = new List<LadderBetUnit>();
		}

		public List<LadderBetUnit> List { get; private set; }								// 竞猜列表

		public void UpdateList(List<LadderBetUnit> list)
		{
			List.Clear();
			if (list != null)
			{
				List.AddRange(list);
			}

			EventBus.Instance.Dispatch(EvtListChanged);
		}

		/// <summary>
		/// Sets flag on every entry whose user_id matches, and sends EvtStateChanged even when no
		/// entry matches.
		/// </summary>
		public void UpdateState(ulong uid, int state, int type)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (List[i].user_id == uid)
				{
					List[i].flag = state;
				}
			}

			EventBus.Instance.Dispatch(EvtStateChanged);
		}
	}
}
