/*
 * Shows the defeat panel after a battle and fills it from a BattleResultLoseModel. Open resets the
 * health bar to 100%, and after a one-second delay ShowBar tweens it down to CurNum over TotalNum.
 * EndAnim then enables the panel-wide click listener and the continue text. Function unlock checks
 * decide which improvement shortcuts appear, and each shortcut opens its panel after
 * RestoreTrialPanel runs. Clicking the panel after the animation closes the alert and returns to
 * the screen for the battle type. Both tweens are tagged Battle_tag.
 */
using System;
using Assets.Scripts.lib;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.modules.arena;
using game.modules.bag;
using game.modules.equip;
using game.modules.guild;
using game.modules.hero;
using game.modules.TeamCustoms;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;
using game.modules.operateactivity;
using game.modules.operateactivity.oabeachestival;

namespace game.modules.battle
{
    public class BattleResultLoseView : ViewBase
	{
		BattleResultLoseModel _model;

		#region right

		[UIChild("Panel_blood")]
		private Slider         _slider;

		[UIChild("Image_js")]
		private GameObject     _heroImportBtn;

		[UIChild("Image_sl")]
		private GameObject     _equipImportBtn;

		[UIChild("Image_zd")]
		private GameObject     _teamImportBtn;

		[UIChild("Text_round")]
		private Text           _curTurnText;

		[UIChild("Text_blood_num")]
		private Text           _lastHpText;

		[UIChild("Text_continue")]
		private GameObject     _continueText;

		#endregion

		UIEventListener listener;


		//提升道具
		[UIChild("Panel_tszl")]
		private GameObject _importRoot;//整个根节点

		[UIChild("ImportItem_1")]
		private GameObject _heroImport;

		[UIChild("ImportItem_2")]
		private GameObject _equipImport;

		[UIChild("ImportItem_3")]
		private GameObject _teamImport;

		[UIChild("ImportItem_4")]
		private GameObject _drawCardImport;

		[UIChild("popup")]
		private GameObject _heroPopupObj;

		[UIChild("ImportItem_4_popup")]
		private GameObject _drawCardObj;

		CommonObj _commonObj;

		void Awake()
		{
			this.InitAllChildren();

			// A click on the panel root is the close action; Open disables this listener until
			// EndAnim turns it back on.
			listener = UIEventListener.Get(this.gameObject);
			listener.onClick = ClosePanel;

            UIEventListener.Get(_heroImportBtn).onClick   = OnHeroImportBtnClick;
            UIEventListener.Get(_equipImportBtn).onClick  = OnEquipImportBtnClick;
            UIEventListener.Get(_teamImportBtn).onClick   = OnTeamImportBtnClick;
			UIEventListener.Get(_drawCardImport).onClick = OnDarwCardBtnClick;

			// Loaded once here; Open compares the current level ID with its defeated_guide value.
			_commonObj = StaticData.GetData<CommonObj>(1);

		}

		public override void Open(PanelModelBase model)
		{
			base.Open(model);

			_model = model as BattleResultLoseModel;

			// view
			listener.enabled = false;

			_continueText.SetActive(false);

			// The bar starts from full on every Open, because ShowBar always tweens from 1 down to
			// the real ratio.
			_lastHpText.text = $"{100}%";
			_slider.value = 1;

			_curTurnText.text = $"{TextCsv.Load("UI_Levellose_countround", _model.Round)}";

			int tag = SuperTween.Instance.DelayCall(1, ShowBar);
			SuperTween.Instance.SetTag(tag, "Battle_tag");

			int importGo = 0;
			string msg = string.Empty;

			//英雄页面突破开启，
			var isHeroOpen = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTheGradeBreakThrough,out msg);
			_heroImport.SetActive(isHeroOpen);
			importGo++;

			//装备开启
			var isEquipOpen = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEquipCultivate, out msg);
            _equipImport.SetActive(isEquipOpen);
			importGo++;
			

