/*
 * Shows one shop item in a list cell and opens its detail panel when tapped. SetData keeps the
 * ShopItemCellData in m_Data, and InitData looks up the shop item id as a shop group row, then
 * that row's item, to fill the name, icons, price, discount badge and limited-time flag. The
 * detail panel gets RefreshItemInfo as its callback, which lowers the stored remaining count after
 * a purchase and reruns UpdateSellInfo. m_Data is the state shared by display, click and refresh.
 */
using game.common;
using game.common.info;
using game.common.info.data;
using game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules;
using game.modules.share;
using game.modules.Shop;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

public class UIRollShopCell : ShopCellBase
{
    // 限时抢购物品在数组的最后三位
    private const int c_LimitItemLastIndex = 2;

    #region Child Controls
    // 名称
    [UIChild("Text_name_1")]
    private Text m_ItemName;
    // 价格
    [UIChild("Panel_shop_item_currency_layout")]
    private ShopGoodsPrice m_ItemPrice;
    /// <summary>
    /// Bound to the same child as m_ItemPrice, but as its GameObject instead of the ShopGoodsPrice
    /// component.
    /// </summary>
    [UIChild("Panel_shop_item_currency_layout")]
    private GameObject m_ItemPriceObj;

    //图标
    [UIChild("Image_icon_1")]
    private GameObject m_ItemImgObj;
    // 头像
    [UIChild("Image_head_1")]
    private GameObject m_ItemFrameObj;
    // 头像背景
    [UIChild("Image_head_bg_1")]
    private GameObject m_ItemFrameBgObj;
    //折扣
    [UIChild("Text_shop_discount")]
    private Text m_SaleImgObj;
    //限时抢购标志
    [UIChild("Image_xsdh_1")]
    private GameObject m_LimitedObj;

    //售磬
    [UIChild("Image_soldout")]
    private GameObject m_SoldOutImage;
    #endregion

    private ShopItemCellData m_Data;

    #region Init

    protected override void Awake()
    {
        base.Awake();
        this.InitAllChildren();
        // Awake runs once per instance, so the click component and handler are attached once even
        // when SetData is called again with new data.
        this.gameObject.AddComponent<PointerClickComponent>().OnClick = OnCellClicked;
    }

    public override bool SetData(object _data)
    {
        this.gameObject.SetActive(true);
        // _data must be a ShopItemCellData: the as-cast gives null otherwise, and InitData
        // dereferences it at once.
        m_Data = _data as ShopItemCellData;
        this.InitData(m_Data);
        return base.SetData(_data);
    }

    private void InitData(ShopItemCellData data)
    {
        ShopGroupObj shopGroupObj = StaticData.GetData<ShopGroupObj>((int)data.shopItem.id);
        ItemObj itemObj = StaticData.GetData<ItemObj>(shopGroupObj.group_type_id);
        // Name plus count: a count of 3 gives the loaded name followed by "X3". item_frame also
        // sets the quality color.
        string itemCountText = TextCsv.Load(itemObj.item_name) + "X" + data.shopItem.count;
        m_ItemName.text = UICommonString.GetTextWithQualityColor((ItemQualityType)itemObj.item_frame, itemCountText);

        // 设置属性
        ItemData itemData = new ItemData(shopGroupObj.group_type_id, 1);
        TextureUtil.SetImageWithPng(m_ItemImgObj, itemData.Icon, GameUIPath.GoodsIcon);
        TextureUtil.SetImageWithPng(m_ItemFrameObj, "head_" + itemData.Frame, GameUIPath.Common);
        TextureUtil.SetImageWithPng(m_ItemFrameBgObj, "head_" + itemData.Frame + "_bg", GameUIPath.Common);

        // 设置打折
        int offSale = (int)data.shopItem.off_sale;
        m_ItemPrice.SetPrice(shopGroupObj, data.shopItem, false);

        // off_sale is a percentage: 80 puts 8 into the UI_shop_18 text, while 100 or more hides
        // the badge by deactivating its parent.
        if (offSale < 100)
        {
            m_SaleImgObj.text = TextCsv.Load("UI_shop_18", (offSale * 0.1f).ToString());            

            m_SaleImgObj.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_SaleImgObj.transform.parent.gameObject.SetActive(false);
        }

        // The limited-time flag child may be unbound, so it is toggled only when present.
        if (m_LimitedObj != null)
            m_LimitedObj.SetActive(ShopTool.IsShowLimitTime(data.shopType, (int)data.position));

        this.UpdateSellInfo();
    }
    #endregion

    #region Event Response

    void OnCellClicked(GameObject obj)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

        //打开
        ShopGoodsDetailModel model = new ShopGoodsDetailModel(m_Data.shopType, m_Data.shopItem, RefreshItemInfo);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopGoodsDetail, model);
    }


    private void RefreshItemInfo(ResponseShopItemList ShopItemList)
    {
        // Each purchase removes one stack of count units, so 5 left with a count of 2 leaves 3.
        // The response argument is not read.
        m_Data.shopItem.total_left_count -= (int)m_Data.shopItem.count;
        UpdateSellInfo();
    }
    #endregion

    #region Other

    void UpdateSellInfo()
    {
        // Zero or negative remaining stock shows the sold-out overlay.
        if (m_Data.shopItem.total_left_count <= 0)
        {
            m_SoldOutImage.SetActive(true);
        }
        else
        {
            m_SoldOutImage.SetActive(false);
        }
    }
    #endregion
}
