/*
 * Drives the battle screen's control buttons: skip, auto attack, speed, and pause/exit. Awake
 * finds the child objects and binds the four button handlers. Open then sets which buttons show or
 * are locked, based on the battle type, the guide and demonstration state, and guild boss status,
 * and starts the skip countdown that Update runs. Open also subscribes to the guild boss
 * notifications; OnDestroy and every exit path remove those subscriptions. exitBattle holds the
 * shared teardown: it restores the battle scale, breaks off the process, and opens the result
 * screen suited to each battle type.
 */
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.modules.battle.pvp;
using game.common;
using game.common.ui.events;
using game.modules.battle.pvp;
using game.modules.firststart;
using game.modules.friend;
using game.modules.guild;
using game.modules.guild.guildbattle;
using game.modules.guild.guildbosslevel;
using game.modules.WorldBoss;
using game.modules.starstonetask;
using game.modules.vip;
using AssemblyCSharp;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.publicTools;

namespace game.modules.battle
{
	/// <summary>
	/// Battle sub view for the control strip. Its state is the skip countdown and the GameObject
	/// handles found by name in Awake.
	/// </summary>
	public class BattleControllerBtnSubView : BattleSubViewBase
	{
		/// <summary>
		/// Button objects found by child name in Awake. Each button with a matching lock object is
		/// shown or hidden as the opposite of that lock.
		/// </summary>
		private GameObject BtnTg;
		private GameObject BtnZd;
		private GameObject btn_zd_lock;
		private GameObject BtnSd;
		private GameObject BtnSdBG;
		private GameObject btn_sd_lock;
		private GameObject BtnZt;
		private GameObject btn_zt_lock;
		private GameObject btn_zd_nor;
		private GameObject btn_zd_select;

		/// <summary>
		/// Speed indicator images, one per speed step: 0.85, 1, 1.15 and 1.3. The speed methods
		/// keep exactly one of them active.
		/// </summary>
		private GameObject Image_btn_08;
		private GameObject Image_btn_10;
		private GameObject Image_btn_15;
		private GameObject Image_btn_20;
		private GameObject Panel_Battle_btn;

		[UIChild("Text_time")]
		private Text _jumpText;
		[UIChild("Image_tg_bg")]
		private GameObject _jumpImage;
		
		/// <summary>
		/// True once the skip button may be used in PVP, SSAttackReport or WorldBoss battles,
		/// either from the VIP unlock or when the countdown runs out.
		/// </summary>
		private bool pvpCanJump;
		/// <summary>
		/// Seconds left before skipping is allowed. Update counts it down in real time.
		/// </summary>
		private float _waitTime;
		/// <summary>
		/// The realtimeSinceStartup value at the last countdown step, used to measure elapsed time
		/// between frames.
		/// </summary>
		private float _preRealTime;
		/// <summary>
		/// Common config row with id 1, loaded once in Awake. It supplies pvp_limit_time for the
		/// skip countdown.
		/// </summary>
		private CommonObj _commonObj;
		[UIChild("eff_Battlebtn_lock")]
		private GameObject eff_Battlebtn_lock;
		private void Awake()
		{
			// Fills the [UIChild] fields first, so eff_Battlebtn_lock is assigned before the next
			// line deactivates it.
			this.InitAllChildren();
			eff_Battlebtn_lock.SetActive(false);
			Panel_Battle_btn = PublicTools.FindChild(gameObject, "Panel_Battle_btn");
			BtnTg = PublicTools.FindChild(gameObject, "btn_tg");
			BtnZd = PublicTools.FindChild(gameObject, "btn_zd");
			btn_zd_lock = PublicTools.FindChild(gameObject, "btn_zd_lock");
			BtnSd = PublicTools.FindChild(gameObject, "btn_sd");
			BtnSdBG = PublicTools.FindChild(gameObject, "btn_sd_nor");
			btn_sd_lock = PublicTools.FindChild(gameObject, "btn_sd_lock");
			Image_btn_08 = PublicTools.FindChild(gameObject, "Image_btn_0.8");
			Image_btn_10 = PublicTools.FindChild(gameObject, "Image_btn_1");
			Image_btn_15 = PublicTools.FindChild(gameObject, "Image_btn_1.5");
			Image_btn_20 = PublicTools.FindChild(gameObject, "Image_btn_2");

			BtnZt = PublicTools.FindChild(gameObject, "btn_zt");
			btn_zt_lock = PublicTools.FindChild(gameObject, "btn_zt_lock");

			btn_zd_nor = PublicTools.FindChild(gameObject, "btn_zd_nor");
			btn_zd_select = PublicTools.FindChild(gameObject, "btn_zd_select");

			// The skip and pause buttons react on press (onDown); auto attack and speed react on
			// click.
			UIEventListener.Get(BtnTg).onDown = exitBattleAtSoonHandler;
			UIEventListener.Get(BtnZd).onClick = ChangeAutoAttack;
			UIEventListener.Get(BtnSd).onClick = ChangeGameSpeed;
			UIEventListener.Get(BtnZt).onDown = exitBattleHandler;
			_commonObj = StaticData.GetData<CommonObj>(1);

		}

