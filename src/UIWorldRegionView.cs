/*
 * A panel view that adds no behaviour of its own. Open and Close pass straight through to
 * ViewBase, and Start and Update are empty.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UIWorldRegionView : ViewBase
{
    private GameObject _light;
    private UIWorldMapController _worldMapModel;
    private int _curRegionId;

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
    public override void Close()
    {

        base.Close();
    }
}
