/*
 * Wraps a RetCliMain message as the data for a panel.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;

public class TrialMainModel : PanelModelBase
{
    public RetCliMain mainViewData;
}
