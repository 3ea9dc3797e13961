/*
 * Carries the fashion, the used card item (null after a purchase), the count and a close action to
 * the show panel.
 */
using System;
using jalvonia.game.common.ui.model;

namespace game.modules.fashion
{
    public class FashionShowModel : PanelModelBase
    {
        public ItemObj UsedItem { get; set; }
        public FashionData FashionData { get; set; }
        public int Num { get; set; }
        public Action CloseCallback;
    }
}
