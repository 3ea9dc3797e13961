/*
 * Panel model listing the items shown in the open-items popup, plus a callback the popup runs
 * before it closes.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.ui.model;
using game.common.info.data;

namespace game.modules.firstly
{
    public class FirstlyOpenItemsModel : PanelModelBase
    {
        public List<ItemData> ItemList;

        public Action CallBack;
    }
}
