/*
 * Shows the rewards from opening a trial box and lets the player buy another opening. Open stores
 * the model, then runs InitData, which turns the server's award list into ItemData and finds the
 * highest quality frame. It then runs InitView, which resets the five slots and starts the
 * ShowResult coroutine that reveals the items one at a time. Rewards beyond five are paged: the
 * confirm button comes back and each click redraws the next five. Buying again goes from
 * OnAgainBuyClick to the server, and RequestAward feeds the reply back into InitData and InitView
 * while adding up the gold spent, which Close reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using MsgPb;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using game.modules.bag;
using game.modules.phpcount;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using AssemblyCSharp;
using utils;

public class UITrialOpenBoxView : ViewBase
{
    /// <summary>
    /// Slot roots, one per reward position. Awake finds every other per-slot object under these
    /// roots, so the parallel arrays below all share the same slot index.
    /// </summary>
    [SerializeField]
    private Transform[] _awardRoot = new Transform[5];

    /// <summary>
    /// Awake fills this again from each slot's Text_goods child and then hides that text.
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text[] _awardText = new UnityEngine.UI.Text[5];

    /// <summary>
    /// Seconds between revealing one item and the next in ShowResult.
    /// </summary>
    private float _deltaTime = 0.15f;

    private GameObject _confrimBtn;

    private GameObject _cancelBtn;

    private GameObject _againBuyBtn;

    private GameObject _costRoot;

    private UnityEngine.UI.Text _priceText;

    private TrialOpenBoxModel _model;

    /// <summary>
    /// Number of rows in the BuyTowerBoxObj table. It is the purchase limit and the denominator of
    /// the remaining-count text, and the row for purchase n is looked up by id n.
    /// </summary>
    private int maxBuyNum;

    private UnityEngine.UI.Text _noNumText;

    private Animator _mainAnim;

    [UIChild("LastNumText")]
    private UnityEngine.UI.Text _lastNum;

    [UIChild("Image_goods_frame28")]
    private UnityEngine.UI.Image bg1;

    [UIChild("Image_goods_frame28_2")]
    private UnityEngine.UI.Image bg2;

    /// <summary>
    /// Five background effects in quality order: indexes 0 to 4 match frames 1-2, 3, 4, 5 and 6 in
    /// ShowBgEffectByColorId.
    /// </summary>
    [UIList("eff_congratulations_background_", 1, 5, false)]
    private List<GameObject> _bgEffectList;

    /// <summary>
    /// Per-slot doubling badges and their texts, shown only while the doubling activity is enabled.
    /// </summary>
    private GameObject[] _doubleObjs = new GameObject[5];

    private UnityEngine.UI.Text[] _doubleTexts = new UnityEngine.UI.Text[5];

    /// <summary>
    /// Price row for the next purchase, set by SetPrice. RequestAward adds its price after a
    /// successful buy, so at that moment it is the row of the purchase just made.
    /// </summary>
    private BuyTowerBoxObj obj;

    /// <summary>
    /// Gray material for the used-up buy button, created the first time it is needed and then
    /// reused.
    /// </summary>
    private Material _grayMaterial;

    public UITrialOpenBoxView()
    {
    }

    private void Awake()
    {
        this.InitAllChildren();
        for (int i = 0; i < this._awardRoot.Length; i++)
        {
            // Badge names are numbered from 1, while slots are indexed from 0.
            int num = i + 1;
            this._awardText[i] = PublicTools.FindChild(this._awardRoot[i].gameObject, "Text_goods").GetComponent<UnityEngine.UI.Text>();
            this._awardText[i].gameObject.SetActive(false);

            this._doubleObjs[i] = _awardRoot[i].FindChild("Image_x2_" + num).gameObject;
            this._doubleObjs[i].SetActive(false);
            _doubleTexts[i] = (_doubleObjs[i].transform.FindChild("Text_double")).GetComponent<UnityEngine.UI.Text>();

            GameObject goodsObj = PublicTools.FindChild(this._awardRoot[i].gameObject, "UIGoodsPrefabNew");
            // Adds the item display and a CanvasGroup to each goods object. InitView hides items
            // by setting the CanvasGroup alpha instead of deactivating them.
            UIItemHead functionality = goodsObj.AddComponent<UIItemHead>();
            this._goodList[i] = functionality;
            this._goodGcList[i] = goodsObj.AddComponent<CanvasGroup>();
            GameObject effectObj = PublicTools.FindChild(this._awardRoot[i].gameObject, "eff_ty_gezi_lingqu");
            this._effectList[i] = effectObj;
            GameObject orangeEffectObj = PublicTools.FindChild(this._awardRoot[i].gameObject, "eff_icon_gezi_4");
            this._effectOrangeList[i] = orangeEffectObj;
            GameObject redEffectObj = PublicTools.FindChild(this._awardRoot[i].gameObject, "eff_icon_gezi_5");
            this._effectRedList[i] = redEffectObj;
        }
        this._costRoot = PublicTools.FindChild(base.gameObject, "Panel_cost");
        this._priceText = PublicTools.FindChild(base.gameObject, "Text_cost_num").GetComponent<UnityEngine.UI.Text>();
        this._confrimBtn = PublicTools.FindChild(base.gameObject, "btn_qd");
        UIEventListener.Get(this._confrimBtn).onClick = new Action<GameObject>(this.OnConfirmBtnOnClick);
        this._cancelBtn = PublicTools.FindChild(base.gameObject, "Btn_lk");
        UIEventListener.Get(this._cancelBtn).onClick = new Action<GameObject>(this.OnCancelBtnClick);
        this._againBuyBtn = PublicTools.FindChild(base.gameObject, "Btn_zckq");
        UIEventListener.Get(this._againBuyBtn).onClick = new Action<GameObject>(this.OnAgainBuyClick);
        this._noNumText = PublicTools.FindChild(base.gameObject, "Text_tip").GetComponent<UnityEngine.UI.Text>();
        this._noNumText.text = TextCsv.Load("UI_tower_box_limit", new object[0]);
        this.maxBuyNum = StaticData.GetList<BuyTowerBoxObj>().Count;
        this._mainAnim = base.GetComponent<Animator>();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public override void Open(PanelModelBase model)
    {
        // Gold spent is counted for each opening of this panel and reported in Close.
        this.totalNUm = 0;
        this._model = (model as TrialOpenBoxModel);
        this.InitData();
        this.InitView();
        base.Open(model);
    }

    public void GetItemQuiltyId(ItemData itemData)
    {
        // Type 5 items take their frame from the resource-type row that matches type_small_subset,
        // together with their quantity. Other items use item_frame directly. Either way
        // showColorId keeps the highest frame seen, so frames 3, 5 and 4 leave it at 5.
        if (itemData.itemObj.type_big == 5)
        {
            List<ResouseTypeObserveObj> list = StaticData.GetList<ResouseTypeObserveObj>();
            ResouseTypeObserveObj resouseTypeObserveObj = list.Find((ResouseTypeObserveObj x) => x.ID == itemData.itemObj.type_small_subset);
            int itemFrame = BagClassifyData.GetItemFrame(resouseTypeObserveObj, itemData.num);
            this.showColorId = ((this.showColorId >= itemFrame) ? this.showColorId : itemFrame);
        }
        else
        {
            this.showColorId = ((this.showColorId >= itemData.itemObj.item_frame) ? this.showColorId : itemData.itemObj.item_frame);
        }
    }

    private void RequestAward(RetCliBox retCliBox)
    { 
        SoundPlay.Instance.PlayEffectByID(71); 
        // The reply is stored even on failure, but only retcode 0 advances the purchase count and
        // redraws the view.
        this._model.awardInfo = retCliBox;
        if (this._model.awardInfo.retcode == 0)
        {
            this._model.buyIndex++;
            if (this.obj != null)
            {
                // obj is still the row SetPrice chose before this purchase, so its price is the
                // amount just spent.
                totalNUm += obj.gold_price;
                PhpCountManager.Instance.DiamondCost(DiamondType.MULTISERVERS, obj.gold_price);
            }
            // The redraw also runs SetPrice with the new buyIndex, which either picks the next
            // price row or greys out the button.
            this.InitData();
            this.InitView();
        }
    }

    private void InitData()
    {
        // Reset to -1 so the maximum is rebuilt from this award list alone. With no awards it
        // stays -1, and no background color or effect is chosen.
        this.showColorId = -1;
        this._showItemDataList.Clear();
        for (int i = 0; i < this._model.awardInfo.award.Count; i++)
        {
            ItemData itemData = new ItemData(this._model.awardInfo.award[i].item_id, this._model.awardInfo.award[i].num);
            this.GetItemQuiltyId(itemData);
            this._showItemDataList.Add(itemData);
        }
        // awardRate falls back to 2 when the activity data or its special unit is missing. When
        // doubling is off, the old rate is kept but the badges stay hidden.
        this.doubleAward = OAViewManager.Instance.CheckFinalEnable(DynamicActivityId.DynamicActivity_ClimBoxDoubling);
        if (this.doubleAward)
        {
            OAData oadata = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_ClimBoxDoubling, false);
            this.awardRate = ((oadata == null || oadata.specialUnit == null) ? 2 : oadata.specialUnit.rate);
        }
    }

    private void InitView()
    {
        // Every slot is reset before the coroutine starts, so a confirm click or a new purchase
        // redraws over the earlier page.
        this.ShowBgEffectByColorId(this.showColorId);
        this.SetBgColor();
        this.SetPrice();
        // The cost, cancel and buy-again controls stay hidden until the last page has been
        // revealed.
        this.ShowItemOver(false);
        this._confrimBtn.SetActive(false);
        for (int i = 0; i < this._awardText.Length; i++)
        {
            this._goodGcList[i].alpha = 0f;
            this._awardText[i].gameObject.SetActive(false);
            this._doubleObjs[i].SetActive(false);
            this._effectList[i].SetActive(false);
            this._effectOrangeList[i].SetActive(false);
            this._effectRedList[i].SetActive(false);
        }
        // Restarts the panel animation for every page and every purchase.
        this._mainAnim.SetTrigger("replay");
        StartCoroutineManager.Start(this.ShowResult());
    }

    private void SetBgColor()
    {
        // Frames 1 and 2 share green. Any value outside 1 to 6 leaves both backgrounds as they
        // were.
        switch (this.showColorId)
        {
            case 1:
            case 2:
                this.bg1.color = ColorConst.AcquireBgColorGreen;
                this.bg2.color = ColorConst.AcquireBgColorGreen;
                break;
            case 3:
                this.bg1.color = ColorConst.AcquireBgColorBlue;
                this.bg2.color = ColorConst.AcquireBgColorBlue;
                break;
            case 4:
                this.bg1.color = ColorConst.AcquireBgColorPurple;
                this.bg2.color = ColorConst.AcquireBgColorPurple;
                break;
            case 5:
                this.bg1.color = ColorConst.AcquireBgColorOrange;
                this.bg2.color = ColorConst.AcquireBgColorOrange;
                break;
            case 6:
                this.bg1.color = ColorConst.AcquireBgColorRed;
                this.bg2.color = ColorConst.AcquireBgColorRed;
                break;
        }
    }

    private void SetPrice()
    {
        // buyIndex counts purchases already made, so the next one is number buyIndex + 1. With 10
        // rows, buyIndex 3 shows row 4's price and 7/10. buyIndex 10 gives 11 > 10, so the limit
        // tip shows, the button is greyed and disabled, and the text reads 0/10.
        if (this._model.buyIndex + 1 > this.maxBuyNum)
        {
            this._noNumText.gameObject.SetActive(true);
            this._priceText.gameObject.SetActive(false);
            if (this._grayMaterial == null)
            {
                this._grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
            }
            this._againBuyBtn.GetComponent<UnityEngine.UI.Image>().material = this._grayMaterial;
            this._againBuyBtn.GetComponent<UnityEngine.UI.Image>().material.SetFloat("_ShowGrayState", 1f);
            this._againBuyBtn.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
            this._againBuyBtn.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
        else
        {
            this._noNumText.gameObject.SetActive(false);
            this._priceText.gameObject.SetActive(true);

            this.obj = StaticData.GetData<BuyTowerBoxObj>(this._model.buyIndex + 1);
            this._priceText.text = obj.gold_price.ToString();
            // Clearing the material restores the normal look after a greyed state.
            this._againBuyBtn.GetComponent<UnityEngine.UI.Image>().material = null;
            this._againBuyBtn.GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
            this._againBuyBtn.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }
        this._lastNum.text = TextCsv.Load("UI_Common_Text_155", new object[]
		{
			string.Format("{0}/{1}", this.maxBuyNum - this._model.buyIndex, this.maxBuyNum)
		});
    }

    private IEnumerator ShowResult()
    {
        // There are only five slots, so each page shows at most five items.
        int showItemNum = this._showItemDataList.Count <= 5 ? this._showItemDataList.Count : 5;
        this.ShowRootByIndex(showItemNum);
        for (int i = 0; i < showItemNum; i++)
        {
            // The wait comes before each item, including the first, which staggers the reveal.
            yield return Yielders.WaitForSeconds(this._deltaTime);
            UIItemHead item = this._goodList[i];
            item.SetItemInfoWithName(this._showItemDataList[i], true, true);
            this._goodGcList[i].alpha = 1f;
            this._effectList[i].SetActive(true);
            _doubleTexts[i].text = "x" + awardRate;
            _doubleObjs[i].SetActive(doubleAward);
            // Items with frame 5 or 6 also get the orange or red slot effect.
            this.ShowItemBgColor(this._showItemDataList[i].Frame, i);
            item = null;
        }
        // Extra items are paged: the five just shown are removed, and the confirm button brings up
        // the next page through InitView. With 12 items the pages show 5, 5 and then 2, after
        // which the purchase controls appear.
        if (this._showItemDataList.Count > 5)
        {
            this._showItemDataList.RemoveRange(0, 5);
            this._confrimBtn.SetActive(true);
        }
        else
        {
            this._confrimBtn.SetActive(false);
            this.ShowItemOver(true);
        }
    }

    private void ShowItemBgColor(int color, int index)
    {
        if (color == 5)
        {
            this._effectOrangeList[index].SetActive(true);
        }
        else if (color == 6)
        {
            this._effectRedList[index].SetActive(true);
        }
    }

    private void ShowBgEffectByColorId(int colorId)
    {
        for (int i = 0; i < this._bgEffectList.Count; i++)
        {
            this._bgEffectList[i].SetActive(false);
        }
        switch (colorId)
        {
            case 1:
            case 2:
                this._bgEffectList[0].SetActive(true);
                break;
            case 3:
                this._bgEffectList[1].SetActive(true);
                break;
            case 4:
                this._bgEffectList[2].SetActive(true);
                break;
            case 5:
                this._bgEffectList[3].SetActive(true);
                break;
            case 6:
                this._bgEffectList[4].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Shows slots 0..showCount-1 and hides the others, so with 0 items every slot is hidden.
    /// </summary>
    private void ShowRootByIndex(int showCount)
    {
        int lastIndex = showCount - 1;
        for (int i = 0; i < this._awardRoot.Length; i++)
        {
            if (i <= lastIndex)
            {
                this._awardRoot[i].gameObject.SetActive(true);
            }
            else
            {
                this._awardRoot[i].gameObject.SetActive(false);
            }
        }
    }

    private void OnConfirmBtnOnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The list still holds the items not yet shown, since ShowResult removed the ones already
        // displayed.
        if (this._showItemDataList.Count > 0)
        {
            this.InitView();
        }
    }

    private void ShowItemOver(bool value)
    {
        this._costRoot.SetActive(value);
        this._cancelBtn.SetActive(value);
        this._againBuyBtn.SetActive(value);
    }

    private void OnCancelBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialOpenBox);
    }

    private void OnAgainBuyClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        BuyTowerBoxObj data = StaticData.GetData<BuyTowerBoxObj>(this._model.buyIndex + 1);
        // The player's ticket is compared with the next row's gold_price. If it is too low, the
        // charge view opens and no request is sent.
        if (UserManager.Instance.UserInfo.ticket < data.gold_price)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[]
			{
				true
			});
            return;
        }
        // The reply is handled in RequestAward.
        TrialManager.Instance.OpenGetAwardBox(new ReqCliBox(), new Action<RetCliBox>(this.RequestAward));
    }

    /// <summary>
    /// Sum of gold_price over the successful purchases since Open.
    /// </summary>
    int totalNUm = 0;

    bool doubleAward;
    /// <summary>
    /// Highest item frame in the current award list, or -1 when there is none.
    /// </summary>
    int showColorId = -1;
    /// <summary>
    /// Items still to be revealed; ShowResult removes each page of five once it has been shown.
    /// </summary>
    private List<ItemData> _showItemDataList = new List<ItemData>();

    private GameObject[] _effectList = new GameObject[5];

    private GameObject[] _effectOrangeList = new GameObject[5];

    private GameObject[] _effectRedList = new GameObject[5];

    private UIItemHead[] _goodList = new UIItemHead[5];

    private UnityEngine.CanvasGroup[] _goodGcList = new UnityEngine.CanvasGroup[5];

    /// <summary>
    /// Multiplier shown on the doubling badges, updated by InitData from the activity data.
    /// </summary>
    int awardRate = 2;

    public override void Close()
    {
        // Runs the model's close callback before the panel's own teardown.
        if (this._model.closeAction != null)
        {
            this._model.closeAction();
        }
        for (int i = 0; i < this._bgEffectList.Count; i++)
        {
            this._bgEffectList[i].SetActive(false);
        }
        // Reports buyIndex + 1 and the gold counted since Open, then logs the same pair.
        PhpCountManager.Instance.TowerOpenBox(this._model.buyIndex + 1, totalNUm);
		SuperDebug.LogWarning((this._model.buyIndex + 1) +"  "+ totalNUm);
        // Cleared so the next Open has no price row until SetPrice sets one.
        obj = null;
        base.Close();
    }
}
