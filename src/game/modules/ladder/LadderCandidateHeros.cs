/*
 * Keeps the hero IDs chosen for the ladder and turns them into HeroData when asked. Updates are
 * ignored until the manager reports SignedUp. The list is cleared when the main state becomes End
 * or Reset.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using game.data;
using MsgPb;

namespace game.modules.ladder
{
	public class LadderCandidateHeros : LadderStateListener
	{
		public const string EvtListChanged = "LadderManager:CandidateListChanged";			// 出战列表变更

		private LadderManager owner;

		public LadderCandidateHeros(LadderManager mgr)
		{
			owner = mgr;
		}

		private List<int> mCandidateHeroIDs = new List<int>();

		/// <summary>
		/// Returns a new list on every call and skips IDs of 0. It also skips IDs missing from
		/// HeroDataManager, so the result can be shorter than the stored list.
		/// </summary>
		public List<HeroData> Heros()
		{
			if (!owner.SignedUp || mCandidateHeroIDs.Count <= 0)
			{
				return new List<HeroData>();
			}

			var list = new List<HeroData>();
			for (int i = 0; i < mCandidateHeroIDs.Count; ++i)
			{
				if (mCandidateHeroIDs[i] == 0)
				{
					continue;
				}

				HeroData data;
				if (HeroDataManager.Instance.HeroDataDic.TryGetValue(mCandidateHeroIDs[i], out data))
				{
					list.Add(data);
				}
			}

			return list;
		}

		public void Update(List<int> candidateList)
		{
			// When the player is not signed up, the old IDs are kept and no event is sent.
			if (!owner.SignedUp)
			{
				return;
			}

			mCandidateHeroIDs.Clear();
			if (candidateList != null)
			{
				mCandidateHeroIDs.AddRange(candidateList);
			}

			EventBus.Instance.Dispatch(EvtListChanged);
		}

		public void OnMainStateChanged(LadderState old)
		{
			var isEnd = owner.MainState == LadderState.LadderState_End;
			var isReset = owner.MainState == LadderState.LadderState_Reset;
			// Both End and Reset clear the IDs and dispatch EvtListChanged.
			if (isEnd || isReset)
			{
				mCandidateHeroIDs.Clear();

				EventBus.Instance.Dispatch(EvtListChanged);
			}
		}

		public void OnSubStateChanged(LadderSubState old)
		{
		}
	}
}
