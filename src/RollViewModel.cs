/*
 * Panel model with one flag passed when a roll view is opened.
 */
using jalvonia.game.common.ui.model;

public class RollViewModel : PanelModelBase
{
    public bool IsGotoChipsExchangeView;
}
