/*
 * Runs a tabbed shop window in which every tab index doubles as a ShopType value. Open shows only
 * the tabs whose shop is currently open and selects the model's shop type. A tab click asks
 * ShopDataManager for that shop's item list, and RefreshUI turns the reply into refresh-button
 * state, timers and SuperList cells. The same RefreshUI is reused after purchases, manual paid
 * refreshes and timer-driven automatic refreshes, and _isContainerKeepLocation decides whether the
 * list keeps its scroll position or starts over. High-level shops and basic shops get different
 * headers and timers, the SkyLadder shop builds its goods from static config rather than from the
 * server list, and Close disposes timers and clears cached data.
 */
using UnityEngine;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using UnityEngine.UI;
using game.modules.share;
using MsgPb;
using utils;
using System.Collections.Generic;
using Assets.Scripts.lib.superList;
using game.common;
using game.modules.phpcount;
using game.common.ui.events;
using game.common.timer;
using Assets.Scripts.utils;
using System;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using DG.Tweening;


namespace game.modules.Shop
{
    /// <summary>
    /// Child references are bound by name through the UIChild attributes when InitAllChildren runs
    /// in Awake; the SuperList and its SuperScrollRect are taken from the same child object.
    /// </summary>
    public class ShopBasicView : ShopViewBase
    {
        [UIChild("Panel_shop_tab_controller")]
        private TabController _tabController;
        [UIChild("Panel_shop_tab_page_superList")]
        private SuperList _superList;
        [UIChild("Panel_shop_tab_page_superList")]
        private SuperScrollRect _superScrollRect;
        [UIChild("Panel_shop_currency")]
        private ShopResourcePart m_shopResourcePart;
        [UIChild("Image_refresh_btn")]
        private GameObject _refreshBtn;
        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer _refreshTimer;
        [UIChild("Image_arrow_left")]
        private GameObject _arrowLeft;
        [UIChild("Image_arrow_right")]
        private GameObject _arrowRight;
        [UIChild("Image_arrow_Down")]
        private GameObject _arrowDown;


        [Header("主界面商店")]
        [SerializeField]
        private bool isMainShopPrefab = false;

        private bool _isFirstOpen = true;
        /// <summary>
        /// Tab index of the shop whose data is shown, cast to ShopType for every request and
        /// statistic; Close sets it to -1 so reopening on the same tab is not discarded by the
        /// same-tab check in OnButtonClicked.
        /// </summary>
        private int _lastTabIndex;
        /// <summary>
        /// Number of cells in the current list; above 6 the list scrolls elastically and OnScroll
        /// drives the page arrows, at 6 or fewer it is clamped and the arrows stay hidden.
        /// </summary>
        private int _shopItemDataCount;
        private TabButton[] _btns;
        private List<ShopItemCellData> _shopItemCellData = new List<ShopItemCellData>();
        /// <summary>
        /// False right after a tab click so the next RefreshUI resets the list position; RefreshUI
        /// sets it back to true so later refreshes of the same tab keep the scroll position.
        /// </summary>
        private bool _isContainerKeepLocation;

        //若时多数据无其和显示方式在此扩展
        private ShopBasicModel _shopBasicModel;
        //商品列表
        private ResponseShopItemList m_shopItemList;
        //商店刷新规则
        private ShopBasicRuleObj m_shopBasicRuleObj;

        /// <summary>
        /// This dictionary and the three fields below it are filled only in Awake when
        /// isMainShopPrefab is set.
        /// </summary>
        private Dictionary<int, TabButton> _btnsDic = new Dictionary<int, TabButton>();
        private ScrollRect _scrollRect;
        private RectTransform _tabControllerTrans;
        private float _tabBtnWidth = 186f;//_tabControllerTrans.rect.width/7 ,暂时用固定值186
        private float _scrollViewWidth;
        /// <summary>
        /// SkyLadder cells built from config on first use and cleared in Close.
        /// </summary>
        private List<ShopItemCellData> _skyLadderShopDatas;

        /// <summary>
        /// Second timer that shows a countdown without the regular timer panel; it is looked up
        /// only when isMainShopPrefab is set.
        /// </summary>
        private ShopRefreshTimer _refreshTimerOnlyText;

