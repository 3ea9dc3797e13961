/*
 * Panel model that carries only a dice count.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
using game.common;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalAwardDiceModel:PanelModelBase
    {
        public int DiceNum;
    }
}
