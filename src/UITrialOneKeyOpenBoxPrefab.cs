/*
 * Lets the player buy and open the reward boxes of the floors cached during one-key progress,
 * paying with tickets. InitData takes TrialManager's cached box list, where each entry's item_id
 * is sent as the floor and num is the count already bought. From these it precomputes the cost of
 * 1, 2, 5 or 10 more boxes on every floor, and InitView shows the list and those prices. Tapping a
 * cell buys one box for that floor after a confirm dialog. The bulk buttons buy curNum boxes per
 * floor in one request. After a successful reply the rewards are shown, the counts are raised and
 * the view is refreshed in place.
 */
using AssemblyCSharp;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITrialOneKeyOpenBoxPrefab : ViewBase
{
    [UIChild("Scroll View")]
    SuperList _superList;
    [UIChild("btn_next")]
    GameObject _btnNext;
    [UIChild("Text_miaoshu")]
    Text _describeText;
    [UIChild("Button_arrow_left")]
    GameObject _leftBtn;
    [UIChild("Button_arrow_right")]
    GameObject _rightBtn;
    [UIChild("btn_qmyc")]
    GameObject _onceBtn;
    [UIChild("btn_qmlc")]
    GameObject _twiceBtn;
    [UIChild("btn_qmwc")]
    GameObject _quinticBtn;
    [UIChild("btn_qmsc")]
    GameObject _tenBtn;
    [UIChild("Text_qmyc_num")]
    Text _oncePriceText;
    [UIChild("Text_qmlc_num")]
    Text _twicePriceText;
    [UIChild("Text_qmwc_num")]
    Text _quinticPriceText;
    [UIChild("Text_qmsc_num")]
    Text _tenPriceText;

    /// <summary>
    /// Ticket totals for 1, 2, 5 and 10 more boxes per floor, recomputed by InitData after each
    /// purchase; a total of 0 makes BuyTotalBoxByNum show an alert instead of buying.
    /// </summary>
    int _oncePriceNum;
    int _twicePriceNum;
    int _quinticPriceNum;
    int _tenPriceNum;

    List<ItemData> _showItemDataList = new List<ItemData>();
    Dictionary<int, ItemData> _multipleItemDic = new Dictionary<int, ItemData>();

    /// <summary>
    /// Entries come from TrialManager's cached box list; the success handlers raise their num
    /// fields before InitData recomputes prices from them.
    /// </summary>
    List<ItemStruct> itemDataList;
    int boxIndex;
    /// <summary>
    /// Set by the bulk buttons before BuyTotalBoxByNum, and read again in OpenBoxMultiple to raise
    /// each floor's count.
    /// </summary>
    int curNum;//当前能购买几个

    void Awake()
    {
        this.InitAllChildren();

        UIEventListener.Get(_leftBtn).onClick = OnLeftBtnClick;
        UIEventListener.Get(_rightBtn).onClick = OnRightBtnClick;
        UIEventListener.Get(_btnNext).onClick = OnNextClick;
        UIEventListener.Get(_onceBtn).onClick = OnOnceBtnClick;
        UIEventListener.Get(_twiceBtn).onClick = OnTwiceBtnClick;
        UIEventListener.Get(_quinticBtn).onClick = OnQuinticBtnClick;
        UIEventListener.Get(_tenBtn).onClick = OnTenBtnClick;

        // Cell taps arrive with the tapped index and start the single-box purchase flow.
        _superList.CellClickIndexHandle = CellClickIndexHandle;
    }

    void OnOnceBtnClick(GameObject obj)
    {
        curNum = 1;
        BuyTotalBoxByNum();
        
    }

    void OnTwiceBtnClick(GameObject obj)
    {
        curNum = 2;
        BuyTotalBoxByNum();
    }

    void OnQuinticBtnClick(GameObject obj)
    {
        curNum = 5;
        BuyTotalBoxByNum();
    }

    void OnTenBtnClick(GameObject obj)
    {
        curNum = 10;
        BuyTotalBoxByNum();
    }

    void BuyTotalBoxByNum()
    {
        int price = 0;
        // Picks the precomputed total for curNum; any other curNum leaves price at 0 and takes the
        // same alert path as having nothing left to buy.
        switch (curNum)
        {
            case 1:
                price = _oncePriceNum;
                break;
            case 2:
                price = _twicePriceNum;
                break;
            case 5:
                price = _quinticPriceNum;
                break;
            case 10:
                price = _tenPriceNum;
                break;
        }
        if (price == 0)
        {
            AlertPup.Instance().AlertOfTextID("UI_tower_rule_explain22");
            return;
        }
        // Too few tickets opens the charge view instead of sending a request.
        if (UserManager.Instance.UserInfo.ticket < price)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
        }
        else
        {
            ReqCliBox req = new ReqCliBox();
            // Adds entries only for levels up to BoxOpenNum: with BoxOpenNum 3, a floor at num 1
            // and curNum 5, levels 2 to 6 are tried and only levels 2 and 3 produce entries.
            for (int i = 0; i < itemDataList.Count; i++)
            {
                for (int j = 0; j < curNum; j++)
                {
                    var nextBoxLevel = itemDataList[i].num + 1 + j;
                    if (nextBoxLevel <= TrialManager.Instance.BoxOpenNum)
                    {
                        FloorAwardInfo award = new FloorAwardInfo();
                        award.floor = itemDataList[i].item_id;
                        // Each entry carries a single box, and a floor can appear up to curNum
                        // times.
                        award.num = 1;
                        req.info_list.Add(award);
                    }
                }
            }
            TrialManager.Instance.OpenGetAwardBox(req, OpenBoxMultiple);
        }
    }

    void OpenBoxMultiple(RetCliBox data)
    {
        // A non-zero retcode leaves the list, counts and prices untouched.
        if (data.retcode == 0)
        {
            // _showItemDataList is reused across purchases and handed to the acquire-goods panel,
            // so it is emptied first.
            _showItemDataList.Clear();
            _multipleItemDic.Clear();
            // Awards are merged by item id with their amounts added, so two awards of the same
            // item with amounts 3 and 4 become one entry of 7.
            for (int i = 0; i < data.award.Count; i++)
            {
                if (_multipleItemDic.ContainsKey(data.award[i].item_id))
                {
                    _multipleItemDic[data.award[i].item_id].num += data.award[i].num;
                }
                else
                {
                    ItemData award = new ItemData(StaticData.GetData<ItemObj>(data.award[i].item_id), data.award[i].num);
                    _multipleItemDic.Add(data.award[i].item_id, award);
                }
            }

            var _multipleItemDicEnumerator = _multipleItemDic.GetEnumerator();
            while(_multipleItemDicEnumerator.MoveNext())
            {
                _showItemDataList.Add(_multipleItemDicEnumerator.Current.Value);
            }

            _multipleItemDic.Clear();

            var getItemModel = new UIAcquireGoodsModel();
            getItemModel.dataType = DataType.ITEM;
            getItemModel.itemList = _showItemDataList;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, getItemModel);

            for(int i = 0; i < itemDataList.Count; i++)
            {
                // Each floor's count rises by curNum but is capped at 20, so a floor at 18 becomes
                // 20 after a 5-box purchase.
                itemDataList[i].num = itemDataList[i].num + curNum <= 20 ? itemDataList[i].num + curNum : 20;
            }

            // Prices are recomputed from the new counts, and InitView(false) keeps the list's
            // scroll position.
            InitData();
            InitView(false);
        }
    }

    void CellClickIndexHandle(int i)
    {
        // boxIndex is remembered for WantToOpenBox, which is passed to the confirm dialog below.
        boxIndex = i;
        // The next box level is one above the floor's bought count and must not exceed BoxOpenNum;
        // its price comes from BuyTowerBoxObj keyed by that level.
        var nextBoxLevel = itemDataList[i].num + 1;
        if (nextBoxLevel > TrialManager.Instance.BoxOpenNum)
        {
            AlertPup.Instance().AlertOfTextID("UI_tower_rule_explain22");
            return;
        }
        int needGold = StaticData.GetData<BuyTowerBoxObj>(nextBoxLevel).gold_price;

        if(UserManager.Instance.UserInfo.ticket  < needGold)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, true);
        }
        else
        {
            // The ticket cost is formatted into the dialog text, and WantToOpenBox is given as the
            // dialog's callback.
            AssemblyCSharp.CommonUITool.ShowCommonDialog("text_common_title",
                TextCsv.Load("UI_tower_rule_explain21", needGold),
                "UI_button_common_2", WantToOpenBox,
                true, "UI_Common_Text_134");
        }
    }
    void WantToOpenBox()
    {
        // Requests a single box for the remembered floor; OpenBoxOnce handles the reply.
        ReqCliBox req = new ReqCliBox();
        FloorAwardInfo award = new FloorAwardInfo();
        award.num = 1;
        award.floor = itemDataList[boxIndex].item_id;
        req.info_list.Add(award);
        TrialManager.Instance.OpenGetAwardBox(req, OpenBoxOnce);
    }

    void OpenBoxOnce(RetCliBox data)
    {
        if (data.retcode == 0)
        {
            _showItemDataList.Clear();
            // Unlike the bulk path, awards are listed as received, without merging by item id.
            for (int i = 0; i < data.award.Count; i++)
            {
                ItemData award = new ItemData(StaticData.GetData<ItemObj>(data.award[i].item_id), data.award[i].num);
                _showItemDataList.Add(award);
            }
            var getItemModel = new UIAcquireGoodsModel();
            getItemModel.dataType = DataType.ITEM;
            getItemModel.itemList = _showItemDataList;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, getItemModel);
            // Only the tapped floor's count rises, by one, before prices and the list are
            // refreshed in place.
            itemDataList[boxIndex].num += 1;
            InitData();
            InitView(false);
        }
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
        // Data is filled first so InitView has the list and prices; InitView's default isFirst
        // resets the list through SetData.
        InitData();
        InitView();
        base.Open(model);
    }

    void InitData()
    {

        itemDataList = TrialManager.Instance.CliMainData.cache_box_buy_times;

        _oncePriceNum = GetAllPriceByNum(1);
        _twicePriceNum = GetAllPriceByNum(2);
        _quinticPriceNum = GetAllPriceByNum(5);
        _tenPriceNum = GetAllPriceByNum(10);
    }

    void InitView(bool isFirst = true)
    {
        // The first display uses SetData, while refreshes after purchases use
        // SetDataAndKeepLocation so the list keeps its place.
        if (isFirst)
        {
            _superList.SetData(itemDataList);
        }
        else
        {
            _superList.SetDataAndKeepLocation(itemDataList);
        }
        // skip_num plus one is formatted into the description, as in the award view.
        _describeText.text = TextCsv.Load("UI_tower_rule_explain17", TrialManager.Instance.CliMainData.skip_num + 1);

        _oncePriceText.text = _oncePriceNum.ToString();
        _twicePriceText.text = _twicePriceNum.ToString();
        _quinticPriceText.text = _quinticPriceNum.ToString();
        _tenPriceText.text = _tenPriceNum.ToString();

        SetTextColor(_oncePriceText, _oncePriceNum);
        SetTextColor(_twicePriceText, _twicePriceNum);
        SetTextColor(_quinticPriceText, _quinticPriceNum);
        SetTextColor(_tenPriceText, _tenPriceNum);
    }

    void SetTextColor(Text text, int needPrice)
    {
        // A price equal to the ticket count counts as affordable, and a total of 0 also shows in
        // white.
        if (UserManager.Instance.UserInfo.ticket >= needPrice)
        {
            text.color = ColorConst.TextQualityWhite;
        }
        else
        {
            text.color = ColorConst.LackRed;
        }
    }

    void OnLeftBtnClick(GameObject go)
    {

        // The arrows shift the list's shown index by 3 in either direction.
        _superList.DisplayIndex(_superList.showIndex - 3);
    }
    void OnRightBtnClick(GameObject go)
    {
        _superList.DisplayIndex(_superList.showIndex + 3);
    }

    void OnNextClick(GameObject obj)
    {
        TrialManager.Instance.CacheStepNext(CloseThis);
    }

    void CloseThis()
    {
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialOneKeyOpenBox);
    }

    /// <summary>
    /// Sums gold_price over the next num box levels of every floor, skipping levels above
    /// BoxOpenNum. With BoxOpenNum 3, floors at 1 and 3, and num 2, the first floor adds levels 2
    /// and 3 and the second floor adds nothing, giving price(2) + price(3).
    /// </summary>
    int GetAllPriceByNum(int num)
    {
        int allPrice = 0;
        for (int i = 0; i < itemDataList.Count; i++)
        {
            var boxLevel = itemDataList[i].num;

            // Floors already at or above BoxOpenNum contribute nothing.
            if (boxLevel < TrialManager.Instance.BoxOpenNum)
            {
                for (int j = 0; j < num; j++)
                {
                    var nextBoxLevel = j + boxLevel + 1;
                    if (nextBoxLevel <= TrialManager.Instance.BoxOpenNum)
                    {
                        allPrice += StaticData.GetData<BuyTowerBoxObj>(j + boxLevel + 1).gold_price;
                    }
                }
            }
        }
        return allPrice;
    }
}
