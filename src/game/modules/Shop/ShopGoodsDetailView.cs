/*
 * Shows the detail popup for one shop item and buys it. Open stores the ShopGoodsDetailModel and
 * RefreshUI fills discount, stock, owned count, description, quantity and price from it. The buy
 * button checks stock and funds, sends the purchase request and closes the popup straight away, so
 * the success alert and the model's callback run after the popup is gone.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.eventBus;
using UnityEngine;
using game.common.ui.events;
using game.modules.phpcount;
using game.common.info.data;
using game.common;
using MsgPb;


namespace game.modules.Shop
{
    public class ShopGoodsDetailView : ViewBase
    {
        private ShopGoodsDetailModel m_model;
        /// <summary>
        /// Price computed in ClickBuyGoods and read again by the purchase callback for statistics.
        /// </summary>
        private int _finalPrice;
        [UIChild("Image_shop_close")]
        private GameObject _closeBtn;
        [UIChild("Image_click_empty")]
        private GameObject _clickEmptyClose;
        [UIChild("Text_shop_discount")]
        private Text _itemDiscount;
        [UIChild("Panel_shop_goods")]
        private UIItem _uiItem;
        [UIChild("Text_have_count")]
        private Text _haveNum;
        [UIChild("Text_goods_describe1")]
        private Text _textItemDes1;
        [UIChild("Text_shop_buy_count")]
        private Text _buyCount;
        [UIChild("Panel_shop_item_currency_layout")]
        private ShopGoodsPrice _itemCurrencyIcon;
        [UIChild("btn_buy_goods")]
        private GameObject _buyBtn;
        [UIChild("Text_buy_goods")]
        private Text _buyBtnText;
        [UIChild("Image_shop_item_soldout")]
        private GameObject _itemSoldout;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_closeBtn).onClick = OnClickClose;
            UIEventListener.Get(_clickEmptyClose).onClick = OnClickClose;
            UIEventListener.Get(_buyBtn).onClick = ClickBuyGoods;
        }


        private void OnClickClose(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopGoodsDetail);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as ShopGoodsDetailModel;
            RefreshUI();
        }



        private void RefreshUI()
        {
            _buyBtnText.text = TextCsv.Load(m_model.buyBtnTextID);

            // off_sale is a percentage where 100 means full price; the label shows off_sale
            // divided by 10, so 80 shows 8.
            if (m_model.shopItem.off_sale == 100)
            { //不显示打折标签
                _itemDiscount.transform.parent.gameObject.SetActive(false);
            }
            else
            { //显示打折
                _itemDiscount.text = TextCsv.Load("UI_shop_18", (float)m_model.shopItem.off_sale / 10);
                _itemDiscount.transform.parent.gameObject.SetActive(true);
            }

            // A left_count of 0 swaps the buy button for the sold-out mark.
            if (m_model.shopItem.left_count == 0)
            {

                _buyBtn.SetActive(false);
                _itemSoldout.SetActive(true);
            }
            else
            {

                _buyBtn.SetActive(true);
                _itemSoldout.SetActive(false);
            }

            int haveNum = ShopTool.GetItemCountById(m_model.itemObj.ID);
            var itemData = new ItemData(m_model.itemObj.ID, haveNum);
            _uiItem.SetItemInfo(itemData);
            // The owned count is shortened by ShowResNum and followed by a localized text.
            _haveNum.text = ShowResNum(haveNum) + TextCsv.Load("Localize_Text_Manual_Replace_103");

            if (!string.IsNullOrEmpty(m_model.itemObj.item_desc_two))
            {
                // Hero pieces pass the hero's fragment_compound value into the description text.
                if (itemData.itemObj.type_big == (int)ItemBigType.Piece && itemData.itemObj.type_small == (int)PieceSmallType.HeroPiece)
                {
                    var hero = StaticData.GetData<HeroObj>(itemData.itemObj.use_result);
                    _textItemDes1.text = TextCsv.Load(itemData.itemObj.item_desc_two, hero.fragment_compound);
                }
                else
                {
                    _textItemDes1.text = TextCsv.Load(itemData.itemObj.item_desc_two);
                }
            }
            else
            {
                _textItemDes1.text = string.Empty;
            }

            // item_my_look text goes on a new line after the first description, or stands alone
            // when that is empty.
            if (!string.IsNullOrEmpty(m_model.itemObj.item_my_look))
            {
                if (_textItemDes1.text.Length > 0)
                {
                    _textItemDes1.text += "\n" + TextCsv.Load(m_model.itemObj.item_my_look);
                }
                else
                {
                    _textItemDes1.text = TextCsv.Load(m_model.itemObj.item_my_look);
                }
            }

            // The quantity text is formatted with the shop item's count.
            _buyCount.text = TextCsv.Load(m_model.buyDescTextID, m_model.shopItem.count);

            _itemCurrencyIcon.SetPrice(m_model.shopGroupObj, m_model.shopItem, m_model.notEnoughShowRed);
        }

        /// <summary>
        /// Buys the item after checking stock and funds. The total is per_price times count times
        /// off_sale divided by 100, with the product taken as long so it does not overflow int
        /// before dividing: per_price 50, count 2, off_sale 80 gives 8000 / 100 = 80. Integer
        /// division drops fractions, so per_price 3, count 1, off_sale 50 gives 1.
        /// </summary>
        private void ClickBuyGoods(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (ShopTool.IsSellOut(m_model.shopItem))
            {
                AlertPup.Instance().AlertOfTextID("UI_shop_15");
                return;
            }


            //单价 * count * off_sale
            _finalPrice = (int)((long)m_model.shopGroupObj.per_price * m_model.shopItem.count * m_model.shopItem.off_sale / 100);
            // When rescource_is_item is set, consume_currency_type is an item id and the owned
            // item count is compared; otherwise it is a CurrencyType and the held currency is
            // compared. A shortfall is handed to ShopTool and nothing is sent.
            if (m_model.shopGroupObj.rescource_is_item)
            { //魂石
                int id = m_model.shopGroupObj.consume_currency_type;
                int count = ShopTool.GetItemCountById(id);
                if (count < _finalPrice)
                {
                    ShopTool.ItemCountNotEnoughOperate(id, count, _finalPrice);
                    return;
                }
            }
            else
            { //货币
                CurrencyType type = (CurrencyType)m_model.shopGroupObj.consume_currency_type;
                int count = ShopTool.GetCurrencyCount(type);
                if (count < _finalPrice)
                {
                    ShopTool.CurrencyCountNotEnoughOperate((CurrencyType)m_model.shopGroupObj.consume_currency_type, count, _finalPrice);
                    return;
                }
            }

            uint countBackups = m_model.shopItem.count;
            // On success the purchase is recorded for statistics, a crystal cost is recorded too
            // when the price is paid in CT_TICKET, the success alert shows and the model's
            // callback receives the new item list.
            ShopDataManager.Instance.ReqBuyItem(m_model.shopType, m_model.position, countBackups,
            (list) =>
            {
                //各商店下某类道具消耗
                PhpCountManager.Instance.Buy(m_model.shopType, m_model.itemObj.ID, (int)m_model.shopItem.count, _finalPrice,(CurrencyType)m_model.shopGroupObj.consume_currency_type);
                //各商店水晶消耗
                if (!m_model.shopGroupObj.rescource_is_item && m_model.shopGroupObj.consume_currency_type == (int)CurrencyType.CT_TICKET)
                {
                    // Mysterious and score shop purchases count as high-shop spending, all others
                    // as basic-shop spending.
                    var sumType = (m_model.shopType == ShopType.ShopType_Mysterious || m_model.shopType == ShopType.ShopType_Score) ? DiamondSumType.Shop_BuyHigh : DiamondSumType.Shop_BuyBasic;
                    PhpCountManager.Instance.DiamondCost(sumType, _finalPrice);
                }
                AlertPup.Instance().AlertOfTextID("Tips_shop_successbuy");
                if (m_model.buySecceedCallback != null)
                { m_model.buySecceedCallback(list); }
            });
            // Closes without waiting for the reply.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopGoodsDetail);
        }

        /// <summary>
        /// Values up to 999999 are shown as they are. Larger values are divided by 1000 and then by
        /// 10, keeping one decimal only when it is not zero, and get the unit text: 12345678
        /// becomes 12345 and then 1234.5, while 12340000 becomes 12340 and then 1234.
        /// </summary>
        private string ShowResNum(int resNum)
        {
            if (resNum > 999999)
            { //这里是防止万级物品数超过999万时出现转换失败问题
                resNum = resNum / 1000;
                var numPerTen = (resNum % 10) != 0 ? (1.0f * resNum / 10) : (resNum / 10);
                return (numPerTen).ToString() + TextCsv.Load("UI_currency_unit");
            }
            else
            {
                return resNum.ToString();
            }
        }
    }
}
