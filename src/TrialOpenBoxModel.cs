/*
 * Pairs a RetCliBox message and a buy index with a close callback.
 */
using System;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;

public class TrialOpenBoxModel : PanelModelBase
{
    public Action closeAction;
    public RetCliBox awardInfo;
    public int buyIndex;
}
