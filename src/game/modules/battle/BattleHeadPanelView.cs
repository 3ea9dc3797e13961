/*
 * Combines the animated battle view with a head panel sub-view and a tournament panel sub-view.
 * Unity's Awake and Update drive AwakeUi and UpdateUi. AwakeUi runs the anim and normal layers
 * first, so their sub-views exist before these two are added. The remaining overrides each pass
 * the call to one sub-view, except StartOrStopEmbattle, which tells both.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

namespace game.modules.battle
{
	public class BattleHeadPanelView : BattleAnimView
	{
		BattleHeadPanelSubView _headPanelSubView;
        BattleTournamentPanelSubView _tournamentPanelSubView;

		private void Awake()
		{
            // AwakeUi is virtual, so this one call builds every layer's sub-views through the
            // override chain, base layers first.
            AwakeUi();
        }

        /// <summary>
        /// UpdateUi is inherited from the base chain and runs here once per frame.
        /// </summary>
        private void Update()
        {
            UpdateUi();
        }

		public override void ClearUI()
		{
			// The base layers are cleared first, then the head and tournament sub-views. Both
			// sub-views must already exist from AwakeUi.
			base.ClearUI();
			_headPanelSubView.ClearUI();
			_tournamentPanelSubView.ClearUI();
		}
        
        public override void Destroy()
        {
            // Destroy follows the same order as ClearUI, base layers before the two sub-views
            // added here.
            base.Destroy();
            _headPanelSubView.Destroy();
            _tournamentPanelSubView.Destroy();
        }

        protected override void AwakeUi()
        {
            base.AwakeUi();
            _headPanelSubView = gameObject.AddComponent<BattleHeadPanelSubView>();
            _tournamentPanelSubView = gameObject.AddComponent<BattleTournamentPanelSubView>();
        }

        public override void Open(PanelModelBase model)
        {
            // The opening order runs from the top layer down: head, tournament, then anim, then
            // info, controller and statistics, then the base view. Each sub-view therefore has the
            // model before the layer below it opens.
            _headPanelSubView.Open(model);
            _tournamentPanelSubView.Open(model);
            base.Open(model);
        }

        public override Light GetHeroInfoLight()
		{
			return _headPanelSubView.GetHeroInfoLight();
		}
		
		public override void RefreshHead(int source)
		{
			_headPanelSubView.RefreshHead(source);
		}
		
		public override void RefreshHeadAction()
		{
			_headPanelSubView.RefreshHeadAction();
		}
		
		public override void RefreshProtectHp(int source)
		{
			_headPanelSubView.RefreshProtectHp(source);
		}
		
		public override void ResetClick()
		{
			_headPanelSubView.ResetClick();
		}
		
		public override void HeadMouseTemp(bool value)
		{
			_headPanelSubView.HeadMouseTemp(value);
		}
		
		public override void roleClickHandler(int source)
		{
			_headPanelSubView.roleClickHandler(source);
		}
		
		public override void ComboDown(GameObject go)
		{
			_headPanelSubView.ComboDown(go);
		}
		
		public override void GuideCombo()
		{
			_headPanelSubView.GuideCombo();
		}
		
		public override void HideClickComboPanel(game.modules.battle.ComboType comboType)
		{
			_headPanelSubView.HideClickComboPanel(comboType);
		}
		
		public override void SetComboCefficient(float cefficient)
		{
			_headPanelSubView.SetComboCefficient(cefficient);
		}
		
		public override void SetComboNum(int num)
		{
			_headPanelSubView.SetComboNum(num);
		}
		
		public override void ShowClickComboPanel(Vector2 v2, SkillObj skillObj, int num)
		{
			_headPanelSubView.ShowClickComboPanel(v2, skillObj, num);
		}
		
		public override void BattleStartRefreshHeadList()
		{
			_headPanelSubView.BattleStartRefreshHeadList();
		}
		
		public override void HideHeroHeadList()
		{
			_headPanelSubView.HideHeroHeadList();
		}
		
		public override void InitHead()
		{
			_headPanelSubView.InitHead();
		}
		
		public override void ShowHitNum(int hitNum)
		{
			_headPanelSubView.ShowHitNum(hitNum);
		}
		
		public override void ShowTotalDamage(int damage)
		{
			_headPanelSubView.ShowTotalDamage(damage);
		}
		
		public override void HideTotalDamage()
		{
			_headPanelSubView.HideTotalDamage();
		}
        
        /// <summary>
        /// RefreshData, ShowBattleHint, ShowAttacker, RefreshTournamentHead and ShowTalking go only
        /// to the tournament sub-view. The other forwarding methods go to the head sub-view.
        /// </summary>
        public override void RefreshData()
        {
            _tournamentPanelSubView.RefreshData();
        }

        public override void StartOrStopEmbattle(bool value)
        {
            // The embattle start or stop flag goes to the tournament sub-view first and then to
            // the head sub-view.
            _tournamentPanelSubView.StartOrStopEmbattle(value);
            _headPanelSubView.StartOrStopEmbattle(value);
        }
        
        public override void ShowBattleHint(int type)
        {
            _tournamentPanelSubView.ShowBattleHint(type);
        }
        
        public override void ShowAttacker(bool isOwner)
        {
            _tournamentPanelSubView.ShowAttacker(isOwner);
        }
        
        public override void EmbattleStopToBattle()
        {
            _headPanelSubView.EmbattleStopToBattle();
        }
        
        public override void RefreshHeadToDemonstration()
        {
            _headPanelSubView.RefreshHeadToDemonstration();
        }
        
        public override void RefreshTournamentHead(int index)
        {
            _tournamentPanelSubView.RefreshTournamentHead(index);
        }

        public override void ShowTalking(MsgPb.RetRoomPlayerDialogBcast pd)
        {
            _tournamentPanelSubView.ShowTalking(pd);
        }

    }
}
