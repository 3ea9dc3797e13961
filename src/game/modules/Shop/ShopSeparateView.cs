/*
 * Shows a single shop chosen by the target shop type in ShopSeparateViewModel, using the server's
 * item list. Open requests the list, and RefreshUI rebuilds the currency bar, the optional
 * auto-refresh timer, the arrow state and one cell per item. A manual refresh checks the refresh
 * limit and opens an authorization panel. Only that panel's callback checks the currency, requests
 * a refreshed list, reports counts through PhpCountManager and redraws. m_shopItemList holds the
 * latest response, which the scroll and refresh handlers read.
 */
using MsgPb;
using Assets.Scripts.lib.superList;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.manager;
using game.common;
using game.common.timer;
using game.modules.share;
using UnityEngine.UI;

namespace game.modules.shop
{
    public class ShopSeparateViewModel : PanelModelBase
    {
        public ShopType targetShopType;
    }

    public class ShopSeparateView : Shop.ShopViewBase
    {
        /// <summary>
        /// Each of these four inspector references may be left null: Awake binds clicks only for
        /// the buttons that are set, and RefreshUI and Close touch the timer only when it is set.
        /// </summary>
        [Header("刷新按钮，无需功能此处不填")]
        [SerializeField]
        private GameObject m_refreshBtn;
        [Header("关闭按钮，无需功能此处不填")]
        [SerializeField]
        private GameObject m_close;
        [Header("空白区域，无需功能此处不填")]
        [SerializeField]
        private GameObject m_empty;
        [Header("刷新计时器，无需功能此处不填")]
        [SerializeField]
        private Shop.ShopRefreshTimer m_refreshTimer;

        /// <summary>
        /// Set in Open; every list request, timer callback and count report uses its
        /// targetShopType.
        /// </summary>
        public ShopSeparateViewModel m_model;

        /// <summary>
        /// Latest server response, null until the first reply arrives; OnScroll and RefreshGoods do
        /// nothing while it is null.
        /// </summary>
        private ResponseShopItemList m_shopItemList;
        /// <summary>
        /// Keeps its earlier value if the rule dictionary has no entry for the target type.
        /// </summary>
        private ShopBasicRuleObj m_shopBasicRuleObj;
        private List<Shop.ShopItemCellData> m_shopItemCellData = new List<Shop.ShopItemCellData>();

        #region UI

        [UIChild("Panel_shop_resource_part")]
        private Shop.ShopResourcePart m_currencyPart;

        [UIChild("Panel_superList")]
        private SuperList m_superList;
        [UIChild("Panel_superList")]
        private SuperScrollRect m_superScrollRect;
        [UIChild("Image_arrow_left")]
        private GameObject m_arrowLeft;
        [UIChild("Image_arrow_right")]
        private GameObject m_arrowRight;

        #endregion

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);
            if (m_refreshBtn != null)
            {
                PointerClickComponent.Get(m_refreshBtn).OnClick = RefreshGoods;
            }
            if (m_close != null)
            {
                PointerClickComponent.Get(m_close).OnClick = OnClickedClose;
            }
            if (m_empty != null)
            {
                PointerClickComponent.Get(m_empty).OnClick = OnClickedClose;
            }
            // Unlike the optional references, the arrows are bound without a null check.
            PointerClickComponent.Get(m_arrowLeft).OnClick = OnLeftArrowClicked;
            PointerClickComponent.Get(m_arrowRight).OnClick = OnRightArrowClicked;

