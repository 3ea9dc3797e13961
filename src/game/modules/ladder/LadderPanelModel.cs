using System;
using jalvonia.game.common.ui.model;
using MsgPb;

namespace game.modules.ladder
{
    /// <summary>
    /// Model of the ladder pop-ups: the text and OK callback of a warning, or the lineup detail a
    /// lineup panel shows. Both buttons of a warning show unless a caller turns them off.
    /// </summary>
    public class LadderPanelModel : PanelModelBase
    {
        public Action Callback;
        public string content;
        public RetLadderFormatDetail FormatDetail;
        public bool ShowOK = true;
        public bool ShowCancel = true;
    }
}
