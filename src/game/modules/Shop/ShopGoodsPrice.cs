/*
 * Fills a price widget with a currency icon, a struck original total and a final total, coloured
 * by discount and optionally by whether the player owns enough. The two ShopGroupObj overloads
 * read the unit price and currency from the group and the count and discount from a shop item.
 * They route to the item-id overload when the group's resource is an item, and to the CurrencyType
 * overload otherwise. Those two targets differ only in how they set the icon and count what the
 * player holds. Awake binds children first, so SetPrice must come after it.
 */
using Assets.Scripts.lib.publicTools;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using game.common;

namespace game.modules.Shop
{
    public class ShopGoodsPrice : MonoBehaviour
    {

        [UnityEngine.HeaderAttribute("货币不足显示颜色")]
        [SerializeField]
        Color _cannotAffordColor = new Color(228f / 255f, 73f / 255f, 61f / 255f, 1);
        [HeaderAttribute("未打折的商品最终价格颜色")]
        [SerializeField]
        Color _originalColor = new Color(218f / 255f, 118f / 255f, 63f / 255f, 1);
        [HeaderAttribute("打折的商品最终价格颜色")]
        [SerializeField]
        Color _discountColor = new Color(176f / 255f, 63f / 255f, 218f / 255f, 1);
 
        [UIChild("Image_shop_item_currency_icon")]
        private GameObject _itemCurrencyIcon;   //价格货币类型图片

        [UIChild("Text_shop_item_currency_original")]
        private Text _itemPriceInitial; //价格原始价格

        /// <summary>
        /// Looked up only in Awake, and only when flag is set; otherwise it stays null, so both
        /// price overloads null-check it before toggling.
        /// </summary>
        private GameObject _originalPriceDes=null;

        [UIChild("Image_num_hd")]
        private RectTransform _Image_num_hd;

        [UIChild("Text_shop_item_currency_discount")]
        private Text _itemPriceFinal;   //折扣后价格labe;
        [TooltipAttribute("文本 原价显示与否")]
        public bool flag=false;  //文本 原价显示与否
        void Awake()
        {
            this.InitAllChildren();
            // flag must be set before Awake runs, for example in the inspector. Changing it later
            // has no effect on the lookup.
            if (flag)
            {
                _originalPriceDes = PublicTools.FindChild(this.gameObject, "Text_shop_item_currency");
            }
        }

        public void SetPrice(ShopGroupObj shopGroupObj, ShopItem shopItem,bool notEnoughShowRed = false)
        {
            if (shopGroupObj.rescource_is_item)
            {
                int _itemId = shopGroupObj.consume_currency_type;
                // count and off_sale are cast to int, and off_sale is passed on as the percentage
                // discount.
                SetPrice(_itemId, shopGroupObj.per_price, (int)shopItem.count, (int)shopItem.off_sale, notEnoughShowRed);
            }
            else
            {
                CurrencyType _currencyType = (CurrencyType)shopGroupObj.consume_currency_type;
                SetPrice(_currencyType, shopGroupObj.per_price, (int)shopItem.count, (int)shopItem.off_sale, notEnoughShowRed);
            }
        }
        /// <summary>
        /// Sets the price.
        /// </summary>
        /// <param name="shopGroupObj">Shop group object.</param>
        /// <param name="shopItem">Shop item.</param>
        public void SetPrice(ShopGroupObj shopGroupObj, CrossSvrShopItem shopItem,bool notEnoughShowRed = false)
        {
            if (shopGroupObj.rescource_is_item)
            {
                int _itemId = shopGroupObj.consume_currency_type;
                SetPrice(_itemId, shopGroupObj.per_price, (int)shopItem.count, (int)shopItem.off_sale,notEnoughShowRed);
            }
            else
            {
                CurrencyType _currencyType = (CurrencyType)shopGroupObj.consume_currency_type;
                SetPrice(_currencyType, shopGroupObj.per_price, (int)shopItem.count, (int)shopItem.off_sale,notEnoughShowRed);
            }
        }
        /// <summary>
        /// With the default discount of 100 the widget shows the undiscounted total only.
        /// </summary>
        public void SetPrice(CurrencyType currencyType, int unitPrice, int count, int discount = 100, bool notEnoughShowRed = false)
        {
            ShopTool.SetIconByCurrencyType(_itemCurrencyIcon, currencyType);

            Color color;
            // A discount of 100 or more means no reduction, so the original price is hidden and
            // the final price uses the undiscounted colour.
            if (discount >= 100)
            {
                _itemPriceInitial.gameObject.SetActive(false);
                if (_originalPriceDes != null) //原价描述
                {
                    _originalPriceDes.SetActive(false);
                }

                color = _originalColor;
            }
            else
            {
                // The original total is unit price times count, padded with two spaces on each
                // side, and computed in int arithmetic.
                _itemPriceInitial.text = "  " + (unitPrice * count) + "  ";
                _itemPriceInitial.gameObject.SetActive(true);
                if (_originalPriceDes != null) //原价描述
                {
                    _originalPriceDes.SetActive(true);
                }
                color = _discountColor;
            }

            // The cast to long comes first, so the whole product is computed in long. With unit
            // 150, count 3 and discount 80, the final price is 150*3*80/100 = 360, with any
            // remainder truncated.
            long _finalPrice = (long)unitPrice * count * discount / 100;
            // The red colour replaces the discount or original colour only when requested and when
            // the final price exceeds what is owned. An owned amount equal to the price still
            // counts as affordable.
            if (notEnoughShowRed)
            {
                if (_finalPrice > ShopTool.GetCurrencyCount(currencyType))
                {
                    color = _cannotAffordColor;
                }
            }

            _itemPriceFinal.text = _finalPrice.ToString();
            _itemPriceFinal.color = color;
        }
        /// <summary>
        /// Same flow as the CurrencyType overload, but the icon and the owned count come from an
        /// item id. discount has no default here.
        /// </summary>
        public void SetPrice (int currencTypeItemId, int unitPrice, int count, int discount, bool notEnoughShowRed = false)
        {
            ShopTool.SetIconByItemId(_itemCurrencyIcon, currencTypeItemId);
            
            Color color;
            if (discount >= 100)
            {
                _itemPriceInitial.gameObject.SetActive(false);
                if (_originalPriceDes!=null) //原价描述
                {
                    _originalPriceDes.SetActive(false);
                }

                color = _originalColor;
            }
            else
            {
                _itemPriceInitial.text = "  " + (unitPrice * count) + "  ";
                _itemPriceInitial.gameObject.SetActive(true);
                if (_originalPriceDes != null) //原价描述
                {
                    _originalPriceDes.SetActive(true);
                }
                color = _discountColor;
            }

            long _finalPrice = (long)unitPrice * count * discount / 100;
            if(notEnoughShowRed)
            {
                if(_finalPrice > ShopTool.GetItemCountById(currencTypeItemId))
                {
                    color = _cannotAffordColor;
                }
            }

            _itemPriceFinal.text = _finalPrice.ToString();
            _itemPriceFinal.color = color;

        }

    }
}
