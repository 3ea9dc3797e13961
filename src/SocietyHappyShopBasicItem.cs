/*
 * Draws one guild shop entry in a scrolling list. SetData stores the ConsortiaBuyUnit and redraws
 * the icon, the quality-coloured name with its count, the points it grants and the price. It then
 * asks GuildHappyShopProxy whether the entry is sold out, to switch the labels and the button. The
 * buy button opens a detail panel for guild members. Anyone else gets a dialog whose confirm
 * button, after a level check, leads to the guild list or the guild main view.
 */
using UnityEngine.UI;
using MsgPb;
using game.common.info;
using game.common.info.data;
using game.common.ui;
using game.modules.Shop;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.modules;
using game.modules.guild;
using game.common;
using Assets.Scripts.lib.superList;

public class SocietyHappyShopBasicItem : SuperListCell
{
    private ConsortiaBuyUnit _info;

    /// <summary>
    /// 道具
    /// </summary>
    [UIChild("Panel_shop_goods")]
    public UIItem _ui_item;

    /// <summary>
    /// 道具名
    /// </summary>
    [UIChild("Text_title")]
    public Text _item_name;

    /// <summary>
    /// 积分文本
    /// </summary>
    [UIChild("Text_jf")]
    public Text _text_jb;

    /// <summary>
    /// 价格
    /// </summary>
    [UIChild("Text_diamond_num")]
    public Text _need_cost_money;

    /// <summary>
    /// 购买显示文本
    /// </summary>
    [UIChild("Text_gm")]
    public UnityEngine.GameObject _text_gm;
    [UIChild("Text_ygm")]
    public UnityEngine.GameObject _text_ygm;

    /// <summary>
    /// 购买按钮
    /// </summary>
    [UIChild("btn_gm")]
    public Button _buy_btn;
    /// <summary>
    /// 货币
    /// </summary>
    [UIChild("Panel_shop_item_currency_layout")]
    public ShopGoodsPrice _shop_goods_price;
    private void Awake()
    {
        // Children must be bound before the listener is attached, because _buy_btn is one of them.
        this.InitAllChildren();
        _buy_btn.onClick.AddListener(this.ShowItemDetail);
    }

    public override bool SetData(object shop_data)
    {
        // _info is set before base.SetData and RefreshUi, since RefreshUi reads it directly; data
        // that is not a ConsortiaBuyUnit would leave it null.
        _info = shop_data as ConsortiaBuyUnit;
        bool tag = base.SetData(shop_data);
        RefreshUi();
        return tag;
    }

    public void RefreshUi()
    {
        ItemData item = new ItemData(_info.item_id, _info.item_num);
        _ui_item.SetItemInfo(item);

        // Name followed by "X" and the count; e.g. item_num 5 yields the localized name plus "X5".
        string name = TextCsv.Load(item.itemObj.item_name) + "X" + _info.item_num.ToString();
        _item_name.text = UICommonString.GetTextWithQualityColor((ItemQualityType)item.itemObj.item_frame, name);

        _text_jb.text = TextExtension.Loc(TextConst.giving_jf_score, _info.get_integral);

        //cost
        _need_cost_money.text = _info.need_cost_item_num.ToString();
        bool is_enough = GuildHappyShopProxy.Instance.IsEnough(_info.need_cost_item_id, _info.need_cost_item_num);
        CurrencyType type = ShopTool.MoneyIdToMoneyType(_info.need_cost_item_id);
        // Price shown as one unit of need_cost_item_num in the mapped currency.
        _shop_goods_price.SetPrice(type, 1, _info.need_cost_item_num);

        RefreshBtn();
    }

    public void ShowItemDetail()
    {
        // The click sound plays even when no data is bound.
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        if (_info == null)
        {
            return;
        }
        // Only guild members reach the detail panel, which receives the bound unit as its model.
        if (GuildHappyShopProxy.Instance.BeSocietyMembership)
        {
            PanelModelBase model = new PanelModelBaseExtend(_info);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ShopHappyBuyItemDetailView, model);
        }
        else
        {
            CommonDialogModel model = new CommonDialogModel();
            model.titleTextId = "add_guild_title";
            model.content = TextExtension.Loc("add_guild_des");
            model.confirmBtnTextId = "UI_Common_Text_133";
            model.confirmCallBack = this.OnFirmClick;
            model.clickConfirmClosePanel = true;
            model.cancelBtnTextId = "UI_Common_Text_134";
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.commonDialog, model);
        }
    }

    public void OnFirmClick()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // Players below the guild unlock level get an alert and no navigation.
        if (UserManager.Instance.UserInfo.level < GuildManager.Instance.OpenLevel)
        {
            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_44"));
            return;
        }
        // Without a guild the player is sent to the guild list, otherwise to the guild main view.
        if (!GuildManager.Instance.HasGuild)
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
        }
        else
        {
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildMain);
        }
    }

    public void RefreshBtn()
    {
        if (_info == null)
        {
            return;
        }
        // Sold out shows the bought label, hides the buy label and disables the button; all three
        // follow the same flag.
        bool tag = GuildHappyShopProxy.Instance.IsSellOut(_info.index);

        _text_gm.SetActive(!tag);
        _text_ygm.SetActive(tag);
        _buy_btn.interactable = !tag;
    }
}
