/*
 * Shows the cross-server tournament shop. Open subscribes to resource changes for the coin label
 * and calls RefreshData. RefreshData rebuilds the list from TournamentManager.ShopData and starts
 * a countdown to the nearest item refresh. When the countdown ends, TimerHandler requests a fresh
 * list and feeds the reply back into RefreshData. Clicking a cell with buys left opens the goods
 * detail panel, and the arrow buttons page the list six cells at a time. Close removes the timer
 * and the event subscription.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.ui.events;
using game.modules.battle.Tournament;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common;
using jalvonia.game.common.network;
using game.common.timer;

namespace game.modules.battle.tournament.view
{
    public class UITournamentShopView : ViewBase
    {
        #region UI组件
        [UIChild("Text_count")]
        private Text Text_count;
        [UIChild("Image_arrow_right")]
        private GameObject Image_arrow_right;
        [UIChild("Image_arrow_left")]
        private GameObject Image_arrow_left;
        [UIChild("Btn_close")]
        private GameObject Btn_close;
        [UIChild("Panel_dwa_shop_superList")]
        private SuperList Panel_dwa_shop_superList;
        /// <summary>
        /// Same child as the list above, taken as its scroll rect so OnScroll can read the
        /// horizontal position.
        /// </summary>
        [UIChild("Panel_dwa_shop_superList")]
        private SuperScrollRect Panel_dwa_shop_superList_SR;
        #endregion
        /// <summary>
        /// Timer ticks left until the earliest item refresh; 0 means no countdown is set.
        /// </summary>
        private uint _timeNum;
        List<TournamentShopData> _datas;
        #region 生命周期函数
        void Awake()
        {
            this.InitAllChildren();
            #region 控制器处理
            UIEventListener.Get(this.Btn_close).onClick = this.OnCloseHandler;
            UIEventListener.Get(this.Image_arrow_left).onClick = this.OnLeftHandler;
            UIEventListener.Get(this.Image_arrow_right).onClick = this.OnRightHandler;
            Panel_dwa_shop_superList.CellClickHandle = CellClickHandle;
            Panel_dwa_shop_superList_SR.onValueChanged.AddListener(OnScroll);
            #endregion
        }

        void OnScroll(Vector2 v)
        {
            // Arrows are managed only when there are more than 6 items, the number paged per arrow
            // click. At the left edge only the right arrow shows; at the right edge only the left.
            if (_datas != null && _datas.Count > 6)
            {
                float f = Panel_dwa_shop_superList_SR.horizontalNormalizedPosition;
                if (f < 0.01f)
                {
                    Image_arrow_right.SetActive(true);
                    Image_arrow_left.SetActive(false);
                }
                else if (f > 0.99f)
                {
                    Image_arrow_right.SetActive(false);
                    Image_arrow_left.SetActive(true);
                }
                else {
                    Image_arrow_right.SetActive(true);
                    Image_arrow_left.SetActive(true);
                }
            }
        }

        private void CellClickHandle(object o)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            TournamentShopData data = o as TournamentShopData;
            // Items with buys left open the detail panel; sold-out items only show a tip.
            if (data.shopItem.total_buy_cnt > data.shopItem.cur_buy_cnt)
            {
                UITournamentShopGoodsDetailModel model = new UITournamentShopGoodsDetailModel();
                model.ShopData = data;
                // Passes RefreshData so the detail panel's purchase response can rebuild this list
                // through ShopDataRefresh.
                model.CallBack = RefreshData;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UITournamentShopGoodsDetail, model);
            }
            else
                AlertPup.Instance().AlertOfTextID("UI_room_15");
        }

        void OnRightHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Moves the list six cells from the current showIndex; the left arrow does the same
            // backwards.
            Panel_dwa_shop_superList.DisplayIndex(Panel_dwa_shop_superList.showIndex + 6);
        }

        void OnLeftHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Panel_dwa_shop_superList.DisplayIndex(Panel_dwa_shop_superList.showIndex - 6);
        }

        void OnCloseHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentShop);
        }
        #endregion

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", MoneyChg);
            // Cleared so RefreshData chooses a new minimum instead of keeping an older countdown.
            this._timeNum = 0;
            RefreshData(true);
        }

        void MoneyChg(SimpleEvent obj) {
            Text_count.text = UserManager.Instance.UserInfo.crossCoin.ToString();
        }

        public override void Close()
        {
            TimerManager.Instance.UnRegister(TimerHandler);
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", MoneyChg);
            base.Close();
        }

        public void RefreshData(bool isOpen)
        {
            Text_count.text = UserManager.Instance.UserInfo.crossCoin.ToString();
            ResponseCrossSvrShopItemList shopData = TournamentManager.Instance.ShopData;
            this._datas = new List<TournamentShopData>();
            for (int i = 0; i < shopData.item_list.Count; i++)
            {
                TournamentShopData sd = new TournamentShopData((ShopType)shopData.shop_type, shopData.item_list[i]);
                this._datas.Add(sd);
            }
            // True resets the list position on first open; false keeps the scroll position after a
            // refresh.
            if (isOpen) Panel_dwa_shop_superList.SetData(_datas);
            else Panel_dwa_shop_superList.SetDataAndKeepLocation(_datas);
            uint now = (uint)ServerTime.Instance.GetTime();
            // Worked case for the formula below: refresh_timestamp 1000, now 1250, item_cd 300
            // gives (-250 % 300 + 300) % 300 = 50 seconds.
            foreach (TournamentShopData sd in _datas)
            {
                // This is the seconds left in the current item_cd cycle. The difference is signed,
                // so a refresh timestamp that has already passed still gives the remaining time
                // within a cycle. An item_cd of 0 throws.
                uint countTime = (uint)((((long)sd.shopItem.refresh_timestamp - now) % sd.shopItem.item_cd + sd.shopItem.item_cd) % sd.shopItem.item_cd);
                // A result of exactly 0, meaning a cycle boundary, is skipped. The smallest
                // positive value across all items becomes the countdown.
                if (countTime > 0)
                {
                    if (_timeNum == 0) _timeNum = countTime;
                    else if (_timeNum > countTime)
                    {
                        _timeNum = countTime;
                    }
                }
            }
            // Ticks with interval 1, repeating, until TimerHandler counts down to 0.
            if (_timeNum > 0)
                TimerManager.Instance.Register(TimerHandler, 1, true);
        }

        private void TimerHandler()
        {
            _timeNum--;
            // At zero, stops the timer and asks the server for a refreshed list. The reply goes
            // through ShopDataRefresh with RefreshData as callback, which recomputes the
            // countdown.
            if (_timeNum == 0)
            {
                this._timeNum = 0;
                TimerManager.Instance.UnRegister(TimerHandler);
                RequestShopItemList rc = new RequestShopItemList();
                rc.shop_type = TournamentManager.Instance.ShopData.shop_type;
                DOAService.Instance.CallRemote<RequestShopItemList>(Command.REQUEST_REFRESH_SHOP_ITEM_LIST, rc
                    , Command.RESPONSE_CROSSSVR_SHOP_ITEM_LIST, (msg) =>
                    {
                        TournamentManager.Instance.ShopDataRefresh(msg,false,RefreshData);
                    });
            }
        }
    }
}
