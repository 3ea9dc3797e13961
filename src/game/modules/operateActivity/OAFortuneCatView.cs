/*
 * Drives a lottery-style panel: on open it requests the activity's info, takes the current draw id
 * from it and fills in the cost, the VIP requirement, the schedule and a countdown. Each draw
 * checks VIP level and tickets, asks the server for the award, rolls the counter widget to the won
 * amount and then plays an end effect. Only when that effect raises "effect_stop" are the ticket
 * count, the notification list and the next draw's cost refreshed and the button unlocked.
 * m_nowFortuneCatId is the shared state: Refresh seeds it, each award reply advances it, and an id
 * missing from the DynamicFortuneCatObj table means no draws are left.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules.gamemain;
using game.modules.phpcount;
using game.modules.share;

using UnityEngine;
using Random = UnityEngine.Random;

namespace game.modules.operateActivity
{
	public class OAFortuneCatView : ViewBase
	{
		private MsgPb.DynamicActivityId m_selfOAId = MsgPb.DynamicActivityId.DynamicActivity_FortuneCat;
		/// <summary>
		/// Config id of the next draw; it indexes DynamicFortuneCatObj for the cost, the VIP limit
		/// and the shown maximum.
		/// </summary>
		private int m_nowFortuneCatId;

		[UIChild("Text_timeDesc")]
		private Text m_textTimeDesc;

		[UIChild("Panel_currentCount")]
		private WidgetFortuneCatErnie m_currentGet;

		[UIChild("Text_maxGet")]
		private Text m_textMaxGet;

		[UIChild("Text_haveCount")]
		private Text m_textHaveCount;

		[UIChild("Text_investCount")]
		private Text m_textInvestCount;

		[UIChild("Text_refresh_time")]
		private Shop.ShopRefreshTimer m_timerEndTime;

		[UIChild("Button_invest")]
		private OAFortuneBtn m_btnInvest;

		[UIChild("Btn_close")]
		private GameObject m_goClose;

		[UIChild("Text_vipnum")]
		private Text m_textVipLimit;

		[UIChild("eff_diamond")]
		private GameObject m_goRockEndEffect;

		[UIChild("Panel_infoList")]
		private OAFortuneCatNotification m_notificationList;

		[HeaderAttribute("货币不足显示颜色")]
		[SerializeField]
		private Color m_cannotAffordColor = new Color(208f / 255f, 28 / 255f, 28 / 255f, 1);

		[HeaderAttribute("正常颜色")]
		[SerializeField]
		private Color m_originalColor = Color.white;

		void Awake()
		{
			this.InitAllChildren();

			m_btnInvest.ClickCallback = OnInvest;
			PointerClickComponent.Get(m_goClose).OnClick = OnClose;
			m_goRockEndEffect.SetActive(false);
		}
		private void OnInvest()
		{
			// Once the id runs past the config table the button does nothing.
			if (IsEnd(m_nowFortuneCatId))
			{
				return;
			}

			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DynamicFortuneCatObj needData = StaticData.GetData<DynamicFortuneCatObj>(m_nowFortuneCatId);

			// VIP is checked before tickets, so a player short of both sees the VIP tip; either
			// failure opens the charge view with a tip text.
			if (UserManager.Instance.UserInfo.vip_level < needData.vip_level_limit)
			{
				string tip = TextCsv.Load("UI_dynamic_cat_text_1", needData.vip_level_limit);
				WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JChargeView, true, tip);
				return;
			}

			if (UserManager.Instance.UserInfo.ticket < needData.need_resource_count)
			{
				string tip = TextCsv.Load("text_recharge");
				WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JChargeView, true, tip);
				return;
			}

			// Disabled until the result arrives so a second tap cannot send another draw; it is
			// re-enabled when the end effect finishes or the view opens again.
			m_btnInvest.interactable = false;

			OperateActivityManager.Instance.ReqGetOAItemAward(m_selfOAId, m_nowFortuneCatId, (MsgPb.RetDynamicActivityGetAward ret) =>
			{
				PhpCountManager.Instance.DiamondCost(26, needData.need_resource_count);

				// The reply's index becomes the next draw's id, which EffectEnd later uses to
				// refresh the cost panel.
				m_nowFortuneCatId = ret.index;

				// Only the first item award's count is rolled onto the widget.
				m_currentGet.BeginRock(ret.award.item_awards[0].num.ToString());
				// Subscribed after BeginRock; OnRockFinish removes itself, so each draw handles
				// one completion.
				m_currentGet.OnErnieWorkComplete += OnRockFinish;
			});
		}

		private void OnRockFinish()
		{
			m_currentGet.OnErnieWorkComplete -= OnRockFinish;
			m_goRockEndEffect.SetActive(true);
			// The returned index is kept so EffectEnd or Close can remove this listener; -1 marks
			// that none is pending.
			m_effectEventIndex = SuperFunction.Instance.AddEventListener(m_goRockEndEffect, "effect_stop", EffectEnd);
		}

		private int m_effectEventIndex = -1;

		private void EffectEnd(SuperEvent e)
		{
			m_goRockEndEffect.SetActive(false);

			// These refreshes run after the effect, so the new ticket balance and the next draw
			// appear once the animation is done.
			m_notificationList.ReqList();
			SetHavgCount();
			RefreshInvestPart(m_nowFortuneCatId);
			SuperFunction.Instance.RemoveEventListener(m_effectEventIndex);
			m_effectEventIndex = -1;
			m_btnInvest.interactable = true;
		}

		private void OnClose(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
			Back();
		}

        public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
        {
            base.Open(model);
			EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OAStateChange);
			// Resets the widget and hides the button and the VIP row until the ReqOAInfo reply
			// calls Refresh.
			m_currentGet.SetData("00000");
			SetHavgCount();
			m_btnInvest.gameObject.SetActive(false);
			m_btnInvest.interactable = true;
			m_textVipLimit.transform.parent.gameObject.SetActive(false);

			OperateActivityManager.Instance.ReqOAInfo(m_selfOAId, Refresh);
        }
		private void OAStateChange(SimpleEvent obj)
		{
			MsgPb.DynamicActivityId curOAId = (MsgPb.DynamicActivityId)(int)obj.data[0];
			// data[0] carries the activity id and data[1] its open flag; only the closing of this
			// activity ends the view.
			if (curOAId == m_selfOAId && !(bool)obj.data[1])
			{
				End();
			}
		}

		private void End()
		{
			// No alert or close happens while the activity state is Has_Not_Open.
			if (ModuleVoAssemble.FortuneCat.State == OAOpenState.Has_Not_Open)
			{
				return;
			}

			AlertPup.Instance().AlertOfTextID("UI_activity_desc_30");
			Back();
		}

		private void SetHavgCount()
		{
			m_textHaveCount.text = UserManager.Instance.UserInfo.ticket.ToString();
		}

		private void Refresh(MsgPb.RetDynamicActivity ret)
		{
			// extra_param[0] holds the current draw id.
			m_nowFortuneCatId = (int) ret.extra_param[0];

			m_textTimeDesc.text = TimeUtils.GetTimeWithCommonUse_4(ret.time_beg) + "-" + TimeUtils.GetTimeWithCommonUse_4(ret.time_end);
			// Counts down the seconds left until time_end, measured by server time, and ends the
			// view when it reaches zero.
			m_timerEndTime.InitTimer(ret.time_end - ServerTime.Instance.GetTime(), () =>
			{
				End();
			}, Shop.TimerShowFormot.D_HHMMSS);

			RefreshInvestPart(m_nowFortuneCatId);
		}

		private void RefreshInvestPart(int fortuneCatId)
		{
			m_btnInvest.gameObject.SetActive(true);

			if (IsEnd(fortuneCatId))
			{
				InvestEnd(true);
				return;
			}

			// InvestEnd(false) hides the VIP row, so it must run before the line further down that
			// shows the row again when the draw has a VIP limit above 0.
			InvestEnd(false);
			DynamicFortuneCatObj needData = StaticData.GetData<DynamicFortuneCatObj>(fortuneCatId);

			m_textMaxGet.text = needData.show_max_get_count.ToString();
			m_textInvestCount.text = needData.need_resource_count.ToString();
			m_textInvestCount.color = UserManager.Instance.UserInfo.ticket < needData.need_resource_count ? m_cannotAffordColor : m_originalColor;

			m_textVipLimit.transform.parent.gameObject.SetActive(needData.vip_level_limit >0);
			m_textVipLimit.text = needData.vip_level_limit.ToString();
		}

		private void InvestEnd(bool value)
		{
			m_textVipLimit.transform.parent.gameObject.SetActive(false);
			// In the end state the cost row is hidden and the maximum text shows 0.
			m_textInvestCount.transform.parent.gameObject.SetActive(!value);

			m_btnInvest.isEnd = value;

			if (value)
			{
				m_textMaxGet.text = "0";
			}
		}

		public override void Close()
		{
			base.Close();
			EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OAStateChange);
			// Drops every subscription a pending draw may have left, so a view closed
			// mid-animation gets no later callbacks.
			m_currentGet.OnErnieWorkComplete -= OnRockFinish;
			if (m_effectEventIndex != -1)
			{
				SuperFunction.Instance.RemoveEventListener(m_effectEventIndex);
				m_effectEventIndex = -1;
			}
			m_goRockEndEffect.SetActive(false);
		}

		private bool IsEnd(int fortuneCatId)
		{
			return !StaticData.IsIDExists<DynamicFortuneCatObj>(fortuneCatId);
		}

		private void UpdateMainRedState()
		{
			if (IsEnd(m_nowFortuneCatId)) {
				SetMainRedDot(false);
				return;
			}
			DynamicFortuneCatObj needData = StaticData.GetData<DynamicFortuneCatObj>(m_nowFortuneCatId);
			// The main-view dot is on only when both the VIP level and the ticket balance meet the
			// current draw's limits.
			bool showRedPoint = UserManager.Instance.UserInfo.vip_level >= needData.vip_level_limit
				&& UserManager.Instance.UserInfo.ticket >= needData.need_resource_count;
			SetMainRedDot(showRedPoint);
		}
		private void SetMainRedDot(bool state)
		{
			SimpleEvent e = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
			// Payload order is the red-dot type, then the on/off flag.
			e.data = new object[]{MainViewRedDotType.FortuneCat,state};
			EventBus.Instance.Dispatch(e);
		}

	}
}
