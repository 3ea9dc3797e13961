/*
 * Builds the view data for one shop cell from a ShopItem. The ShopGroupObj is looked up by the
 * item's id, and its group_type_id goes to the base class and selects the ItemObj. The shop type,
 * position and optional refresh callback are kept for the cell and its detail panel.
 */
using game.common.ui;
using UnityEngine;
using System;
using MsgPb;

namespace game.modules.Shop
{
    public class ShopItemCellData : ShopCellBaseData
    {

        public ShopItemCellData(ShopType shopType, ShopItem shopItem, Action<ResponseShopItemList> refreshUI = null) : base (StaticData.GetData<ShopGroupObj>((int)shopItem.id).group_type_id)
        {
            this.shopType = shopType;
            position = shopItem.pos;
            this.shopItem = shopItem;
            this.refreshUI = refreshUI;
            shopGroupObj = StaticData.GetData<ShopGroupObj>((int)shopItem.id);
            itemObj = StaticData.GetData<ItemObj>(shopGroupObj.group_type_id);
        }

        public uint position { get; private set; }

        public ShopType shopType { get; private set; }

        public ShopItem shopItem { get; private set; }

        public ShopGroupObj shopGroupObj { get; private set; }

        public ItemObj itemObj { get; private set; }

        public Action<ResponseShopItemList> refreshUI { get; private set; }
    }
}