		public void GuideInit()
		{
			// Locks the auto button only while the guide is at step 10604. GuideButton(10604)
			// later unlocks it.
			if (Guide.isStart && Guide.Instance.nowIndex == 10604)
			{
				BtnZd.SetActive(false);
				btn_zd_lock.SetActive(true);
			}

		}

		public GameObject GetGuideEffect()
		{
			return eff_Battlebtn_lock;
		}

		public void GuideButton(int type)
		{
			// Unlocks the auto button for guide step 10604 and shows the guide effect on it.
			// SetParent with worldPositionStays false makes the effect keep its local transform
			// under BtnZd.
			if (type == 10604)
			{
				eff_Battlebtn_lock.transform.SetParent(BtnZd.transform, false);
				eff_Battlebtn_lock.SetActive(true);
				BtnZd.SetActive(true);
				btn_zd_lock.SetActive(false);
			}
		}


		void OnDestroy()
		{
			// Unsubscribes both guild handlers so EventBus no longer calls into a destroyed view.
			EventBus.Instance.Remove(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify);
			EventBus.Instance.Remove(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify);
		}

		/// <summary>
		/// Offers to leave a guild boss fight after the boss is killed. It does nothing unless a
		/// guild boss battle is running with data present.
		/// </summary>
		void OnGuildBossKilledNotify(SimpleEvent obj)
		{
			if (!GuildManager.Instance.IsGuildBossBattling)
			{
				return;
			}
			if (GuildManager.Instance.GuildBossBattleData == null)
			{
				return;
			}

			// Open calls this with null, which skips the boss id check. An event carries the
			// killed boss's level id, and the dialog appears only when that id matches the current
			// fight's LevelID.
			if (obj != null && obj.data.Length > 0 )
			{
				int bossId = (int)obj.data[0];
				if (GuildManager.Instance.GuildBossBattleData.LevelID != bossId)
				{
					return;
				}
			}
			CommonUITool.ShowBattlePauseCommonDialog("text_common_title", GuildTextConst.GuildBossText20, "UI_Common_Text_133", delegate
																		{		
			// When the dialog is confirmed, the handler restores the scale, stops the battle,
			// clears the battling flag, drops both subscriptions and opens the guild boss fight
			// view with the current battle data.
			BattleManager.Instance.SetBattleScaleReturn(); 
			BattleManager.Instance.battleProcessController.BreakOffProcess();
			GuildManager.Instance.IsGuildBossBattling = false;
			GuidBossFightModel guidBossFight = new GuidBossFightModel();
			guidBossFight.Data = GuildManager.Instance.GuildBossBattleData;
			EventBus.Instance.Remove(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify);
			EventBus.Instance.Remove(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossFightView, guidBossFight, false);																	});
		}

		/// <summary>
		/// Runs when the player leaves the guild during a guild boss fight. Once the dialog is
		/// confirmed it ends the battle the same way, but returns to the main panel.
		/// </summary>
		void OnGuildExitNotify(SimpleEvent obj)
		{
			if (!GuildManager.Instance.IsGuildBossBattling)
			{
				return;
			}
			if (GuildManager.Instance.GuildBossBattleData == null)
			{
				return;
			}
			CommonUITool.ShowBattlePauseCommonDialog("text_common_title", GuildTextConst.GuildBossText22, "UI_Common_Text_133", delegate
                                                                        {	
            BattleManager.Instance.SetBattleScaleReturn();
			BattleManager.Instance.battleProcessController.BreakOffProcess();
			GuildManager.Instance.IsGuildBossBattling = false;
			EventBus.Instance.Remove(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify);
			EventBus.Instance.Remove(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify);
			DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);																	});
		}
		private void Update()
		{
			// Counts down only for battle types with the skip timer, and only until skipping is
			// allowed.
			if ((BattleManager.Instance.BattleType == EBattleType.PVP ||
				BattleManager.Instance.BattleType == EBattleType.SSAttackReport ||
				BattleManager.Instance.BattleType == EBattleType.WorldBoss) && !this.pvpCanJump)
			{
				if (this._waitTime > 0)
				{
					// Shows the remaining seconds rounded up, so 3.2 seconds left reads "4s". The
					// text is written before the decrement, so the last label shown is "1s".
					this._jumpText.text = Mathf.Ceil(this._waitTime) + "s";
					// Uses realtimeSinceStartup rather than deltaTime, so the countdown does not
					// depend on Time.timeScale or frame pacing.
					this._waitTime -= Time.realtimeSinceStartup - this._preRealTime;
					this._preRealTime = Time.realtimeSinceStartup;
				}
				else
				{
					// Once the time reaches 0 or below, the timer text is swapped for the skip
					// image and the countdown stops.
					this.pvpCanJump = true;
					_jumpText.gameObject.SetActive(false);
					_jumpImage.gameObject.SetActive(true);
				}
			}
		}


