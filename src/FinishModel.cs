/*
 * Empty subclass of PanelModelBase that adds no fields of its own.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

public class FinishModel : PanelModelBase
{
}
