/*
 * Lets the player pick how many units of one item to sell and sends the sale request. Setup sets
 * the count to 1. When exactly one unit is held it sends the request at once without showing the
 * panel; otherwise it shows the panel with a CommonGetNumWithTime stepper. The min, max, add and
 * subtract buttons change the stepper's CurrentNum, and its OnNumChange event feeds
 * CurrentSelectCount. That property updates the count text and the price text. RetSellItemCallback
 * handles the server reply, restores the back-button layer and raises OnSellItemSucceed or
 * OnSellPanelClose.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;

using game.common;
using game.common.info.data;
using game.common.ui;
using UnityEngine.UI;
using game.common.ui.events;
using UnityEngine;

namespace game.modules.bag
{
    public class WidgetItemForSale : MonoBehaviour
    {
        [UIChild("Image_knapsack_sell_shade")]
        private GameObject m_imageBg;

        [UIChild("ui_item")]
        private UIItem m_uiItem;

        [UIChild("btn_knapsack_sell_min")]
        private GameObject m_btnMin;

        [UIChild("btn_knapsack_sell_max")]
        private GameObject m_btnMax;

        [UIChild("btn_knapsack_sell_add")]
        private GameObject m_btnAdd;

        [UIChild("btn_knapsack_sell_subtract")]
        private GameObject m_btnSubtract;

        [UIChild("btn_cs3")]
        private GameObject m_btnSale;

        [UIChild("btn_knapsack_sell_close")]
        private GameObject m_btnClose;

        [UIChild("Text_knapsack_sell_num")]
        private Text m_textShowSelectNum;

        [UIChild("Text_knapsack_sell_have_num")]
        private Text m_textShowSelectAndTotalNum;

        [UIChild("Text_knapsack_price_num")]
        private Text m_textShowPrize;

        [UIChild("Image_currency")]
        private GameObject m_imageCurrency;

        [UIChild("Text_knapsack_sell_have")]
        private Text m_textShow;

        /// <summary>
        /// Maps the retcode of the sell reply; any other value falls to the default branch of the
        /// callback.
        /// </summary>
        private enum RetSellItemCodeType
        {
            Success = 0,
            QuantityNotSufficient = 1,
            ErrorConfig = 2,
            CanNotAllowToSell = 3
        }
        public delegate void DOnSellItemSucceed();
        public delegate void DOnSellPanelClose();
        public event DOnSellItemSucceed OnSellItemSucceed;
        public event DOnSellPanelClose OnSellPanelClose;

        private ItemData m_itemData;
        private CommonGetNumWithTime m_commonGetNumWithTime;
        /// <summary>
        /// The count sent in the request and used for the success alert; it should be set only
        /// through CurrentSelectCount.
        /// </summary>
        private int m_currentSelectCount;

        public void Setup(ItemData itemData)
        {
            m_itemData = itemData;
            // The back-button layer is hidden while selling and restored on close or on a
            // successful sale; a failed sale leaves it hidden only while the panel is shown, and
            // one with the panel never shown also notifies close.
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(false);
            // Must follow the assignment of m_itemData, because the setter reads it. Setting 1
            // first means the immediate single-unit sale below sends a count of 1.
            CurrentSelectCount = 1;
            if (itemData.num == 1)
            {
                OnBtnSaleClicked(null);
            }
            else
            {
                gameObject.SetActive(true);
                // The stepper gets 1 and itemData.num, the same values the min and max buttons
                // set.
                m_commonGetNumWithTime.Setup(1, itemData.num, 1, true);
                m_uiItem.SetItemInfo(itemData);
                TextureUtil.SetImageWithPng(m_imageCurrency, UICommonString.GetCurrencyIconName((CurrencyType)itemData.itemObj.price_type), GameUIPath.Common);
            }
        }

        /// <summary>
        /// The setter refreshes all three count-dependent texts. For example, with 4 selected out
        /// of 10 at price 25, it shows "4", a green "4" followed by "/10", and a total of 100.
        /// </summary>
        private int CurrentSelectCount
        {
            get
            {
                return m_currentSelectCount;
            }
            set
            {
                m_currentSelectCount = value;
                m_textShowSelectNum.text = m_currentSelectCount.ToString();
                m_textShowSelectAndTotalNum.text = "<color=#00FF02FF>" + value + "</color>" + "/" + m_itemData.num;
                int totalPrize = m_itemData.itemObj.price * m_currentSelectCount;
                m_textShowPrize.text = totalPrize.ToString();
            }
        }

        /// <summary>
        /// Both the shaded background and the close button close the panel. Add and subtract step
        /// by one on click. Pressing either one also turns on the stepper's continuous update in
        /// that direction until release.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_imageBg).onClick = OnBtnCloseClicked;
            UIEventListener.Get(m_btnMin).onClick = OnBtnMinClicked;
            UIEventListener.Get(m_btnMax).onClick = OnBtnMaxClicked;
            UIEventListener.Get(m_btnAdd).onClick = OnBtnAddClicked;
            UIEventListener.Get(m_btnAdd).onDown = OnBtnAddPressed;
            UIEventListener.Get(m_btnAdd).onUp = OnBtnAddUp;
            UIEventListener.Get(m_btnSubtract).onClick = OnBtnSubtractClicked;
            UIEventListener.Get(m_btnSubtract).onDown = OnBtnSubtractPressed;
            UIEventListener.Get(m_btnSubtract).onUp = OnBtnSubtractUp;
            UIEventListener.Get(m_btnSale).onClick = OnBtnSaleClicked;
            UIEventListener.Get(m_btnClose).onClick = OnBtnCloseClicked;

            m_textShowSelectNum.text = "0";
            m_textShowSelectAndTotalNum.text = "0";
            m_textShowPrize.text = "0";
            m_textShow.text = TextCsv.Load("UI_packet_testsale");

            // The stepper must sit on the same GameObject, because it is fetched with
            // GetComponent.
            m_commonGetNumWithTime = GetComponent<CommonGetNumWithTime>();
            m_commonGetNumWithTime.OnNumChange += OnNumChangeCallback;
        }

        private void OnNumChangeCallback(int currentNum)
        {
            CurrentSelectCount = currentNum;
        }

        private void OnBtnMinClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = 1;
        }

        private void OnBtnMaxClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum = m_itemData.num;
        }

        private void OnBtnAddClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum += 1;
        }

        private void OnBtnAddPressed(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = true;
        }

        private void OnBtnAddUp(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        private void OnBtnSubtractClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            m_commonGetNumWithTime.CurrentNum -= 1;
        }

        private void OnBtnSubtractPressed(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = true;
            m_commonGetNumWithTime.NumAdd = false;
        }

        private void OnBtnSubtractUp(GameObject obj)
        {
            m_commonGetNumWithTime.OpenUpdate = false;
        }

        /// <summary>
        /// Restores the back-button layer, notifies listeners, then hides the panel without sending
        /// anything.
        /// </summary>
        private void OnBtnCloseClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
            if (OnSellPanelClose != null)
            {
                OnSellPanelClose();
            }
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Sends one uid with the selected count as a single entry in the request's repeated
        /// fields. The reply is routed to RetSellItemCallback.
        /// </summary>
        private void OnBtnSaleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MsgPb.ReqSellItem req = new MsgPb.ReqSellItem();
            req.uid.Add(m_itemData.uid);
            req.num.Add(m_currentSelectCount);
            DOAService.Instance.CallRemote<MsgPb.ReqSellItem>(Command.REQ_SELLITEM, req, Command.RET_SELLITEM, RetSellItemCallback);
        }

        /// <summary>
        /// A reply that fails to deserialize is logged, and nothing else changes, so the panel and
        /// the back-button layer stay as they were.
        /// </summary>
        private void RetSellItemCallback(byte[] obj)
        {
            MsgPb.RetSellItem response = obj.DeSerialize<MsgPb.RetSellItem>();
            if (response == null)
            {
                SuperDebug.LogError("error sell item callback : obj = null");
                return;
            }
            switch ((RetSellItemCodeType)response.retcode)
            {
                case RetSellItemCodeType.Success:
                    DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
                    gameObject.SetActive(false);
                    // The alert amount is worked out again from the current count. For price 25
                    // and count 4 it shows "+100".
                    AlertPup.Instance().Alert("+" + (m_itemData.itemObj.price * m_currentSelectCount), "icon_money", "Assets/UIResource/UITexture/Common/");
                    if (OnSellItemSucceed != null)
                    {
                        OnSellItemSucceed();
                    }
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
                    SuperDebug.LogError("error sell item callback : type of retcode not found:" + response.retcode);
                    break;
            }
            // A failed sale with the panel visible leaves the panel open so the player can retry
            // or close it.
            if ((RetSellItemCodeType)response.retcode != RetSellItemCodeType.Success && !gameObject.activeSelf)
            {
                DOALayerManager.Instance.BackButtonLayer.gameObject.SetActive(true);
                if (OnSellPanelClose != null)
                {
                    OnSellPanelClose();
                }
            }
        }
    }
}
