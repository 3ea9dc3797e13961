/*
 * Panel model that holds a retMiss payload and optional callbacks for buying and for closing.
 */
using jalvonia.game.common;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;

public class BuyNumModel : PanelModelBase
{
    public retMiss sdata;
    public System.Action BuyAction;
	public System.Action CloseAction;
}
