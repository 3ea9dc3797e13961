/*
 * Panel data for WidgetSSRefresh: the currency type and amount to display, plus an action run when
 * the player confirms.
 */
using game.common;
using System;

namespace game.modules.starstonetask
{
        public class SSRefreshModel : jalvonia.game.common.ui.model.PanelModelBase
        {
            public CurrencyType CurrencyType{get; set;}
            public int Num{get; set;}
            public Action ComfirmCallback;
        }
    
}
