/*
 * Panel model that carries the looked-up item, a close callback and a hero-type filter into the
 * resource-jump panel.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;
using jalvonia.game.common.ui;
using game.common;
using Assets.Scripts.lib.superList;
using game.common.tools;
using game.common.info.data;

public class UIResourceJumpModel : PanelModelBase
{
	public ItemData m_ItemData;
	public System.Action CloseCallback;

	public int HeroTypeId;

	public UIResourceJumpModel(ItemData itemInfo)
	{
		m_ItemData = itemInfo;
	}
}
