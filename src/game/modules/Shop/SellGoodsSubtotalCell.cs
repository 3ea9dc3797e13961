/*
 * List cell that shows one currency subtotal on the sell panel. SellGoodsSubtotalCellData carries
 * a currency type and an amount. SetData turns the type into an icon name loaded from the common
 * UI path and formats the amount into the price text.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using game.common;
using game.common.manager;
using game.common.ui;

namespace game.modules.Shop
{
    public class SellGoodsSubtotalCell : SuperListCell
    {
        [UIChild("Image_itemIcon")]
        private GameObject m_itemIcon;
        [UIChild("Text_itemPrice")]
        private Text m_itemPrice;
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
        }
        public override bool SetData(object _data)
        {
            // Expects a SellGoodsSubtotalCellData; any other type becomes null through the cast.
            SellGoodsSubtotalCellData sellGoodsSubtotalCellData = _data as SellGoodsSubtotalCellData;

            string iconName = UICommonString.GetCurrencyIconName(sellGoodsSubtotalCellData.currencyType);
            TextureUtil.SetImageWithPng(m_itemIcon, iconName, GameUIPath.Common);

            m_itemPrice.text = StringUtil.ShowResNum(sellGoodsSubtotalCellData.totalAmount);
            return base.SetData(_data);
        }
    }

    public class SellGoodsSubtotalCellData
    {
        public CurrencyType currencyType;
        public int totalAmount;
    }
}
