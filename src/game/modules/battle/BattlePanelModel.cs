/*
 * Panel data handed to BattleManager.Init: the battle's BattleType and the level row it is played
 * on.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using game.common;
using game.CsvObj;

namespace game.modules.battle
{
    public class BattlePanelModel : PanelModelBase
    {
        public BattleType BattleType;

        public CustomeLevelObj levelObj;
    }
}
