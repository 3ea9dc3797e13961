/*
 * Singleton that holds the last RetDynamicActivity reply for the recruit-fighter activity and
 * keeps the tab red dot in step with it. The page stores the data. Cells call GetAwardSuccess
 * after a claim; it marks the matching unit claimed, dispatches RefreshOARecruitDataList so the
 * page re-sorts, and recomputes the red dot. Both methods need OARecruitFighterInfoData to be set
 * first.
 */
using UnityEngine;
using game.common;
using game.common.manager;
using game.modules.fashion;
using Assets.Scripts.lib.eventBus;
namespace game.modules.operateactivity.oarecruitfighter
{
	public class OARecruitFighterManager
	{
		private static OARecruitFighterManager m_Instance;
		public static OARecruitFighterManager Instance
		{
			get
			{
				if(null == m_Instance)
				{
					m_Instance = new OARecruitFighterManager();
				}

				return m_Instance;
			}
		}

		public OARecruitFighterManager()
		{
			// Constructing directly also replaces the cached instance.
			m_Instance = this;
			OAId = MsgPb.DynamicActivityId.DynamicActivity_RecruitFighter;
		}

		public MsgPb.DynamicActivityId OAId
		{
			get; private set;
		}
		public static string RefreshOARecruitDataList = "REFRESH_OARECRUIT_DATA_LIST";
		public MsgPb.RetDynamicActivity OARecruitFighterInfoData{ get;set;}

		public void UpdateTabRedDotState()
		{
			// The dot is on as soon as any unit is claimable (state 1); otherwise it is off.
			for (int i = 0; i < OARecruitFighterInfoData.units.Count; i++)
			{
				if (OARecruitFighterInfoData.units[i].award_state == 1)
				{
					OAViewManager.Instance.SetTabBtnRedDotData (OAId, true);
					return;
				}
			}
			OAViewManager.Instance.SetTabBtnRedDotData (OAId, false);
		}

		public void GetAwardSuccess(int awardIndex)
		{
			for (int i = 0; i < OARecruitFighterInfoData.units.Count; i++)
			{
				// Only the first unit with a matching index is updated; the event and red-dot
				// update run even when none matches.
				if (OARecruitFighterInfoData.units [i].index == awardIndex)
				{
					OARecruitFighterInfoData.units [i].award_state = 2;
					break;
				}
			}
			EventBus.Instance.Dispatch (RefreshOARecruitDataList);
			UpdateTabRedDotState ();
		}
	}
}
