/*
 * Panel data for the shop tips popup, carrying an optional close callback.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.Shop
{
    public class ShopTipsModel : PanelModelBase
    {
        public Action closeCallback;
    }
}
