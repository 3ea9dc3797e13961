/*
 * Plays a guild battle through the shared auto-fight flow with empty before-stop and after-stop
 * hooks, and ends it with a victory scene. The winning role poses under the finish camera. Then
 * the finish panel opens with the winner and loser names from GuildManager, or the main view opens
 * for a player without a guild.
 */
using game.common.effect;
using game.common;
using game.common.data;
using jalvonia.game.common.ui;
using UnityEngine;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using game.modules.guild.guildbattle;
using game.modules.guild;
using game.data;
using jalvonia.game.common.ui.model;
using AssemblyCSharp;
using jalvonia.game.modules.battle.pvp;
namespace game.modules.battle
{
    public class BattleGuildBattleProcessController : BattleAutoFightProgressController
    {
        public BattleGuildBattleProcessController()
        {

        }

        /// <summary>
        /// Left empty, so nothing runs before an attack stop is handled.
        /// </summary>
        public override void BeforeAttackStop()
        {

        }

        public override void AfterAttackStop()
        {

        }

        /// <summary>
        /// Shows the victory pose of the first living role on the winning side (slots 0-5 when
        /// the left side won, otherwise 6-11). All other living roles are hidden and lose their
        /// listeners.
        /// </summary>
        protected override void ProcessStop()
        {
            base.ProcessStop();

            BattleRole win_role = null;
            int start_index = 0;
            int end_index = 0;
            // Slots 0 to 5 belong to the left side and slots 6 to 11 to the right.
            if (PvpManager.Instance.GuildWinnerLeft())
            {
                start_index = 0;
                end_index = 6;
            }
            else
            {
                start_index = 6;
                end_index = 12;
            }
            // Takes the first living role in slot order; e.g. if slots 0 and 1 are dead, slot 2 is
            // chosen.
            for (int i = start_index; i < end_index; i++)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                if (role != null && !role.DataRole.IsDead)
                {
                    win_role = role;
                    break;
                }
            }

            // The winner's listeners are removed here too, and this happens before its victory
            // listeners are added below.
            for (int i = 0; i < 12; i++)
            {
                BattleRole role = BattleManager.Instance.battleRoleController.GetRoleByIndex(i);
                if (role != null && !role.DataRole.IsDead)
                {
                    SuperFunction.Instance.RemoveEventListener(role.gameObject);
                    if(win_role != role)
                    {
                        role.gameObject.SetActive(false);
                    }
                }
            }
            win_role.DestroyBuffEffect();
            win_role.PlayAnim("victory");

            // victory_pose stops the animation and victory_slow slows it; each listener removes
            // itself, so it runs once.
            SuperFunction.Instance.AddEventListener(win_role.gameObject, "victory_pose", delegate (SuperEvent se) {
                SuperFunction.Instance.RemoveEventListener(win_role.gameObject, "victory_pose");
                win_role.AnimStop();
            });
            SuperFunction.Instance.AddEventListener(win_role.gameObject, "victory_slow", delegate (SuperEvent se) {
                SuperFunction.Instance.RemoveEventListener(win_role.gameObject, "victory_slow");
                win_role.AnimSlow();
            });

            BattleManager.Instance.battleScene.ShowRoleLight();
            // The first callback sets the main camera's field of view to 35 and calls
            // HideUI(false). The second builds the finish model and opens the guild battle finish
            // panel, or GameMain when the player has no guild.
            CameraTool.CommonFinishHeroCamera(win_role.transform, win_role.DataRole.ModelObj.victory_camera, delegate () {
                CameraTool.SetCameraFieldOfView(Camera.main, 35f);
                DOALayerManager.Instance.HideUI(false);
                }, delegate {
                    GuildBattleFinishModel pvpFinishModel = new GuildBattleFinishModel();
                    pvpFinishModel.VictoryName = GuildManager.Instance.ReportVictoryName;
                    pvpFinishModel.LostName = GuildManager.Instance.ReportLoserName;
                    if (GuildManager.Instance.HasGuild)
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleFinishView, pvpFinishModel, false);
                    }
                    else
                    {
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null, false);
                    }                 
                }, null);
        }

    }
}
