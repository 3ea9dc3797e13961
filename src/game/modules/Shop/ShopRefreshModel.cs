/*
 * Panel data for the shop refresh prompt: refreshes so far, price rules and callback.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.Shop
{
    public class ShopRefreshModel : PanelModelBase
    {
        public Action refreshCallback;
        public int alreadyRefreshTimes;
        public ShopBasicRuleObj shopBasicRuleObj;
    }
}
