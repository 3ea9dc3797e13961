/*
 * Lets the player choose a quantity of one tournament shop item and buy it with cross-server
 * coins. Open reads the shop entry from the model, works out how many buys remain, and fills in
 * the name, icon, owned count and description. The min, max, add and subtract buttons change
 * _curNum. Holding add or subtract starts a repeat that Update steps every few frames, speeding up
 * over time, until release, pointer movement or a bound stops it. Buy checks the cost against the
 * coin balance and sends the request; the response closes the panel and refreshes shop data.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.common.ui.events;
using game.modules;
using game.modules.battle.Tournament;
using game.modules.phpcount;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.battle.tournament.view
{
    /// <summary>
    /// Panel input: the shop entry to show, and the callback handed to
    /// TournamentManager.ShopDataRefresh after a successful purchase.
    /// </summary>
    public class UITournamentShopGoodsDetailModel : PanelModelBase
    {
        public TournamentShopData ShopData;
        public Action<bool> CallBack;
    }
    public class UITournamentShopGoodsDetailView : ViewBase
    {
        #region UI组件
        [UIChild("Image_shop_close")]
        private GameObject Image_shop_close;
        [UIChild("Text_have_count")]
        private Text Text_have_count;
        [UIChild("Text_goods_describe1")]
        private Text Text_goods_describe1;
        [UIChild("Button_min")]
        private GameObject Button_min;
        [UIChild("Button_subtract")]
        private GameObject Button_subtract;
        [UIChild("Button_add")]
        private GameObject Button_add;
        [UIChild("Button_max")]
        private GameObject Button_max;
        [UIChild("Text_geshu_num")]
        private Text Text_geshu_num;
        [UIChild("Text_shop_item_currency_original")]
        private Text Text_shop_item_currency_original;
        [UIChild("Image_shop_item_soldout")]
        private GameObject Image_shop_item_soldout;
        [UIChild("btn_buy_goods")]
        private GameObject btn_buy_goods;
        [UIChild("Panel_shop_goods")]
        private UIItem _uiItem;
        [UIChild("Text_shop_item_desc")]
        private Text _itemNameNum;
        #endregion
        private UITournamentShopGoodsDetailModel _sgdm;
        /// <summary>
        /// Remaining purchases, set in Open as total_buy_cnt minus cur_buy_cnt; 0 or less means
        /// sold out.
        /// </summary>
        public int MaxNum;
        /// <summary>
        /// Chosen quantity. The step logic keeps it between 1 and MaxNum, and Open or Min set it to
        /// 0 when nothing is left.
        /// </summary>
        private int _curNum;
        /// <summary>
        /// Frames between repeated steps while a button is held; starts at 8 and ContinuousHandler
        /// halves it down to 1.
        /// </summary>
        private int _roteNum;
        /// <summary>
        /// True while held repeat is running; set by the delayed call in ChangeNum and cleared by
        /// StopContinuous.
        /// </summary>
        private bool _continuous;
        /// <summary>
        /// Pointer position at press; any movement away from it stops the repeat.
        /// </summary>
        private Vector3 _mouseDown;
        /// <summary>
        /// Id of the pending SuperTween delay call, removed on mouse release so a short tap never
        /// starts the repeat.
        /// </summary>
        private int _twid;
        /// <summary>
        /// Frames counted since the last step; reset by every step.
        /// </summary>
        private int _signNum;
        /// <summary>
        /// Step direction: +1 for add, -1 for subtract.
        /// </summary>
        public int _cutOrAdd;
        #region 生命周期函数
        void Awake()
        {
            this.InitAllChildren();
            #region 控制器处理
            UIEventListener.Get(this.Image_shop_close).onClick = this.OnCloseHandler;
            UIEventListener.Get(this.Button_min).onClick = this.MinHandler;
            // Add and subtract use onDown rather than onClick, so the press itself steps once and
            // arms the hold-to-repeat.
            UIEventListener.Get(this.Button_subtract).onDown = this.SubstractHandler;
            UIEventListener.Get(this.Button_add).onDown = this.AddHandler;
            UIEventListener.Get(this.Button_max).onClick = this.MaxHandler;
            UIEventListener.Get(this.btn_buy_goods).onClick = this.BuyHandler;
            #endregion
        }

        void BuyHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Cost is quantity × per_price × items per bundle; for example 3 × 50 × 2 = 300 coins.
            // UpdateNumView uses the same formula.
            int totalNum = _curNum * _sgdm.ShopData.shopGroupObj.per_price * (int)_sgdm.ShopData.shopItem.count;
            // Too few coins shows a tip and sends no request.
            if(totalNum>UserManager.Instance.UserInfo.crossCoin)
            {
                AlertPup.Instance().AlertOfTextID("Tips_shop_room1");
                return;
            }
            RequestBuyItem reb = new RequestBuyItem();
            reb.shop_type = (uint)_sgdm.ShopData.shopType;
            reb.item_pos = _sgdm.ShopData.position;
            reb.count = (uint)_curNum;
            // The logged item count reads _curNum when the response arrives, while totalNum is the
            // value computed before sending.
            DOAService.Instance.CallRemote<RequestBuyItem>(Command.REQUEST_SHOP_BUY_ITEM, reb, Command.RESPONSE_CROSSSVR_SHOP_ITEM_LIST, (msg) =>
            {
                DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentShopGoodsDetail);
                AlertPup.Instance().AlertOfTextID("Tips_shop_successbuy");
                TournamentManager.Instance.ShopDataRefresh(msg, false, _sgdm.CallBack);
                #region Php购买统计
                PhpCountManager.Instance.Buy(_sgdm.ShopData.shopType, _sgdm.ShopData.shopGroupObj.group_type_id, _curNum * (int)_sgdm.ShopData.shopItem.count, totalNum, CurrencyType.CT_CROSS_SERVER);
                #endregion
            });
        }

        void MaxHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this._curNum = MaxNum;
            UpdateNumView();
        }

        void AddHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this._cutOrAdd = 1;
            ChangeNum();
        }


        void SubstractHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this._cutOrAdd = -1;
            ChangeNum();
        }

        void MinHandler(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // One is the smallest buyable amount, or 0 when nothing remains.
            _curNum = MaxNum <= 0 ? 0 : 1;
            UpdateNumView();
        }

        void Update()
        {
            // Releasing the mouse cancels the pending delay call, so a press released early steps
            // only the once made in ChangeNum.
            if (Input.GetMouseButtonUp(0))
            {
                SuperTween.Instance.Remove(this._twid);
            }
            if (this._continuous)
            {
                this._signNum++;
                // Steps once every _roteNum frames. As _roteNum drops 8, 4, 2, 1, the repeat
                // speeds up to a step every frame.
                if (_signNum >= this._roteNum)
                {
                    UseGoodsNum();
                }
                // Release, or any pointer movement from the press position, ends the repeat.
                if (Input.GetMouseButtonUp(0) || Input.mousePosition != _mouseDown)
                {
                    StopContinuous();
                }
            }
        }
        #endregion

        void ChangeNum()
        {
            // Acts only if a step in this direction is possible. For example, at _curNum 1
            // subtract does nothing, and when sold out (MaxNum 0, _curNum 0) neither branch holds.
            if ((_curNum > 1 && _cutOrAdd < 0) || (_curNum < MaxNum && _cutOrAdd > 0))
            {
                UseGoodsNum();
                _roteNum = 8;
                _signNum = 0;
                this._mouseDown = Input.mousePosition;
                // After a delay of 1, turns on the per-frame repeat and starts the timer that
                // speeds it up.
                _twid = SuperTween.Instance.DelayCall(1, () =>
                {
                    _continuous = true;
                    TimerManager.Instance.Register(ContinuousHandler, 2, true);
                });
            }
        }

        void ContinuousHandler()
        {
            // Halves the step interval on each tick, 8→4→2→1, then unregisters itself, leaving one
            // step per frame.
            if (_roteNum > 1)
            {
                _roteNum /= 2;
            }
            else
            {
                TimerManager.Instance.UnRegister(ContinuousHandler);
            }
        }

        void StopContinuous()
        {
            this._continuous = false;
            _mouseDown = Vector3.zero;
            _signNum = 0;
            TimerManager.Instance.UnRegister(ContinuousHandler);
        }

        void UseGoodsNum()
        {
            this._signNum = 0;
            // At a bound (1 when subtracting, MaxNum when adding) the repeat stops instead of
            // stepping past it.
            if ((_curNum == 1 && _cutOrAdd < 0) || (_curNum == MaxNum && _cutOrAdd > 0))
            {
                StopContinuous();
            }
            else
            {
                _curNum += _cutOrAdd;
                UpdateNumView();
            }
        }

        void UpdateNumView()
        {
            this.Text_geshu_num.text = _curNum.ToString();
            int price = _curNum * _sgdm.ShopData.shopGroupObj.per_price * (int)_sgdm.ShopData.shopItem.count;
            string priceColor;
            // The price turns red when it exceeds the player's cross-server coins.
            if (price > UserManager.Instance.UserInfo.crossCoin) priceColor = "<color=#ec5343>" + price + "</color>";
            else priceColor = price.ToString();
            Text_shop_item_currency_original.text = priceColor;
        }

        void OnCloseHandler(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.UITournamentShopGoodsDetail);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            this._sgdm = model as UITournamentShopGoodsDetailModel;
            // Remaining buys decide below whether the buy button or the sold-out mark is shown.
            this.MaxNum = (int)(this._sgdm.ShopData.shopItem.total_buy_cnt - this._sgdm.ShopData.shopItem.cur_buy_cnt);
            // Label is the item name, "X" and the bundle count, coloured by the item's item_frame
            // quality.
            string itemText = TextCsv.Load(this._sgdm.ShopData.itemObj.item_name) + "X" + this._sgdm.ShopData.shopItem.count;
            this._itemNameNum.text = game.common.ui.UICommonString.GetTextWithQualityColor((ItemQualityType)this._sgdm.ShopData.itemObj.item_frame, itemText);
            ItemData detailItemData = new ItemData(this._sgdm.ShopData.itemObj.ID, 0);
            this._uiItem.SetItemInfo(detailItemData);
            // The owned count and description come from the bag's entry for the same item id.
            ItemData havaItemData = BagManager.Instance.GetItemDataByTid(detailItemData.itemid);
            this.Text_have_count.text = havaItemData.num.ToString();
            // For the type pair the code marks as material, use_result names a HeroObj whose
            // fragment_compound fills the description.
            if (havaItemData.itemObj.type_big == 3 && havaItemData.itemObj.type_small == 1)//材料
            {
                HeroObj hero = StaticData.GetData<HeroObj>(havaItemData.itemObj.use_result);
                this.Text_goods_describe1.text = TextCsv.Load(havaItemData.itemObj.item_desc_two, hero.fragment_compound);
            }
            else
                this.Text_goods_describe1.text = TextCsv.Load(havaItemData.itemObj.item_desc_two);
            // With buys left, start at quantity 1 and show the buy button; otherwise quantity 0
            // and the sold-out mark.
            if (MaxNum > 0)
            {
                this._curNum = 1;
                btn_buy_goods.SetActive(true);
                Image_shop_item_soldout.SetActive(false);
            }
            else
            {
                this._curNum = 0;
                btn_buy_goods.SetActive(false);
                Image_shop_item_soldout.SetActive(true);
            }
            UpdateNumView();
        }

    }
}
