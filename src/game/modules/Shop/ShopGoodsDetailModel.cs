/*
 * Holds the data for the goods detail popup: from a shop type and a ShopItem it resolves the
 * ShopGroupObj by the item's id and then the ItemObj by that group's group_type_id. The text ids
 * and the red-when-unaffordable flag are public fields with defaults that callers may change after
 * construction.
 */
using jalvonia.game.common.ui.model;
using MsgPb;
using System;

namespace game.modules.Shop
{
    public class ShopGoodsDetailModel : PanelModelBase
    {
        public uint position { get; protected set; }
        public ShopType shopType { get; protected set; }
        public ShopItem shopItem { get; protected set; }
        public ShopGroupObj shopGroupObj { get; protected set; }
        public ItemObj itemObj { get; protected set; }
        /// <summary>
        /// Invoked by ShopGoodsDetailView with the server reply after a successful purchase; it may
        /// be null.
        /// </summary>
        public Action<ResponseShopItemList> buySecceedCallback { get; protected set; }
        public string buyBtnTextID = "UI_shop_05";
        public string buyDescTextID = "UI_shop_04";
        public bool notEnoughShowRed=true;
        public ShopGoodsDetailModel(ShopType shopType, ShopItem shopItem, Action<ResponseShopItemList> buySecceedCallback = null)
        {
            this.shopType = shopType;
            position = shopItem.pos;
            this.shopItem = shopItem;
            shopGroupObj = StaticData.GetData<ShopGroupObj>((int)shopItem.id);
            this.buySecceedCallback = buySecceedCallback;
            itemObj = StaticData.GetData<ItemObj>(shopGroupObj.group_type_id);
        }
    }
}
