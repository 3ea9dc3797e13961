/*
 * Panel model that describes one award entry by its position, cycle count and box state, together
 * with its list of items.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using MsgPb;
using game.modules;
using game.common.info.data;

namespace game.modules.operateactivity.oabeachfestival.model
{
    public class BeachFestivalAwardModel:PanelModelBase
    {
        public int Index;
        public int CycleNum;
        public int BoxState;
        public List<ItemData> ItemDatas;
    }
}
