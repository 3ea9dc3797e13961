/*
 * Adds three sub-views to the base battle view: info, controller buttons and statistics. AwakeUi
 * creates them after the base layer. ClearUI and Destroy handle the base first and then the three
 * in that order, and Open hands the model to them before the base opens. HP totals and current HP
 * are read from fields on the info sub-view. Guide, auto and speed calls go to the
 * controller-button sub-view. The statistics sub-view is only opened, cleared and destroyed here.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.battle
{
	public class BattleNormalView : BattleViewBase
	{
		BattleInfoSubView _infoSubView;
		BattleControllerBtnSubView _controllerBtnSubView;
		BattleStatisticsSubView _statisticsSubView;
        protected override void AwakeUi()
        {
            base.AwakeUi();
            _infoSubView = gameObject.AddComponent<BattleInfoSubView>();
            _controllerBtnSubView = gameObject.AddComponent<BattleControllerBtnSubView>();
            _statisticsSubView = gameObject.AddComponent<BattleStatisticsSubView>();
        }

        public override void ClearUI()
        {
            base.ClearUI();
            _infoSubView.ClearUI();
            _controllerBtnSubView.ClearUI();
            _statisticsSubView.ClearUI();
        }
        
        public override void Destroy()
        {
            base.Destroy();
            _infoSubView.Destroy();
            _controllerBtnSubView.Destroy();
            _statisticsSubView.Destroy();
        }

        public override void Open(PanelModelBase model)
		{
			_infoSubView.Open(model);
			_controllerBtnSubView.Open(model);
			_statisticsSubView.Open(model);
			base.Open(model);
		}

		/// <summary>
		/// These getters read the info sub-view's fields directly, so they return its values at the
		/// moment of the call and need AwakeUi to have run.
		/// </summary>
		public override double User1TotalHp
		{
			get { return _infoSubView._user1TotalHp; }
		}
		public override double User2TotalHp
		{
			get { return _infoSubView._user2TotalHp; }
		}
		public override double CurrentMyHp
		{
			get { return _infoSubView._currentMyHp; }
		}
		public override double CurrentEnemyHp
		{
			get { return _infoSubView._currentEnemyHp; }
		}
		
		public override void SetName()
		{
			_infoSubView.SetName();
		}
		
		public override void SetMyFirstNum(int value)
		{
			_infoSubView.SetMyFirstNum(value);
		}
		
		public override void SetEnemyFirstNum(int value)
		{
			_infoSubView.SetEnemyFirstNum(value);
		}
		
		public override void ShowBossWaning(Action CallBack)
		{
			_infoSubView.ShowBossWaning(CallBack);
		}
		
		public override GameObject GetCamaraPanel()
		{
			return _infoSubView.GetCamaraPanel();
		}
		
		/// <summary>
		/// Auto, guide and game speed calls go to the controller-button sub-view. Every other
		/// forwarding method in this class goes to the info sub-view.
		/// </summary>
		public override void OpenOnlyAuto()
		{
			_controllerBtnSubView.OpenOnlyAuto();
		}
		
		public override GameObject GetGuideEffect()
		{
			return _controllerBtnSubView.GetGuideEffect();
		}
		
		public override void GuideButton(int type)
		{
			_controllerBtnSubView.GuideButton(type);
		}
		
		public override void GuideInit()
		{
			_controllerBtnSubView.GuideInit();
		}
		
		public override void CloseOnlyAuto()
		{
			_controllerBtnSubView.CloseOnlyAuto();
		}
		
		public override void UpdateAutoBtn(bool istemp, bool value)
		{
			_controllerBtnSubView.UpdateAutoBtn(istemp, value);
		}
		
		public override void ChangeGameSpeedInit()
		{
			_controllerBtnSubView.ChangeGameSpeedInit();
		}
		
		public override void RefreshBand(string str)
		{
			_infoSubView.RefreshBand(str);
		}
		
		public override void RefreshTime(int value)
		{
			_infoSubView.RefreshTime(value);
		}
		
		public override void ShowSelectArrow(BattleRole battleRole)
		{
			_infoSubView.ShowSelectArrow(battleRole);
		}
		
		public override void HideSelectArrow()
		{
			_infoSubView.HideSelectArrow();
		}
		
		public override void UpdateMave(int mave, int value)
		{
			_infoSubView.UpdateMave(mave, value);
		}
		
		public override void ShowTotalHp()
		{
			_infoSubView.ShowTotalHp();
		}
		
		public override void ShowInterim(bool value, int mave)
		{
			_infoSubView.ShowInterim(value, mave);
		}
    }
}