            m_superScrollRect.onValueChanged.AddListener(OnScroll);
        }

        /// <summary>
        /// Only runs when there are more than six items, since RefreshUI hides both arrows for
        /// smaller lists. Below 0.01 only the right arrow shows, above 0.99 only the left, and in
        /// between both.
        /// </summary>
        private void OnScroll(Vector2 v)
        {
            if (m_shopItemList != null)
            {
                if (m_shopItemList.item_list.Count > 6)
                {
                    float width = m_superScrollRect.horizontalNormalizedPosition;
                    if (width < 0.01f)
                    {
                        m_arrowRight.SetActive(true);
                        m_arrowLeft.SetActive(false);
                    }
                    else if (width > 0.99f)
                    {
                        m_arrowRight.SetActive(false);
                        m_arrowLeft.SetActive(true);
                    }
                    else
                    {
                        m_arrowRight.SetActive(true);
                        m_arrowLeft.SetActive(true);
                    }
                }
            }
        }

        private void OnClickedClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        /// <summary>
        /// The click sound plays before any check, so it is heard even when the refresh is refused.
        /// </summary>
        private void RefreshGoods(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_shopItemList == null)
            {
                return;
            }
            // A count at or above the limit shows a tip instead: a limit of 3 allows a refresh
            // while the count is 0, 1 or 2.
            if (m_shopItemList.refresh_count >= m_shopBasicRuleObj.refresh_limit_count)
            {
                AlertPup.Instance().AlertOfTextID("Tips_shop_limitrefresh");
                return;
            }
            Shop.ShopRefreshModel shopRefreshModel = new Shop.ShopRefreshModel();
            shopRefreshModel.shopBasicRuleObj = m_shopBasicRuleObj;
            shopRefreshModel.alreadyRefreshTimes = (int)m_shopItemList.refresh_count;
            // Runs later, when the authorization panel calls it, so currency and cost are read at
            // that moment and not when the button was clicked.
            shopRefreshModel.refreshCallback = delegate
            {
                CurrencyType currencyType = (CurrencyType)m_shopBasicRuleObj.refresh_currency;
                int currentCount = Shop.ShopTool.GetCurrencyCount(currencyType);
                // The cost of the next refresh is the refreshExpend entry at index refresh_count,
                // so after two refreshes it is refreshExpend[2].
                int needCount = m_shopBasicRuleObj.refreshExpend[(int)m_shopItemList.refresh_count];
                if (currentCount < needCount)
                {
                    // On a shortage the shared helper handles the message and no refresh request
                    // is sent.
                    Shop.ShopTool.CurrencyCountNotEnoughOperate((CurrencyType)m_shopBasicRuleObj.refresh_currency, currentCount, needCount);
                    return;
                }
                ShopDataManager.Instance.ReqRefreshShopItemList(m_model.targetShopType, (ResponseShopItemList shopItemList) =>
                {
                    // Passes 0 and the cost here, whereas the timer callback in RefreshUI passes 1
                    // and 0.
                    phpcount.PhpCountManager.Instance.ShopRefresh(m_model.targetShopType, 0, needCount);
                    // Only the six listed shop types report a diamond cost; every other type falls
                    // to the empty default.
                    switch ((ShopType)shopItemList.shop_type)
                    {
                        case ShopType.ShopType_Grocery:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_1_Refresh, needCount);
                            break;
                        case ShopType.ShopType_Arena:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_4_Refresh, needCount);
                            break;
                        case ShopType.ShopType_ClimbTower:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_2_Refresh, needCount);
                            break;
                        case ShopType.ShopType_Club:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_3_Refresh, needCount);
                            break;
                        case ShopType.ShopType_Mysterious:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_5_Refresh, needCount);
                            break;
                        case ShopType.ShopType_ClubWar:
                            phpcount.PhpCountManager.Instance.DiamondCost((int)phpcount.PhpCountManager.DiamondCostType.Shop_6_Refresh, needCount);
                            break;
                        default:
                            break;
                    }
                    // The new list is applied before the animation event is dispatched, so
                    // listeners act after the cells have been replaced.
                    RefreshUI(shopItemList);
                    Assets.Scripts.lib.eventBus.EventBus.Instance.Dispatch(Shop.ShopConst.PALY_GOODS_REFRESH_ANIMATION);
                }, null);
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopRefreshAuthorization, shopRefreshModel);
        }

        /// <summary>
        /// Pages back by six cells, the same step the right arrow moves forward.
        /// </summary>
        private void OnLeftArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_superList.DisplayIndex(m_superList.showIndex - 6);
        }

        private void OnRightArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_superList.DisplayIndex(m_superList.showIndex + 6);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as ShopSeparateViewModel;
            // RefreshUI is the reply callback, so the list stays empty until the server answers.
            ShopDataManager.Instance.ReqShopItemList(m_model.targetShopType, RefreshUI);
        }

        protected override void RefreshUI(ResponseShopItemList shopItemList)
        {
            base.RefreshUI(shopItemList);
            m_shopItemList = shopItemList;
            // The rule object is looked up on every refresh, and a missing entry leaves the
            // previous one in place.
            if (ShopDataManager.Instance.ShopBasicRuleObjDic.ContainsKey((int)m_model.targetShopType))
            {
                m_shopBasicRuleObj = ShopDataManager.Instance.ShopBasicRuleObjDic[(int)m_model.targetShopType];
            }
            m_currencyPart.SetData(m_shopBasicRuleObj);
            if (m_refreshTimer != null)
            {
                // Counts down from auto_refresh_time. When it ends, a new list is requested and
                // RefreshUI runs again, which starts the timer anew from the new response.
                m_refreshTimer.InitTimer((int)shopItemList.auto_refresh_time, delegate
                {
                    phpcount.PhpCountManager.Instance.ShopRefresh(m_model.targetShopType, 1, 0);
                    ShopDataManager.Instance.ReqShopItemList(m_model.targetShopType, RefreshUI);
                }, Shop.TimerShowFormot.D_HHMMSS);
            }

            // More than six items gives an Elastic list whose arrows OnScroll manages; six or
            // fewer gives a Clamped list with both arrows hidden.
            if (shopItemList.item_list.Count > 6)
            {
                m_superScrollRect.movementType = ScrollRect.MovementType.Elastic;
            }
            else
            {
                m_superScrollRect.movementType = ScrollRect.MovementType.Clamped;
                m_arrowLeft.SetActive(false);
                m_arrowRight.SetActive(false);
            }
            m_shopItemCellData.Clear();
            for (int i = 0; i < shopItemList.item_list.Count; i++)
            {
                // Each cell gets the response's shop type, its item and RefreshUI as a callback
                // that takes a new ResponseShopItemList.
                Shop.ShopItemCellData shopItemCellData = new Shop.ShopItemCellData((ShopType)shopItemList.shop_type, shopItemList.item_list[i], RefreshUI);
                m_shopItemCellData.Add(shopItemCellData);
            }
            m_superList.SetData(m_shopItemCellData);
            // The list object is switched on only after its data is set.
            m_superList.gameObject.SetActive(true);
        }

        /// <summary>
        /// Releases the currency part and, when one is assigned, the refresh timer, so no countdown
        /// callback survives the close.
        /// </summary>
        public override void Close()
        {
            base.Close();
            m_currencyPart.Dispose();
            if (m_refreshTimer != null)
            {
                m_refreshTimer.Dispose();
            }
        }
    }
}