			var isTeamOpen = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeamPotency, out msg);
			_teamImport.SetActive(isTeamOpen);
			importGo++;


			//英雄募集开启
			var isDrawOpen = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTravel, out msg);
            //为指引战斗加的表现
			if (isDrawOpen)
			{

				// When the current level's ID equals defeated_guide, the draw-card popup replaces
				// the hero popup; any other level keeps the hero popup.
				if (BattleManager.Instance.battlePanelModel.levelObj.ID == _commonObj.defeated_guide)
				{
					_drawCardObj.SetActive(true);
					_heroPopupObj.SetActive(false);
				}
				else
				{
					_drawCardObj.SetActive(false);
					_heroPopupObj.SetActive(true);
				}

                _drawCardImport.SetActive(true);
                importGo++;
			}
			else
			{
				// While recruitment is still locked, the draw entry is hidden and the hero popup
				// is shown instead.
				_drawCardImport.SetActive(false);
				_heroPopupObj.SetActive(true);
			}

			if (importGo <= 0)
			{
				_importRoot.SetActive(false);
			}
			else
			{
				_importRoot.SetActive(true);
			}

			Guide.Start(3);
		}

		public override void Close()
		{
			base.Close();

			// If the guide is at step 20101 or 20102 when this panel closes, its object is hidden.
			if (Guide.isStart)
			{
				var index = Guide.Instance.nowIndex;
				if (index == 20101 ||
				    index == 20102)
				{
					Guide.Instance.gameObject.SetActive(false);
				}
			}
		}

		/// <summary>
		/// 来自战斗结算模块
		/// </summary>
		void ShowBar()
		{
			// A float ratio: CurNum 30 of TotalNum 120 gives 0.25, so the bar falls from 1 to 0.25
			// over 0.7 seconds. A TotalNum of 0 yields infinity or NaN rather than an exception.
			float percent = (float)_model.CurNum / (float)_model.TotalNum;

			int tag =
				SuperTween.Instance.To(1, percent, 0.7f, ToCall,
					EndAnim);
			SuperTween.Instance.SetTag(tag, "Battle_tag");
		}

		void ToCall(float value)
		{
			_slider.value = value;

			// Rounded up, so a value of 0.251 shows 26%, and any health above zero shows at least
			// 1%.
			_lastHpText.text = $"{Math.Ceiling(value * 100)}%";
		}

		/// <summary>
		/// 动画结束状态
		/// </summary>
		void EndAnim()
		{
			listener.enabled = true;
			_continueText.SetActive(true);
		}



		void OnHeroImportBtnClick(GameObject go)
		{
			Action act = delegate
			{

				var model = new HeroViewModel();
				// The hero panel opens on the first entry of HeroCommon.TagboardName.
				model.tagName = HeroCommon.TagboardName[0];

				DOAUIPanelManager.Instance.OpenPanel(
					ModuleVoAssemble.Hero, model);
				
			};

			var result = RestoreTrialPanel(act);
			if (!result)
			{
				act();
			}

		}


		void OnEquipImportBtnClick(GameObject go)
		{
			Action act = delegate
			{

				var model = new UIEquipModel();
				model.EquipType = game.modules.equip.EEquipType.Weapon;
				
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.equipView, model);

			};

			var result = RestoreTrialPanel(act);
			if (!result)
			{
				act();
			}
		}

		void OnTeamImportBtnClick(GameObject go)
		{
			Action act = delegate
			{
				DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.teamFlairView);

			};

			var result = RestoreTrialPanel(act);
			if (!result)
			{
				act();
			}

		}

		void OnDarwCardBtnClick(GameObject go)
		{
			Action act = delegate
			{
				WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard, false);
			};

			var result = RestoreTrialPanel(act);
			if (!result)
			{
				act();
			}
		}

		bool RestoreTrialPanel(Action act)
		{
			// Only a sequence battle whose panel model is a trial battle sets
			// UITrialMainView._needLoad; both paths return false, so every caller then runs its
			// own action.
			if (BattleManager.Instance.BattleType == EBattleType.Sequence &&
			    BattleManager.Instance.battlePanelModel.BattleType == BattleType.TrialBattle)
			{
				UITrialMainView._needLoad = true;
				return false;
			}

			return false;
		}

		void ClosePanel(GameObject go)
		{
			// The alert closes first, then the branches below open the follow-up screen for the
			// battle type.
			DOAUIPanelManager.Instance.CloseAlert(
				ModuleVoAssemble.BattleResultLose);

            if (BattleManager.Instance.BattleType == EBattleType.Sequence)
            {
                // Inside a sequence battle, the panel model's own BattleType picks the
                // destination; PVE and any unlisted type call Back.
                if (BattleManager.Instance.battlePanelModel.BattleType ==
                    BattleType.Pve)
                {
                    Back();
                }
                else if (BattleManager.Instance.battlePanelModel.BattleType ==
                         BattleType.TrialBattle)
                {
                    // Trial battles pass a new FinishModel to TrialManager.GetTrialMianData
                    // instead of going back.
                    FinishModel model = new FinishModel();
                    TrialManager.Instance.GetTrialMianData(model);
                }
                else if (BattleManager.Instance.battlePanelModel.BattleType ==
                         BattleType.TeamCustoms)
                {
                    TeamCustomsManager.Instance.StartTeamCustoms();
                }
                else if (BattleManager.Instance.battlePanelModel.BattleType ==
                    BattleType.BeachFestival)
                {
                    BeachFestivalManager.Instance.OpenBeachView();
                }
                else
                {
                    Back();
                }

            }
            else if (BattleManager.Instance.BattleType == EBattleType.PVP)
            {
                ArenaDataManager.Instance.OpenArenaMainView();
            }
            else if (BattleManager.Instance.BattleType == EBattleType.Treasure)
            {
                GuildManager.Instance.EndTreasureBattle();
            }
            else if (BattleManager.Instance.BattleType == EBattleType.GuildBattle)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleView);
            }
            else if (BattleManager.Instance.BattleType == EBattleType.SSAttackReport)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneTaskMainView);

            }
            else if (BattleManager.Instance.BattleType == EBattleType.WorldBoss)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossView);

            }
		}
	}


}
