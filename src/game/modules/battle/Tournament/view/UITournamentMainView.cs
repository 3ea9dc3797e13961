/*
 * Shows the player's tournament standing: rank emblem, stars, score progress, attributes, win/loss
 * counts and per-unit timed reward amounts. It also switches the battle-entry panels by a weekly
 * schedule read from static data. Open stores the model, may open intro, new-hero or promotion
 * panels, and subscribes three event-bus handlers before calling RefreshUI, which in turn runs
 * ExtraAwardChange, CheckAward, RefreshTimeUI, RefreshRed and UpdateBattleCnt. RefreshTimeUI
 * reschedules itself through a SuperTween delay call, and CheckAward may register TimerGetAward
 * with TimerManager to drive the reward hint and countdown. Close undoes the timer, the tween and
 * the subscriptions.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.common.ui.events;
using game.modules.battle.Tournament.element;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.battle.tournament.view
{
	public class UITournamentMainView : ViewBase
	{
		[UIChild("Text_sj")]
		private Text Text_sj;

		[UIChild("Slider_jdt")]
		private Slider Slider_jdt;

		[UIChild("Text_value")]
		private Text Text_value;

		[UIChild("Text_gjl")]
		private Text Text_gjl;

		[UIChild("Text_cl")]
		private Text Text_cl;

		[UIChild("Text_num1")]
		private Text Text_num1;

		[UIChild("Text_num2")]
		private Text Text_num2;

		[UIChild("Image_add")]
		private GameObject Image_add;

		[UIChild("Image_more")]
		private GameObject Image_more;

		[UIChild("Btn_ttdz")]
		private GameObject Btn_ttdz;

		[UIChild("Text_ttdz")]
		private Text Text_ttdz;

		[UIChild("Text_kspp")]
		private Text Text_kspp;

		[UIChild("Text_hdjl")]
		private Text Text_hdjl;

		[UIChild("Text_jf_cc")]
		private Text Text_jf_cc;

		[UIChild("Image_jcbs")]
		private GameObject Image_jcbs;

		/// <summary>
		/// The next three fields bind the same child, name_duwei_main, as its text, gradient and
		/// outline components; RefreshUI fills all three from the current room settlement row.
		/// </summary>
		[UIChild("name_duwei_main")]
		private Text name_duwei_main;

		[UIChild("name_duwei_main")]
		private Assets.Scripts.lib.effect.Gradient name_duwei_main_g;

		[UIChild("name_duwei_main")]
		private Outline name_duwei_main_o;

		[UIChild("Text_sjzj")]
		private Text Text_sjzj;

		[UIChild("Text_sc")]
		private Text Text_sc;

		[UIChild("Text_gj")]
		private Text Text_gj;

		[UIChild("Text_sjjc")]
		private Text Text_sjjc;

		[UIChild("Text_fy")]
		private Text Text_fy;

		[UIChild("Text_fs")]
		private Text Text_fs;

		[UIChild("Text_bq")]
		private Text Text_bq;

		[UIChild("Text_sjsj")]
		private Text Text_sjsj;

		[UIChild("Text_bqwf")]
		private Text Text_bqwf;

		[UIChild("Image_csms")]
		private GameObject Image_csms;

		[UIChild("Text_csms")]
		private Text Text_csms;

		[UIChild("Image_sd")]
		private GameObject Image_sd;

		[UIChild("Image_ph")]
		private GameObject Image_ph;

		[UIChild("Image_gz")]
		private GameObject Image_gz;

		[UIChild("Image_jl")]
		private GameObject Image_jl;

		[UIChild("Image_jl_redpoint")]
		private GameObject Image_jl_redpoint;

		[UIChild("Image_tt")]
		private GameObject Image_tt;

		[UIChild("Image_yq")]
		private GameObject Image_yq;

		[UIChild("eff_Image_dw")]
		private GameObject eff_Image_dw;

		[UIChild("dw_click")]
		private GameObject dw_click;

		/// <summary>
		/// RefreshUI indexes this list from 0 to 2, so it must hold at least three stars.
		/// </summary>
		[UIList("Image_star", 1, 3, false)]
		private List<GameObject> Image_star_list;

		[UIChild("Panel_hint")]
		private GameObject Panel_hint;

		[UIChild("Panel_ttdz")]
		private GameObject Panel_ttdz;

		[UIChild("Panel_ssdz")]
		private GameObject Panel_ssdz;

		[UIChild("Panel_ttkf")]
		private GameObject Panel_ttkf;

		[UIChild("Btn_xls")]
		private GameObject Btn_xls;

		[UIChild("Text_tips")]
		private Text Text_tips;

		[UIChild("Text_ssdz")]
		private Text Text_ssdz;

		[UIChild("Text_zs")]
		private Text Text_zs;

		[UIChild("Text_ttkf")]
		private Text Text_ttkf;

		/// <summary>
		/// Added to the Panel_hero child in Awake; RefreshUI calls SetMyData on it each refresh.
		/// </summary>
		private TournamentHeroView _mineHero;

		/// <summary>
		/// Id of the pending delayed RefreshTimeUI call. It is removed before each reschedule and
		/// in Close, so at most one such call is pending.
		/// </summary>
		private int _tweenId;

		/// <summary>
		/// Emblem effect instance currently parented under eff_Image_dw; the load callback in
		/// RefreshUI destroys it before storing the replacement.
		/// </summary>
		private GameObject _dwGameObject;

		private UITournamentMainModel _mainModel;

		/// <summary>
		/// Children must be bound by InitAllChildren before the click wiring below, because every
		/// listener target is one of those fields. Btn_ttdz and Btn_xls share OnFightHandler, so
		/// both open the match panel.
		/// </summary>
		private void Awake()
		{
			this.InitAllChildren();
			this._mineHero = PublicTools.FindChild(base.gameObject, "Panel_hero").AddComponent<TournamentHeroView>();
			UiUtils.SetGaryMaskMaterial(this.Image_yq, false);
			UiUtils.SetGaryMask(this.Image_yq, 1);
			UIEventListener.Get(this.Image_sd).onClick = new Action<GameObject>(this.OnShopHandler);
			UIEventListener.Get(this.Image_ph).onClick = new Action<GameObject>(this.OnRankHandler);
			UIEventListener.Get(this.Image_gz).onClick = new Action<GameObject>(this.OnRuleHandler);
			UIEventListener.Get(this.Image_tt).onClick = new Action<GameObject>(this.OnLadderHandler);
			UIEventListener.Get(this.Image_yq).onClick = new Action<GameObject>(this.OnInviteHandler);
			UIEventListener.Get(this.Image_jl).onClick = new Action<GameObject>(this.OnAwardHandler);
			UIEventListener.Get(this.Btn_ttdz).onClick = new Action<GameObject>(this.OnFightHandler);
			UIEventListener.Get(this.Btn_xls).onClick = new Action<GameObject>(this.OnFightHandler);
			UIEventListener.Get(this.Image_add).onClick = new Action<GameObject>(this.OnAddHandler);
			UIEventListener.Get(this.Image_jcbs).onClick = new Action<GameObject>(this.OnVideoHandler);
			UIEventListener.Get(this.Image_csms).onClick = new Action<GameObject>(this.OnRebirthHandler);
			UIEventListener.Get(this.dw_click).onClick = new Action<GameObject>(this.GetAwardHandler);
		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);
			// If the model is not a UITournamentMainModel, the cast yields null, and the HasNew
			// and IsLift reads below then fail.
			this._mainModel = (model as UITournamentMainModel);
			SoundPlay.Instance.PlayMusicByID(157);
			// needopen equal to 1 takes precedence over HasNew, so at most one of these two panels
			// opens; the IsLift panel is checked independently and can open as well.
			if (TournamentManager.Instance.TournamentInfo.needopen == 1)
			{
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentNew, this._mainModel);
			}
			else if (this._mainModel.HasNew)
			{
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentNewHero, this._mainModel);
			}
			if (this._mainModel.IsLift)
			{
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentLiftDW, this._mainModel);
			}
			// Close removes these same three handlers, so a refresh from these events only happens
			// while the view is open.
			EventBus.Instance.Add("EVERYDAY_DATA_RESET", new Action<SimpleEvent>(this.RefreshUI));
			EventBus.Instance.Add("ExtraAwardChange", new Action<SimpleEvent>(this.ExtraAwardChange));
			EventBus.Instance.Add("RefreshRed", new Action<SimpleEvent>(this.RefreshRed));
			this.RefreshUI(null);
		}

		private void RefreshUI(SimpleEvent se)
		{
			this._mineHero.SetMyData();
			this.Text_sj.text = TextCsv.Load("UI_room_20", new object[]
			{
				TournamentManager.Instance.GetSeasonTime()
			});
			this.Text_sjsj.text = TournamentManager.Instance.GetCycleTime();
			this.name_duwei_main.text = TextCsv.Load(TournamentManager.Instance.GetRoomSettlement().name, new object[0]);
			this.name_duwei_main_g.bottomColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().bottom_color);
			this.name_duwei_main_o.effectColor = StringUtil.HexToColor(TournamentManager.Instance.GetRoomSettlement().outline_color);
			// Levels below 1 are clamped, so level 0 loads eff_Image_dw_1.prefab. The callback
			// destroys any previous instance first, so only the latest emblem stays attached.
			GameObjectFactory.Instance.GetGameObject(string.Concat(new object[]
			{
				"Assets/Prefabs/Effect/ui/eff_Image_dw_",
				(TournamentManager.Instance.TournamentInfo.level >= 1) ? TournamentManager.Instance.TournamentInfo.level : 1,
				".prefab"
			}), delegate(GameObject go)
			{
				if (this._dwGameObject != null)
				{
					UnityEngine.Object.Destroy(this._dwGameObject);
				}
				this._dwGameObject = go;
				DisplayUtil.addChild(this.eff_Image_dw, this._dwGameObject);
			}, true);
			// Star i is visible when i is below smallLevel; smallLevel 2 shows stars 0 and 1 and
			// hides star 2.
			for (int i = 0; i < 3; i++)
			{
				this.Image_star_list[i].SetActive(i < TournamentManager.Instance.TournamentInfo.smallLevel);
			}
			this.Text_sc.text = TextCsv.Load("UI_room_2", new object[]
			{
				TournamentManager.Instance.TournamentInfo.wincnt,
				TournamentManager.Instance.TournamentInfo.losecnt
			});
			// Attack, defence and the third stat come from attribute entries 0, 1 and 2 of the
			// settlement row, so that array needs at least three entries.
			this.Text_gj.text = TextCsv.Load("UI_room_3", new object[]
			{
				TournamentManager.Instance.GetRoomSettlement().attribute[0]
			});
			this.Text_fy.text = TextCsv.Load("UI_room_4", new object[]
			{
				TournamentManager.Instance.GetRoomSettlement().attribute[1]
			});
			this.Text_fs.text = TextCsv.Load("UI_room_5", new object[]
			{
				TournamentManager.Instance.GetRoomSettlement().attribute[2]
			});
			if (TournamentManager.Instance.tournamentGameType == TournamentGameType.None)
			{
				this.Text_csms.text = TextCsv.Load("UI_room_12", new object[0]);
			}
			else
			{
				this.Text_csms.text = TextCsv.Load(StaticData.GetData<RoomWayObj>((int)TournamentManager.Instance.tournamentGameType).name, new object[0]);
			}
			// When level_max is 1 the current row's base_score is the target; otherwise the next
			// row (ID + 1) supplies it. Score 150 against a next base_score of 300 shows "150/300"
			// and sets the slider to 0.5.
			int targetScore = 0;
			if (TournamentManager.Instance.GetRoomSettlement().level_max == 1)
			{
				targetScore = TournamentManager.Instance.GetRoomSettlement().base_score;
			}
			else
			{
				RoomSettlementObj data = StaticData.GetData<RoomSettlementObj>(TournamentManager.Instance.GetRoomSettlement().ID + 1);
				targetScore = data.base_score;
			}
			this.Text_value.text = TournamentManager.Instance.TournamentInfo.score + "/" + targetScore;
			this.Slider_jdt.value = TournamentManager.Instance.TournamentInfo.score / (float)targetScore;
			// ExtraAwardChange sets Image_add and Image_more, but CheckAward then hides both in
			// every branch; they only reappear when TimerGetAward runs.
			this.ExtraAwardChange(null);
			this.CheckAward();
			this.Text_ssdz.text = TextCsv.Load("UI_room_22", new object[0]);
			this.Text_zs.text = TextCsv.Load("UI_room_24", new object[0]);
			this.Text_ttkf.text = TextCsv.Load("UI_room_23", new object[0]);
			this.RefreshTimeUI();
			this.RefreshRed(null);
			this.UpdateBattleCnt();
		}

		/// <summary>
		/// Builds this week's battle window from the begin and end weekdays in the common config,
		/// then picks which entry panel to show. It schedules itself again for the next moment that
		/// choice can change.
		/// </summary>
		private void RefreshTimeUI()
		{
			int countdown = 0;
			RoomCommonObj data = StaticData.GetData<RoomCommonObj>(1);
			int time = ServerTime.Instance.GetTime();
			DateTime now = TimeUtils.GetTime(time);
			// DayOfWeek formatted with "d" gives 0 for Sunday, remapped to 7, so weekdays run from
			// 1 (Monday) to 7 (Sunday), matching the config ids compared below.
			int weekday = Convert.ToInt32(now.DayOfWeek.ToString("d"));
			weekday = ((weekday == 0) ? 7 : weekday);
			// Midnight today, shifted to the begin weekday. With begin 5, end 2 and today Monday
			// (1), the wrap check moves it back seven days, giving last Friday 00:00.
			DateTime windowStart = now.AddSeconds((double)(-(double)now.Second));
			windowStart = windowStart.AddMinutes((double)(-(double)now.Minute));
			windowStart = windowStart.AddHours((double)(-(double)now.Hour));
			windowStart = windowStart.AddDays((double)(data.battle_begin_weekid - weekday));
			if (data.battle_end_weekid < data.battle_begin_weekid && weekday <= data.battle_end_weekid)
			{
				windowStart = windowStart.AddDays(-7.0);
			}
			// Adding 24 minus the hour to a time with zeroed minutes and seconds gives the next
			// midnight. In the same example, Monday takes the else branch and adds one day, ending
			// the window at Wednesday 00:00.
			DateTime windowEnd = now.AddSeconds((double)(-(double)now.Second));
			windowEnd = windowEnd.AddMinutes((double)(-(double)now.Minute));
			windowEnd = windowEnd.AddHours((double)(24 - now.Hour));
			// A closing day below the opening day means the window wraps past Sunday, so unless
			// today is already past Sunday inside the window, the end is pushed into the following week.
			if (data.battle_end_weekid < data.battle_begin_weekid && weekday > data.battle_end_weekid)
			{
				windowEnd = windowEnd.AddDays((double)(data.battle_end_weekid - weekday + 7));
			}
			else
			{
				windowEnd = windowEnd.AddDays((double)(data.battle_end_weekid - weekday));
			}
			// Both bounds are strict, so the exact opening or closing instant counts as outside
			// the window.
			if (now > windowStart && now < windowEnd)
			{
				// Each entry is split on '#' into start and end, and each part on '%' into hour
				// and minute, all placed on today's date. For example, "20%00#22%30" covers 20:00
				// to 22:30.
				string[] battle_tm = data.battle_tm;
				bool inSlot = false;
				for (int i = 0; i < battle_tm.Length; i++)
				{
					string[] slotTimes = battle_tm[i].Split(new char[]
					{
						'#'
					});
					string[] startParts = slotTimes[0].Split(new char[]
					{
						'%'
					});
					string[] endParts = slotTimes[1].Split(new char[]
					{
						'%'
					});
					DateTime slotStart = now.AddSeconds((double)(-(double)now.Second));
					slotStart = slotStart.AddMinutes((double)(int.Parse(startParts[1]) - now.Minute));
					slotStart = slotStart.AddHours((double)(int.Parse(startParts[0]) - now.Hour));
					DateTime slotEnd = now.AddSeconds((double)(-(double)now.Second));
					slotEnd = slotEnd.AddMinutes((double)(int.Parse(endParts[1]) - now.Minute));
					slotEnd = slotEnd.AddHours((double)(int.Parse(endParts[0]) - now.Hour));
					// Inside a slot the countdown runs to the slot's end, and the loop stops, so
					// later slots are ignored.
					if (now >= slotStart && now < slotEnd)
					{
						TimeSpan timeSpan = slotEnd - now;
						countdown = (int)timeSpan.TotalSeconds;
						inSlot = true;
						break;
					}
					// A slot still ahead today sets the countdown to its start. The nearest
					// upcoming slot is the one kept.
					if (now < slotStart && (countdown == 0 || (int)(slotStart - now).TotalSeconds < countdown))
					{
						TimeSpan timeSpan = slotStart - now;
						countdown = (int)timeSpan.TotalSeconds;
					}
				}
				// With no slot ahead today, the refresh is set for the window's end so the panels
				// switch when it closes.
				if (countdown == 0 && now < windowEnd)
				{
					TimeSpan timeSpan = windowEnd - now;
					countdown = (int)timeSpan.TotalSeconds;
				}
				// In a slot, reaching effective_score battles (the same threshold UpdateBattleCnt
				// displays) swaps Panel_ttdz for Btn_xls and its tip. Inside the window but
				// outside a slot, only Panel_ssdz shows.
				if (inSlot)
				{
					int effective_score = StaticData.GetData<RoomCommonObj>(1).effective_score;
					if (effective_score <= TournamentManager.Instance.TournamentInfo.curBattleCnt)
					{
						this.Btn_xls.SetActive(true);
						this.Panel_ttdz.SetActive(false);
						this.Text_tips.text = TextCsv.Load("UI_room_39", new object[0]);
					}
					else
					{
						this.Btn_xls.SetActive(false);
						this.Panel_ttdz.SetActive(true);
					}
					this.Panel_ssdz.SetActive(false);
					this.Panel_ttkf.SetActive(false);
				}
				else
				{
					this.Btn_xls.SetActive(false);
					this.Panel_ttdz.SetActive(false);
					this.Panel_ssdz.SetActive(true);
					this.Panel_ttkf.SetActive(false);
				}
			}
			else
			{
				// Before the window this is the time until it opens. After the window closes,
				// windowStart is already past, so countdown is zero or negative and no refresh is
				// scheduled.
				TimeSpan timeSpan = windowStart - now;
				countdown = (int)timeSpan.TotalSeconds;
				this.Btn_xls.SetActive(false);
				this.Panel_ttdz.SetActive(false);
				this.Panel_ssdz.SetActive(false);
				this.Panel_ttkf.SetActive(true);
			}
			// The previous delay call is dropped first, so refreshes triggered by events do not
			// pile up timers. A positive countdown re-runs this method exactly when the panel
			// choice can next change.
			SuperTween.Instance.Remove(this._tweenId);
			if (countdown > 0)
			{
				this._tweenId = SuperTween.Instance.DelayCall((float)countdown, new Action(this.RefreshTimeUI));
			}
		}

		/// <summary>
		/// Runs on Open and whenever the RefreshRed event fires.
		/// </summary>
		private void RefreshRed(SimpleEvent se)
		{
			RedDotCreater.Instance.SetRedDotState(TournamentManager.Instance.GetAllIntegralRed(), this.Image_jl_redpoint, RedPosition.Top_Right, RedDotType.NormalRed);
		}

		/// <summary>
		/// Every branch hides the hint, the countdown text and both reward icons. Only a settlement
		/// ID above 0 with awardBeginTm before awardEndTm registers TimerGetAward, which later
		/// shows them again.
		/// </summary>
		private void CheckAward()
		{
			if (TournamentManager.Instance.GetRoomSettlement().ID > 0)
			{
				if (TournamentManager.Instance.TournamentInfo.awardBeginTm >= TournamentManager.Instance.TournamentInfo.awardEndTm)
				{
					this.Panel_hint.SetActive(false);
					this.Text_hdjl.gameObject.SetActive(false);
					this.Image_add.SetActive(false);
					this.Image_more.SetActive(false);
				}
				else
				{
					this.Panel_hint.SetActive(false);
					this.Text_hdjl.gameObject.SetActive(false);
					this.Image_add.SetActive(false);
					this.Image_more.SetActive(false);
					TimerManager.Instance.Register(new Action(this.TimerGetAward), 1, true);
				}
			}
			else
			{
				this.Panel_hint.SetActive(false);
				this.Text_hdjl.gameObject.SetActive(false);
				this.Image_add.SetActive(false);
				this.Image_more.SetActive(false);
			}
		}

		/// <summary>
		/// Once awardBeginTm reaches awardEndTm, it hides the hint and countdown and unregisters
		/// itself. Otherwise the hint shows once a full timer_unit has passed since awardBeginTm,
		/// the same condition GetAwardHandler uses before sending its request.
		/// </summary>
		private void TimerGetAward()
		{
			if (TournamentManager.Instance.TournamentInfo.awardBeginTm >= TournamentManager.Instance.TournamentInfo.awardEndTm)
			{
				if (this.Panel_hint.activeSelf)
				{
					this.Panel_hint.SetActive(false);
				}
				if (this.Text_hdjl.gameObject.activeSelf)
				{
					this.Text_hdjl.gameObject.SetActive(false);
				}
				TimerManager.Instance.UnRegister(new Action(this.TimerGetAward));
			}
			else
			{
				int timer_unit = StaticData.GetData<RoomCommonObj>(1).timer_unit;
				int time = ServerTime.Instance.GetTime();
				if (time >= TournamentManager.Instance.TournamentInfo.awardBeginTm + timer_unit)
				{
					if (!this.Panel_hint.activeSelf)
					{
						this.Panel_hint.SetActive(true);
					}
				}
				else if (this.Panel_hint.activeSelf)
				{
					this.Panel_hint.SetActive(false);
				}
				if (time < TournamentManager.Instance.TournamentInfo.awardEndTm)
				{
					// Seconds until the next timer_unit boundary, counted back from awardEndTm. If
					// 7500 seconds remain and timer_unit is 3600, 300 seconds are shown. A
					// remainder of 0 hides the text for that tick.
					long leftSeconds = (TournamentManager.Instance.TournamentInfo.awardEndTm - time) % (long)timer_unit;
					if (leftSeconds > 0L)
					{
						string leftTime = TimeUtils.SecondsToHHMMSS(leftSeconds);
						if (!this.Text_hdjl.gameObject.activeSelf)
						{
							this.Text_hdjl.gameObject.SetActive(true);
						}
						this.Text_hdjl.text = TextCsv.Load("UI_room_19", new object[]
						{
							leftTime
						});
					}
					else if (this.Text_hdjl.gameObject.activeSelf)
					{
						this.Text_hdjl.gameObject.SetActive(false);
					}
				}
				else if (this.Text_hdjl.gameObject.activeSelf)
				{
					this.Text_hdjl.gameObject.SetActive(false);
				}
			}
			// While the extra-award period runs, Image_add is hidden and Image_more is shown, but
			// only for a nonzero level or smallLevel; at level 0 with smallLevel 0, Image_more is
			// left as it is. After the period ends, Image_add takes its place under the same level
			// test.
			if (TournamentManager.Instance.TournamentInfo.extraendtm > ServerTime.Instance.GetTime())
			{
				if (this.Image_add.activeSelf)
				{
					this.Image_add.SetActive(false);
				}
				if (TournamentManager.Instance.TournamentInfo.level != 0 || TournamentManager.Instance.TournamentInfo.smallLevel != 0)
				{
					if (!this.Image_more.activeSelf)
					{
						this.Image_more.SetActive(true);
					}
				}
			}
			else
			{
				if (TournamentManager.Instance.TournamentInfo.level != 0 || TournamentManager.Instance.TournamentInfo.smallLevel != 0)
				{
					if (!this.Image_add.activeSelf)
					{
						this.Image_add.SetActive(true);
					}
				}
				else if (this.Image_add.activeSelf)
				{
					this.Image_add.SetActive(false);
				}
				if (this.Image_more.activeSelf)
				{
					this.Image_more.SetActive(false);
				}
			}
		}

		/// <summary>
		/// Computes the two per-unit reward amounts shown in Text_num1 and Text_num2. Each config
		/// entry is split on '%', and element 1 is taken as the amount. Settlement IDs of 1 or less
		/// show 0 and 0 with Image_add hidden.
		/// </summary>
		private void ExtraAwardChange(SimpleEvent se)
		{
			int amount1 = 0;
			int amount2 = 0;
			if (TournamentManager.Instance.GetRoomSettlement().ID > 1)
			{
				string[] timer_reward = TournamentManager.Instance.GetRoomSettlement().timer_reward;
				float timedAmount1 = float.Parse(timer_reward[0].Split(new char[]
				{
					'%'
				})[1]);
				if (UserManager.Instance.UserInfo.vip_level > 0u)
				{
					string[] vipBonusParts = StaticData.GetData<VipObj>((int)UserManager.Instance.UserInfo.vip_level).room_extra_awd[0].Split(new char[]
					{
						'%'
					});
					// The VIP percentage boosts only the first amount, and it is rounded half up:
					// 25 with a 10% bonus gives 27.5, plus 0.5 is 28.
					timedAmount1 += timedAmount1 * (float.Parse(vipBonusParts[1]) / 100f);
				}
				amount1 += (int)(timedAmount1 + 0.5f);
				amount2 += int.Parse(timer_reward[1].Split(new char[]
				{
					'%'
				})[1]);
				// Only the highest id in vitalityId contributes; an empty list leaves -1, so the
				// vitality bonus is skipped.
				int maxVitalityId = -1;
				using (List<int>.Enumerator enumerator = TournamentManager.Instance.TournamentInfo.vitalityId.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						int current = enumerator.Current;
						if (current > maxVitalityId)
						{
							maxVitalityId = current;
						}
					}
				}
				if (maxVitalityId > 0)
				{
					RoomVitalityObj data = StaticData.GetData<RoomVitalityObj>(maxVitalityId);
					amount1 += int.Parse(data.timer_reward[0].Split(new char[]
					{
						'%'
					})[1]);
					amount2 += int.Parse(data.timer_reward[1].Split(new char[]
					{
						'%'
					})[1]);
				}
				// While extraendtm is in the future, the common extra award is added to both
				// amounts and Image_more replaces Image_add.
				if (TournamentManager.Instance.TournamentInfo.extraendtm > ServerTime.Instance.GetTime())
				{
					string[] timer_extra_award = StaticData.GetData<RoomCommonObj>(1).timer_extra_award;
					amount1 += int.Parse(timer_extra_award[0].Split(new char[]
					{
						'%'
					})[1]);
					amount2 += int.Parse(timer_extra_award[1].Split(new char[]
					{
						'%'
					})[1]);
					this.Image_add.SetActive(false);
					this.Image_more.SetActive(true);
				}
				else
				{
					this.Image_add.SetActive(true);
					this.Image_more.SetActive(false);
				}
			}
			else
			{
				this.Image_add.SetActive(false);
			}
			this.Text_num1.text = amount1.ToString();
			this.Text_num2.text = amount2.ToString();
		}

		/// <summary>
		/// Shows battles remaining against the threshold; effective_score 10 with curBattleCnt 3
		/// displays 7 and 10.
		/// </summary>
		private void UpdateBattleCnt()
		{
			int effective_score = StaticData.GetData<RoomCommonObj>(1).effective_score;
			this.Text_jf_cc.text = TextCsv.Load("UI_room_6", new object[]
			{
				effective_score - TournamentManager.Instance.TournamentInfo.curBattleCnt,
				effective_score
			});
		}

		/// <summary>
		/// Restores the main scene music and undoes what Open and CheckAward set up: the award
		/// timer, the pending RefreshTimeUI delay call and the three event handlers.
		/// </summary>
		public override void Close()
		{
			base.Close();
			SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
			TimerManager.Instance.UnRegister(new Action(this.TimerGetAward));
			SuperTween.Instance.Remove(this._tweenId);
			EventBus.Instance.Remove("EVERYDAY_DATA_RESET", new Action<SimpleEvent>(this.RefreshUI));
			EventBus.Instance.Remove("ExtraAwardChange", new Action<SimpleEvent>(this.ExtraAwardChange));
			EventBus.Instance.Remove("RefreshRed", new Action<SimpleEvent>(this.RefreshRed));
		}

		/// <summary>
		/// Opens the shared rule view with the rule_room5 text; OnRuleHandler below opens the same
		/// view with rule_room.
		/// </summary>
		private void OnRebirthHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			UIRuleModel uIRuleModel = new UIRuleModel();
			uIRuleModel.ruleStr = TextCsv.Load("rule_room5", new object[0]);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, uIRuleModel);
		}

		/// <summary>
		/// Uses the same gate as TimerGetAward. Without an open award period, or before a full
		/// timer_unit has passed, it only shows the UI_room_29 alert; otherwise it sends an empty
		/// request whose reply goes to RetAward.
		/// </summary>
		private void GetAwardHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if (TournamentManager.Instance.TournamentInfo.awardBeginTm >= TournamentManager.Instance.TournamentInfo.awardEndTm)
			{
				AlertPup.Instance().AlertOfTextID("UI_room_29", new object[0]);
			}
			else
			{
				int timer_unit = StaticData.GetData<RoomCommonObj>(1).timer_unit;
				int time = ServerTime.Instance.GetTime();
				if (time >= TournamentManager.Instance.TournamentInfo.awardBeginTm + timer_unit)
				{
					RqRoomGetTimerAward msg = new RqRoomGetTimerAward();
					DOAService.Instance.CallRemote<RqRoomGetTimerAward>(Command.REQ_ROOMGETTIMERAWARD, msg, Command.RET_ROOMGETTIMERAWARD, new Action<byte[]>(this.RetAward));
				}
				else
				{
					AlertPup.Instance().AlertOfTextID("UI_room_29", new object[0]);
				}
			}
		}

		/// <summary>
		/// On retcode 0, copies the new award and extra-begin times into the shared TournamentInfo,
		/// lists the returned items in the acquire panel, and re-runs CheckAward so the hint and
		/// timer follow the new period. Any other code only logs an error.
		/// </summary>
		private void RetAward(byte[] msg)
		{
			RetRoomGetTimerAward retRoomGetTimerAward = ProtobufHelper.DeSerialize<RetRoomGetTimerAward>(msg);
			if (retRoomGetTimerAward.retcode == 0)
			{
				TournamentManager.Instance.TournamentInfo.awardBeginTm = retRoomGetTimerAward.awardBeginTm;
				TournamentManager.Instance.TournamentInfo.awardEndTm = retRoomGetTimerAward.awardEndTm;
				TournamentManager.Instance.TournamentInfo.extrabegintm = retRoomGetTimerAward.extraBegintm;
				List<ItemData> list = new List<ItemData>();
				using (List<RetAward>.Enumerator enumerator = retRoomGetTimerAward.retAward.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						RetAward current = enumerator.Current;
						list.Add(new ItemData(current.itemid, current.num));
					}
				}
				UIAcquireGoodsModel uIAcquireGoodsModel = new UIAcquireGoodsModel();
				uIAcquireGoodsModel.itemList = list;
				uIAcquireGoodsModel.dataType = DataType.ITEM;
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uIAcquireGoodsModel);
				this.CheckAward();
			}
			else
			{
				SuperDebug.LogError("定时奖励错误");
			}
		}

		/// <summary>
		/// Plays the click sound and nothing else.
		/// </summary>
		private void OnVideoHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		}

		/// <summary>
		/// Opens the award-add panel without a model.
		/// </summary>
		private void OnAddHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TournamentAwardAdd, null);
		}

		private void OnFightHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentMatch, null);
		}

		private void OnAwardHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentAward, null);
		}

		/// <summary>
		/// Only shows the UI_room_13 alert; Awake also greys this icon.
		/// </summary>
		private void OnInviteHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			AlertPup.Instance().AlertOfTextID("UI_room_13", new object[0]);
		}

		private void OnLadderHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentMyself, null);
		}

		private void OnRuleHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			UIRuleModel uIRuleModel = new UIRuleModel();
			uIRuleModel.ruleStr = TextCsv.Load("rule_room", new object[0]);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, uIRuleModel);
		}

		/// <summary>
		/// Opening the ranking and the shop is left to TournamentManager.
		/// </summary>
		private void OnRankHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			TournamentManager.Instance.OpenRanking(AwardTab.Personal);
		}

		private void OnShopHandler(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			TournamentManager.Instance.OpenShop();
		}
	}
}
