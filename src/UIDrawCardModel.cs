/*
 * Panel model carrying an int type and the server draw info.
 */
using jalvonia.game.common.ui.model;
using MsgPb;

public class UIDrawCardModel : PanelModelBase
{
    public int type;
    public RetChKaInfo retChKaInfo;
}
