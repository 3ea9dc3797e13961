/*
 * Carries a SelectHeroType, an AttributeType and a slot, plus a buy callback that takes an int and
 * an Action.
 */
using System;
using jalvonia.game.common.ui.model;
using game.common;
using MsgPb;
using UnityEngine;

public class OpenSelectModel : PanelModelBase
{
    public SelectHeroType selectHeroType;
    public AttributeType addBuffType;
    public int slot;

    public Action<int, Action> buyAction;
    public Action CloseAction;
}