		public override void Open(PanelModelBase model)
		{
			// Hides the whole button panel in PVT battles.
			Panel_Battle_btn.SetActive(BattleManager.Instance.BattleType != EBattleType.PVT);
			// Resets the auto button to its normal look. ChangeAutoAttack and UpdateAutoBtn switch
			// it later.
			btn_zd_nor.SetActive(true);
			btn_zd_select.SetActive(false);
			if (BattleManager.Instance.BattleType == EBattleType.PVP ||
				BattleManager.Instance.BattleType == EBattleType.SSAttackReport ||
				BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
                // A missing UserInfo counts as VIP level 0 when checking the arena skip unlock.
                int vipLv = UserManager.Instance.UserInfo == null ? 0 : (int)UserManager.Instance.UserInfo.vip_level;
                this.pvpCanJump = VipDataManager.Instance.CheckVipFuncIsUnlock(vipLv, VipFuncType.VipFuncType_ArenaSkipFighting);
				if (this.pvpCanJump)
				{
					_jumpText.gameObject.SetActive(false);
					_jumpImage.gameObject.SetActive(true);
				}
				else
				{
					// Without the VIP unlock, a new countdown starts from the configured
					// pvp_limit_time, with the real-time baseline reset so Update measures from
					// this moment.
					this._waitTime = this._commonObj.pvp_limit_time;
					this._preRealTime = Time.realtimeSinceStartup;
					_jumpText.gameObject.SetActive(true);
					_jumpImage.gameObject.SetActive(false);
				}
			}
			else
			{
				_jumpText.gameObject.SetActive(false);
				_jumpImage.gameObject.SetActive(true);
			}

			// The skip button exists only for PVP, Ladder, SSAttackReport, WorldBoss and guild
			// boss fights.
			BtnTg.SetActive(BattleManager.Instance.BattleType == EBattleType.PVP ||
			   BattleManager.Instance.BattleType == EBattleType.Ladder ||
			   BattleManager.Instance.BattleType == EBattleType.SSAttackReport ||
			   BattleManager.Instance.BattleType == EBattleType.WorldBoss ||
			   GuildManager.Instance.IsGuildBossBattling);
			// During the guide or a demonstration battle, pause, speed and auto all start locked.
			if (Guide.isStart || DemonstrationBattleManager.Instance.IsDemonstration)
			{
				BtnZt.SetActive(false);
				btn_zt_lock.SetActive(true);
				BtnSd.SetActive(false);
				btn_sd_lock.SetActive(true);
				BtnZd.SetActive(false);
				btn_zd_lock.SetActive(true);

				// From guide step 10604 onward, speed and auto are unlocked again; pause stays
				// locked.
				if (Guide.isStart && Guide.Instance.nowIndex >= 10604)
				{
					BtnSd.SetActive(true);
					btn_sd_lock.SetActive(false);
					BtnZd.SetActive(true);
					btn_zd_lock.SetActive(false);
				}
			}
			else
			{
				BtnSd.SetActive(true);
				btn_sd_lock.SetActive(false);
				BtnZt.SetActive(true);
				btn_zt_lock.SetActive(false);
				// Auto attack is offered in every other battle type except PVP, Ladder, Treasure,
				// GuildBattle, FriendFight, SSAttackReport and WorldBoss. The lock image mirrors
				// whichever case applies.
				BtnZd.SetActive(BattleManager.Instance.BattleType != EBattleType.PVP && BattleManager.Instance.BattleType != EBattleType.Ladder && BattleManager.Instance.BattleType != EBattleType.Treasure && BattleManager.Instance.BattleType != EBattleType.GuildBattle && BattleManager.Instance.BattleType != EBattleType.FriendFight && BattleManager.Instance.BattleType != EBattleType.SSAttackReport && BattleManager.Instance.BattleType != EBattleType.WorldBoss);
				btn_zd_lock.SetActive(!BtnZd.activeSelf);
			}

			// If the boss's LevelID is already in BossLevelAward when the view opens, the kill
			// dialog shows at once. Returning early skips the event subscription, because the
			// dialog's confirm path ends the battle.
			if (GuildManager.Instance.IsGuildBossBattling && GuildManager.Instance.GuildBossBattleData != null && GuildManager.Instance.BossLevelAward.Contains(GuildManager.Instance.GuildBossBattleData.LevelID))
			{
				OnGuildBossKilledNotify(null);
				return;
			}
			// Likewise, if the player no longer has a guild, the exit dialog shows immediately and
			// no subscription is made.
			if (GuildManager.Instance.IsGuildBossBattling && GuildManager.Instance.GuildBossBattleData != null && !GuildManager.Instance.HasGuild)
			{
				OnGuildExitNotify(null);
				return;
			}

			// The registration check keeps repeated Open calls from adding the same handler twice.
			if (!EventBus.Instance.CheckEventHasRegister(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify))
			{
				EventBus.Instance.Add(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify);
			}
			if (!EventBus.Instance.CheckEventHasRegister(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify))
			{
				EventBus.Instance.Add(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify);
			}
		}
		/// <summary>
		/// Sets the static SuperGraphicRaycast filter to "auto_btn_tag" and tags the auto button
		/// with it. This is skipped while the guide or guide demonstration runs.
		/// </summary>
		public void OpenOnlyAuto()
		{
			if (!Guide.isStart && !GuideDemonstration.isStart)
			{
				SuperGraphicRaycast.filter = true;
				SuperGraphicRaycast.filterTag = "auto_btn_tag";
				PublicTools.SetTag(BtnZd, "auto_btn_tag");
			}
		}
		/// <summary>
		/// Undoes each step of OpenOnlyAuto under the same guide condition. If guide state changes
		/// between the two calls, the filter can stay set.
		/// </summary>
		public void CloseOnlyAuto()
		{
			if (!Guide.isStart && !GuideDemonstration.isStart)
			{
				SuperGraphicRaycast.filter = false;
				SuperGraphicRaycast.filterTag = null;
				PublicTools.ClearTag(BtnZd);
			}
	    }

