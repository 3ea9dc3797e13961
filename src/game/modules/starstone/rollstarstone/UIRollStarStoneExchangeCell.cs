/*
 * Shows one shop item as a list cell and opens its detail panel when tapped. SetData receives a
 * ShopItemCellData, and InitData resolves the shop group and item tables to fill in the name,
 * icon, frame background and price. A tap opens the goods detail panel with RefreshItemInfo as its
 * callback. That callback lowers the locally held stock and reruns UpdateSellInfo so the sold-out
 * badge stays current.
 */
namespace game.modules.starstone.rollstarstone
{
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.info.data;
    using game.common.ui;
    using game.common.ui.events;
    using game.modules.Shop;
    using game.modules.share;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIRollStarStoneExchangeCell : ShopCellBase
    {
        [UIChild("Image_head_1")]
        private GameObject m_ItemFrameObj;
        [UIChild("Image_head_bg_1")]
        private GameObject m_ItemFrameBgObj;
        [UIChild("Image_icon_1")]
        private GameObject m_ItemImgObj;
        [UIChild("Text_name_1")]
        private Text m_ItemName;
        [UIList("Image_star", 1, 6, false)]
        private List<GameObject> m_StarList;
        [UIChild("Panel_star")]
        private GameObject m_StarsPanel;
        private int m_StarNumMax = 6;
        [UIChild("Image_soldout")]
        private GameObject m_SoldOutImage;
        private ShopItemCellData m_Data;
        [UIChild("Panel_shop_item_currency_layout")]
        private ShopGoodsPrice m_Price;

        private void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            // The click component sits on the cell root, so a tap anywhere on the cell opens the
            // detail panel.
            base.gameObject.AddComponent<PointerClickComponent>().OnClick = new Action<GameObject>(this.OnCellClicked);
            // Replaces the default of 6 with the number of star images actually bound; the star
            // panel starts hidden.
            this.m_StarNumMax = this.m_StarList.Count;
            this.m_StarsPanel.SetActive(false);
        }

        private void InitData()
        {
            // The shop item id keys the shop group table, and that row's group_type_id in turn
            // keys the item table.
            ShopGroupObj data = StaticData.GetData<ShopGroupObj>((int) this.m_Data.shopItem.id);
            ItemObj obj3 = StaticData.GetData<ItemObj>(data.group_type_id);
            // Produces text such as the item name followed by "X5" for a pack count of 5, coloured
            // by the item's frame quality.
            string str = TextCsv.Load(obj3.item_name, new object[0]) + "X" + this.m_Data.shopItem.count;
            this.m_ItemName.text = UICommonString.GetTextWithQualityColor((ItemQualityType) obj3.item_frame, str);
            // A count of 1 is used only to obtain the icon and frame names.
            ItemData data2 = new ItemData(data.group_type_id, 1);
            TextureUtil.SetImageWithPng(this.m_ItemImgObj, data2.Icon, GameUIPath.GoodsIcon, null);
            TextureUtil.SetImageWithPng(this.m_ItemFrameBgObj, "equip_icon_frame" + data2.Frame, GameUIPath.Common, null);
            this.m_Price.SetPrice(data, this.m_Data.shopItem, false);
            this.UpdateSellInfo();
        }

        private void OnCellClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x33);
            ShopGoodsDetailModel model = new ShopGoodsDetailModel(this.m_Data.shopType, this.m_Data.shopItem, new Action<ResponseShopItemList>(this.RefreshItemInfo));
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopGoodsDetail, model);
        }

        private void RefreshItemInfo(ResponseShopItemList shopItemList)
        {
            // Stock is lowered by the pack count instead of being read from the response; for
            // example, 3 left with a count of 1 becomes 2.
            this.m_Data.shopItem.total_left_count -= (int) this.m_Data.shopItem.count;
            this.UpdateSellInfo();
        }

        public override bool SetData(object _data)
        {
            base.gameObject.SetActive(true);
            // InitData dereferences m_Data, so _data has to be a ShopItemCellData.
            this.m_Data = _data as ShopItemCellData;
            this.InitData();
            return base.SetData(_data);
        }

        private void UpdateSellInfo()
        {
            // Zero or negative stock both count as sold out.
            if (this.m_Data.shopItem.total_left_count <= 0)
            {
                this.m_SoldOutImage.SetActive(true);
            }
            else
            {
                this.m_SoldOutImage.SetActive(false);
            }
        }
    }
}
