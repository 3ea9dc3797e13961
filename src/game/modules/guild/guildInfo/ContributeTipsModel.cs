/*
 * Input for ContributeTips: the currency type and amount to show, plus the action confirm invokes.
 */
namespace game.modules.guild.guildInfo
{
    using jalvonia.game.common.ui.model;
    using game.common;
    using System;

    public class ContributeTipsModel : PanelModelBase
    {
        public Action ConfirmClicked;

        public CurrencyType type { get; set; }

        public int num { get; set; }
    }
}