		/// <summary>
		/// The pause button's handler pauses the battle first and hides touch effects, so nothing
		/// advances while the dialog is open.
		/// </summary>
		private void exitBattleHandler(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			BattleManager.Instance.battleProcessController.PauseBattleProcess(true);
			TouchEffectController.Instance.HideTouchEffect();
			string text;
			string continueText;
			string exitText;
			// Picks the button labels and message by battle type. Ladder and GuildBattle share one
			// set of texts; FriendFight, Treasure and the rest share the other set of buttons.
			if (BattleManager.Instance.BattleType == EBattleType.FriendFight)
			{
				exitText = "UI_button_common_51";
				continueText = "UI_button_common_52";
				text = TextCsv.Load("UI_zanting_fight_pvp");
			}
			else if (BattleManager.Instance.BattleType == EBattleType.Ladder)
			{
				exitText = "dwa_currency_96";
				continueText = "dwa_currency_97";
				text = TextCsv.Load("dwa_currency_95");
			}
			else if (BattleManager.Instance.BattleType == EBattleType.Treasure)
			{
				exitText = "UI_button_common_51";
				continueText = "UI_button_common_52";
				text = TextCsv.Load("UI_Common_Text_159");
			}
			else if (BattleManager.Instance.BattleType == EBattleType.GuildBattle)
			{
				exitText = "dwa_currency_96";
				continueText = "dwa_currency_97";
				text = TextCsv.Load("dwa_currency_95");
			}
			else
			{
				exitText = "UI_button_common_51";
				continueText = "UI_button_common_52";
                if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.GuildBoss)
                {
                    text = TextCsv.Load("UI_Common_Text_159");
                }
                else
                {
                    text = TextCsv.Load("UI_zanting_fight");
                }
			}

			// The level's level_type overrides the message chosen above for types 1, 2 and 5.
			if(BattleManager.Instance.battlePanelModel.levelObj.level_type == 1)
			{
				text = TextCsv.Load("UI_zanting_fight_pve1");
			}
			else if (BattleManager.Instance.battlePanelModel.levelObj.level_type == 2)
			{
				text = TextCsv.Load("UI_zanting_fight_pve2");
			}
			else if (BattleManager.Instance.battlePanelModel.levelObj.level_type == 5)
			{
				text = TextCsv.Load("UI_zanting_fight_pata");
			}

