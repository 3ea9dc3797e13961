/*
 * One grid cell in a shop list. SetData takes a ShopItemCellData, bounds the discount and redraws
 * the cell: icon, name and count in quality colour, the sold-out and limited-time marks, the
 * discount badge, the price and the quality frame. Tapping the cell opens the goods detail panel
 * with the cell's shop type, item and refresh callback, using sky ladder texts for that shop type.
 */
using UnityEngine;
using game.common.ui;
using game.common.info.data;
using DG.Tweening;
using jalvonia.game.common.ui;
using UnityEngine.UI;
using game.common;
using game.modules;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.eventBus;
using MsgPb;
using game.modules.share;

namespace game.modules.Shop
{
    public class ShopItemCell : ShopCellBase
    {

        [SerializeField] private ShopItemCellData m_cellData;

        [UIChildAttribute("Panel_shop_goods")]
        private UIItem _uiItem;

        [UIChildAttribute("Image_shop_item_soldout")]
        private GameObject _itemSoldout;

        [UIChildAttribute("Text_shop_discount")]
        private Text _itemDiscount;

        [UIChildAttribute("Text_shop_item_desc")]
        private Text _itemNameNum;

        [UIChildAttribute("Text_shop_item_num")]
        private Text _itemNum;

        [UIChildAttribute("Panel_shop_item_currency_layout")]
        private ShopGoodsPrice _itemPrice;

        /// <summary>
        /// Optional; RefreshUI skips the limited-time mark when this is left unassigned.
        /// </summary>
        [SerializeField]
        [Header("商品限时标签（无需则不设置）")]
        GameObject m_imageLimitTimeSign;

        [UIChildAttribute("Image_store_frame2")]
        private Image _imageStoreFrame2;

        protected override void Awake()
        {
            base.Awake();
            this.InitAllChildren();
            PointerClickComponent.Get(gameObject).OnClick = ShowItemDetail;
        }

        public override bool SetData(object _data)
        {
            // _data must be a ShopItemCellData, since the following lines dereference it without a
            // null check.
            m_cellData = _data as ShopItemCellData;

            //限制 折扣的最大值 = 1(折扣) 

            m_cellData.shopItem.off_sale = (uint)Mathf.Clamp(m_cellData.shopItem.off_sale , 0 , 100);
            // off_sale is clamped to the 0 to 100 range before RefreshUI reads it, so 130 becomes
            // 100 and no discount badge is shown.
            RefreshUI();

            // The base call runs after the UI is drawn, and its result is returned.
            return base.SetData(_data);
        }

        private void RefreshUI()
        {
            // A count of 0 is enough here, because this ItemData is used only for its quality
            // frame and the icon, not for an amount.
            ItemData item = new ItemData(m_cellData.itemObj.ID, 0);
            _itemSoldout.SetActive(ShopTool.IsSellOut(m_cellData.shopItem));
            if (m_imageLimitTimeSign != null)
            {
                m_imageLimitTimeSign.SetActive(ShopTool.IsShowLimitTime(m_cellData.shopType, (int)m_cellData.position));
            }

            // 100 means no discount. Below that, the badge's parent is shown and the text gets
            // off_sale / 10, so 75 becomes 7.5 in the UI_shop_18 text.
            if (m_cellData.shopItem.off_sale < 100)
            {
                _itemDiscount.text = TextCsv.Load("UI_shop_18", (float)m_cellData.shopItem.off_sale / 10f);
                _itemDiscount.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                _itemDiscount.transform.parent.gameObject.SetActive(false);
            }

            string itemNameText = TextCsv.Load(m_cellData.itemObj.item_name);
            _itemNameNum.text = UICommonString.GetTextWithQualityColor((ItemQualityType)item.Frame, itemNameText);
            _itemNum.text = UICommonString.GetTextWithQualityColor((ItemQualityType)item.Frame,
                "X" + m_cellData.shopItem.count.ToString());

            bool isSkyLadder = false;
            if (m_cellData.shopType == ShopType.ShopType_SkyLadder)
            {
                isSkyLadder = true;
            }
            // Sky ladder shops pass true to the price widget.
            _itemPrice.SetPrice(m_cellData.shopGroupObj, m_cellData.shopItem, isSkyLadder);
            _uiItem.SetItemInfo(item);
            // The background frame image is chosen by quality: frame 4 loads frame_shop_bg_4 from
            // the shop UI path.
            TextureUtil.SetImageWithPng(_imageStoreFrame2.gameObject, "frame_shop_bg_" + item.Frame,
                GameUIPath.Shop);
        }

        private void ShowItemDetail(object obj)
        {
            SoundPlay.Instance.PlayEffectByID((int)SoundType.OpenWindow);
            ShopGoodsDetailModel shopGoodsDetailModel = new ShopGoodsDetailModel(m_cellData.shopType,
                m_cellData.shopItem, m_cellData.refreshUI);
            // Sky ladder goods get their own button and description text IDs, and notEnoughShowRed
            // is set.
            if (m_cellData.shopType == ShopType.ShopType_SkyLadder)
            {
                shopGoodsDetailModel.buyBtnTextID = "UI_shop_12";
                shopGoodsDetailModel.buyDescTextID = "UI_shop_11";
                shopGoodsDetailModel.notEnoughShowRed = true;
            }

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopGoodsDetail, shopGoodsDetailModel);
        }
    }
}
