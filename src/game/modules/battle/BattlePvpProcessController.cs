/*
 * Chooses the result panel for an arena PvP battle once the inherited stop processing has run. The
 * two stop hooks are overridden with empty bodies. ProcessStop opens the arena winner panel only
 * when AttackStop is 1 or 2, PvpManager reports a win and battleMaveController.IsMaveEnd() is
 * true. Every other outcome opens the lose panel.
 */
using MsgPb;
using UnityEngine;
using game.common.data;
using game.data;
using game.common.effect;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.common.timer;
using jalvonia.game.modules.battle.pvp;

namespace game.modules.battle
{
    public class BattlePvpProcessController : BattleAutoFightProgressController
    {
        #region 父类方法
        public BattlePvpProcessController()
        {
        }

        /// <summary>
        /// Overridden with an empty body, so no work runs at this point of stopping for this battle
        /// type.
        /// </summary>
        public override void BeforeAttackStop()
        {
        }
        public override void AfterAttackStop()
        {
        }
        #endregion

        #region 处理战斗结论
        protected override void ProcessStop()
        {
            base.ProcessStop();
			// Any AttackStop value other than 1 or 2 skips the win test and always shows the lose
			// panel.
			if(AttackStop == 1 || AttackStop == 2)
			{
				//判断有没有剩余的敌方角色，如果没有那么就表示赢了
                if (PvpManager.Instance.IsWin() && BattleManager.Instance.battleMaveController.IsMaveEnd())
                {
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaBattleWinner, null);
				}
				else
				{
                    // CurNum and TotalNum compare the enemy's remaining HP with User2TotalHp, for
                    // example 300 of 1200, and Round is taken from CurBand.
                    BattleResultLoseModel brlm = new BattleResultLoseModel();
					brlm.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
					brlm.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
					brlm.Round = BattleManager.Instance.battleProcessController.CurBand;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, brlm);
				}
			}
			else
			{
                BattleResultLoseModel brlm = new BattleResultLoseModel();
				brlm.CurNum = BattleManager.Instance.battleView.CurrentEnemyHp;
				brlm.TotalNum = BattleManager.Instance.battleView.User2TotalHp;
				brlm.Round = BattleManager.Instance.battleProcessController.CurBand;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.BattleResultLose, brlm);
			}
        }
        #endregion
    }
}
