/*
 * Runs the star stone score exchange shop. It requests the ShopType_StarStoneScore item list,
 * fills a SuperList with exchange cells, shows the player's score and counts down to the server's
 * next automatic refresh. Open sends the request, subscribes to currency and show/hide events, and
 * schedules RefreshTime every second; Back and Close undo the subscriptions and the schedule.
 * RefreshUI records the refresh interval and the server time at which it arrived, then clears
 * m_IsRequestList so the countdown resumes. When the countdown reaches zero, a new request goes
 * out.
 */
namespace game.modules.starstone.rollstarstone
{
    using Assets.Scripts.lib.eventBus;
    using Assets.Scripts.lib.superList;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using game.common;
    using game.common.timer;
    using game.common.ui;
    using game.common.ui.events;
    using game.modules.Shop;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class UIRollStarStoneExchangeView : ShopViewBase
    {
        [UIChild("Btn_close")]
        private GameObject m_CloseBtn;
        [UIChild("Panel_frame_cell")]
        private GameObject m_ExchangeCellObj;
        [UIChild("Image_arrow_left")]
        private GameObject m_LeftArrow;
        [UIChild("Text_tips_3")]
        private Text m_LimitTimeText;
        /// <summary>
        /// Seconds until the next automatic refresh, counted from m_StartTime.
        /// </summary>
        private int m_LimitRefreshTime;
        [UIChild("Image_arrow_right")]
        private GameObject m_RightArrow;
        [UIChild("Panel_frame_in")]
        private SuperList m_ScrollView;
        [UIChild("Text_sp_num")]
        private Text m_JfText;
        /// <summary>
        /// Parent saved by ShowRollExchangeShop so that HideRollExchangeShop can restore it.
        /// </summary>
        private Transform m_ParentTrans;
        private int m_StartTime;
        /// <summary>
        /// True while a list request is outstanding; it starts true so the countdown stays idle
        /// until the first response.
        /// </summary>
        private bool m_IsRequestList = true;
        /// <summary>
        /// When set, RefreshUI keeps the list's scroll position instead of resetting it.
        /// </summary>
        private bool m_IsKeepLocationRefresh;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(this.m_RightArrow).onClick = new Action<GameObject>(this.OnRightArrowClicked);
            UIEventListener.Get(this.m_LeftArrow).onClick = new Action<GameObject>(this.OnLeftArrowClicked);
            UIEventListener.Get(this.m_CloseBtn).onClick = new Action<GameObject>(this.OnCloseBtnClicked);
        }

