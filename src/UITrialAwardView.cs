/*
 * Drives the trial award panel, which shows the player's point totals, a paged list of
 * point-threshold rewards and a merged list of everything already claimed. Open reads the
 * claimed-award info and the threshold rows from TrialManager, and InitView rebuilds both lists,
 * summing claimed rewards by item id in a dictionary. Clicking an unclaimed row sends a claim
 * request. On a zero return code, the row is marked claimed, its items are merged into the totals,
 * both lists refresh in place and the acquire-goods panel opens. Close clears the totals, and
 * InitView creates them again on the next Open.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using Assets.Scripts.lib.superList;
using MsgPb;


public class UITrialAwardView : ViewBase
{
    private RetCliAward _awardGetInfo;
    private Text _hightestLevel;
    private Text _hightestLevelText;
    private GameObject _leftBtn;
    private GameObject _rightBtn;
    private GameObject _integralTipObj;
    private Text _totalIntegralNum;
    private Text _todayIntegralNum;
    private Text _historyIntegralNum;
    private Text _historyIntegrialText;
    private Text _totalGetText;
    private SuperList _gradeSuperList;
    private CanvasGroup _cg;
    private GameObject _integralClick;
    /// <summary>
    /// Index of the claim whose reply is being handled; each request's callback sets it before
    /// RetCellAward reads it.
    /// </summary>
    private int _clickIndex;
    private GameObject _root;
    private SuperList _totalAwardSuperlist;
    private TrialAwradModel _awardModel;
    private List<TrialAwardData> awardDataList;
    private List<ItemData> _totalItemDatalList;
    private Dictionary<int, ItemData> _totalItemDic;
    void Awake()
    {
        _hightestLevel = PublicTools.FindChild(gameObject, "Text_award_pm_num").GetComponent<Text>();
        _hightestLevelText = PublicTools.FindChild(gameObject, "Text_award_jf_title").GetComponent<Text>();
        _leftBtn = PublicTools.FindChild(gameObject, "Image_award_arrows_left");
        UIEventListener.Get(_leftBtn).onClick = OnPreBtnClick;

        _rightBtn = PublicTools.FindChild(gameObject, "Image_award_arrows_right");
        UIEventListener.Get(_rightBtn).onClick = OnNextBtnClick;

        _totalGetText = PublicTools.FindChild(gameObject, "Text_award_sy_title").GetComponent<Text>();
        _gradeSuperList = PublicTools.FindChild(gameObject, "GradeAwadSuperList").GetComponent<SuperList>();

        _totalAwardSuperlist = PublicTools.FindChild(gameObject, "TotalAwardSuperList").GetComponent<SuperList>();
        _integralTipObj = PublicTools.FindChild(gameObject, "UITrialTipsPrefabNew");
        _integralTipObj.SetActive(false);
        _totalIntegralNum = PublicTools.FindChild(gameObject, "text_content1").GetComponent<Text>();
        _historyIntegralNum = PublicTools.FindChild(gameObject, "text_content").GetComponent<Text>();
        _todayIntegralNum = PublicTools.FindChild(gameObject, "text_content3").GetComponent<Text>();
        _integralClick = PublicTools.FindChild(gameObject, "Panel_award_jf");
        _historyIntegrialText = PublicTools.FindChild(gameObject, "Text_lsjf").GetComponent<Text>();
        // The history coefficient from common config row 1 is inserted as, for example, "*20%" for
        // a coefficient of 20.
        _historyIntegrialText.text = TextCsv.Load("UI_tower_jifen_history", string.Format("*{0}%", StaticData.GetData<CommonObj>(1).history_point_coefficient));
        // The points tip is visible only while the panel is held down and is hidden again on
        // release.
        UIEventListener.Get(_integralClick).onDown = OnIntegralDown;
        UIEventListener.Get(_integralClick).onUp = OnIntegralUp;
        _hightestLevelText.text = TextCsv.Load("UI_Trial_awrd_integral");
        _totalGetText.text = TextCsv.Load("UI_pvp_jiangli2");

        _gradeSuperList.CellClickIndexHandle = CellClickIndexHandle;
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
        // The point figures come from the model, while the award rows and claimed ids are read
        // from TrialManager on each Open.
        _awardModel = model as TrialAwradModel;
        _awardGetInfo = TrialManager.Instance.AwardGetInfo;
        awardDataList = TrialManager.Instance.AwardDataList;
        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        _totalItemDatalList.Clear();
        _totalItemDic.Clear();
        base.Close();
    }


    private void CellClickIndexHandle(int i)
    {
        // Rows already marked claimed ignore clicks, so no request is sent for them.
        if (!awardDataList[i].isGet)
        {
            int index = i;
            ReqCliAwardGet msg = new ReqCliAwardGet();
            msg.id = awardDataList[i].id;
            DOAService.Instance.CallRemote<ReqCliAwardGet>(Command.REQ_CLIM_PT_AWARD, msg, Command.RET_CLIM_PT_AWARD, bytes => { _clickIndex = index; RetCellAward(bytes); });
        }
    }

    private void RetCellAward(byte[] msg)
    {
        RetCliAwardGet data = ProtobufHelper.DeSerialize<RetCliAwardGet>(msg);

        // Return code 0 is the only path that changes anything on screen; code 1 and any other
        // code are only logged.
        if (data.retcode == 0)
        {
            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
            model.itemList = awardDataList[_clickIndex].awardDataList;
            model.dataType = DataType.ITEM;
            // The handler removes itself in model_OnAcquireGoodsPanelClose, so each successful
            // claim leaves one subscription on its own model until that panel closes.
            model.OnAcquireGoodsPanelClose += model_OnAcquireGoodsPanelClose;         
            ResetGradeSuperList(_clickIndex);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
            HideAwardView();
            SuperDebug.Log("成功");
        }
        else if(data.retcode == 1)
        {
            SuperDebug.Log("已领取");
        }
        else
        {
            SuperDebug.Log("条件未达成");
        }
    }

    private void model_OnAcquireGoodsPanelClose(UIAcquireGoodsModel self)
    {
        self.OnAcquireGoodsPanelClose -= model_OnAcquireGoodsPanelClose;
        ShowAwardView();
    }

    void InitView()
    {
        // The header and the total both show history-rate points plus today's points, for example
        // 300 + 50 = 350.
        _hightestLevel.text = (_awardModel.historyRateIntegral + _awardModel.todayIntegral).ToString();
        _gradeSuperList.SetData(awardDataList);
        _gradeSuperList.DisplayIndex(TrialManager.Instance.GetShowAwardIndex());
        _totalIntegralNum.text = (_awardModel.historyRateIntegral + _awardModel.todayIntegral).ToString();
        _todayIntegralNum.text = _awardModel.todayIntegral.ToString();
        _historyIntegralNum.text = _awardModel.historyRateIntegral.ToString();

        _totalItemDatalList = new List<ItemData>();
        _totalItemDic = new Dictionary<int, ItemData>();

        // Totals are rebuilt from scratch in a new dictionary from the claimed ids, so opening the
        // panel repeatedly does not double count.
        for (int i = 0; i < _awardGetInfo.ids.Count; i++)
        {
            var rewardData = StaticData.GetData<TowerRewardListObj>(_awardGetInfo.ids[i]);
            for (int j = 0; j < rewardData.tower_list_reward.Length; j++)
            {
                // Each reward entry is read as an item id and a count separated by '%'; for
                // example, "1001%5" becomes item 1001 with count 5.
                var str = rewardData.tower_list_reward[j].Split('%');
                var itemData = new ItemData(Convert.ToInt32(str[0]), Convert.ToInt32(str[1]));
                UpdateTotalAwardDic(itemData);
            }
        }

        _totalItemDatalList = new List<ItemData>(_totalItemDic.Values);
        _totalAwardSuperlist.Init<ItemCell>();
        _totalAwardSuperlist.SetData(_totalItemDatalList);
    }

    private void ShowAwardView()
    {

    }

    private void HideAwardView()
    {

    }

    /// <summary>
    /// Applies a successful claim locally without reloading. It marks the row claimed, adds the
    /// row's items to the totals, refreshes TrialManager's red-dot data and broadcasts
    /// "UpdateTrialRedDot", then rebinds both lists while keeping their scroll positions.
    /// </summary>
    private void ResetGradeSuperList(int index)
    {
        awardDataList[index].isGet = true;
        for (int i = 0; i < awardDataList[index].awardDataList.Count; i++)
        {
            UpdateTotalAwardDic(awardDataList[index].awardDataList[i]);
        }
        TrialManager.Instance.UpdateAwardRedDotData();
        EventBus.Instance.Dispatch("UpdateTrialRedDot");
        _totalItemDatalList = new List<ItemData>(_totalItemDic.Values);
        _totalAwardSuperlist.SetDataAndKeepLocation(_totalItemDatalList);
        _gradeSuperList.SetDataAndKeepLocation(awardDataList);
    }

    private void UpdateTotalAwardDic(ItemData itemData)
    {
        // Counts are merged by item id. With 5 of item 1001 stored and 3 more claimed, the entry
        // is replaced by a new ItemData holding 8. The entry is replaced rather than edited
        // because the first entry stored for an id is the caller's own ItemData object.
        if (_totalItemDic.ContainsKey(itemData.itemid))
        {
            var num = _totalItemDic[itemData.itemid].num;
            var item = new global::game.common.info.data.ItemData(itemData.itemid, itemData.num + num);
            _totalItemDic[itemData.itemid] = item;
        }
        else
        {
            _totalItemDic[itemData.itemid] = itemData;
        }
    }

    private void OnPreBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        // Pages back by four cells, for example from showIndex 8 to 4; the next button pages
        // forward by the same step.
        _gradeSuperList.DisplayIndex(_gradeSuperList.showIndex - 4);
    }

    void OnNextBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        _gradeSuperList.DisplayIndex(_gradeSuperList.showIndex + 4);
    }

    void OnIntegralDown(GameObject go)
    {
        _integralTipObj.SetActive(true);
    }

    void OnIntegralUp(GameObject go)
    {
        _integralTipObj.SetActive(false);
    }

}
