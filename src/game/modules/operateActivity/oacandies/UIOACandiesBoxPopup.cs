/*
 * Defines the popup model and the quantity popup used to buy several units at once. A caller fills
 * UIOACandiesBoxPopUpInfo with limits, item, prices, currencies and a callback, then opens the
 * panel. Open stores the model, and init copies it into fields, orders min and max, shows min, the
 * item and the currency icons. The minus, plus, min and max buttons and the input's end-edit all
 * go through OnSetNumber, which clamps the count and recomputes the total. On confirm, the total
 * is checked against the chosen currency's balance; a short balance opens the charge or gold view
 * and leaves the popup open, otherwise the callback gets the count and Back is called.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui.events;
using game.modules;
using game.modules.Shop;
using System;
using UnityEngine;
using UnityEngine.UI;
using game.common.info.data;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesBoxPopUpInfo
    {
        public int min;
        public int max;
        public int itemID;
        public int itemNum;
        public int price;
        public int originalPrice;
        /// <summary>
        /// Only CT_TICKET and CT_GOLD are checked against a balance or given an icon; the
        /// constructor sets both currencies to tickets.
        /// </summary>
        public CurrencyType currenctType;
        public CurrencyType originalCurrenctType;
        /// <summary>
        /// Receives the confirmed count; the popup clears its own reference after calling it.
        /// </summary>
        public Action<int> cb;
        /// <summary>
        /// Optional; when set it replaces count times price as the total, both for the display and
        /// for the balance check.
        /// </summary>
        public Func<int, int> getTotalPriceByNum;

        public UIOACandiesBoxPopUpInfo()
        {
            currenctType = CurrencyType.CT_TICKET;
            originalCurrenctType = CurrencyType.CT_TICKET;
        }
    }
}

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesBoxPopup : jalvonia.game.common.ui.ViewBase
    {
        public Button BtnGouMai;
        public Button BtnClose;

        public Text TxtPrice;
        public Text TxtOriginalPrice;
        public Text TxtName;

        public InputField InputFieldCount;

        public Button BtnMinus;
        public Button BtnPlus;
        public Button BtnMin;
        public Button BtnMax;

        public Action<int> OnOKCallback;
        [UIChild("ui_item")]
        public UIItem mItem;
        [UIChild("Image_diamond2")]
        GameObject m_YjCurrencyImg;
        [UIChild("Image_diamond")]
        GameObject m_XjCurrencyImg;

        /// <summary>
        /// Working copies of the model values set by init, with min and max kept in order there.
        /// </summary>
        public int min;
        public int max;
        public int itemID;
        public int itemNum;
        public int originalPrice;
        public int price;

        UIOACandiesBoxPopUpInfo m_Data;

        void Awake()
        {
            this.InitAllChildren();

            BtnGouMai.onClick.AddListener(OnGouMaiClicked);
            BtnClose.onClick.AddListener(() => { SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE); Back(); });

            BtnMinus.onClick.AddListener(() => { SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); OnChangeNumber(-1); });
            BtnPlus.onClick.AddListener(() => { SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); OnChangeNumber(1); });
            BtnMin.onClick.AddListener(() => { SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); OnSetNumber(min); });
            BtnMax.onClick.AddListener(() => { SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON); OnSetNumber(max); });
            // Passing 0 re-clamps and reprices whatever the player typed; text that is not a
            // number is left as it is.
            InputFieldCount.onEndEdit.AddListener((str) => OnChangeNumber(0));
        }

        public void OnGouMaiClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (OnOKCallback != null)
            {
                int num = 0;
                // Input that is not a number stops the purchase without closing the popup.
                if (!int.TryParse(InputFieldCount.text, out num))
                {
                    return;
                }
                // For example 4 at price 25 gives 100, unless getTotalPriceByNum returns another
                // value.
                int totalPrice = num * price;
                if (m_Data.getTotalPriceByNum != null)
                {
                    totalPrice = m_Data.getTotalPriceByNum(num);
                }
                // Other currency types skip the balance check entirely.
                if (m_Data.currenctType == CurrencyType.CT_TICKET && UserManager.Instance.UserInfo.ticket < totalPrice)
                {
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[] { true });
                    return;
                }
                if (m_Data.currenctType == CurrencyType.CT_GOLD && UserManager.Instance.UserInfo.gold < totalPrice)
                {
                    ShopTool.DoubleConfirmOpenAddGold();
                    return;
                }

                // The callback runs before Back, and the field is cleared so it fires at most once
                // per Open.
                OnOKCallback(num);
                OnOKCallback = null;
            }
            Back();
        }

        /// <summary>
        /// A delta of -1 or 1 steps the count, while 0 only reapplies the limits.
        /// </summary>
        public void OnChangeNumber(int delta)
        {
            int num = 0;
            if (!int.TryParse(InputFieldCount.text, out num))
            {
                return;
            }
            num += delta;
            OnSetNumber(num);
        }

        public void OnSetNumber(int num)
        {
            // Clamps into min..max: with min 1 and max 5, 0 becomes 1 and 9 becomes 5.
            num = Mathf.Min(max, Mathf.Max(num, min));
            InputFieldCount.text = num.ToString();
            SetPrice(num);
        }

        void SetPrice(int num)
        {
            // The original total is always originalPrice times the count, even when
            // getTotalPriceByNum sets the current total.
            int totalPrice = price * num;
            if (m_Data.getTotalPriceByNum != null)
            {
                totalPrice = m_Data.getTotalPriceByNum(num);
            }

            TxtPrice.text = totalPrice.ToString();
            TxtOriginalPrice.text = (originalPrice * num).ToString();

            // Red marks a balance below the total in the chosen currency; for any other currency
            // the color is left unchanged.
            if (m_Data.currenctType == CurrencyType.CT_TICKET)
            {
                if (UserManager.Instance.UserInfo.ticket < totalPrice)
                {
                    this.TxtPrice.color = Color.red;
                }
                else
                {
                    this.TxtPrice.color = Color.yellow;
                }
            }
            if (m_Data.currenctType == CurrencyType.CT_GOLD)
            {
                if (UserManager.Instance.UserInfo.gold < totalPrice)
                {
                    this.TxtPrice.color = Color.red;
                }
                else
                {
                    this.TxtPrice.color = Color.yellow;
                }
            }
        }

        void SetItem()
        {
            // Without a static item record, the name, icon and tip helper keep their previous
            // values.
            ItemObj obj = StaticData.GetData<ItemObj>(itemID);
            if (obj != null)
            {
                TxtName.text = TextCsv.Load(obj.item_name);
                mItem.SetItemInfo(new ItemData(itemID, itemNum));
                var _fix = mItem.gameObject.GetComponent<OAGoodExchange.UIOAGoodItemTipFix>();
                // The tip helper is added once and reused on later opens.
                if(_fix==null)
                {
                    _fix=mItem.gameObject.AddComponent<OAGoodExchange.UIOAGoodItemTipFix>();
                }
                _fix.ItemID = itemID;
                _fix.ItemNum = itemNum;
            }
        }

        public override void Open(PanelModelBase model)
        {
            // m_Data has to be set before init, which reads every value from it; an Obj of any
            // other type makes the cast throw.
            m_Data = (UIOACandiesBoxPopUpInfo)model.Obj;
            init();
            base.Open(model);
        }
        public void init()
        {
            // Ordering the pair keeps the range valid when a caller passes it reversed, e.g. min 5
            // and max 2 become 2 and 5.
            min = Mathf.Min(m_Data.min, m_Data.max);
            max = Mathf.Max(m_Data.min, m_Data.max);
            itemID = m_Data.itemID;
            itemNum = m_Data.itemNum;
            price = m_Data.price;
            originalPrice = m_Data.originalPrice;
            // Set again on every Open, because OnGouMaiClicked clears it after one use.
            OnOKCallback = m_Data.cb;
            // Runs after the limits and prices are copied, since OnSetNumber clamps with min and
            // max and prices with price.
            OnSetNumber(min);
            SetItem();

            // The current-price icon follows currenctType; any other currency leaves the image
            // unchanged.
            switch (m_Data.currenctType)
            {
                case CurrencyType.CT_GOLD:
                    TextureUtil.SetImageWithPng(m_XjCurrencyImg, "icon_money", GameUIPath.Common);
                    break;
                case CurrencyType.CT_TICKET:
                    TextureUtil.SetImageWithPng(m_XjCurrencyImg, "icon_diamond", GameUIPath.Common);
                    break;
                default:
                    break;
            }
            // The original-price icon follows its own currency type the same way.
            switch (m_Data.originalCurrenctType)
            {
                case CurrencyType.CT_GOLD:
                    TextureUtil.SetImageWithPng(m_YjCurrencyImg, "icon_money", GameUIPath.Common);
                    break;
                case CurrencyType.CT_TICKET:
                    TextureUtil.SetImageWithPng(m_YjCurrencyImg, "icon_diamond", GameUIPath.Common);
                    break;
                default:
                    break;
            }
        }
    }
}
