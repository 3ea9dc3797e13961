/*
 * Shows a timed activity where the player spends hammers plus tickets or gold to smash one of
 * several eggs for an item award. Open requests the activity state for OAID; Data stays null until
 * a reply with ret_code 0 arrives, and Refresh then draws it. A click on an egg checks cost, sets
 * Requiring, and plays a short animation in a coroutine. After that it sends the award request,
 * and the reply updates Data and calls Refresh again. While enabled, the panel listens on the
 * event bus for other players' award broadcasts, which go to the ZouMaDeng marquee, and for
 * activity state changes, which close the panel. A once-per-second invoke of CD counts down the
 * refresh timer.
 */
using System;
using UnityEngine;
using System.Collections;
using utils;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common.ui;
using game.common.ui.events;
using game.modules.Shop;
using game.common;
using game.modules.phpcount;
using game.common.manager;
using game.common.info.data;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using AssemblyCSharp;

namespace game.modules.goldenegg
{
	public class GoldenEgg : ViewBase 
	{
		[UIChild("Text_hdsj1")]
		public Text mHuoDongShiJian;

		[UIChild("Text_refresh_time")]
		public Text mRefreshTime;

		[UIChild("Button_cz")]
		public GameObject BtnChongZhi;

		[UIChild("Text_cz_sl_jinrikehuode")]
		public Text TxtHammerNumber;

		[UIChild("Text_zs_sl_jinrishouyi")]
		public Text TxtShouYi;

		[UIChild("Text_cz_sl_shengyuchuizi")]
		public Text TxtShengYuChuiZi;

		[UIChild("Text_ljcz")]
		public Text TxtMiaoShu;

		[UIChild("Text_cz_sl_meicixiaohao")]
		public Text TxtXiaoHaoChuiZi;

		[UIChild("Text_zs_sl_meicixiaohao")]
		public Text TxtXiaoHaoZuanShi;

		[UIList("Image_jindan", 1, 3, false)]
		public List<GameObject> JinDans;

		[UIList("jindansuipian", 1, 3, false)]
		public List<GameObject> JinDanSuiPian;

		[UIChild("GoldRoot")]
		public GameObject GoldRoot;

		[UIChild("GemRoot")]
		public GameObject GemRoot;

		[UIChild("Image_wh")]
		public GameObject BtnHelp;

		[UIChild("Button_Close")]
		public GameObject BtnClose;

		[UIChild("Panel_pmd")]
		public GoldenEggZouMaDeng ZouMaDeng;

		[UIList("eff_smashing_eggs0", 1, 3, false)]
		public List<GameObject> JinDanTeXiao;

		/// <summary>
		/// Seconds left on the refresh timer. Each Refresh copies it from Data.count_down, and CD
		/// decrements it once per second.
		/// </summary>
		public int cd;

		/// <summary>
		/// Null until Open's request succeeds. IsGem, GemOrGoldRequire and IsHammerEnough read it
		/// without a null check, so callers must guard first.
		/// </summary>
		MsgPb.RetDynamicActivity Data;
		/// <summary>
		/// True from the start of a smash until the award reply is handled or the panel is
		/// disabled; it blocks further egg clicks in that window.
		/// </summary>
		bool Requiring;

		/// <summary>
		/// Reads the first consume item only, so Data must hold at least one; gem mode means that
		/// item's id equals the ticket currency's item id.
		/// </summary>
		public bool IsGem
		{
			get
			{
				return Data.gold_egg_extra_param.everytimes_consume_items [0].item_id == ShopTool.GetItemIdByCurrencyType (CurrencyType.CT_TICKET);
			}
		}

		public int GemOrGoldRequire
		{
			get
			{
				return Data.gold_egg_extra_param.everytimes_consume_items [0].num;
			}
		}

		public int XiaoHaoZuanShi
		{
			get
			{
				return Data.gold_egg_extra_param.everytimes_consume_items [0].num;
			}
		}

		MsgPb.DynamicActivityId OAID
		{
			get
			{
				return MsgPb.DynamicActivityId.DynamicActivity_GoldEgg;
			}
		}

