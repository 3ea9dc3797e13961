/*
 * Tab page of the single-recharge activity. Opening it requests the activity info; the reply fills
 * the description, the countdown timer and the reward list, stores the reply in
 * UIOADiamondRechargeManager and sets the tab red dot. The daily reset event repeats the same
 * request while the page is open. m_IsOpen and m_IsOAOver make replies and resets that arrive
 * after Close, or after the countdown ends, do nothing.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.manager;
using game.modules.Shop;
using game.modules.operateActivity;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;

namespace game.modules.operateactivity.oadiamondrecharge
{
	public class UIOADiamondRechargeView : OATabPageBase
	{
		[UIChild("Image_list_fanwei")]
		private SuperList		m_ScrollView;
		[UIChild("Text_introduction")]
		private Text				m_EventContentText;
		[UIChild("Text_refresh_time")]
		private ShopRefreshTimer				m_Timer;
		[UIChild("Panel_list_anim")]
		private GameObject	m_ListAnim;

		/// <summary>
		/// Set once the countdown finishes and never cleared in this class, so later replies and
		/// resets are ignored.
		/// </summary>
		private bool				m_IsOAOver;
		private bool				m_IsOpen;

		private void Awake()
		{
			this.InitAllChildren();
			EventBus.Instance.Add("EVERYDAY_DATA_RESET", OnDaysDataReset);
		}

		private void OnDestroy()
		{
			EventBus.Instance.Remove("EVERYDAY_DATA_RESET", OnDaysDataReset);
		}

		public override void Open(DynamicActivityId oAId)
		{
			// The passed id is ignored; the manager's OAId is used both for the base page and for
			// the request.
			base.Open(UIOADiamondRechargeManager.Instance.OAId);
			m_IsOpen = true;
			OperateActivityManager.Instance.ReqOAInfo(UIOADiamondRechargeManager.Instance.OAId, ResponseOAInfo);
		}

		public override void Close()
		{
			base.Close();
			m_IsOpen = false;
			m_Timer.Dispose();
			m_ListAnim.SetActive(false);
		}

		//接收到活动信息
		private void ResponseOAInfo(RetDynamicActivity data)
		{
			if (m_IsOAOver || !m_IsOpen)
				return;
			UIOADiamondRechargeManager.Instance.OADiamondRechargeInfoData = data;
			//初始化计时器
			m_Timer.InitTimer(data.count_down, CountDownCallBack, TimerShowFormot.DHHMMSS);
			//初始化描述
			m_EventContentText.text = data.activity_desc;
			//设置ScrollView
			m_ScrollView.SetData<AwardUnit>(data.units);
			// The list animation panel is shown only once data is in; Close hides it again.
			m_ListAnim.SetActive(true);
			//更新tab标签红点
			UIOADiamondRechargeManager.Instance.UpdateTabRedDotState();
		}

		//时间结束后的回调
		private void CountDownCallBack()
		{
			m_IsOAOver = true;
			// Asks the activity manager to close this activity when its time runs out.
			OperateActivityManager.Instance.CloseOperateActivity(UIOADiamondRechargeManager.Instance.OAId);
		}

		//每日刷新的回调
		private void OnDaysDataReset(SimpleEvent se)
		{
			if (m_IsOAOver || !m_IsOpen)
				return;
			OperateActivityManager.Instance.ReqOAInfo(UIOADiamondRechargeManager.Instance.OAId, ResponseOAInfo);
		}
		
	}
}
