/*
 * Panel model holding an integer id and a callback that takes an int, both filled in by whoever
 * opens the panel.
 */
using MsgPb;
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.firstly
{
    public class FirstlyCultivateFinishViewModel : PanelModelBase
    {
        public int id;
        public Action<int> callBack;

        public FirstlyCultivateFinishViewModel()
        {
        }
    }
}
