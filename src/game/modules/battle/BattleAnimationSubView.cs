/*
 * Plays the battle's opening and closing presentation: an intro overlay with a camera pose
 * animation at the start, a finishing overlay when a fight stops, and then the win or lose poses
 * that hand off to a result controller chosen by battle type. Animation events raised on
 * GameObjects through SuperFunction listeners ("stop", "fight", "ko", "victory_pose", "pose_stop")
 * drive each next step, and handlers remove their own listeners so they run once. After the
 * finishing overlay, ShowProcessStop picks WinRoleCtrl or LoseRoleCtrl, and both end in
 * StopPoseEnd, which calls BattleWin or BattleLose. Shared state lives on BattleManager.Instance,
 * above all battleProcessController.AttackStop: 1 takes the win path, 2 and 3 the lose path, and 3
 * also shows the time-over image.
 */
using UnityEngine;
using Assets.Scripts.lib.superFunction;
using System;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.publicTools;
using game.modules.campaign;
using game.common;
using game.common.manager;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.team;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using game.modules.fashion;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using game.modules.firststart;
using AssemblyCSharp;


namespace game.modules.battle
{
	public class BattleAnimationSubView : BattleSubViewBase
	{	
		public GameObject ImageArtistictextTimeover;
		public GameObject Kaichang;
		public GameObject Ko;
        public GameObject Image_artistictext_wave_01;

		private UIBattleResultWinnerModel winnerModel;

		private int starNum ;

		/// <summary>
		/// Looks up the overlay children by name and hides the three overlays so that each appears
		/// only when a Show method activates it; the wave image is found but left as it is.
		/// </summary>
		private  void Awake()
		{
            Image_artistictext_wave_01 = PublicTools.FindChild(gameObject, "Image_artistictext_wave_01");
			
			Kaichang=PublicTools.FindChild(gameObject, "kaichang");
			Kaichang.SetActive(false);
			Ko=PublicTools.FindChild(gameObject, "ko");
			Ko.SetActive(false);
			ImageArtistictextTimeover = PublicTools.FindChild(gameObject, "Image_artistictext_timeover"); 
			ImageArtistictextTimeover.SetActive(false);

		}
			
		/// <summary>
		/// Hides the three overlays again after the base reset, so a reused view starts with none
		/// of them visible.
		/// </summary>
		public override void ClearUI(){
			base.ClearUI();

			Ko.SetActive(false);
			ImageArtistictextTimeover.SetActive(false);
			Kaichang.SetActive(false);
		}
		//开战
		public void ShowKaiChangToDwa(Action backCall)
		{
			// Both raycasters are switched off while the intro plays so taps cannot reach the
			// scene; only the "stop" handler below switches them back on.
			SuperRaycast.SetIsOpen(false,"BattleView->ShowKaiChang");
			SuperGraphicRaycast.SetIsOpen(false,"BattleView->ShowKaiChang");
			
			// The handler removes both its own listener and the "fight" one before anything else,
			// so a later call to this method starts with no handlers left over from this one.
			SuperFunction.Instance.AddEventListener (Kaichang, "stop", delegate {
				SuperFunction.Instance.RemoveEventListener(Kaichang,"stop");
				SuperFunction.Instance.RemoveEventListener(Kaichang,"fight");
				SuperGraphicRaycast.SetIsOpen(true, "BattleView->OpenStop");
				SuperRaycast.SetIsOpen(true, "BattleView->OpenStop");
				Kaichang.SetActive (false);
				if(backCall!=null)
					backCall();
			});
			
			SuperFunction.Instance.AddEventListener (Kaichang, "fight", (SuperEvent se) => {
				SoundPlay.Instance.PlayEffectByID(18);
			});
			// The listeners are added before the overlay is activated, so they are in place when
			// it starts raising events; effect 17 plays as it appears and effect 18 at its "fight"
			// event.
			Kaichang.SetActive (true);
			SoundPlay.Instance.PlayEffectByID(17);                                    		
		}
		
