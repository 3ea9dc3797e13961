/*
 * Carries a floor number and a score as panel model data.
 */
using jalvonia.game.common.ui.model;
using UnityEngine;

public class TrialRankModel : PanelModelBase
{
    public int floorNum;
    public int score;
}