        public override void Back()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.UpdateCurrencyNum));
            EventBus.Instance.Remove(UIRollStarStoneManager.SHOW_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.ShowRollExchangeShop));
            EventBus.Instance.Remove(UIRollStarStoneManager.HIDE_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.HideRollExchangeShop));
            // Stops the per-second RefreshTime scheduled in Open.
            this.CancelInvoke();
            base.Back();
        }

        public override void Close()
        {
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.UpdateCurrencyNum));
            EventBus.Instance.Remove(UIRollStarStoneManager.SHOW_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.ShowRollExchangeShop));
            EventBus.Instance.Remove(UIRollStarStoneManager.HIDE_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.HideRollExchangeShop));
            this.CancelInvoke();
            base.Close();
        }

        private void OnCloseBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(0x34);
            this.Back();
        }

        private void OnLeftArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            // Pages back ten cells from the current show index; any clamping is left to SuperList.
            this.m_ScrollView.DisplayIndex(this.m_ScrollView.showIndex - 10);
        }

        private void OnMaskClicked(GameObject obj)
        {
            this.Back();
        }

        private void OnRightArrowClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            this.m_ScrollView.DisplayIndex(this.m_ScrollView.showIndex + 10);
        }

        public override void Open(PanelModelBase model)
        {
            // On a first open m_IsRequestList is still true, so this call writes nothing and the
            // timer text waits for RefreshUI.
            this.RefreshTime();
            this.RequestShopItemList();
            base.Open(model);
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", new Action<SimpleEvent>(this.UpdateCurrencyNum));
            EventBus.Instance.Add(UIRollStarStoneManager.SHOW_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.ShowRollExchangeShop));
            EventBus.Instance.Add(UIRollStarStoneManager.HIDE_ROLL_STARSTONE_SHOP, new Action<SimpleEvent>(this.HideRollExchangeShop));
            // The handler ignores its argument, so passing null simply paints the current score.
            this.UpdateCurrencyNum(null);
            // The string must match the RefreshTime method name; the first tick comes one second
            // after Open.
            base.InvokeRepeating("RefreshTime", 1f, 1f);
        }

        protected override void RefreshUI(ResponseShopItemList shopItemList)
        {
            base.RefreshUI(shopItemList);
            List<ShopItemCellData> dataList = new List<ShopItemCellData>();
            for (int i = 0; i < shopItemList.item_list.Count; i++)
            {
                // Each returned item is wrapped together with the list's shop type.
                ShopItemCellData item = new ShopItemCellData((ShopType) shopItemList.shop_type, shopItemList.item_list[i], null);
                dataList.Add(item);
            }
            if (this.m_IsKeepLocationRefresh)
            {
                this.m_ScrollView.SetDataAndKeepLocation<ShopItemCellData>(dataList);
            }
            else
            {
                this.m_ScrollView.SetData<ShopItemCellData>(dataList);
            }
            // auto_refresh_time is treated as seconds remaining, measured from the server time
            // captured on the next line.
            this.m_LimitRefreshTime = (int) shopItemList.auto_refresh_time;
            this.m_StartTime = ServerTime.Instance.GetTime();
            this.m_IsRequestList = false;
        }

        private void RefreshTime()
        {
            if (!this.m_IsRequestList)
            {
                // Remaining time is the limit minus the elapsed time; for example, a limit of 3600
                // received at 1000 with the clock now at 1600 leaves 3000 seconds.
                int time = (this.m_LimitRefreshTime - ServerTime.Instance.GetTime()) + this.m_StartTime;
                if (time > 0)
                {
                    // 0x15180 is 86400, the number of seconds in a day, so a day or more shows
                    // days plus HH:MM:SS and anything less shows only HH:MM:SS.
                    if ((time / 0x15180) > 0)
                    {
                        this.m_LimitTimeText.text = TextCsv.Load("UI_EquipmentCardExchange_2", new object[] { TimeUtils.SecondsToDHHMMSS((long) time) });
                    }
                    else
                    {
                        this.m_LimitTimeText.text = TextCsv.Load("UI_EquipmentCardExchange_2", new object[] { TimeUtils.SecondsToHHMMSS((long) time) });
                    }
                }
                else
                {
                    this.m_LimitTimeText.text = TextCsv.Load("UI_EquipmentCardExchange_2", new object[] { TimeUtils.SecondsToHHMMSS(0L) });
                    // RequestShopItemList sets m_IsRequestList, so later ticks are skipped until
                    // RefreshUI answers, and a single request goes out rather than one per second.
                    this.RequestShopItemList();
                }
            }
        }

        private void RequestShopItemList()
        {
            this.m_IsRequestList = true;
            ShopDataManager.Instance.ReqShopItemList(ShopType.ShopType_StarStoneScore, new Action<ResponseShopItemList>(this.RefreshUI), null);
        }

        private void ShowRollExchangeShop(SimpleEvent se)
        {
            this.m_ParentTrans = base.transform.parent;
            // Passing false keeps the local layout values relative to the new parent.
            base.transform.SetParent(DOALayerManager.Instance.PanelLayer.transform, false);
        }

        private void HideRollExchangeShop(SimpleEvent se)
        {
            base.transform.SetParent(this.m_ParentTrans, false);
        }

        private void Start()
        {
            this.m_ExchangeCellObj.SetActive(false);
        }

        private void UpdateCurrencyNum(SimpleEvent obj)
        {
            float shownScore;
            int score = UserManager.Instance.UserInfo.star_stone_score;
            // Above 999999 the score is shown in tens of thousands with at most one decimal. For
            // example, 1234567 / 1000 = 1234, which is not a multiple of 10, so it shows 123.4
            // plus the unit text; 1230000 gives 1230, which shows as 123.
            if (score > 0xf423f)
            {
                score = score / 0x3e8;
                if (score % 10 != 0)
                {
                    shownScore = (1f * score) / 10f;
                }
                else
                {
                    shownScore = score / 10;
                }
                this.m_JfText.text = shownScore + TextCsv.Load("UI_currency_unit", new object[0]);
            }
            else
            {
                this.m_JfText.text = score.ToString();
            }
        }
    }
}
