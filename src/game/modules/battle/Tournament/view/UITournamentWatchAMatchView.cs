/*
 * A tournament match-watching panel whose only behaviour is calling InitAllChildren in Awake.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.battle.tournament.view
{
    public class UITournamentWatchAMatchView : ViewBase
    {
        #region 生命周期函数
        void Awake()
        {
            this.InitAllChildren();

        }
        #endregion
    }
}
