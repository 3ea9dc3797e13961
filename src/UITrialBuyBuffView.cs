/*
 * Runs the trial buff shop: three buff slots, each priced in stars, plus the player's star total.
 * Open takes the offered buff ids from TrialManager, reads the slot prices from the current
 * tower's config and binds each slot with OnBuySuccess as its purchase callback. Each purchase
 * refreshes the star count, plays the star animation, broadcasts the new total and records the
 * buff id. Back reports the recorded ids when the view is left.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UITrialBuyBuffView : ViewBase
{

    private RetCliBuff _buffData;
    private TowerObj _towerObj;
    /// <summary>
    /// Fixed at three slots, bound in Awake to the children Panel_1 to Panel_3.
    /// </summary>
    private UITrialBuybuffItem[] _buffItem = new UITrialBuybuffItem[3];
    int[] priceArr = new int[3];
    bool[] statusArr = new bool[3];
    private List<int> buffList = new List<int>();
    private TrialBuyBuffModel _model;
    private Text _totalStarNum;
    private GameObject _thisRoot;
    private GameObject _starAnim;
    

    void Awake()
    {
        _totalStarNum = PublicTools.FindChild(gameObject, "Text_num_star").GetComponent<Text>();
        for (int i = 0; i < _buffItem.Length; i++)
        {
            _buffItem[i] = PublicTools.FindChild(gameObject, "Panel_" + (i + 1)).AddComponent<UITrialBuybuffItem>();
        }
        _starAnim = PublicTools.FindChild(gameObject, "eff_consume_star");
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
        _model = model as TrialBuyBuffModel;

        _starAnim.SetActive(false);

        _buffData = TrialManager.Instance.RetCliBuff;

        buffList.Clear();

        this.InitData();
        InitView();
        
        base.Open(model);
    }

    void InitData()
    {
        _towerObj = StaticData.GetData<TowerObj>(TrialManager.Instance.CurShowTrialId);
        // Each '$'-separated entry of buff_content gives its price in its second '%' field; for
        // example, an entry "x%6" costs 6 stars.
        var str = _towerObj.buff_content.Split('$');
        for (int i = 0; i < str.Length; i++)
        {
            priceArr[i] = Convert.ToInt32(str[i].Split('%')[1]);
        }
        for (int i = 0; i < _buffItem.Length; i++)
        {
            statusArr[i] = _buffItem[i].IsBuy;
        }

    }

    void InitView()
    {
        // Only as many slots are bound as there are buff ids in the server data.
        for (int i = 0; i < _buffData.buffids.Count; i++)
        {
            _buffItem[i].SetData(_towerObj, _buffData.buffids[i], i, OnBuySuccess);
           
        }
        _totalStarNum.text = _model.curStarNum.ToString();
       
    }

    private void OnBuySuccess(int buffId)
    {      
        _totalStarNum.text = TrialManager.Instance.CliMainData.star.ToString();
        _starAnim.SetActive(true);
        _starAnim.GetComponent<Animator>().SetTrigger("show");
        SimpleEvent evt = new SimpleEvent("TrialUpateStar"); 
        // The new star total is sent as the event's single data element.
        evt.data= new object[]{TrialManager.Instance.CliMainData.star };
        EventBus.Instance.Dispatch(evt);
        buffList.Add(buffId);
    }
    public override void Back()
    {

        // If any unbought buff is still affordable, the player must confirm leaving. Cancelling
        // keeps the view open; confirming runs the model's close action and closes the view.
        if (CheckCanBuy())
        {
            CommonUITool.ShowCommonDialog("text_common_title"
                , TextCsv.Load("UI_tower_buff_attention"), "UI_button_common_2", () =>
                {
                    if (_model.closeAction != null)
                    {
                        _model.closeAction();
                    }
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialBuyBuff);
                }, true, "UI_button_common_3", () =>
                {
                }, () => { });
        }
        else
        {
            if (_model.closeAction != null)
            {
                _model.closeAction();
            }
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialBuyBuff);
        }

        // Runs as soon as Back is called, before the dialog is answered, with the buffs bought so
        // far.
        game.modules.phpcount.PhpCountManager.Instance.SelectTowerBuff(buffList);
    }

    private bool CheckCanBuy()
    {
        // Compares against curStarNum as given in the model, not the total shown after purchases.
        // For example, 5 stars with prices 3, 6 and 9 and slot 0 unbought returns true.
        for (int j = 0; j < 3; j++)
        {
            if (!_buffItem[j].IsBuy && _model.curStarNum >= priceArr[j])
            {             
                return true;
            }
        }
        return false;
    }
}
