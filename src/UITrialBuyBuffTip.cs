using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;

/// <summary>
/// Panel with no behaviour of its own; Open only forwards to the base view.
/// </summary>
public class UITrialBuyBuffTip : ViewBase
{
    public UITrialBuyBuffTip()
    {
        
    }

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
    }
}
