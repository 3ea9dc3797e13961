/*
 * Holds a target number and two bool callbacks, both null until assigned.
 */
using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

public class JumpModel : PanelModelBase
{
    public int jumpToNum;
    public Action<bool> cancelAction = null;
    public Action<bool> confirmAction = null;
}
