/*
 * Tab page for the recruit-fighter activity. Open requests the activity data and subscribes to the
 * manager's refresh event. The reply is stored in the manager; it starts a countdown that closes
 * the activity at zero, sets the intro text, fills the list with sorted units and updates the tab
 * red dot. Close disposes the timer and unsubscribes, so each Open needs a matching Close.
 */
using Assets.Scripts.lib.superList;
using game.modules.operateActivity;
using UnityEngine;
using game.common.manager;
using UnityEngine.UI;
using game.modules.Shop;
using System.Collections.Generic;
using MsgPb;
using Assets.Scripts.lib.eventBus;
using game.common;
namespace game.modules.operateactivity.oarecruitfighter
{
	
	public class OARecruitFighterPage : OATabPageBase
	{
		[UIChild("Image_list_fanwei")]
		private SuperList m_ScrollView=null;
		[UIChild("Text_introduction")]
		private Text m_EventContentText=null;
		[UIChild("Text_refresh_time")]
		private ShopRefreshTimer m_Timer=null;

		[UIChild("Panel_list_anim")]
		private GameObject m_ListAnimObj=null;

		private void Awake()
		{
			MonBehaviourExtension.InitAllChildren (this);
		}

		public override void Open(MsgPb.DynamicActivityId oAId)
		{
			// The base page is opened with the manager's id, while the request uses the id that
			// was passed in.
			base.Open(OARecruitFighterManager.Instance.OAId);
			OperateActivityManager.Instance.ReqOAInfo(oAId, ResponseOAInfo);
			EventBus.Instance.Add (OARecruitFighterManager.RefreshOARecruitDataList, RefreshDataList);
		}

		private void ResponseOAInfo(MsgPb.RetDynamicActivity data)
		{
			OARecruitFighterManager.Instance.OARecruitFighterInfoData = data;

			m_Timer.InitTimer(data.count_down, new System.Action(() =>
			{
				OperateActivityManager.Instance.CloseOperateActivity(m_selfOAId);
			})	,TimerShowFormot.DHHMMSS);
			m_EventContentText.text = TextCsv.Load (StaticData.GetData<RecruitFighterObj> (1).introduce_text);
			m_ScrollView.SetData<MsgPb.AwardUnit> (SortData (data.units));

			OARecruitFighterManager.Instance.UpdateTabRedDotState ();
		}

		public override void Close()
		{
			base.Close ();
			m_Timer.Dispose ();
			EventBus.Instance.Remove (OARecruitFighterManager.RefreshOARecruitDataList, RefreshDataList);
		}

		private void RefreshDataList(SimpleEvent se)
		{
			m_ScrollView.SetData<MsgPb.AwardUnit> (SortData (OARecruitFighterManager.Instance.OARecruitFighterInfoData.units));
		}

		private List<MsgPb.AwardUnit> SortData(List<MsgPb.AwardUnit> data)
		{
			// Sorts in place: claimable (1) first, then not reached (0), then claimed (2). For
			// example, states 2, 0, 1 become 1, 0, 2.
			data.Sort (delegate (MsgPb.AwardUnit a, MsgPb.AwardUnit b)
				{
					if (a.award_state < b.award_state)
					{
						if (a.award_state == 1)
						{// 1 领取
							return -1;
						}
						if (a.award_state == 0)
						{// 0 前往
							if (b.award_state == 2)
							{
								return -1;
							}
							if (b.award_state == 1)
							{
								return 1;
							}
						}
					}
					else if (a.award_state > b.award_state)
					{
						if (a.award_state == 1)
						{// 1 领取
							return -1;
						}
						if (a.award_state == 2)
						{// 2 已领取
							return 1;
						}
					}
					// Units with equal states fall through to ascending index order.
					return a.index - b.index;
				});
			return data;
		}

	}
}