        /// <summary>
        /// Binds children, hooks the tab controller's pre-click check and click handler, and wires
        /// the refresh button and page arrows; the refresh button starts without the grey mask.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            _tabController.OnButtonClicked += OnButtonClicked;
            _tabController.PreButtonClicked += PreButtonClicked;
            PointerClickComponent.Get(_refreshBtn).OnClick = RefreshGoods;
            PointerClickComponent.Get(_arrowLeft).OnClick = OnLeftArrowClicked;
            PointerClickComponent.Get(_arrowRight).OnClick = OnRightArrowClicked;
            UiUtils.SetGaryMaskMaterial(_refreshBtn, false);
            // Collects every TabButton under the controller once; Open later toggles each one by
            // its Index.
            _btns = _tabController.GetComponentsInChildren<TabButton>();
            _superScrollRect.onValueChanged.AddListener(OnScroll);

            if (isMainShopPrefab)
            {
              for (int i = 0; i < _btns.Length; i++)
              {
                _btnsDic[_btns[i].Index] = _btns[i];
              }
              _scrollRect = transform.FindChild("Panel_shop_tab_scroll").GetComponent<ScrollRect>();
              _tabControllerTrans = _tabController.transform as RectTransform;
              _scrollViewWidth = (_scrollRect.transform as RectTransform).rect.width;
              _refreshTimerOnlyText = transform.FindChild("Text_refresh_time_only_text").GetComponent<ShopRefreshTimer>();
            }
        }

        /// <summary>
        /// Shows the arrows according to where the list has scrolled, only when there are more than
        /// 6 cells. Near the left end (below 0.01) only the right arrow shows, near the right end
        /// (above 0.99) only the left one, and anywhere between, for example 0.5, both show.
        /// </summary>
        void OnScroll(Vector2 v)
        {
            if (_shopItemDataCount > 6)
            {
                float horizontalValue = _superScrollRect.horizontalNormalizedPosition;
                if (horizontalValue < 0.01f)
                {
                    _arrowRight.SetActive(true);
                    _arrowLeft.SetActive(false);
                }
                else if (horizontalValue > 0.99f)
                {
                    _arrowRight.SetActive(false);
                    _arrowLeft.SetActive(true);
                }
                else
                {
                    _arrowRight.SetActive(true);
                    _arrowLeft.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Announces the opening with a SHOP_OPENED event carrying the shop type, then configures
        /// the tabs.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            _shopBasicModel = model as ShopBasicModel;
            SimpleEvent _evt = new SimpleEvent("SHOP_OPENED");
            _evt.data = new object[] { _shopBasicModel.shopType };

            EventBus.Instance.Dispatch(_evt);

            //动态显隐商店页签
            string lastTime;
            // A tab stays visible only while ShopTool reports its shop as open; the time text it
            // also returns is not used here.
            for (int i = 0; i < _btns.Length; i++)
            { _btns[i].gameObject.SetActive(ShopTool.ShopIsOpen((ShopType)_btns[i].Index, out lastTime)); }

            // Because tab indices equal ShopType values, the model's shop type is used directly as
            // the default tab before the controller is reset.
            _tabController.DefaultIndex = (int)_shopBasicModel.shopType;
            _tabController.Reset();

            int activeCount = _tabController.GetActiveCount();
            // The down arrow appears only when more than 7 tabs are visible, for example 8 open
            // shops.
            _arrowDown.SetActive(activeCount > 7);
        }

        /// <summary>
        /// 前页签并能点击检测
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        bool PreButtonClicked(int index)
        {
            // Click gate for a tab: a shop that is not open blocks the click and shows the text
            // returned by ShopIsOpen as an alert.
            string lastTime;
            if(ShopTool.ShopIsOpen((ShopType)index,out lastTime))
            {
                return true;
            }
            AlertPup.Instance().Alert(lastTime);
            return false;
        }

        /// <summary>
        /// Both arrows move the list by 6 cells from its current showIndex, the same count above
        /// which scrolling and arrows are enabled.
        /// </summary>
        private void OnLeftArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            _superList.DisplayIndex(_superList.showIndex - 6);
        }

        private void OnRightArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            _superList.DisplayIndex(_superList.showIndex + 6);
        }


