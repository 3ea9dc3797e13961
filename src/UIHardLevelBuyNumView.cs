/*
 * Popup that sells extra attempts for a hard level. Open takes a BuyNumModel, looks up the level
 * and calls InitView. InitView compares the resets already bought with the allowance (base
 * reset_time plus any VIP bonus) and either greys out the buy button or prices the next purchase.
 * Clicking buy checks the ticket balance against that price and opens the recharge view if it is
 * short; otherwise it invokes the model's BuyAction and reports the cost. The purchase itself is
 * left to that callback.
 */
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using utils;
using game.common;
using MsgPb;
using AssemblyCSharp;
using game.common.ui.events;
using game.modules;
using game.modules.vip;
using game.modules.phpcount;
using game.CsvObj;


public class UIHardLevelBuyNumView : ViewBase
{
    [UIChild("btn_close")]
    private GameObject _closeBtn;
    [UIChild("btn_gm")]
    private GameObject _buyBtn;
    [UIChild("Text_caption1")]
    private Text _desc;
    [UIChild("Text_caption2")]
    private Text _allreadyBuy;
    [UIChild("Close")]
    private GameObject _closeBg;
    [UIChild("Text_caption3")]
    private Text _costText;
    [UIChild("Close")]
    private GameObject _close;

    [UIChild("Text_diamond_num")]
    private Text _dimandValue;

    private int _diamoindNum = 0;

    private Material _grayMaterial;

    private BuyNumModel _model;
    private CommonObj _commonObj;
    private CustomeLevelObj _levelObj;

    private UIEventListener _listener;

    public UIHardLevelBuyNumView() { }

    void Awake()
    {
        this.InitAllChildren();
        _commonObj = StaticData.GetData<CommonObj>(1);

        _costText.text = TextCsv.Load("UI_pool_daojulan_desc3");
        
        UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        UIEventListener.Get(_close).onClick = OnCloseClick;

        // The listener is kept so that InitView can switch the buy handler off and on without
        // reassigning it.
        _listener = UIEventListener.Get(_buyBtn);
        _listener.onClick = OnBuyNumClick;
        
    }
    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as BuyNumModel;
        _levelObj = StaticData.GetData<CustomeLevelObj>(_model.sdata.missid);

        InitView();
        base.Open(model);
    }
    void Start()
    {
        
    }

    void Update()
    {
    }

    /// <summary>
    /// The grey material is created by this view, so it is destroyed together with the view.
    /// </summary>
    void OnDestroy()
    {
        if (_grayMaterial != null)
        {
            Destroy(_grayMaterial);
            _grayMaterial = null;
        }
    }

    private void InitView()
    {
        _desc.text = TextCsv.Load("UI_pve_hard2", _commonObj.pve_buy_challenge);
        CommonObj commonObj = StaticData.GetData<CommonObj>(1);
        int vipLevel = (int)UserManager.Instance.UserInfo.vip_level;
        int resetTime = commonObj.reset_time;
        // For example, a reset_time of 2 with a VIP bonus of 3 allows five purchases, so a
        // reset_num of 5 reaches the limit.
        if (VipDataManager.Instance.CheckVipFuncIsUnlock(vipLevel, VipFuncType.VipFuncType_EliteCopyResetCount))
        {
            resetTime = resetTime + VipDataManager.Instance.GetVipFuncWithCount(vipLevel, VipFuncType.VipFuncType_EliteCopyResetCount/* 精英副本挑战次数*/);
        }
        if (_model.sdata.reset_num >= resetTime)
        {
            _listener.enabled = false;
            // At the limit, the price shown comes from the row for the current count rather than
            // the next one. Buying is blocked by disabling the listener, the Button and raycasts,
            // and by applying the grey material.
            _diamoindNum = StaticData.GetData<BuyPveTimeObj>(_model.sdata.reset_num).gold_price;

            _dimandValue.text = _diamoindNum.ToString();

            _allreadyBuy.text = TextCsv.Load("UI_buyengiry_maxred", _model.sdata.reset_num, resetTime);

            if (_grayMaterial == null)
            {
                // The material is created lazily and reused on later opens, so each view makes at
                // most one.
                _grayMaterial = new Material(Shader.Find("Custom/UI/GrayMask"));
            }
            _buyBtn.GetComponent<Image>().material = _grayMaterial;
            _buyBtn.GetComponent<Image>().material.SetFloat("_ShowGrayState", 1);
            _buyBtn.GetComponent<Image>().raycastTarget = false;

            _buyBtn.GetComponent<Button>().enabled = false;
        }
        else
        {
            _listener.enabled = true;
            _allreadyBuy.text = TextCsv.Load("UI_buyengiry_max", _model.sdata.reset_num, resetTime);
            // Below the limit, the next purchase is priced by the BuyPveTimeObj row for reset_num
            // + 1; for example, the first purchase (reset_num 0) uses row 1.
            _diamoindNum = StaticData.GetData<BuyPveTimeObj>(_model.sdata.reset_num + 1).gold_price;
            _dimandValue.text = _diamoindNum.ToString();

            _buyBtn.GetComponent<Image>().material = null;
            _buyBtn.GetComponent<Image>().raycastTarget = true;
            _buyBtn.GetComponent<Button>().enabled = true;
        }


        // The price turns red when the ticket balance cannot cover it. In the maxed-out state this
        // still colours the price that is shown.
        if (UserManager.Instance.UserInfo.ticket >= _diamoindNum)
        {
            _dimandValue.color = ColorConst.TextQualityOrange;
        }
        else
        {
            _dimandValue.color = ColorConst.LackRed;
        }
    }


    private void OnCloseClick(GameObject go)
    {
        if (_model.CloseAction != null)
        {
            _model.CloseAction();
        }
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.hardLevelBuyNum);
    }

    private void OnBuyNumClick(GameObject go)
    {
        // This check and the colour set in InitView both use the same stored price, so they agree.
        if (UserManager.Instance.UserInfo.ticket < _diamoindNum)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView,true);
            return;
        }

        // After BuyAction this view neither sends a request nor closes itself; both are left to
        // the callback.
        if (_model.BuyAction != null)
        {
            _model.BuyAction();
        }
        PhpCountManager.Instance.DiamondCost(24, _diamoindNum);
    }
}