		/// <summary>
		/// Unlike ShowKaiChangToDwa, this does not touch the raycasters, and the overlay is hidden
		/// and backCall is run by the camera animation's completion callback, not by the overlay's
		/// "stop" event.
		/// </summary>
		public  void ShowKaiChang(int type,Action backCall)
		{

			// type 1, 2 and 3 select the matching wave sprite; any other value leaves whatever
			// sprite the image already shows.
			if(type == 1){
				TextureUtil.SetImageWithPng(Image_artistictext_wave_01,"ui_artistictext_wave_01",GameUIPath.LoadBg);
			}
			if(type == 2){
				TextureUtil.SetImageWithPng(Image_artistictext_wave_01,"ui_artistictext_wave_02",GameUIPath.LoadBg);
			}else if(type == 3){
				TextureUtil.SetImageWithPng(Image_artistictext_wave_01,"ui_artistictext_wave_03",GameUIPath.LoadBg);
			}

			// On "stop", OpenStop removes every listener on Kaichang, the "fight" one included.
			SuperFunction.Instance.AddEventListener (Kaichang, "stop", delegate {
				OpenStop();
			});
			
			SuperFunction.Instance.AddEventListener (Kaichang, "fight", (SuperEvent se) => {
				SoundPlay.Instance.PlayEffectByID(18);
			});
			Kaichang.SetActive (true);
			SoundPlay.Instance.PlayEffectByID(17);

			// Passed to the camera pose animation: it restores the scene camera, hides the overlay
			// and then runs backCall, in that order.
			Action callback = ()=> {
				BattleManager.Instance.battleScene.SetBattleSceneCamera();
				Kaichang.SetActive (false);
				if(backCall!=null)
					backCall();
			};

			// Demonstration mode takes priority over the battle type; otherwise Ladder battles get
			// their own start clip and every other type gets the default battle start clip.
			if (DemonstrationBattleManager.Instance.IsDemonstration)
			{
				CameraTool.PlayPoseCameraAnimation(AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/demo_battle_start_camera.anim", null ),callback);
			}
			else
			{
			    if (BattleManager.Instance.BattleType == EBattleType.Ladder)
			    {
                    CameraTool.PlayPoseCameraAnimation(AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/dwa_start_camera.anim", null), callback);
			    }
			    else
			    {
                    CameraTool.PlayPoseCameraAnimation(AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/battle_start_camera.anim", null), callback);
			    }
			}
		}

		/// <summary>
		/// Removes all listeners on Kaichang at once, then plays a random hero entry sound only
		/// when the controller's Mave value is 1.
		/// </summary>
		private void OpenStop()
		{
			SuperFunction.Instance.RemoveEventListener(Kaichang);
			    if(BattleManager.Instance.battleMaveController.Mave == 1)
			    {
			    	SoundPlay.Instance.RandomPlayHeroEntrySound();
			    }       
		}

		//斩杀 动画
		public void ShowAttackStopAnimation()
		{
			// Drops the battle scale power to 0.3 while an overlay plays; removeKoMovie sets it
			// back to 1 when that overlay raises "stop".
			BattleManager.Instance.SetBattleScalePower(0.3f);
			switch (BattleManager.Instance.battleProcessController.AttackStop)
			{
			// AttackStop 1 and 2 both show the Ko overlay, with effect 23 played at its "ko"
			// event.
			case 1:
			case 2:
			    Ko.SetActive (true);
			    SuperFunction.Instance.AddEventListener (Ko, "stop", removeKoMovie);
			    SuperFunction.Instance.AddEventListener (Ko, "ko", (SuperEvent se) => {
				    SoundPlay.Instance.PlayEffectByID(23);
			    });
				break;
			//时间结束
			case 3:
				// The time-over image is shown for AttackStop 3 in every battle type except
				// DailyGold, DailyExp and GuildBoss.
				if(BattleManager.Instance.battlePanelModel.BattleType!= BattleType.DailyGold && 
                    BattleManager.Instance.battlePanelModel.BattleType!= BattleType.DailyExp && 
                    BattleManager.Instance.battlePanelModel.BattleType != BattleType.GuildBoss){
                    
                    ImageArtistictextTimeover.SetActive (true);
				    SuperFunction.Instance.AddEventListener (ImageArtistictextTimeover, "stop", removeKoMovie);
				}
				break;
			}
		}

		//斩杀动画播放完毕
		private void removeKoMovie(SuperEvent e)
		{
			SuperFunction.Instance.RemoveEventListener(e.target);   
			e.target.SetActive (false);
			BattleManager.Instance.
            SetBattleScalePower (1f);
		}

		//结束提示
		public void ShowProcessStop()
		{
			string owerAction = string.Empty;
			string opponentAction = string.Empty;
			switch (BattleManager.Instance.battleProcessController.AttackStop) {
			case 1:
				owerAction = "victory";
				opponentAction = "lose";
				break;
			case 2:
			case 3:
				owerAction = "lose";
				opponentAction = "victory";
				break;
			}

		    EventBus.Instance.RemoveAllEventsByName("GUILD_BOSS_KILLED");
			// DailyGold and DailyExp always go through the win pose. For example, DailyGold with
			// AttackStop 3 plays "victory" here, but StopPoseEnd still calls BattleLose, which
			// opens DialyActivityGoldFinishController with the remaining enemy hp.
			if (BattleManager.Instance.battleProcessController.AttackStop == 1) {
				WinRoleCtrl (owerAction);
			} else {
				//排除日常金币副本
			    if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyGold ||
			        BattleManager.Instance.battlePanelModel.BattleType == BattleType.DailyExp)
			    {
                    WinRoleCtrl ("victory");
			    }
			    else
			    {
                    LoseRoleCtrl(owerAction, opponentAction);
			    }
			}
		}

		/// <summary>
		/// Sets IsInWinCamera, then shows only the last attacking hero in a victory close-up. This
		/// relies on battleProcessController being a BattlePveProcessController, since the as cast
		/// below yields null for any other type.
		/// </summary>
		private void WinRoleCtrl(string owerAction)
		{
			BattleManager.Instance.IsInWinCamera = true;
			var battleRoleList = new System.Collections.Generic.List<BattleRole> ();
			for (int i = 0; i < 6; i++) {
				var role = BattleManager.Instance.battleRoleController.GetRoleByIndex (i);
				if (role != null && !role.DataRole.hasNoHp) {
					battleRoleList.Add (role);
				}
			}
			BattleManager.Instance.battleScene.ShowRoleLight();
			BattleRole showRole = (BattleManager.Instance.battleProcessController as BattlePveProcessController).GetLastAttackBattleRole();
		    showRole.DestroyBuffEffect();

			showRole.PlayAnim (owerAction);

			// The victory sound id is read from the hero table row whose id is the role's
			// DataRole.ID.
			int soundId = StaticData.GetData<HeroObj>(showRole.DataRole.ID).sound_victory_id;
			SoundPlay.Instance.PlayEffectByID(soundId);

			// victory_pose stops the animation and victory_slow slows it; each listener removes
			// itself first, so each fires only once per win.
			SuperFunction.Instance.AddEventListener (showRole.gameObject, "victory_pose", delegate(SuperEvent se) {
				SuperFunction.Instance.RemoveEventListener (showRole.gameObject, "victory_pose");
				showRole.AnimStop ();
			});
			
			SuperFunction.Instance.AddEventListener (showRole.gameObject, "victory_slow", delegate(SuperEvent se) {
				SuperFunction.Instance.RemoveEventListener (showRole.gameObject, "victory_slow");
				showRole.AnimSlow ();
			});
				
			// Every other living own-side role in slots 0 to 5 is moved to (10000, 10000), out of
			// the camera's view, leaving showRole alone on screen.
			for (int i = 0; i < 6; i++) {
				var role = BattleManager.Instance.battleRoleController.GetRoleByIndex (i);
				if (role != null && !role.DataRole.hasNoHp && role != showRole) {
					role.transform.localPosition = new Vector3 (10000, 10000, 0);
				}
			}



				// Frames showRole with the model's victory_camera setting. The first delegate sets
				// the main camera's field of view to 35 and calls HideUI(false); the second runs
				// StopPoseEnd, so on the win path the result hand-off comes from this camera
				// helper.
				CameraTool.CommonFinishHeroCamera (
					showRole.transform,
				    showRole.DataRole.ModelObj.victory_camera,
					delegate {
						CameraTool.SetCameraFieldOfView (Camera.main, 35);
						DOALayerManager.Instance.HideUI (false);
					}, delegate {
						StopPoseEnd ();
					}
				);
		}
		
		/// <summary>
		/// Own-side slots 0 to 5 play owerAction and opponent slots 6 to 11 play oppAction. When a
		/// pose ends, own roles return to "idle" and opponents to "standby", except in GuildBoss
		/// battles, where they keep their final pose.
		/// </summary>
		private void LoseRoleCtrl (string owerAction, string oppAction)
		{
			for (int i = 0; i < 6; i++) {
				var role = BattleManager.Instance.battleRoleController.GetRoleByIndex (i);
				if (role != null && !role.DataRole.hasNoHp) {
					role.PlayAnim (owerAction);
					// role is declared inside the loop body, so each lambda captures its own role
					// rather than the last one.
					SuperFunction.Instance.AddEventListener (role.gameObject, "pose_stop", (SuperEvent se) => {
						SuperFunction.Instance.RemoveEventListener (role.gameObject, "pose_stop");
						//公会Boss 不用设置为站立
						if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.GuildBoss){
							return;
						}
						role.PlayAnim ("idle");
					});
				}
			}
			
			for (int i = 6; i < 12; i++) {
				var role = BattleManager.Instance.battleRoleController.GetRoleByIndex (i);
				if (role != null && !role.DataRole.hasNoHp) {
					role.PlayAnim (oppAction);
					SuperFunction.Instance.AddEventListener (role.gameObject, "pose_stop", (SuperEvent se) => {
						SuperFunction.Instance.RemoveEventListener (role.gameObject, "pose_stop");
						//公会Boss 不用设置为站立
						if (BattleManager.Instance.battlePanelModel.BattleType == BattleType.GuildBoss){
							return;
						}
						role.PlayAnim ("standby");
					});
				}
			}
			
			// Unlike the win path, the result hand-off does not wait for any pose or camera; it
			// runs right after the poses start.
			StopPoseEnd ();
		}
		
		/// <summary>
		/// Removes the time-over "stop" listener in case that overlay never finished, clears
		/// pending drop awards, and then dispatches on AttackStop: 1 wins, 2 and 3 lose, and other
		/// values do nothing.
		/// </summary>
		private void StopPoseEnd ()
		{

			SuperFunction.Instance.RemoveEventListener (ImageArtistictextTimeover, "stop", removeKoMovie);
			CampaignDataManager.Instance.ClearDropAward();
			switch (BattleManager.Instance.battleProcessController.AttackStop) {
			case 1:
				BattleWin ();
				break;
			case 2:
			case 3:
				BattleLose ();
				break;
			}
		}
		
		/// <summary>
		/// Hands off by constructing the battle type's result controller or opening the lose panel;
		/// battle types not listed here get no result step.
		/// </summary>
		private void BattleLose()
		{
			switch (BattleManager.Instance.battlePanelModel.BattleType) {
			case BattleType.Pvt:
				// In tournament battles, AttackStop 2 is reported as a loss and AttackStop 3 as an
				// escape.
				if (BattleManager.Instance.battleProcessController.AttackStop == 2)
					global::game.modules.battle.tournament.view.TournamentManager.Instance.SendBattleResult (0, (int)TournamentResult.LOSE);
				else
					global::game.modules.battle.tournament.view.TournamentManager.Instance.SendBattleResult (0, (int)TournamentResult.ESCAPE);
				break;
			case BattleType.DailyGold:
				new DialyActivityGoldFinishController(BattleManager.Instance.battleView.CurrentEnemyHp, BattleManager.Instance.battleView.User2TotalHp);
				break;
			case BattleType.DailyExp:
				new DialyActivityExpFinishController(BattleManager.Instance.battleView.CurrentEnemyHp, BattleManager.Instance.battleView.User2TotalHp);
				break;
			case BattleType.Pve:
				new BattlePveWinController (false);
				break;
			case BattleType.TrialBattle:
				new TrialBattleLoseController (BattleManager.Instance.battleView.CurrentEnemyHp,BattleManager.Instance.battleView.User2TotalHp);
				break;
			case BattleType.VirtualBattle:
			// VirtualBattle and TeamCustoms share the generic lose panel, filled with the
			// remaining enemy hp, the enemy's total hp and the current round from CurBand.
			case BattleType.TeamCustoms:
                BattleResultLoseModel battleModel = new BattleResultLoseModel ();
                battleModel.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
                battleModel.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
                battleModel.Round = BattleManager.Instance.battleProcessController.CurBand;
				DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.BattleResultLose,battleModel);
				break;
			case BattleType.DailyGodnessFight:
				new game.modules.dailyactivity.godness.DailyGodnessLoseController ();
				break;
            case BattleType.GuildBoss:
                new game.modules.guild.guildbosslevel.GuildBossFinishController(BattleManager.Instance.battleView.CurrentEnemyHp);
                break;
            case BattleType.BeachFestival:
                new game.modules.operateactivity.oabeachfestival.beachbattle.BeachBattleLoseController();
                break;
			}
		}