        /// <summary>
        /// Handles a tab switch: a click on the tab already shown or on tab index 7 sends no
        /// request. Otherwise the list is hidden by disabling its Canvas while its object stays
        /// active, the keep-location flag is cleared, and the item list is requested with RefreshUI
        /// as the success callback and ReturnCodeCallback for the return code.
        /// </summary>
        private void OnButtonClicked(int tabIndex)
        {
            if (_lastTabIndex == tabIndex)
            { return; }
            if (tabIndex == 7)
            { return; }
            // Stored before the request because the callbacks read _lastTabIndex to know which
            // shop they belong to.
            _lastTabIndex = tabIndex;

            //每次点击标签清除滑块现实位置
            _superList.GetComponent<Canvas>().enabled = false;
            _superList.gameObject.SetActive(true);
            _isContainerKeepLocation = false;

            //向服务器请求某标签数据
            ShopDataManager.Instance.ReqShopItemList((ShopType)_lastTabIndex, RefreshUI, ReturnCodeCallback);
        }


        /// <summary>
        /// Only a nonzero return code for a high-level shop is handled: it logs the shop type,
        /// code, player id, the high-level shop end time and the server time, then closes the
        /// high-level shop panel and the sell-goods panel if either is open. Failures for other
        /// shops do nothing here.
        /// </summary>
        private void ReturnCodeCallback(uint _returnCode)
        {
            if (_returnCode != 0)
            {
                if (ShopTool.IsHighShop((ShopType)_lastTabIndex))
                {
                    SuperDebug.LogSuperError(string.Format("请求商品列表失败,ShopType:{0},retCode:{1},playerId:{2},HLShopEndTime:{3},NowServerTime{4}"
                    , (ShopType)_lastTabIndex
                    , _returnCode
                    , UserManager.Instance.UserInfo.charid
                    ,ShopDataManager.Instance.HLShopEndTime
                    ,ServerTime.Instance.GetTime()));
                    if (ModuleVoAssemble.shopHighLevelView.State == (int)DOAUIPanelManager.DOAPanelState.IsOpen)
                    {
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopHighLevelView);
                    }
                    if (ModuleVoAssemble.SellGoodsView.State == (int)DOAUIPanelManager.DOAPanelState.IsOpen)
                    {
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.SellGoodsView);
                    }
                }
            }
        }

        /// <summary>
        /// Applies a shop item list to the whole view; called after tab requests, from cells
        /// through their callback, and after manual or automatic refreshes.
        /// </summary>
        protected override void RefreshUI(ResponseShopItemList shopItemList)
        {
            base.RefreshUI(shopItemList);

            m_shopItemList = shopItemList;
            // The refresh rules are looked up by the shop type in the reply rather than by
            // _lastTabIndex, and RefreshGoods later relies on them for the limit and cost.
            m_shopBasicRuleObj = ShopDataManager.Instance.ShopBasicRuleObjDic[(int)shopItemList.shop_type];

            m_shopResourcePart.SetData(m_shopBasicRuleObj);

            // The refresh button stays clickable while refreshes remain, for example 2 used of a
            // limit of 3; at 3 of 3 its click component is disabled and the grey mask applied.
            bool _refreshBtnState = m_shopItemList.refresh_count < m_shopBasicRuleObj.refresh_limit_count;
            PointerClickComponent.Get(_refreshBtn).enabled = _refreshBtnState;
            UiUtils.SetGaryMask(_refreshBtn, _refreshBtnState ? 0 : 1);
            // Both timers are put back to their default visibility here and then adjusted per shop
            // type below.
            _refreshTimer.transform.parent.gameObject.SetActive(true);
            if (isMainShopPrefab)
            {
                _refreshTimerOnlyText.gameObject.SetActive(false);
            }

            // High-level shops rebind the close button to close the high-level shop panel, and
            // toggle the header so the title names the current shop while the tab button of the
            // other high-level shop is shown for switching.
            if (ShopTool.IsHighShop((ShopType)m_shopItemList.shop_type))
            {
                var closeTs = PublicTools.FindChild(this.gameObject, "Btn_shop_close");
                PointerClickComponent.Get(closeTs).OnClick = (go) =>
                {
                    SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.shopHighLevelView);
                };
                var msTs = PublicTools.FindChild(this.gameObject, "Btn_shop_tab_mysterious");
                var scoreTs = PublicTools.FindChild(this.gameObject, "Btn_shop_tab_score");

                var msTitleTs = PublicTools.FindChild(this.gameObject, "Text_shop_title_mysterious");
                var scoreTitleTs = PublicTools.FindChild(this.gameObject, "Text_shop_title_score");
                var currencyNode = PublicTools.FindChild(this.gameObject, "Panel_jf");

                // The mysterious shop also hides the Panel_jf currency node, which the other
                // high-level shop shows.
                if (shopItemList.shop_type == (uint)MsgPb.ShopType.ShopType_Mysterious)
                {
                    msTitleTs.SetActive(true);
                    scoreTitleTs.SetActive(false);

                    msTs.SetActive(false);
                    scoreTs.SetActive(true);
                    currencyNode.SetActive(false);
                }
                else
                {
                    msTitleTs.SetActive(false);
                    scoreTitleTs.SetActive(true);

                    msTs.SetActive(true);
                    scoreTs.SetActive(false);
                    currencyNode.SetActive(true);
                }

                // High-level shop timers pass no tick callback, so their countdown does not
                // trigger an automatic reload here.
                _refreshTimer.InitTimer((int)shopItemList.auto_refresh_time, null, TimerShowFormot.HHMMSS);
            }
            else if (ShopTool.IsBasicShop((ShopType)m_shopItemList.shop_type))
            {
                // Viewing a basic shop clears the main view red state; OnAutoRefreshTimerTick sets
                // it again.
                ShopTool.SetMainViewRedState(false);
                // SkyLadder shows no refresh countdown at all, so both timers are disposed and
                // hidden.
                if (shopItemList.shop_type == (uint)ShopType.ShopType_SkyLadder)
                {
                    _refreshTimer.Dispose();
                    _refreshTimer.transform.parent.gameObject.SetActive(false);
                    _refreshTimerOnlyText.Dispose();
                    _refreshTimerOnlyText.gameObject.SetActive(false);
                }
                else if (shopItemList.shop_type == (uint)ShopType.ShopType_AncientScroll || shopItemList.shop_type == (uint)ShopType.ShopType_EquipmentCard)
                {
                    // Ancient scroll and equipment card shops use the text-only timer with a day
                    // format and a shop-specific text id, while the regular timer panel is hidden.
                    _refreshTimer.Dispose();
                    _refreshTimer.transform.parent.gameObject.SetActive(false);
                    _refreshTimerOnlyText.gameObject.SetActive(true);
                    string text = shopItemList.shop_type == (uint)ShopType.ShopType_EquipmentCard ? "UI_EquipmentCardExchange_2" : "UI_shop_14";
                    _refreshTimerOnlyText.SetModelTextId(text);
                    _refreshTimerOnlyText.InitTimer((int)shopItemList.auto_refresh_time, OnAutoRefreshTimerTick,TimerShowFormot.DHHMMSS);
                }
                else
                {
                    // Every other basic shop uses the regular timer panel in hours, minutes and
                    // seconds, with OnAutoRefreshTimerTick as its callback.
                    _refreshTimerOnlyText.Dispose();
                    _refreshTimerOnlyText.gameObject.SetActive(false);
                    _refreshTimer.transform.parent.gameObject.SetActive(true);
                    _refreshTimer.InitTimer((int)shopItemList.auto_refresh_time, OnAutoRefreshTimerTick,TimerShowFormot.HHMMSS);
                }
            }

            // The cell list is rebuilt from scratch on every refresh.
            _shopItemCellData.Clear();
            if (shopItemList.shop_type != (uint)MsgPb.ShopType.ShopType_SkyLadder)
            {
                _shopItemDataCount = shopItemList.item_list.Count;

                for (int i = 0; i < _shopItemDataCount; i++)
                {
                    // Each cell gets RefreshUI as its callback, so a reply handed to it redraws
                    // this view.
                    ShopItemCellData itemData = new ShopItemCellData((MsgPb.ShopType)shopItemList.shop_type, shopItemList.item_list[i], RefreshUI);
                    _shopItemCellData.Add(itemData);
                }
            }
            else
            {
                // SkyLadder goods come from the cached config list, so the server's item_list is
                // not read for them.
                _shopItemDataCount = GetSkyladderShopItemDataCount().Count;
                _shopItemCellData.AddRange(_skyLadderShopDatas);
            }
            // After a tab click the list starts from its first position; any later refresh of the
            // same tab keeps the current location.
            if (_isContainerKeepLocation)
            { _superList.SetDataAndKeepLocation(_shopItemCellData); }
            else
            { _superList.SetData(_shopItemCellData); }

            // Re-enables the Canvas that OnButtonClicked disabled, so the list reappears only once
            // its new data is set.
            _superList.GetComponent<Canvas>().enabled = true;
            _superList.gameObject.SetActive(true);
            _isContainerKeepLocation = true;

            // OnScroll ignores lists of 6 or fewer cells, so the arrows are hidden here in that
            // case.
            if (_shopItemDataCount > 6)
            {
                _superScrollRect.movementType = ScrollRect.MovementType.Elastic;
            }
            else
            {
                _superScrollRect.movementType = ScrollRect.MovementType.Clamped;
                _arrowLeft.SetActive(false);
                _arrowRight.SetActive(false);
            }
        }

        /// <summary>
        /// 自动刷新回调
        /// </summary>
        void OnAutoRefreshTimerTick()
        {
            // Runs when a basic shop's countdown fires: it sets the main view red state, reloads
            // the current tab with no error callback and, on success, records an automatic
            // refresh, redraws the list while keeping its position, and dispatches the event that
            // makes ShopCellBase cells with an animator play their refresh animation.
            ShopTool.SetMainViewRedState(true);
            ShopDataManager.Instance.ReqShopItemList((ShopType)_lastTabIndex, (list) =>
            {
                PhpCountManager.Instance.ShopRefresh((ShopType)_lastTabIndex, PhpCountManager.ShopRefreshType.Auto);
                RefreshUI(list);
                EventBus.Instance.Dispatch(ShopConst.PALY_GOODS_REFRESH_ANIMATION);
            }, null);
        }

        /// <summary>
        /// Handles the paid manual refresh. After the sound, the null checks and the limit check it
        /// does not refresh directly but opens the refresh authorization panel with the rules, the
        /// number of refreshes used and a callback that performs the refresh.
        /// </summary>
        private void RefreshGoods(GameObject go)
        {
            if (ShopTool.IsHighShop((ShopType)_lastTabIndex))
            { return; }//高级商店判空，隐藏刷新按钮只是隔离点击事件
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            //服务器未来得及将道具列表刷新
            if (m_shopItemList == null)
            {
                SuperDebug.LogSuperError("m_shopItemList == null");
                return;
            }
            if (m_shopBasicRuleObj == null)
            {
                SuperDebug.LogSuperError("m_shopBasicRuleObj == null");
                return;
            }
            //达到刷新次数上限
            if (m_shopItemList.refresh_count >= m_shopBasicRuleObj.refresh_limit_count)
            {
                AlertPup.Instance().AlertOfTextID("Tips_shop_limitrefresh");
                return;
            }
            ShopRefreshModel _shopRefreshModel = new ShopRefreshModel();
            _shopRefreshModel.shopBasicRuleObj = m_shopBasicRuleObj;
            _shopRefreshModel.alreadyRefreshTimes = (int)m_shopItemList.refresh_count;
            // The callback reads m_shopItemList and m_shopBasicRuleObj when it runs, not when the
            // panel was opened.
            _shopRefreshModel.refreshCallback = () =>
            {
                CurrencyType c_type = (CurrencyType)(m_shopBasicRuleObj.refresh_currency);
                int currencyCount = ShopTool.GetCurrencyCount(c_type);
                // The cost is indexed by refreshes already used: with refresh_count 2 the third
                // entry of refreshExpend is charged.
                int needCount = m_shopBasicRuleObj.refreshExpend[(int)m_shopItemList.refresh_count];
                if (currencyCount < needCount)
                {
                    ShopTool.CurrencyCountNotEnoughOperate((CurrencyType)m_shopBasicRuleObj.refresh_currency, currencyCount, needCount);
                    return;
                }
                // The refresh is requested only when enough currency is held; otherwise ShopTool
                // handles the shortfall and nothing is sent.
                ShopDataManager.Instance.ReqRefreshShopItemList((ShopType)_lastTabIndex, (shopItemList) =>
                {
                    if (shopItemList == null)
                    {
                        SuperDebug.LogSuperError("shopItemList == null");
                        return;
                    }
                    // Every successful refresh is recorded with its cost; the switch adds a
                    // diamond-cost record only for the six listed shop types.
                    PhpCountManager.Instance.ShopRefresh((ShopType)_lastTabIndex, PhpCountManager.ShopRefreshType.Normal, needCount);
                    switch ((ShopType)_lastTabIndex)
                    {
                        case ShopType.ShopType_Grocery:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_GroceryRefreash, needCount);
                            break;
                        case ShopType.ShopType_Arena:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_ArenaRefreash, needCount);
                            break;
                        case ShopType.ShopType_ClimbTower:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_ClimbTowerRefreash, needCount);
                            break;
                        case ShopType.ShopType_Club:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_ClubRefreash, needCount);
                            break;
                        case ShopType.ShopType_Mysterious:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_MysteriousRefreash, needCount);
                            break;
                        case ShopType.ShopType_ClubWar:
                            PhpCountManager.Instance.DiamondCost(DiamondSumType.Shop_ClubWorRefresh, needCount);
                            break;
                    }
                    // The redraw keeps the scroll position because the keep-location flag is
                    // already set, then the cell refresh animation is triggered.
                    RefreshUI(shopItemList);
                    EventBus.Instance.Dispatch(ShopConst.PALY_GOODS_REFRESH_ANIMATION);
                }, null);
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.shopRefreshAuthorization, _shopRefreshModel);
        }


        /// <summary>
        /// 每次进入太阳商店页获取一次最新商品数据
        /// </summary>
        /// <returns></returns>
        private List<ShopItemCellData> GetSkyladderShopItemDataCount()
        {
            // Builds the SkyLadder cells once and reuses them until Close clears the cache, so the
            // config is not read again while the view stays open.
            if (_skyLadderShopDatas == null)
            {
                _skyLadderShopDatas = new List<ShopItemCellData>();
                var shopConfigDatas = ShopDataManager.Instance.GetShopConfigGrid(ShopType.ShopType_SkyLadder);
                for (int i = 0; i < shopConfigDatas.Count; i++)
                {
                    // Each config entry uses the first ShopGroupObj of its groupId.
                    var shopGroupObj = ShopDataManager.Instance.ShopGroupObjDic[shopConfigDatas[i].groupId][0];
                    ShopItem item = new ShopItem();
                    item.id = (uint)shopGroupObj.ID;
                    // Positions are 1-based, following the config order.
                    item.pos = (uint)(i + 1);
                    // Count is the integer text before the first percent sign of the first
                    // num_rate entry, and the discount is the second piece of off_rate when split
                    // on percent signs and asterisks.
                    item.count = uint.Parse(shopGroupObj.num_rate[0].Split('%')[0]);
                    item.off_sale = uint.Parse(shopGroupObj.off_rate.Split(new char[2] { '%', '*' })[1]);
                    // Each SkyLadder cell shows one item left, with the total taken from buyCount;
                    // the cell gets no refresh callback.
                    item.left_count = 1;
                    item.total_left_count = shopConfigDatas[i].buyCount;
                    ShopItemCellData itemData = new ShopItemCellData(ShopType.ShopType_SkyLadder, item, null);
                    _skyLadderShopDatas.Add(itemData);
                }
            }
            return _skyLadderShopDatas;
        }


        /// <summary>
        /// Hides the list, resets the tab index to -1 and the item count to 0, disposes the timers
        /// and the currency part, and drops the item list and the SkyLadder cache so the next Open
        /// starts fresh.
        /// </summary>
        public override void Close()
        {
            _superList.gameObject.SetActive(false);
            _lastTabIndex = -1;
            _shopItemDataCount = 0;
            _refreshTimer.Dispose();
            // The only-text timer is assigned only on the main shop prefab, hence the Unity null
            // check before disposing it.
            if (_refreshTimerOnlyText)
            {
                _refreshTimerOnlyText.Dispose();
            }
            m_shopResourcePart.Dispose();
            m_shopItemList = null;
            _skyLadderShopDatas = null;
            base.Close();
        }
    }
}
