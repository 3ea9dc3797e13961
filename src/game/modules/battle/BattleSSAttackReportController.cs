/*
 * Shows the end-of-battle panel for battles tied to the star-stone task module. After the base
 * stop processing, a win needs AttackStop to be 1 or 2, a win from PvpManager and IsMaveEnd()
 * returning true. In the win case the panel depends on StarStoneTaskManager's
 * BattleData.BattleType. Every other outcome opens the lose panel, filled from the battle view's
 * enemy HP and the current CurBand. Both stop hooks are overridden with empty bodies.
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
using game.modules.guild.guildbattle;
using game.modules.starstonetask;

namespace game.modules.battle
{
    public class BattleSSAttackReportController : BattleAutoFightProgressController
    {
        #region 父类方法
        public BattleSSAttackReportController()
        {
        }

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
            if (AttackStop == 1 || AttackStop == 2)
            {
                //判断有没有剩余的敌方角色，如果没有那么就表示赢了
                if (PvpManager.Instance.IsWin() && BattleManager.Instance.battleMaveController.IsMaveEnd())
                {
                    StarStoneTaskManager tasksManager = StarStoneTaskManager.Instance;
                    // Attack and Revenge share one finish view that is opened without a model,
                    // while Report builds winner and loser names for the guild finish view. A
                    // BattleType outside these three cases opens no panel at all.
                    switch (tasksManager.BattleData.BattleType)
                    {
                        case ESSTaskBattleType.Attack:
                        case ESSTaskBattleType.Revenge:
                            {
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSBattleFinishView);
                            }
                            break;
                        case ESSTaskBattleType.Report:
                            {
                                GuildBattleFinishModel model = new GuildBattleFinishModel();

                                // The names come from SSTaskBattleWinId, not from the local win
                                // test above. When it equals the local charid, the local charname
                                // is the victor and the enemy name the loser; otherwise the two
                                // are swapped.
                                bool isWin = tasksManager.BattleData.SSTaskBattleWinId == UserManager.Instance.UserInfo.charid;
                                model.VictoryName = isWin ? UserManager.Instance.UserInfo.charname : tasksManager.BattleData.SSTaskBattleEnemyName;
                                model.LostName = isWin ? tasksManager.BattleData.SSTaskBattleEnemyName : UserManager.Instance.UserInfo.charname;

                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleFinishView, model);
                            }
                            break;
                    }
                }
                else
                {

                    // Any failure of the win test shows the lose panel with the enemy's remaining
                    // HP against User2TotalHp and the round from CurBand.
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
