/*
 * Carries the score-recovery offer (lost score, cost, percentage, recovered amount) and a success
 * callback.
 */
using jalvonia.game.common.ui.model;
using System;

namespace game.modules.battle.tournament.view
{
    public class UITournamentPopUpModel : PanelModelBase
    {
        public long ChgScore;
        public int Cost;
        public float Percentage;
        public int recover;
        /// <summary>
        /// Invoked by UITournamentPopUpView only after a successful recovery reply, after the alert
        /// closes.
        /// </summary>
        public Action CallBack;
    }
}
