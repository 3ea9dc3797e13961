/*
 * Gives a panel a current star count and a close callback.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

public class TrialBuyBuffModel : PanelModelBase
{
    public int curStarNum;
    public Action closeAction;
}
