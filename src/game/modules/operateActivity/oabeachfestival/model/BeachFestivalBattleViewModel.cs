/*
 * Panel model that carries a coin count and a cycle count.
 */
using jalvonia.game.common.ui.model;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalBattleViewModel : PanelModelBase
    {
        public int CoinNum;
        public int CycleNum;
    }
}