		void Awake ()
		{
			this.InitAllChildren ();
			UIEventListener.Get (BtnChongZhi).onClick += OnChongZhiClicked;
			UIEventListener.Get (BtnHelp).onClick += OnHelpClicked;
			UIEventListener.Get (BtnClose).onClick += delegate(GameObject e) {
				SoundPlay.Instance.PlayEffectByID (52);
				Back ();
			};
			for (int i = 0; i < JinDans.Count; i++) {
				// Copies the loop variable so each delegate keeps its own egg index; a for loop
				// shares one variable, so capturing i would give every handler JinDans.Count.
				int index = i;
				UIEventListener.Get (JinDans[i]).onClick += delegate(GameObject e) {
					OnJinDanClicked (index);
				};
			}
		}

		void OnJinDanClicked (int index)
		{
			// The index check matters because there can be more egg slots than units; a click
			// while Requiring is set is dropped silently.
			if (Data != null && Data.units != null && !Requiring && index < Data.units.Count) {
				if (!CheckRequire ()) {
					return;
				}
				// Set before the coroutine starts so taps during the 0.6 second animation are
				// ignored.
				Requiring = true;
				StartCoroutine (ShowKickEgg (index));
			}
		}

		IEnumerator ShowKickEgg (int index)
		{
			// State 2 marks the egg as broken locally, so a Refresh before the reply already shows
			// its fragments.
			Data.units [index].award_state = 2;
			JinDanTeXiao [index].SetActive (true);
			// The effect plays for 0.1 seconds before the egg hides, then 0.5 seconds more pass
			// before the request goes out.
			yield return Yielders.WaitForSeconds (0.1f);
			JinDans [index].SetActive (false);
			yield return Yielders.WaitForSeconds (0.5f);
			ReqAward (index);
		}

		/// <summary>
		/// An equal balance counts as enough; for example, 50 tickets against a cost of 50 passes.
		/// </summary>
		bool IsGemOrGoldEnough ()
		{
			if (IsGem) {
				if (UserManager.Instance.UserInfo.ticket < GemOrGoldRequire) {
					return false;
				}
			} else {
				if (UserManager.Instance.UserInfo.gold < GemOrGoldRequire) {
					return false;
				}
			}
			return true;
		}

		bool IsHammerEnough ()
		{
			// For example, 3 hammers left with a cost of 1 passes, and 0 left fails.
			return Data.gold_egg_extra_param.left_hammer_cnt >= Data.gold_egg_extra_param.everytimes_consume_hammer_cnt;
		}

		bool CheckRequire ()
		{
			// Currency is checked before hammers, so when both are short the player sees the
			// charge or add-gold prompt, not the hammer alert.
			if (!IsGemOrGoldEnough ()) {
				if (IsGem) {
					WrapViewManager.Instance.WrapView (EFuncUnlockType.JChargeView, new object[] { true });
				} else {
					ShopTool.DoubleConfirmOpenAddGold ();
				}
				return false;
			}
			if (!IsHammerEnough ()) {
				AlertPup.Instance ().AlertOfTextID ("Tips_recharge_egg");
				return false;
			}
			return true;
		}

