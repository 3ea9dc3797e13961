/*
 * Ends a friendly fight: after the shared stop handling, it opens the friend-fight result panel
 * with no model.
 */
using UnityEngine;
using DG.Tweening;
using game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules.guild.guildbattle;
using game.modules.guild;
using game.data;
using game.common.effect;
using game.common.data;
using jalvonia.game.common.ui.model;

namespace game.modules.battle
{
    public class BattleFriendFightProcessController : BattleAutoFightProgressController
    {
        public BattleFriendFightProcessController()
            : base()
        {

        }

        /// <summary>
        /// Both branches open the same panel with the same arguments, whatever AttackStop and the
        /// move controller report.
        /// </summary>
        protected override void ProcessStop()
        {
            base.ProcessStop();
            if (AttackStop == 1 && BattleManager.Instance.battleMaveController.IsMaveEnd())
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendFightResultView, null , false);
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendFightResultView, null, false);
            }
        }

    }
}
