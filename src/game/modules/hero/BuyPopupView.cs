/*
 * A quantity-and-buy popup for one shop entry. Open finds the shop config, the group at the given
 * grid index and that group's item, sets the quantity to 1 and draws the UI. The min and max
 * buttons jump to 1 or MaxNum. The add and subtract buttons step once on press, and if the pointer
 * is held still for a second they keep stepping faster. That repeat is driven by Update counting
 * frames, a SuperTween delay and a TimerManager callback that shortens the interval. Buy checks
 * the level condition and currency, then sends the request. On success it records counters,
 * refreshes the hero view, dispatches REFRESH_EXPGOODS and closes.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.timer;
using game.modules.phpcount;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using utils;
using game.common.ui.events;

namespace game.modules.hero
{
    /// <summary>
    ///  购买框
    /// </summary>
    public class BuyPopupView : ViewBase
    {
        /// <summary>
        /// Upper bound on the quantity, used by the max button and by the stepping checks.
        /// </summary>
        public const int MaxNum = 100;
        private BuyPopupModel m_model;

        private HeroMsgView _heroView;

        private GameObject Panel_grad_exp;
        private Text Text_grad_exp_name;
        private Text Text_grad_exp_explain;
        private GameObject Button_grade_popup_min;
        private GameObject Button_grade_popup_subtract;
        private Text Text_grad_exp_num;
        private GameObject Button_grade_popup_add;
        private GameObject Button_grade_popup_max;
        private Text Text_grad_diamond_num;
        private Text Text_grad_diamond_total_num;
        private GameObject Image_icon_diamond;
        private GameObject Button_grad_buy;
        private GameObject Btn_close;

        private ShopConfigObj _shopConfigObj;
        private ShopGroupObj _shopGroupObj;
        private ItemObj _itemObj;
        private int _shopid;
        private int _index;
        /// <summary>
        /// The displayed quantity, kept between 1 and MaxNum by the handlers.
        /// </summary>
        private int _curNum;
        /// <summary>
        /// A copy of the quantity taken when the request is sent; BuySuc uses it for the counters.
        /// </summary>
        private int _buyNum;
        /// <summary>
        /// Frames between repeated steps while a button is held; it starts at 8 and is halved by
        /// ContinuousHandler down to 1.
        /// </summary>
        private int _roteNum;
        /// <summary>
        /// Set once the hold delay finishes; while true, Update keeps stepping.
        /// </summary>
        private bool _continuous;
        /// <summary>
        /// Pointer position at the press; any difference from it ends repeating.
        /// </summary>
        private Vector3 _mouseDown;
        /// <summary>
        /// Id of the pending one-second delay tween. Update removes it on mouse release, so a
        /// release before the second passes means repeating never starts.
        /// </summary>
        private int _twid;
        /// <summary>
        /// Frames counted since the last step.
        /// </summary>
        private int _signNum;

        [HideInInspector]
        public int _cutOrAdd = 0;




        private void Awake()
        {
           
            Image_icon_diamond = PublicTools.FindChild(gameObject, "Image_icon_diamond");
            Panel_grad_exp = PublicTools.FindChild(gameObject, "Panel_grad_exp");
            Text_grad_exp_name = PublicTools.FindChild(gameObject, "Text_grad_exp_name").GetComponent<Text>();
            Text_grad_exp_explain = PublicTools.FindChild(gameObject, "Text_grad_exp_explain").GetComponent<Text>();
            Button_grade_popup_min = PublicTools.FindChild(gameObject, "Button_grade_popup_min");
            // Min and max act on click, while add and subtract act on onDown so stepping starts on
            // press.
            UIEventListener.Get(Button_grade_popup_min).onClick = MinHandler;
            Button_grade_popup_subtract = PublicTools.FindChild(gameObject, "Button_grade_popup_subtract");
            UIEventListener.Get(Button_grade_popup_subtract).onDown = SubstractHandler;
            Text_grad_exp_num = PublicTools.FindChild(gameObject, "Text_grad_exp_num").GetComponent<Text>();
            Button_grade_popup_add = PublicTools.FindChild(gameObject, "Button_grade_popup_add");
            UIEventListener.Get(Button_grade_popup_add).onDown = AddHandler;
            Button_grade_popup_max = PublicTools.FindChild(gameObject, "Button_grade_popup_max");
            UIEventListener.Get(Button_grade_popup_max).onClick = MaxHandler;
            Text_grad_diamond_num = PublicTools.FindChild(gameObject, "Text_grad_diamond_num").GetComponent<Text>();
            Text_grad_diamond_total_num = PublicTools.FindChild(gameObject, "Text_grad_diamond_total_num").GetComponent<Text>();
            Button_grad_buy = PublicTools.FindChild(gameObject, "Button_grad_buy");
            UIEventListener.Get(Button_grad_buy).onClick = BuyHandler;
            Btn_close = PublicTools.FindChild(gameObject, "Btn_close");
            UIEventListener.Get(Btn_close).onClick = CloseHandler;
           
        }

        private void CloseHandler(GameObject obj)
        {
            Back();
        }

        private void BuyHandler(GameObject obj)
        {
           
            // The level gate applies only when the condition array has an entry for this index.
            // For example, with conditions {0, 30}, index 1 and user level 20, the alert shows and
            // nothing is sent.
            if (_shopConfigObj.group_shop_condition.Length > _index)
            {
                if (UserManager.Instance.UserInfo.level < _shopConfigObj.group_shop_condition[_index])
                {
                    AlertPup.Instance().AlertOfTextID("Tips_shop_openlevel1", _shopConfigObj.group_shop_condition[_index]);
                    return;
                }
            }
            // Cost is quantity times unit price; for example 5 × 20 = 100 is checked against the
            // group's currency.
            if (!HeroCommon.CheckMoney(_shopGroupObj.consume_currency_type, _curNum * _shopGroupObj.per_price))
            {
                AlertPup.Instance().AlertOfTextID("Tips_shop_openlevel2");
                return;
            }
            _buyNum = _curNum;
            // The shop entry index is sent one-based.
            ShopDataManager.Instance.ReqBuyItem((ShopType)_shopConfigObj.shop_basis_type, (uint)(_index + 1), (uint)_buyNum, BuySuc);
        }

        private void BuySuc(ResponseShopItemList rsill)
        {
            // The cost is computed again here from the quantity sent with the request, for the counters.
            var cost = _buyNum * _shopGroupObj.per_price;
            PhpCountManager.Instance.Buy((ShopType)_shopConfigObj.shop_basis_type,
                _itemObj.ID, _buyNum, cost, (CurrencyType) _shopGroupObj.consume_currency_type
                );
            PhpCountManager.Instance.DiamondCost(2, cost);

            AlertPup.Instance().AlertOfTextID("Tips_shop_successbuy");
            // The hero view passed in through the model is refreshed before the event is
            // dispatched and the popup closes.
            _heroView.UpdateAttribute();
            SimpleEvent mEvt = new SimpleEvent("REFRESH_EXPGOODS");
            EventBus.Instance.Dispatch(mEvt);
            Back();
        }

        private void MaxHandler(GameObject obj)
        {
            _curNum = MaxNum;
            UpdateNumView();
        }

        private void AddHandler(GameObject obj)
        {
            _cutOrAdd = 1;
			ChangeNum();
        }
        private void SubstractHandler(GameObject obj)
        {
            _cutOrAdd = -1;
            ChangeNum();
        }

        private void MinHandler(GameObject obj)
        {
            _curNum = 1;
            UpdateNumView();
        }

        void Update()
        {
            // Cancels a pending hold delay on release, even when repeating never began.
            if (Input.GetMouseButtonUp(0))
            {
                SuperTween.Instance.Remove(_twid);
            }
            if (_continuous)
            {
                // With _roteNum at 8, a step happens every 8 frames; as it falls through 4, 2 and
                // 1, steps come every frame.
                _signNum++;
                if (_signNum >= _roteNum)
                {
                    UseGoodsNum();
                }
                // Compares the exact pointer position, so even a one-pixel move stops repeating.
                if (Input.GetMouseButtonUp(0) || Input.mousePosition != _mouseDown)
                {
                    StopContinuous();
                }
            }
        }

        private void ChangeNum()
        {
			// Starts only when a step is possible; for example, subtract at 1 or add at MaxNum
			// does nothing.
			if (_cutOrAdd < 0 && _curNum > 1 || _cutOrAdd > 0 && _curNum < MaxNum)
            {
                // One immediate step on press, before any hold delay.
                UseGoodsNum();
                _roteNum = 8;
                _signNum = 0;
                _mouseDown = Input.mousePosition;
                // Runs after the one-second delay: it turns on repeating and registers
                // ContinuousHandler with TimerManager to shorten the interval.
                System.Action mOnComplete = () =>
                {
                    _continuous = true;
                    TimerManager.Instance.Register(ContinuousHandler, 2, true);
                };
                _twid = SuperTween.Instance.DelayCall(1f, mOnComplete);
            }
        }

        private void ContinuousHandler()
        {
            // Halves the frames between steps, 8 → 4 → 2 → 1, then unregisters itself once the
            // interval is 1.
            if (_roteNum > 1)
            {
                _roteNum = _roteNum / 2;
            }
            else
            {
                TimerManager.Instance.UnRegister(ContinuousHandler);
            }
        }

        private void StopContinuous()
        {
            _continuous = false;
            _mouseDown = new Vector3();
            _signNum = 0;
            // Also unregisters the halving callback so it does not keep running after a release.
            TimerManager.Instance.UnRegister(ContinuousHandler);
        }

        private void UseGoodsNum()
        {
			_signNum = 0;
            // At a bound, repeating stops instead of stepping, which keeps the quantity within
            // 1..MaxNum.
            if (_cutOrAdd < 0 && _curNum == 1 || _cutOrAdd > 0 && _curNum == MaxNum)
            {
                StopContinuous();
            }
            else
            {
                _curNum = _curNum + _cutOrAdd;
                UpdateNumView();
            }
        }

        public void RefreshUi()
        {
            TextureUtil.SetImageWithPng(Image_icon_diamond, HeroCommon.GetCurrencyImg(_shopGroupObj.consume_currency_type), GameUIPath.Common);
            Text_grad_exp_name.text = TextCsv.Load(_itemObj.item_name);
            Text_grad_exp_explain.text = TextCsv.Load(_itemObj.item_desc_two);
            ItemData item = new ItemData(_itemObj,0);
            // The item card prefab loads through a callback and is parented with
            // worldPositionStays false, so it takes the panel's local space and then the 0.8
            // scale.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
                {
                    go.GetComponent<UIItem>().SetItemInfo(item);
                    go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    go.transform.SetParent(Panel_grad_exp.transform, false);
                }
                , true, false);
            UpdateNumView();
        }

        private void UpdateNumView()
        {
            Text_grad_diamond_num.text = _shopGroupObj.per_price.ToString();
            Text_grad_exp_num.text = _curNum.ToString();
			// Total price, for example 3 × 50 = 150, shown in red when the balance is short.
			int mV = _curNum * _shopGroupObj.per_price;
            string mStr;
            // The total turns red when it exceeds the balance of the group's currency type.
            if (!HeroCommon.CheckMoney(_shopGroupObj.consume_currency_type, mV))
            {
                mStr = "<color=#ec5343>" + mV + "</color>";

            }
            else
            {
                mStr = mV.ToString();
            }
            Text_grad_diamond_total_num.text = mStr;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as BuyPopupModel;
            _heroView = m_model.View;
            _shopid = m_model.ShopID;
            _index = m_model.Index;
            _shopConfigObj = StaticData.GetData<ShopConfigObj>(_shopid);
            // The group id comes from the shop grid entry at _index; the grid must have an entry
            // there.
            int mGroupid = ShopDataManager.Instance.GetShopConfigGrid(_shopid)[_index].groupId;
            _shopGroupObj = GetShopGroupObj(mGroupid);
            _itemObj = StaticData.GetData<ItemObj>(_shopGroupObj.group_type_id);
            _curNum = 1;
            RefreshUi();
        }

        /// <summary>
        /// Scans every group config for a matching group_shop_id and returns the first match, or
        /// null if there is none; Open then reads group_type_id from the result.
        /// </summary>
        private ShopGroupObj GetShopGroupObj(int groupid)
        {
            var configs = StaticData.GetDic<ShopGroupObj>();
            foreach(var obj in configs.Values)
            {
                if (obj.group_shop_id == groupid)
                {
                    return obj;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Carries the hero view, the shop id and the grid index that BuyPopupView.Open reads.
    /// </summary>
    public class BuyPopupModel : PanelModelBase
    {
        public HeroMsgView View;
        public int ShopID;
        public int Index;

        public BuyPopupModel(HeroMsgView view, int shopID, int index)
        {
            View = view;
            ShopID = shopID;
            Index = index;
        }
    }
}