			// PVP, SSAttackReport and WorldBoss always use the PVP message, overriding the
			// level_type choice.
			if (BattleManager.Instance.BattleType == EBattleType.PVP ||
				BattleManager.Instance.BattleType == EBattleType.SSAttackReport ||
				BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				text = TextCsv.Load("UI_zanting_fight_pvp");
			}

			// Only PVP and SSAttackReport pass the remaining _waitTime and the quick-pass text to
			// the dialog. WorldBoss uses the plain form.
			if (BattleManager.Instance.BattleType == EBattleType.PVP ||
				BattleManager.Instance.BattleType == EBattleType.SSAttackReport)
            {
				string rightText = TextCsv.Load("Tips_quickly_pass");
				CommonUITool.ShowBattlePauseCommonDialog("text_common_title", text, continueText, continueBattle, true, exitText, exitBattle,
						continueBattle, 0,_waitTime, null, rightText);
			}
            else
            {
				// continueBattle is passed in two callback positions, so either of those dialog
				// outcomes resumes the battle.
				CommonUITool.ShowBattlePauseCommonDialog("text_common_title", text, continueText, continueBattle, true, exitText, exitBattle,
						continueBattle, 0);
			}
		}

		/// <summary>
		/// Reverses exitBattleHandler: it unpauses, restores the last chosen battle scale and shows
		/// touch effects again.
		/// </summary>
		private void continueBattle()
		{
			BattleManager.Instance.battleProcessController.PauseBattleProcess(false);
			BattleManager.Instance.SetBattleLastScale();
			TouchEffectController.Instance.ShowTouchEffect();
		}


		/// <summary>
		/// Once the attack has started, the process controller toggles its own auto state, and the
		/// button shows that state with an alert. Before the start, only the IsAutoAttack flag
		/// flips, with no alert.
		/// </summary>
		private void ChangeAutoAttack(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if (BattleManager.Instance.IsStartAttack)
			{
				BattleManager.Instance.battleProcessController.ChangeAutoAttack();
				UpdateAutoBtn(true,true);
			}
			else
			{
				BattleManager.Instance.IsAutoAttack = !BattleManager.Instance.IsAutoAttack;
				UpdateAutoBtn(false, false);
			}
		}

		/// <summary>
		/// istemp selects the state shown: the controller's IsAutoTemp when true, BattleManager's
		/// IsAutoAttack when false. show only controls the alert, and only in the istemp branch.
		/// </summary>
		public void UpdateAutoBtn(bool istemp,bool show = true)
		{
			if (istemp)
			{
				if (!BattleManager.Instance.battleProcessController.IsAutoTemp)
				{
					if(show) AlertPup.Instance().AlertOfTextID("Tips_beautomatic_fight");
					btn_zd_nor.SetActive(true);
					btn_zd_select.SetActive(false);
				}
				else
				{
					if (show) AlertPup.Instance().AlertOfTextID("Tips_automatic_fight");
					btn_zd_nor.SetActive(false);
					btn_zd_select.SetActive(true);
				}
			}
			else
			{
				if (!BattleManager.Instance.IsAutoAttack)
				{
					btn_zd_nor.SetActive(true);
					btn_zd_select.SetActive(false);
				}
				else
				{
					btn_zd_nor.SetActive(false);
					btn_zd_select.SetActive(true);
				}
			}
		}

		/// <summary>
		/// Cycles the battle scale 0.85 → 1 → 1.15 → 1.3 → 0.85. Each step updates the indicator
		/// and button art and saves the value under "Battle_Speed". Comparisons allow 0.01
		/// tolerance for float drift.
		/// </summary>
		private void ChangeGameSpeed(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 0.85f) < 0.01f)
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_normal", GameUIPath.Button);
				Image_btn_08.SetActive(false);
				Image_btn_10.SetActive(true);
				Image_btn_15.SetActive(false);
				Image_btn_20.SetActive(false);
				BattleManager.Instance.SetBattleScale(1);
				LocalAccountServerData.SetFloat("Battle_Speed",1);
			}
			else if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 1) < 0.01f)
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_touch", GameUIPath.Button);
				Image_btn_08.SetActive(false);
				Image_btn_10.SetActive(false);
				Image_btn_15.SetActive(true);
				Image_btn_20.SetActive(false);
				BattleManager.Instance.SetBattleScale(1.15f);
				LocalAccountServerData.SetFloat("Battle_Speed", 1.15f);
			}
			else if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 1.15f) < 0.01f)
			{
				// The step from 1.15 to 1.3 needs a VIP level at least the config's vip_level;
				// below it, 1.15 wraps to 0.85. The config row is read fresh here rather than from
				// _commonObj.
				if (UserManager.Instance.UserInfo.vip_level >= StaticData.GetData<CommonObj>(1).vip_level)
				{
					TextureUtil.SetImageWithPng(BtnSdBG, "btn18_touch", GameUIPath.Button);
					Image_btn_08.SetActive(false);
					Image_btn_10.SetActive(false);
					Image_btn_15.SetActive(false);
					Image_btn_20.SetActive(true);
					BattleManager.Instance.SetBattleScale(1.3f);
					LocalAccountServerData.SetFloat("Battle_Speed", 1.3f);
				}
				else
				{
					TextureUtil.SetImageWithPng(BtnSdBG, "btn18_normal", GameUIPath.Button);
					Image_btn_08.SetActive(true);
					Image_btn_10.SetActive(false);
					Image_btn_15.SetActive(false);
					Image_btn_20.SetActive(false);
					BattleManager.Instance.SetBattleScale(0.85f);
					LocalAccountServerData.SetFloat("Battle_Speed", 0.85f);
				}
			}
			else
			{
				// Any scale not matched above, including 1.3, goes back to 0.85.
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_normal", GameUIPath.Button);
				Image_btn_08.SetActive(true);
				Image_btn_10.SetActive(false);
				Image_btn_15.SetActive(false);
				Image_btn_20.SetActive(false);
				BattleManager.Instance.SetBattleScale(0.85f);
				LocalAccountServerData.SetFloat("Battle_Speed", 0.85f);
			}
		}


		/// <summary>
		/// Only redraws the indicator and background for the current scale; it neither changes the
		/// scale nor saves it. Any unmatched scale shows the 1.3 image.
		/// </summary>
		public void ChangeGameSpeedInit()
		{
			if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 0.85f) < 0.01f)
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_normal", GameUIPath.Button);
				Image_btn_08.SetActive(true);
				Image_btn_10.SetActive(false);
				Image_btn_15.SetActive(false);
				Image_btn_20.SetActive(false);
			}
			else if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 1) < 0.01f)
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_normal", GameUIPath.Button);
				Image_btn_08.SetActive(false);
				Image_btn_10.SetActive(true);
				Image_btn_15.SetActive(false);
				Image_btn_20.SetActive(false);
			}
			else if (System.Math.Abs(BattleManager.Instance.GetBattleScale() - 1.15f) < 0.01f)
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_touch", GameUIPath.Button);
				Image_btn_08.SetActive(false);
				Image_btn_10.SetActive(false);
				Image_btn_15.SetActive(true);
				Image_btn_20.SetActive(false);
			}
			else
			{
				TextureUtil.SetImageWithPng(BtnSdBG, "btn18_touch", GameUIPath.Button);
				Image_btn_08.SetActive(false);
				Image_btn_10.SetActive(false);
				Image_btn_15.SetActive(false);
				Image_btn_20.SetActive(true);
			}
		}

		/// <summary>
		/// For the countdown battle types, skipping waits for pvpCanJump; before then, an alert
		/// shows the remaining seconds cast to int, so 2.7 shows as 2. Other battle types exit at
		/// once.
		/// </summary>
		private void exitBattleAtSoonHandler(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			if (BattleManager.Instance.BattleType == EBattleType.PVP ||
				BattleManager.Instance.BattleType == EBattleType.SSAttackReport||
				BattleManager.Instance.BattleType == EBattleType.WorldBoss)
			{
				if(this.pvpCanJump)
				{
					this.exitBattle();
				}
				else
				{
					AlertPup.Instance().AlertOfTextID("Tips_quickly_pass", new object[] { (int)this._waitTime });
				}
			}
			else
			{
				this.exitBattle();
			}
		}

		private void PoseSkipUnlockHandler(GameObject go)
		{
			AlertPup.Instance().AlertOfTextID("skip_uni_unlock");
		}
		private void PoseSkipHandler(GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
		}

		/// <summary>
		/// Shared exit path for skip and the pause dialog's exit. It removes the guild
		/// subscriptions first so they cannot open dialogs during teardown, then branches on battle
		/// type.
		/// </summary>
		private void exitBattle()
		{
			EventBus.Instance.Remove(GuildTypeConst.GUILD_BOSS_KILLED, OnGuildBossKilledNotify);
			EventBus.Instance.Remove(GuildTypeConst.GUILD_EXIT_NOTIFY, OnGuildExitNotify);
			TouchEffectController.Instance.ShowTouchEffect();
			BattleManager.Instance.battleView.ClearUI();
			if (BattleManager.Instance.BattleType == EBattleType.PVE)
			{
				// Trial battles stop locally and then request fresh trial data from TrialManager.
				if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.TrialBattle)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					TrialManager.Instance.GetTrialMianData();
				}
                else if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.GuildBoss)
                {
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();

					// For guild boss fights, the finish controller calls back with the damage
					// dealt. The left side wins when the damage reaches the remaining HP. For
					// example, with LeftHP 500 and hurtHp 600, indices 0–5 play "victory" and
					// indices 6–11 play "lose".
					GuildBossFinishController fighFinishHandler = new GuildBossFinishController((hurtHp) =>
					{
						string left = GuildManager.Instance.GuildBossBattleData.LeftHP - hurtHp <= 0 ? "victory" : "lose";
						string right = GuildManager.Instance.GuildBossBattleData.LeftHP - hurtHp > 0 ? "victory" : "lose";
						for (int i = 0; i < 6; i++)
						{
							BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
							if (role != null)
							{
								role.PlayAnim(left);
							}
						}

						for (int i = 6; i < 12; i++)
						{
							BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
							if (role != null)
							{
								role.PlayAnim(right);
							}
						}
					}
					);
				}

				else
				{
					// Other PVE battles send an escape request to the server. The scale is
					// restored, drops are cleared and the view goes back only in the reply
					// callback, so the scene stays until the server answers.
					reqEscapeMiss reqEscapeMiss = new reqEscapeMiss();
					DOAService.Instance.CallRemote<reqEscapeMiss>(Command.REQ_ESCAPE_MISS, reqEscapeMiss, Command.RET_ESCAPE_MISS, delegate (byte[] msg)
					{
						BattleManager.Instance.SetBattleScaleReturn();
						CampaignDataManager.Instance.ClearDropAward();
						BattleManager.Instance.battleView.Back();
					});
				}
			}
			else if (BattleManager.Instance.BattleType == EBattleType.PVP)
			{
				BattleManager.Instance.SetBattleScaleReturn();
				BattleManager.Instance.battleProcessController.BreakOffProcess();
				string roleAct;
				// A PVP win opens the arena winner panel. A loss opens the lose panel with the
				// enemy's current and total HP and the current round. Only slots 0–5 animate.
				if (PvpManager.Instance.IsWin())
				{
					roleAct = "victory";
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaBattleWinner);
				}
				else
				{
					roleAct = "lose";
					BattleResultLoseModel m = new BattleResultLoseModel();
					m.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
					m.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
					m.Round = BattleManager.Instance.battleProcessController.CurBand;
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, m);
				}
				
				for (int i = 0; i < 6; i++)
				{
					BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
					if (role != null)
					{
						role.PlayAnim(roleAct);
					}
				}
			}
			else
			{
				int start;
				int end;
				if (BattleManager.Instance.BattleType == EBattleType.GuildBattle)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					BattleRole winner = null;
					start = 0;
					end = 0;
					// Slots 0–5 are the left side and 6–11 the right. The winner is the first
					// non-null role on the side that PvpManager reports as winning.
					if (PvpManager.Instance.GuildWinnerLeft())
					{
						start = 0;
						end = 6;
					}
					else
					{
						start = 6;
						end = 12;
					}
					for (int i = start; i < end; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							winner = role;
							break;
						}
					}
					// Every living role stops receiving SuperFunction events, and all of them
					// except the winner are hidden, leaving the winner alone for the victory shot.
					for (int i = 0; i < 12; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null && role.DataRole.IsDead == false)
						{
							SuperFunction.Instance.RemoveEventListener(role.gameObject);
							if (winner!=role)
							{
								role.gameObject.SetActive(false);
							}
						}
					}
					winner.DestroyBuffEffect();
					winner.PlayAnim("victory");
					// Each animation event listener removes itself on first use, so "victory_pose"
					// stops the animation once and "victory_slow" slows it once.
					SuperFunction.Instance.AddEventListener(winner.gameObject, "victory_pose", (se) =>
					{
						SuperFunction.Instance.RemoveEventListener(winner.gameObject, "victory_pose");
						winner.AnimStop();

					});
					SuperFunction.Instance.AddEventListener(winner.gameObject, "victory_slow", (se) =>
					{
						SuperFunction.Instance.RemoveEventListener(winner.gameObject, "victory_slow");
						winner.AnimSlow();
					});
					BattleManager.Instance.battleScene.ShowRoleLight();
					// The first camera callback narrows the field of view to 35 and hides the UI.
					// The second opens the guild battle finish view with the reported names, or
					// the main panel if the player has no guild.
					CameraTool.CommonFinishHeroCamera(winner.transform, winner.DataRole.ModelObj.victory_camera,
														() => 
                                                        {
                                                            CameraTool.SetCameraFieldOfView(Camera.main, 35);
                                                            DOALayerManager.Instance.HideUI();
                                                        },
														() => 
                                                        {
                                                            GuildBattleFinishModel model = new GuildBattleFinishModel();
															model.VictoryName = GuildManager.Instance.ReportVictoryName;
															model.LostName = GuildManager.Instance.ReportLoserName;

                                                            if (GuildManager.Instance.HasGuild)
                                                            {
                                                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleFinishView, model);
                                                            }
                                                            else
                                                            {
                                                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
                                                            }
                                                        }
													   );
				}
				else if (BattleManager.Instance.BattleType == EBattleType.Treasure)
				{
                    BattleManager.Instance.SetBattleScaleReturn();	
                    BattleManager.Instance.battleProcessController.BreakOffProcess();
					string roleAct = "victory";
					if (GuildManager.Instance.IsWin == false)
					{
						roleAct = "lose";
					}
					else
					{
						roleAct = "victory";
					}

					// Treasure battles hand the end to GuildManager.EndTreasureBattle, and slots
					// 0–5 play the animation matching GuildManager.IsWin.
					GuildManager.Instance.EndTreasureBattle();
					for (int i = 0; i < 6; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							role.PlayAnim(roleAct);
						}
					}
				}
				else if (BattleManager.Instance.BattleType == EBattleType.Ladder)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					string roleAct;
					// Ladder results come from LadderFightManager rather than PvpManager, and no
					// result panel is opened here.
					if (LadderFightManager.Instance.IsWin())
					{
						roleAct = "victory";
					}
					else
					{
						roleAct = "lose";
					}
					for (int i = 0; i < 6; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							role.PlayAnim(roleAct);
						}
					}
				}
				else if (BattleManager.Instance.BattleType == EBattleType.FriendFight)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					string roleAct = "victory";
					if (PvpManager.Instance.IsWin())
					{
						roleAct = "victory";
					}
					else
					{
						roleAct = "lose";
					}
					for (int i = 0; i < 6; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							role.PlayAnim(roleAct);
						}
					}
					// After FriendFight roles animate, the friend fight result view opens.
					DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendFightResultView);
				}
				else if (BattleManager.Instance.BattleType == EBattleType.SSAttackReport)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					DOALayerManager.Instance.HideUI();
					SSTaskBattleData data = StarStoneTaskManager.Instance.BattleData;
					// The player won when the recorded winner id equals their own charid.
					var isWin = data.SSTaskBattleWinId == UserManager.Instance.UserInfo.charid;
					var roleAct = !isWin ? "lose" : "victory";
					// Report battles show the guild battle finish view with victor and loser names
					// filled in from the win check. Other star stone battles show the win view or
					// the lose panel with HP and round.
					if(data.BattleType == ESSTaskBattleType.Report)
					{
						GuildBattleFinishModel model = new GuildBattleFinishModel();
						model.VictoryName = isWin ? UserManager.Instance.UserInfo.charname : data.SSTaskBattleEnemyName;
						model.LostName = isWin ? data.SSTaskBattleEnemyName : UserManager.Instance.UserInfo.charname;
						DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleFinishView, model);
					}
					else
					{
						if (isWin)
						{
							DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSBattleFinishView);
						}
						else
						{
							BattleResultLoseModel m = new BattleResultLoseModel();
							m.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
							m.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
							m.Round = BattleManager.Instance.battleProcessController.CurBand;
							DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, m);
						}
					}
					for (int i = 0; i < 6; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							role.PlayAnim(roleAct);
						}
					}
				}
				else if (BattleManager.Instance.BattleType == EBattleType.WorldBoss)
				{
					BattleManager.Instance.SetBattleScaleReturn();
					BattleManager.Instance.battleProcessController.BreakOffProcess();
					string roleAct;
					if (PvpManager.Instance.IsWin())
					{
						roleAct = "victory";
					}
					else
					{
						roleAct = "lose";
					}

					// World boss battles hand off to WorldBossTools for the settlement view, then
					// animate slots 0–5 by PvpManager's result.
					WorldBossTools.ShowSettlementView();

					for (int i = 0; i < 6; i++)
					{
						BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
						if (role != null)
						{
							role.PlayAnim(roleAct);
						}
					}
				}
			}
		}
	}
}
