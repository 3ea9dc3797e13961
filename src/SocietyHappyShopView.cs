/*
 * Main panel of the guild shop activity. Open fills the shop list, guild name, tier markers,
 * score, countdown and progress bar from the GuildHappyShopProxy cache. While enabled, the panel
 * listens for proxy events to refresh itself and closes once the activity is no longer running.
 * Clicking a tier marker either opens its reward popup or sends a claim. The arrow buttons page
 * the list and are shown or hidden from the scroll position.
 */
using game.modules;
using game.modules.guild;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.superList;
using game.common;
using MsgPb;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using game.common.info;
using game.common.info.data;
using game.common.timer;
using DG.Tweening;
using game.common.ui.events;
using AssemblyCSharp;

public class SocietyHappyShopView : ViewBase
{
    [UIChild("Text_djs_time")]
    public ShopRefreshTimer _left_time;

    [UIChild("Text_total_num")]
    public Text _score_lab;

    [UIChild("btn_close")]
    public Button _close_btn;

    [UIChild("Image_left")]
    public UnityEngine.GameObject _img_left_btn;

    [UIChild("Image_right")]
    public UnityEngine.GameObject _img_right_btn;

    [UIChild("Text_guild_name")]
    public Text guid_text;

    [UIList("Panel_gift", 1, 7)]
    public List<TagIndexItem> _items;

    [UIChild("Panel_shop_tab_page_superList")]
    public SuperScrollRect _super_scroll_rect;

    [UIChild("Panel_shop_tab_page_superList")]
    public SuperList _super_list;

    [UIChild("Panel_slider")]
    public Slider _slider;

    [UIChild("btn_question")]
    public GameObject _question_btn;

    private void Awake()
    {
        // Children are bound before _init attaches listeners to them.
        this.InitAllChildren();
        _init();
    }

    void OnDisable()
    {
        // Listeners exist only while the panel is enabled, so a hidden panel takes no proxy
        // events; each Remove mirrors an Add in OnEnable.
        EventBus.Instance.Remove(GuildHappyShopProxy.UPDATE_SOCRE, OnUpdateSocre);
        EventBus.Instance.Remove(GuildHappyShopProxy.BUY_ITEM_SUCCESS, OnBuyItemSuccess);
        EventBus.Instance.Remove(GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO, OnGuildHappyInfo);
        EventBus.Instance.Remove(GuildHappyShopProxy.GET_AWARD, OnUpdateAward);
    }

    void OnEnable()
    {
        EventBus.Instance.Add(GuildHappyShopProxy.UPDATE_SOCRE, OnUpdateSocre);
        EventBus.Instance.Add(GuildHappyShopProxy.BUY_ITEM_SUCCESS, OnBuyItemSuccess);
        EventBus.Instance.Add(GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO, OnGuildHappyInfo);
        EventBus.Instance.Add(GuildHappyShopProxy.GET_AWARD, OnUpdateAward);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _init_info();
    }

    // 响应
    public void OnClickClose(GameObject go)
    {
        DOAUIPanelManager.Instance.CloseAllAlert();
        Back();
    }

    public void OnRightBtn(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        // Moves the list six entries forward from showIndex; e.g. from 0 to 6.
        _super_list.DisplayIndex(_super_list.showIndex + 6);
    }

    public void OnLeftbtn(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        _super_list.DisplayIndex(_super_list.showIndex - 6);
    }

    public void OnShowReward(GameObject go)
    {
        // The tier index comes from the clicked marker's own TagIndexItem.
        TagIndexItem tag = go.GetComponent<TagIndexItem>();
        int index = tag.index;
        var state = GuildHappyShopProxy.Instance.GetAwardState(index);
        if (state == DynamicAwardState.DynamicAward_not_reach)
        {
            // A tier not yet reached opens its reward popup with the index as model.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SocietyHappyShopBuyPopup, new PanelModelBaseExtend(index));
        }
        else if (state == DynamicAwardState.DynamicAward_not_get)
        {
            // A reached but unclaimed tier sends the claim; an already claimed tier does nothing.
            GuildHappyShopProxy.Instance.GetAwardReq(index);
        }
    }

