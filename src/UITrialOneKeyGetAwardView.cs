/*
 * Lists the rewards TrialManager has cached for the current one-key step and lets the player
 * continue. Open turns each cached award into an ItemData looked up by item id, fills the scroll
 * list with ItemCell entries and sets the description from skip_num. The next button calls
 * TrialManager.CacheStepNext, passing CloseThis so the alert can be closed.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITrialOneKeyGetAwardView : ViewBase
{
    [UIChild("Scroll View")]
    SuperList _superList;
    [UIChild("btn_next")]
    GameObject _btnNext;
    [UIChild("Text_miaoshu")]
    Text _describeText;
    void Awake()
    {
        this.InitAllChildren();
        UIEventListener.Get(_btnNext).onClick = OnClick;
    }
	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public override void Open(PanelModelBase model)
    {
        _describeText.text = TextCsv.Load("UI_tower_rule_explain17", TrialManager.Instance.CliMainData.skip_num + 1);
        List<ItemAward> reward = TrialManager.Instance.CliMainData.cache_award;
        List<ItemData> items = new List<ItemData>();
        for (int i = 0; i < reward.Count; i++)
        {
            items.Add(new ItemData(StaticData.GetData<ItemObj>(reward[i].item_id), reward[i].num));
        }
        // The list is set up with ItemCell before the items are assigned, and everything is filled
        // before base.Open shows the panel.
        _superList.Init<ItemCell>();
        _superList.SetData(items);
        base.Open(model);
    }

    public override void Close()
    {
        base.Close();
    }

    void OnClick(GameObject go)
    {
        TrialManager.Instance.CacheStepNext(CloseThis);
    }
    void CloseThis()
    {
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialOneKeyGetAward);
    }
}
