/*
 * Detail popup for one guild happy-shop entry. Awake wires the close, backdrop and buy handlers.
 * Open takes a ConsortiaBuyUnit from the panel model and fills in the item icon, owned count,
 * descriptions, purchase count, price and sold-out state. Buying goes through GuildHappyShopProxy,
 * which also answers whether the event is running, whether the entry is sold out and whether the
 * player holds enough of the cost item. _init_info writes to the child fields that Awake sets up.
 */
using System;
using UnityEngine;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.common.info.data;
using game.modules;
using game.modules.Shop;
using UnityEngine.UI;
using MsgPb;
using game.common;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;

public class ShopHappyBuyItemView : ViewBase
{
    /// <summary>
    /// Entry being shown. Open sets it, and every later step reads it, so _init_info and
    /// ClickBuyGoods assume Open got a model whose Obj is a ConsortiaBuyUnit.
    /// </summary>
    private ConsortiaBuyUnit _info;
    [UIChildAttribute("Image_shop_close")]
    public GameObject _close_btn;

    [UIChildAttribute("Image_click_empty")]
    public GameObject _click_empty_close;

    [UIChildAttribute("Panel_shop_goods")]
    public UIItem _ui_item;

    [UIChildAttribute("Text_have_count")]
    public Text _have_num;

    /// <summary>
    /// Uses the same child name as _text_item_des2: this reference shows or hides the whole object,
    /// and the other one holds its Text.
    /// </summary>
    [UIChildAttribute("Text_goods_describe2")]
    public GameObject _describle2;

    [UIChildAttribute("Text_goods_describe1")]
    public Text _text_item_des1;

    [UIChildAttribute("Text_goods_describe2")]
    public Text _text_item_des2;

    [UIChildAttribute("Text_shop_buy_count")]
    public Text _buy_count;

    [UIChildAttribute("Panel_shop_item_currency_layout")]
    public ShopGoodsPrice _item_currency_icon;

    [UIChildAttribute("btn_buy_goods")]
    public GameObject _buy_btn;

    [UIChildAttribute("Text_buy_goods")]
    public Text _buy_btn_text;

    [UIChildAttribute("Image_shop_item_soldout")]
    public GameObject _item_soldout;

    void Awake()
    {
        this.InitAllChildren();
        _init();
    }

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        base.Open(model);
        _info = model.Obj as ConsortiaBuyUnit;
        _init_info();
    }

    void OnClickClose(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID((int)SoundType.CloseDefault);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.ShopHappyBuyItemDetailView);
    }

    // 点击购买
    void ClickBuyGoods(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID((int)SoundType.OpenWindow);
        // Checks run in order: the event is still running, the entry is not sold out, and the
        // player has enough of the cost item. The first check that fails shows its message and
        // returns before any request is sent.
        if (GuildHappyShopProxy.Instance.InSocietyHappy == false)
        {
            AlertPup.Instance().AlertOfTextID("guild_happy_shop_end");
            return;
        }
        if (GuildHappyShopProxy.Instance.IsSellOut(_info.index))
        {
            AlertPup.Instance().AlertOfTextID("UI_shop_15");
            return;
        }
        bool enough = GuildHappyShopProxy.Instance.IsEnough(_info.need_cost_item_id, _info.need_cost_item_num);
        if (!enough)
        {
            // When the player is short, the cost item ID is mapped to a currency type, and
            // ShopTool handles the shortfall using the amount held and the price.
            CurrencyType needMoneyType = ShopTool.MoneyIdToMoneyType((int)_info.need_cost_item_id);
            int currencyCount = ShopTool.GetCurrencyCount(needMoneyType);
            ShopTool.CurrencyCountNotEnoughOperate(needMoneyType, currencyCount, (int)_info.need_cost_item_num);

            return;
        }

        // The popup closes right after the request is sent, without waiting for a reply.
        GuildHappyShopProxy.Instance.BuyItemReq(_info.index);

        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.ShopHappyBuyItemDetailView);
    }

    public void _init()
    {
        UIEventListener.Get(_close_btn).onClick = OnClickClose;
        UIEventListener.Get(_click_empty_close).onClick = OnClickClose;
        UIEventListener.Get(_buy_btn).onClick = ClickBuyGoods;
    }

    public void _init_info()
    {
        // Purchase quantity of the entry, shown later through the buy_desc_text_id template.
        int count = (int)_info.item_num;
        _buy_btn_text.text = TextCsv.Load(TextConst.buy_btn_text_id);
       
        bool isOver = GuildHappyShopProxy.Instance.IsSellOut(_info.index);

        // A sold-out entry swaps the buy button for the sold-out mark.
        _buy_btn.SetActive(!isOver);
        _item_soldout.SetActive(isOver);

        // The icon is built with the player's current count of the item, and that same count is
        // shown as the owned amount.
        int itemCount = ShopTool.GetItemCountById((int)_info.item_id);
        ItemData item = new ItemData((int)_info.item_id, itemCount);
        _ui_item.SetItemInfo(item);
        _have_num.text = ShowResNum(itemCount) + TextCsv.Load("Localize_Text_Manual_Replace_103");
        
        if (!string.IsNullOrEmpty(item.itemObj.item_desc_two))
        {
            // For items with type_big 3 and type_small 1, the description is loaded as a template
            // whose argument is fragment_compound from the HeroObj that use_result points to.
            // Other items load the text as is, and an empty item_desc_two clears it.
            if (item.itemObj.type_big == 3 && item.itemObj.type_small == 1)
            {
                HeroObj itemO = StaticData.GetData<HeroObj>(item.itemObj.use_result);
                _text_item_des1.text = TextCsv.Load(item.itemObj.item_desc_two, itemO.fragment_compound);
            }
            else
            {
                _text_item_des1.text = TextCsv.Load(item.itemObj.item_desc_two);
            }
        }
        else
        {
            _text_item_des1.text = String.Empty;
        }

        // The second description block is shown only when item_my_look is set.
        _describle2.gameObject.SetActive(!string.IsNullOrEmpty(item.itemObj.item_my_look));
        if (!string.IsNullOrEmpty(item.itemObj.item_my_look))
            _text_item_des2.text = TextCsv.Load(item.itemObj.item_my_look);
        else
            _text_item_des2.text = String.Empty;

        _buy_count.text = TextCsv.Load(TextConst.buy_desc_text_id, count);

        bool enough = GuildHappyShopProxy.Instance.IsEnough(_info.need_cost_item_id, _info.need_cost_item_num);
        CurrencyType needMoneyType = ShopTool.MoneyIdToMoneyType((int)_info.need_cost_item_id);

        _item_currency_icon.SetPrice(needMoneyType, 1, (int)_info.need_cost_item_num, 100, false);
    }

    /// <summary>
    /// Formats an owned count. Up to 999999 it is printed as is. Above that it becomes the count
    /// divided by 10000, with at most one decimal, plus the localized unit: 1234567 becomes 1234
    /// and then 123.4, and 2000000 becomes 2000 and then 200.
    /// </summary>
    private string ShowResNum(int res_num)
    {
        string ret_str;
        if (res_num > 999999)
        {
            res_num /= 1000;
            // After dividing by 1000, a nonzero last digit keeps one decimal through float
            // division. Otherwise integer division gives a whole number.
            ret_str = (res_num % 10 != 0 ? 1.0f * res_num / 10 : res_num / 10) + "UI_currency_unit".Loc();
        }
        else
        {
            ret_str = res_num.ToString();
        }
        return ret_str;
    }
}
