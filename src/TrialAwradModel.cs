using System;
using jalvonia.game.common.ui.model;
using UnityEngine;

/// <summary>
/// Model for the reward panel; closeAction runs when the panel closes.
/// </summary>
public class TrialAwradModel : PanelModelBase
{
    /// <summary>
    /// 今日积分
    /// </summary>
    public int todayIntegral;
    /// <summary>
    /// 历史积分
    /// </summary>
    public int historyIntegral;
    /// <summary>
    /// 历史折算积分
    /// </summary>
    public int historyRateIntegral;
    public Action closeAction;
}
