/*
 * Panel model holding avgId plus StartAction and EndAction callbacks for a battle plot.
 */
using System;
using jalvonia.game.common.ui.model;
namespace game.modules.battle.plot {
    public class BattlePlotModel : PanelModelBase
	{
		public int avgId;
        public Action StartAction;
        public Action EndAction;

    }
}