		void ReqAward (int index)
		{
			OperateActivityManager.Instance.ReqGetOAItemAward (OAID, index, delegate(MsgPb.RetDynamicActivityGetAward msg) {
				// Runs whatever ret_code is, so the effect is always hidden; a refusal then
				// restores the egg as whole.
				JinDanTeXiao [index].SetActive (false);
				JinDanSuiPian [index].SetActive (true);
				if (msg.ret_code == 0) {
					if (IsGem) {
						// Only ticket spending is reported to PhpCountManager; gold spending is
						// not.
						PhpCountManager.Instance.DiamondCost (31, GemOrGoldRequire);
					}
					// The hammer count is updated locally instead of re-requested; for example, 5
					// left with a cost of 2 leaves 3.
					Data.gold_egg_extra_param.left_hammer_cnt -= Data.gold_egg_extra_param.everytimes_consume_hammer_cnt;
					// When need_reset is 1, every unit goes back to state 1, so Refresh shows all
					// eggs whole again.
					if (msg.gold_egg_extra_award.need_reset == 1) {
						for (int i = 0; i < Data.units.Count; i++) {
							MsgPb.AwardUnit unit = Data.units [i];
							unit.award_state = 1;
						}
					}
					Data.gold_egg_extra_param.today_awards.Clear ();
					Data.gold_egg_extra_param.today_awards.AddRange (msg.gold_egg_extra_award.today_awards);
					Refresh ();
					// This early return skips the Requiring reset at the end of the callback, so
					// it clears the flag itself.
					if (msg.award == null || msg.award.item_awards == null || msg.award.item_awards.Count == 0) {
						Requiring = false;
						return;
					}
					List<ItemData> item_awards = new List<ItemData> ();
					for (int j = 0; j < msg.award.item_awards.Count; j++) {
						ItemData itemData = new ItemData (msg.award.item_awards [j].item_id, msg.award.item_awards [j].num);
						item_awards.Add (itemData);
					}
					UIAcquireGoodsModel model = new UIAcquireGoodsModel ();
					model.itemList = item_awards;
					model.dataType = DataType.ITEM;
					DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.acquireGoods, model);
				} else {
					// A refusal undoes the state 2 set in ShowKickEgg, so Refresh redraws this egg
					// whole.
					Data.units [index].award_state = 1;
					Refresh ();
				}
				Requiring = false;
			});
		}

