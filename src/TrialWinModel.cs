/*
 * Panel model carrying a star count and a base integral value.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

public class TrialWinModel : PanelModelBase
{
    public int starNum;
    public int baseIntegral;
}