    public void OnQuestion(GameObject go)
    {
        UIRuleModel mode = new UIRuleModel();
        mode.ruleStr = TextCsv.Load(TextConst.guild_happy_shop_question);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, mode);
    }

    public void OnScroll(Vector2 v)
    {
        float value = _super_scroll_rect.horizontalNormalizedPosition;
        // Near the left end only the right arrow shows, near the right end only the left arrow,
        // and in between both.
        if (value < 0.01f)
        {
            _img_right_btn.SetActive(true);
            _img_left_btn.SetActive(false);
        }
        else if (value > 0.99f)
        {
            _img_right_btn.SetActive(false);
            _img_left_btn.SetActive(true);
        }
        else
        {
            _img_right_btn.SetActive(true);
            _img_left_btn.SetActive(true);
        }
    }

    ///积分更新
    public void OnUpdateSocre(SimpleEvent data)
    {
        _init_award_state();
        _init_socre();
    }

    ///公会成员购买成功
    public void OnBuyItemSuccess(SimpleEvent data)
    {
        // The purchase alert is shown before the payload is checked.
        AlertPup.Instance().AlertOfTextID("Tips_shop_successbuy");
        if (data == null || data.data == null || data.data.Length < 0)
        {
            return;
        }
        int item_index = (int)data.data[0];
    }
    /// 活动信息更新
    public void OnGuildHappyInfo(SimpleEvent data)
    {
        // Also fires after a failed info reply, when the proxy has cleared its data, so the panel
        // closes then.
        if (!GuildHappyShopProxy.Instance.InSocietyHappy)
        {
            OnClickClose(null);
            return;
        }
        // The bar is set after the proxy has rebuilt its breakpoints in GetInfoRes.
        _slider.value = GuildHappyShopProxy.Instance.SociteyScoreProcess();
        _init_award_state();
        _init_socre();

        var items = GuildHappyShopProxy.Instance.FindShopList();
        // Keeps the scroll position while swapping in the new entries.
        _super_list.SetDataAndKeepLocation(items);
        _super_list.gameObject.SetActive(true);
    }

    ///公会集市领取成功
    public void OnUpdateAward(SimpleEvent data)
    {
        //弹出领取
        _init_award_state();

        UIAcquireGoodsModel model = new UIAcquireGoodsModel();

        // The claimed tier index arrives in data[0] from GetAwardRes; the tier's items become the
        // acquired-goods list with their amounts.
        var info = GuildHappyShopProxy.Instance.FindAwradInfoByIndex((int)data.data[0]);
        model.itemList = new List<ItemData>();
        for (int i = 0; i < info.items.Count; i++)
        {
            model.itemList.Add(new ItemData(info.items[i].item_id,info.items[i].item_num));
        }
        model.dataType = DataType.ITEM;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods,model);
    }

    public void _init()
    {

        // Runs once from Awake, so handlers are not added again when the panel reopens.
        UIEventListener.Get(_close_btn.gameObject).onClick += OnClickClose;
        UIEventListener.Get(_img_left_btn).onClick += OnLeftbtn;
        UIEventListener.Get(_img_right_btn).onClick += OnRightBtn;
        UIEventListener.Get(_question_btn).onClick += OnQuestion;
        _super_scroll_rect.onValueChanged.AddListener(OnScroll);
        for (int i = 0; i < _items.Count; i++)
        {
            UIEventListener.Get(_items[i].gameObject).onClick += OnShowReward;

        }
    }

    /// <summary>
    /// Each step reads only proxy state, so the order only affects which widgets are filled first.
    /// </summary>
    public void _init_info()
    {
        _init_shop_item();
        _init_slider();
        _init_award_state();
        _init_socre();
        _init_ui_time();
    }

    public void _init_shop_item()
    {
        var items = GuildHappyShopProxy.Instance.FindShopList();
        _super_list.SetDataAndKeepLocation(items);
        _super_list.gameObject.SetActive(true);
    }

    public void _init_slider()
    {
        guid_text.text = GuildHappyShopProxy.Instance.GuildName;
    }

    public void _init_award_state()
    {
        for (int i = 0; i < _items.Count; i++)
        {
            // Each marker asks the proxy for the state of its own configured index.
            _items[i].Open(GuildHappyShopProxy.Instance.GetAwardState(_items[i].index));
        }
    }

    public void _init_socre()
    {
        _score_lab.text = GuildHappyShopProxy.Instance.SocietyScore.ToString();
    }

    public void _init_ui_time()
    {
        if (_left_time != null)
        {
            // The countdown starts from the proxy's LeftTime with no completion callback.
            _left_time.InitTimer(GuildHappyShopProxy.Instance.LeftTime, null, TimerShowFormot.D_HHMMSS);
        }
        _slider.value = GuildHappyShopProxy.Instance.SociteyScoreProcess();
    }

}
