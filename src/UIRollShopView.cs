/*
 * Shop panel for the chip shop type. On Open it requests the item list from ShopDataManager, fills
 * a SuperList with one ShopItemCellData per item, and counts down to the shop's automatic refresh
 * once a second. When the countdown reaches zero it requests the list again. m_IsRequestList is
 * true while a request is pending, which pauses the countdown until RefreshUI stores the new
 * interval and start time. The panel also shows the fate-point balance, pages the list with arrow
 * buttons, and moves under the panel layer on show/hide events, while Close and Back both
 * unsubscribe and stop the timer.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using game.common.timer;
using game.common;
using game.common.ui.events;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;

public class UIRollShopView : ShopViewBase
{
   
    //  ---------------持久物体区-----------------

    
    [UIChildAttribute("Panel_frame_cell")]
    private GameObject m_ScrollCell;
   
    [UIChildAttribute("Panel_frame_in")]
    private SuperList m_ScrollView;

    [UIChildAttribute("Text_sp_num")]
    private Text m_FatePointsText; //命运点数数量

    [UIChildAttribute("Text_tips_2")]
    private Text m_LimitTimeText; //限时商店倒计时

  
    [UIChildAttribute("Image_arrow_right")]
    private GameObject m_RightArrow;

    [UIChildAttribute("Image_arrow_left")]
    private GameObject m_LeftArrow;


    [UIChildAttribute("Btn_close")]
    private GameObject m_CloseBtn;//关闭按钮
    

    private Transform m_ParentTrans;
    /// <summary>
    /// Seconds until the next automatic refresh, as given with the last list, counted from
    /// m_StartTime.
    /// </summary>
    private int m_LimitRefreshTime;
    /// <summary>
    /// Server time at which the last list arrived.
    /// </summary>
    private int m_StartTime;
    private bool m_IsKeepLocationRefresh;
    /// <summary>
    /// Starts true, so the countdown does nothing until the first list arrives.
    /// </summary>
    private bool m_IsRequestList = true;
    //--------------------------------------------

    void Awake()
    {
        this.InitAllChildren();

        m_FatePointsText.text = UserManager.Instance.UserInfo.fatepoint.ToString();



        UIEventListener.Get(m_RightArrow).onClick = OnRightArrowClicked;
        UIEventListener.Get(m_LeftArrow).onClick = OnLeftArrowClicked;

        UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClicked;
    }


    void Start()
    {
        m_ScrollCell.SetActive(false);//设置cell不激活
    }
    
    /// <summary>
    /// 刷新时间
    /// </summary>
    void RefreshTime()
    {
        if (m_IsRequestList)
        {
            return;
        }
        // Left = interval − (now − start). For example, an interval of 3600 received at server
        // time 1000 and checked at 1600 gives 3600 − 1600 + 1000 = 3000 seconds.
        int leftTime = m_LimitRefreshTime - ServerTime.Instance.GetTime() + m_StartTime;
        if (leftTime > 0)
        {
            // Whole days are split off and the rest goes to SecondsToHHMMSS. For example, 90061 s
            // gives day 1 and 3661 s.
            int day = leftTime / (60 * 60 * 24);
            leftTime %= 60 * 60 * 24;
            m_LimitTimeText.text = TextCsv.Load("UI_EquipmentCardExchange_2", day, TimeUtils.SecondsToHHMMSS(leftTime));
        }
        else
        {
            m_LimitTimeText.text = TextCsv.Load("UI_EquipmentCardExchange_2", 0, TimeUtils.SecondsToHHMMSS(0));
            // Setting the request flag makes the following ticks return early, so only one new
            // request is made until RefreshUI runs.
            RequestShopItemList();
        }


    }


    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        // On a reopen this redraws the countdown from the previous list. On the first open the
        // flag is still true, so it returns at once.
        RefreshTime();
        RequestShopItemList();
        base.Open(model);
        EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
        // Called once with null so the balance shows right away instead of waiting for the next
        // change event.
        UpdateCurrencyNum(null);

        EventBus.Instance.Add(UIRollEvent.SHOW_ROLL_SHOP, ShowRollShop);
        EventBus.Instance.Add(UIRollEvent.HIDE_ROLL_SHOP, HideRollShop);

        // Calls RefreshTime by name now and then every second. CancelInvoke in Close and Back
        // stops it.
        InvokeRepeating("RefreshTime", 0, 1f);
    }

    //关闭
    public override void Close()
    {
        EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
        EventBus.Instance.Remove(UIRollEvent.SHOW_ROLL_SHOP, ShowRollShop);
        EventBus.Instance.Remove(UIRollEvent.HIDE_ROLL_SHOP, HideRollShop);
        CancelInvoke();
        base.Close();
    }

    //后退
    public override void Back()
    {
        EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateCurrencyNum);
        EventBus.Instance.Remove(UIRollEvent.SHOW_ROLL_SHOP, ShowRollShop);
        EventBus.Instance.Remove(UIRollEvent.HIDE_ROLL_SHOP, HideRollShop);
        CancelInvoke();
        base.Back();
    }

    //向服务器请求商店商品列表
    void RequestShopItemList()
    {
        m_IsRequestList = true;
        ShopDataManager.Instance.ReqShopItemList(MsgPb.ShopType.ShopType_Chip, RefreshUI);
    }

    //刷新UI
    protected override void RefreshUI(MsgPb.ResponseShopItemList shopItemList)
    {
        base.RefreshUI(shopItemList);


        //-------设置SuperList数据-------
        List<ShopItemCellData> list = new List<ShopItemCellData>();
        for (int i = 0; i < shopItemList.item_list.Count; i++)
        {
            ShopItemCellData shopItemCellData = new ShopItemCellData((MsgPb.ShopType)shopItemList.shop_type, shopItemList.item_list[i]);
            list.Add(shopItemCellData);
        }
        if (m_IsKeepLocationRefresh)
        {
            m_ScrollView.SetDataAndKeepLocation(list);
        }
        else
        {
            m_ScrollView.SetData(list);
        }


        // Restarts the countdown, with the interval taken from the response and the start taken
        // from the current server time.
        m_LimitRefreshTime = (int)shopItemList.auto_refresh_time;
        m_StartTime = ServerTime.Instance.GetTime();

        // Cleared last so RefreshTime only resumes once both timing values are stored.
        m_IsRequestList = false;
    }

    private void UpdateCurrencyNum(SimpleEvent obj)
    {
        int num = UserManager.Instance.UserInfo.fatepoint;
        // Above 999999 the balance is shown in ten-thousands with at most one decimal. For
        // example, 1234567 becomes 1234, then 123.4 plus the unit text; 1230000 becomes 1230,
        // whose last digit is 0, so integer division gives 123.
        if (num > 999999)
        {
            num = num / 1000;
            float endnum = num % 10 == 0 ? num / 10 : (1f * num / 10f);
            m_FatePointsText.text = endnum.ToString() + TextCsv.Load("UI_currency_unit");
        }
        else
        {
            m_FatePointsText.text = num.ToString();
        }

    }

    void OnRightArrowClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        // Moves the first shown index forward by six cells.
        m_ScrollView.DisplayIndex(m_ScrollView.showIndex + 6);
    }

    void OnLeftArrowClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        m_ScrollView.DisplayIndex(m_ScrollView.showIndex - 6);
    }
    void OnCloseBtnClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        Back();
    }

    void ShowRollShop(SimpleEvent se)
    {
        // Remembers the current parent so HideRollShop can put the panel back. Passing false keeps
        // the local position and scale instead of the world ones.
        m_ParentTrans = this.transform.parent;
        this.transform.SetParent(DOALayerManager.Instance.PanelLayer.transform, false);

    }
    void HideRollShop(SimpleEvent se)
    {
        // If no ShowRollShop came first, m_ParentTrans is null and the panel goes to the scene
        // root.
        this.transform.SetParent(m_ParentTrans, false);
    }
}
