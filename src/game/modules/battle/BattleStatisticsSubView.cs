/*
 * A battle sub-view that only binds its UI children on Awake and otherwise keeps the base
 * behaviour.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle
{
    public class BattleStatisticsSubView : BattleSubViewBase
    {
        private void Awake()
        {
            this.InitAllChildren();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
        }
    }
}
