/*
 * Confirms the sale of a list of items. Open takes the goods from a SellGoodsModel, drops those
 * whose item config is not sellable, lists the rest, and sums their sale value per currency into
 * subtotal cells. Confirm sends the uid and count of each remaining item in one request. On a
 * success code the panel closes and the per-currency totals worked out earlier are shown as
 * awards. Each item value and each currency total is capped at the user currency limit from the
 * first common config row.
 */
using game.common.info.data;
using MsgPb;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;
using game.common;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using game.common.manager;
using game.modules.share;
using UnityEngine.UI;

namespace game.modules.Shop
{
    public class SellGoodsModel : PanelModelBase
    {
        /// <summary>
        /// Open filters this list in place, so any other holder of the same list object also loses
        /// the unsellable entries.
        /// </summary>
        public List<ItemData> goods;
    }
    public class SellGoodsView : ViewBase
    {
        private SellGoodsModel m_model;

        [UIChild("Iamge_close")]
        private GameObject m_imageClose;
        [UIChild("Button_confirm")]
        private GameObject m_buttonConfirm;
        [UIChild("SuperList_goods")]
        private SuperList m_superListGoods;
        [UIChild("SuperList_subtotal")]
        private SuperList m_superListSubtotal;

        /// <summary>
        /// SubTotalData fills this with one entry per currency, and it is shown only after a
        /// successful sale.
        /// </summary>
        private List<ItemData> m_awardList = new List<ItemData>();
        private List<SellGoodsSubtotalCellData> m_subtotalData = new List<SellGoodsSubtotalCellData>();

        /// <summary>
        /// Upper bound for both a single item's value and a currency's running total in
        /// SubTotalData.
        /// </summary>
        private uint m_countLimit;
        void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            PointerClickComponent.Get(m_buttonConfirm).OnClick = Confirm;
            PointerClickComponent.Get(m_imageClose).OnClick = OnClickClose;
            m_countLimit = (uint)StaticData.GetList<CommonObj>()[0].user_currency_limit;
        }

        private void OnClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void Confirm(GameObject obj)
        {
            ReqSellItem sellItem = new ReqSellItem();
            // Relies on Open having set m_model; the uid and num lists stay parallel by index.
            for (int i = 0; i < m_model.goods.Count; i++)
            {
                sellItem.uid.Add(m_model.goods[i].uid);
                sellItem.num.Add(m_model.goods[i].num);
            }
            DOAService.Instance.CallRemote(Command.REQ_SELLITEM, sellItem, Command.RET_SELLITEM, RetSellItemCallback);
        }

        /// <summary>
        /// Gives names to retcode values 0 to 3; any other value reaches the default branch in
        /// RetSellItemCallback.
        /// </summary>
        enum RetSellItemCodeType
        {
            Success = 0,
            QuantityNotSufficient = 1,
            ErrorConfig = 2,
            CanNotAllowToSell = 3,
        }
        private void RetSellItemCallback(byte[] obj)
        {
            RetSellItem retSellItem = ProtobufHelper.DeSerialize<RetSellItem>(obj);
            // When deserialization yields null, the panel stays open and only an error is logged.
            if (retSellItem == null)
            {
                SuperDebug.LogError("error sell item callback : obj = null");
                return;
            }
            switch ((RetSellItemCodeType)retSellItem.retcode)
            {
                case RetSellItemCodeType.Success:
                    // Only the success branch closes the panel; every failure code just logs and
                    // leaves it open.
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.SellGoodsView);
                    ShowAwardDataManager.Instance.ShowAward(m_awardList, true);
                    break;
                case RetSellItemCodeType.QuantityNotSufficient:
                    SuperDebug.LogError("error sell item callback : quantity not sufficient");
                    break;
                case RetSellItemCodeType.ErrorConfig:
                    SuperDebug.LogError("error sell item callback : error config");
                    break;
                case RetSellItemCodeType.CanNotAllowToSell:
                    SuperDebug.LogError("error sell item callback : can not allow to sell");
                    break;
                default:
                    SuperDebug.LogError("error sell item callback : type of retcode not found:" + retSellItem.retcode);
                    break;
            }
        }
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as SellGoodsModel;
            // Stepping i back after RemoveAt makes the element that shifted into slot i get
            // checked: removing index 2 of [a,b,c,d] moves d to index 2, which is tested next.
            for (int i = 0; i < m_model.goods.Count; i++)
            {
                if (!m_model.goods[i].itemObj.is_sell)
                {
                    SuperDebug.LogErrorFormat("ItemdId为{0}的物品不能出售,已剔除", m_model.goods[i].itemObj.ID);
                    m_model.goods.RemoveAt(i);
                    i--;
                }
            }
            m_superListGoods.SetData(m_model.goods);
            // Must run before the subtotal list is given m_subtotalData, because it clears and
            // refills that list.
            SubTotalData(m_model.goods);
            m_superListSubtotal.SetData(m_subtotalData);
        }

        private void SubTotalData(List<ItemData> itemDataList)
        {
            m_awardList.Clear();
            m_subtotalData.Clear();
            Dictionary<CurrencyType, uint> dataToShow = new Dictionary<CurrencyType, uint>();
            for (int i = 0; i < itemDataList.Count; i++)
            {
                CurrencyType currencyType = (CurrencyType)itemDataList[i].itemObj.price_type;
                // An item's value is price times count, then clamped: price 50, count 3 and a
                // limit of 100 give 150, which is stored as 100.
                uint value = (uint)(itemDataList[i].itemObj.price * itemDataList[i].num);
                value = value <= m_countLimit ? value : m_countLimit;
                if (dataToShow.ContainsKey(currencyType))
                {
                    // Once a currency's total has reached the limit, further items of that
                    // currency are skipped.
                    if (dataToShow[currencyType] == m_countLimit)
                    {
                        continue;
                    }
                    // Adds first and clamps second: with a limit of 100, a total of 70 plus a
                    // value of 40 gives 110, which is stored as 100.
                    dataToShow[currencyType] += value;
                    dataToShow[currencyType] = dataToShow[currencyType] <= m_countLimit ? dataToShow[currencyType] : m_countLimit;
                }
                else
                {
                    dataToShow.Add(currencyType, value);
                }
            }

            // Each currency entry becomes both an award item (its item id taken from the currency
            // type) and a subtotal cell, built in the same loop so both lists share one order.
            var iter = dataToShow.GetEnumerator();
            while (iter.MoveNext())
            {
                ItemData itemData = new ItemData(ShopTool.GetItemIdByCurrencyType(iter.Current.Key), (int)iter.Current.Value);
                m_awardList.Add(itemData);
                SellGoodsSubtotalCellData data = new SellGoodsSubtotalCellData();
                data.currencyType = iter.Current.Key;
                data.totalAmount = (int)iter.Current.Value;
                m_subtotalData.Add(data);
            }
        }
    }
}
