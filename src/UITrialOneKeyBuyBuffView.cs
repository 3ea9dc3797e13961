/*
 * Shows the three buff choices for one cached tower level during one-key progress and lets the
 * player buy them with stars. InitData reads TrialManager's cached buff list, which holds three
 * entries per level, and takes the group at the cached index. It hands each entry of that group to
 * a UITrialOneKeyBuffItem, and InitView then fills the remaining-level count and the star total. A
 * purchase calls back into OnBuySuccess, which refreshes those texts and dispatches the new star
 * count. The next button gives TrialManager.BuffCacheNext two callbacks, one that reloads this
 * view for the next cached level and one that closes the panel.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITrialOneKeyBuyBuffView : ViewBase
{
    [UIListAttribute("Panel_", 1, 3, false)]
    List<UITrialOneKeyBuffItem> _buffItemList;
    [UIChild("Button_zy")]
    GameObject _showBuffBtn;
    [UIChild("Text_stars_left_num")]
    Text _lastStarNumText;
    [UIChild("Text_kgm")]
    Text _canBuyLevelText;
    [UIChild("btn_next")]
    GameObject _btnNext;
    [UIChild("Panel_tips")]
    GameObject _tipObj;
    /// <summary>
    /// Same child as _tipObj; the tip panel is visible only while the buff button is held, through
    /// the down and up handlers set in Awake.
    /// </summary>
    [UIChild("Panel_tips")]
    UITrialMainBuffTipController _tipCtrl;

    List<CliCacheBuffInfo> _buffCacheList;

    TowerObj _towerObj;

    int _buffCacheIndex;
    int _lastLevel;
    int[] priceArr = new int[3];
    bool[] statusArr = new bool[3];

    void Awake()
    {
        this.InitAllChildren();
        UIEventListener.Get(_btnNext).onClick = OnBtnNextClick;
        UIEventListener.Get(_showBuffBtn).onDown = OnBuffBtnDown;
        UIEventListener.Get(_showBuffBtn).onUp = OnBuffBtnUp;
    }

    void OnBtnNextClick(GameObject obj)
    {
        TrialManager.Instance.BuffCacheNext(ShowNextBuff, CloseThis);
    }

    void CloseThis()
    {
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialOneKeyBuyBuff);
    }

    void OnBuffBtnDown(GameObject go)
    {
        _tipObj.SetActive(true);
    }
    void OnBuffBtnUp(GameObject go)
    {
        _tipObj.SetActive(false);
    }
    void ShowNextBuff()
    {
        InitData();
        InitView();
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
        // Data and view are filled before base.Open, so the panel shows the current level's buffs
        // and counts as it opens.
        InitData();
        InitView();
        base.Open(model);
    }

    void InitData()
    {
        _buffCacheList = TrialManager.Instance.CliMainData.cache_buff_info_list;

        _buffCacheIndex = TrialManager.Instance.CliMainData.cache_buffids_index;

        // Counts the levels left after the current one: with 12 cached entries (4 levels) and
        // index 1, 12 / 3 - 1 - 1 gives 2; the texts clamp negative results to 0.
        _lastLevel = TrialManager.Instance.CliMainData.cache_buff_info_list.Count / 3 - _buffCacheIndex - 1;

        // The first entry of the current group of three supplies the level whose tower config, and
        // therefore whose buff prices, apply to the whole group.
        _towerObj = StaticData.GetData<TowerObj>(_buffCacheList[_buffCacheIndex * 3].level);
        string[] arrbuffCost = _towerObj.buff_content.Split('$');
        for (int i = 0; i < arrbuffCost.Length; i++)
        {
            string[] buffCost = arrbuffCost[i].Split('%');
            priceArr[i] = System.Convert.ToInt32(buffCost[1]);
        }


        for (int i = 0; i < _buffItemList.Count; i++)
        {

            // Slot i of the group sits at index * 3 + i, so index 1 uses entries 3, 4 and 5.
            var data = _buffCacheList[_buffCacheIndex * 3 + i];
            _buffItemList[i].SetData(_towerObj, data.id, i, data.isBuy, OnBuySuccess);
            SuperDebug.Log("======当前buffid=========" + data.id + "   在list中的位置：" + (_buffCacheIndex * 3 + i)
                + "     层数：" + data.level);
        }
        for (int i = 0; i < _buffItemList.Count; i++)
        {
            statusArr[i] = _buffItemList[i].IsBuy;
        }
    }

    void InitView()
    {
        _canBuyLevelText.text = TextCsv.Load("UI_tower_rule_explain16", 
            _lastLevel < 0 ? 0 : _lastLevel);
        _lastStarNumText.text = TrialManager.Instance.CliMainData.star.ToString();
        _tipObj.SetActive(false);
    }

    void OnBuySuccess()
    {
        _canBuyLevelText.text = TextCsv.Load("UI_tower_rule_explain16",
            _lastLevel < 0 ? 0 : _lastLevel);
        _lastStarNumText.text = TrialManager.Instance.CliMainData.star.ToString();
        for (int i = 0; i < _buffItemList.Count; i++)
        {
            statusArr[i] = _buffItemList[i].IsBuy;
        }

        // The updated star count travels as the event's only data element, so listeners outside
        // this panel can refresh their star display.
        SimpleEvent evt = new SimpleEvent("TrialUpateStar");
        evt.data = new object[1];
        evt.data[0] = TrialManager.Instance.CliMainData.star;
        EventBus.Instance.Dispatch(evt);
    }
}