		void OnEnable ()
		{
			// Handlers are added on each enable and removed on disable, so a hidden panel receives
			// no broadcasts.
			EventBus.Instance.Add ("OA_GOLDEN_EGG_AWARD_NOTIFY", NotifyGoldenEggAward);
			EventBus.Instance.Add ("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChanged);
			// If the activity closed while the panel was hidden, it closes as soon as it is shown.
			if (!OperateActivityManager.Instance.InquireOAIsOpen (OAID)) {
				Back ();
			}
		}

		void OnDisable ()
		{
			EventBus.Instance.Remove ("OA_GOLDEN_EGG_AWARD_NOTIFY", NotifyGoldenEggAward);
			EventBus.Instance.Remove ("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnActivityStateChanged);
			// Unity stops coroutines when the object is deactivated, so the flag is cleared here
			// to let eggs respond again after re-enabling.
			Requiring = false;
		}

		void OnActivityStateChanged (SimpleEvent e)
		{
			// The active check keeps a state change from closing a panel that is not shown.
			if (!OperateActivityManager.Instance.InquireOAIsOpen (OAID) && gameObject.activeInHierarchy) {
				Back ();
			}
		}

        public override void ReTop()
        {
            if (!OperateActivityManager.Instance.InquireOAIsOpen(OAID))
            {
                Back();
            }
        }

		public override void Open (PanelModelBase model)
		{
			base.Open (model);
			// Data is replaced only on success; any failure closes the panel.
			OperateActivityManager.Instance.ReqOAInfo (OAID, delegate(MsgPb.RetDynamicActivity msg) {
				if (msg.ret_code == 0) {
					Data = msg;
					Refresh ();
				} else {
					Back ();
				}
			});
		}

		void OnHelpClicked (GameObject go)
		{
			if (Data != null) {
				UIRuleModel Rulemodel = new UIRuleModel ();
				if (IsGem) {
					Rulemodel.ruleStr = TextCsv.Load ("rule_recharge_egg1");
				} else {
					Rulemodel.ruleStr = TextCsv.Load ("rule_recharge_egg2");
				}
				DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.RuleView, Rulemodel);
			}
		}

		void Refresh ()
		{
			if (Data != null) {
				mHuoDongShiJian.text = string.Format ("{0} -- {1}", TimeUtils.GetTimeWithCommonUse_3 (Data.time_beg), TimeUtils.GetTimeWithCommonUse_3 (Data.time_end));
				cd = Data.count_down;
				// Cancelling first keeps repeated Refresh calls from stacking several CD ticks; a
				// delay of 0 updates the text at once.
				CancelInvoke ();
				InvokeRepeating ("CD", 0, 1);
				// State 1 shows the whole egg, and any other state shows fragments; slots without
				// a unit hide both.
				for (int i = 0; i < JinDans.Count; i++) {
					if (Data.units != null && i < Data.units.Count) {
						MsgPb.AwardUnit unit = Data.units [i];
						if (unit.award_state == 1) {
							JinDans [i].SetActive (true);
							JinDanSuiPian [i].SetActive (false);
						} else {
							JinDans [i].SetActive (false);
							JinDanSuiPian [i].SetActive (true);
						}
					} else {
						JinDans [i].SetActive (false);
						JinDanSuiPian [i].SetActive (false);
					}
				}
				TxtMiaoShu.text = Data.activity_desc;
				if (Data.gold_egg_extra_param.today_awards == null || Data.gold_egg_extra_param.today_awards.Count <= 0) {
					TxtShouYi.text = "0";
				} else {
					// Only the first today_awards entry is shown as today's income.
					TxtShouYi.text = Data.gold_egg_extra_param.today_awards [0].num.ToString ();
				}
				TxtShengYuChuiZi.text = Data.gold_egg_extra_param.left_hammer_cnt.ToString ();
				TxtXiaoHaoChuiZi.text = Data.gold_egg_extra_param.everytimes_consume_hammer_cnt.ToString ();
				// A cost turns red when the player cannot pay it.
				TxtXiaoHaoChuiZi.color = IsHammerEnough () ? Color.white : Color.red;
				TxtXiaoHaoZuanShi.text = XiaoHaoZuanShi.ToString ();
				TxtXiaoHaoZuanShi.color = IsGemOrGoldEnough () ? Color.white : Color.red;
				// Shows the limit minus the amount already gained; for example, a limit of 10 with
				// 4 gained shows 6.
				TxtHammerNumber.text = (Data.gold_egg_extra_param.today_hammer_limit - Data.gold_egg_extra_param.today_hammer_cnt).ToString ();
				ShowImage ();
			}
		}

		void ShowImage ()
		{
			if (IsGem) {
				GemRoot.SetActive (true);
				GoldRoot.SetActive (false);
			} else {
				GemRoot.SetActive (false);
				GoldRoot.SetActive (true);
			}
		}

		public override void Back ()
		{
			// Clears the marquee and stops the countdown before base handling closes the panel.
			ZouMaDeng.Clear ();
			CancelInvoke ();
			base.Back ();
		}

		void NotifyGoldenEggAward (SimpleEvent e)
		{
			// The event's first data slot must hold a NotifyGoldEggAward. Ticket and gold awards
			// use different broadcast texts, and any other item id plays nothing.
			MsgPb.NotifyGoldEggAward msg = (MsgPb.NotifyGoldEggAward)e.data [0];
			if (msg.itemid == ShopTool.GetItemIdByCurrencyType (CurrencyType.CT_TICKET)) {
				string content = TextCsv.Load ("UI_broadcast_egg1", new object[] {
					msg.name,
					msg.rate
				});
				ZouMaDeng.Play (content);
			} else if (msg.itemid == ShopTool.GetItemIdByCurrencyType (CurrencyType.CT_GOLD)) {
				string content = TextCsv.Load ("UI_broadcast_egg2", new object[] {
					msg.name,
					msg.rate
				});
				ZouMaDeng.Play (content);
			}
		}

		void CD ()
		{
			// Shows the value before decrementing; a cd of 2 shows 2, 1, 0, then the invoke is
			// cancelled on the 0 tick.
			mRefreshTime.text = TimeUtils.SecondsToDHHMMSS (cd);
			if (cd > 0) {
				cd--;
			} else {
				CancelInvoke ("CD");
			}
		}

		void OnChongZhiClicked (GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// Opens the charge view without the extra argument that the shortage path in
			// CheckRequire passes.
			WrapViewManager.Instance.WrapView (global::game.common.EFuncUnlockType.JChargeView);
		}
	}
}
