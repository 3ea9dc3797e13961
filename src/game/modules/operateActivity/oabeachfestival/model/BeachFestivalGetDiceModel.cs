/*
 * Panel model holding a list of AwardUnit entries; the constructor creates the list empty, so
 * callers can add to it without creating it first.
 */
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalGetDiceModel:PanelModelBase
    {
        public List<AwardUnit> AwardList;
        public BeachFestivalGetDiceModel()
        {
            AwardList = new List<AwardUnit>();
        }
    }
}