		/// <summary>
		/// DailyGold, DailyExp and GuildBoss use the same finish controllers as on the lose path,
		/// so for these types the outcome is decided there from the enemy hp values.
		/// </summary>
		private void BattleWin()
		{
			switch (BattleManager.Instance.battlePanelModel.BattleType) {
			case BattleType.Pvt:
				global::game.modules.battle.tournament.view.TournamentManager.Instance.SendBattleResult (0, (int)TournamentResult.WIN);
				break;
			case BattleType.Pve:
				new BattlePveWinController (true);
				break;
			case BattleType.TrialBattle:
				new TrialBattleWinController ();
				break;
			case BattleType.TeamCustoms:
				new TeamWinController ();
				break;
			case BattleType.DailyGodnessFight:
				new DailyGodnessWinController();
				break;
			case BattleType.DailyGold:
				new DialyActivityGoldFinishController(BattleManager.Instance.battleView.CurrentEnemyHp, BattleManager.Instance.battleView.User2TotalHp);
				break;
			case BattleType.DailyExp:
				new DialyActivityExpFinishController(BattleManager.Instance.battleView.CurrentEnemyHp, BattleManager.Instance.battleView.User2TotalHp);
				break;
            case BattleType.VirtualBattle:
				new DailyVirtualWinController();
				break;
            case BattleType.GuildBoss:
                new game.modules.guild.guildbosslevel.GuildBossFinishController(BattleManager.Instance.battleView.CurrentEnemyHp);
                break;
            case BattleType.BeachFestival:
                new game.modules.operateactivity.oabeachfestival.beachbattle.BeachFestivalWinController();
                break;
			} 
		}
	}
}
