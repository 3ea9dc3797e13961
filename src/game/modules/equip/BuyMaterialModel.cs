/*
 * Panel model that holds a diamond spend amount and a close callback for the buy-material view.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.equip
{
    /// <summary>
    /// buyMaterialView 数据模型
    /// </summary>
    public class BuyMaterialModel : PanelModelBase
    {
        public int SpendDiamond {
            get;
            set;
        }
        public Action CloseCallback;
    }
}
