/*
 * Shows one purchasable box slot in the box view. Set stores an AwardUnit and shows or hides the
 * cell. Refresh writes the prices, remaining times and button state. SetItem fills the item icon
 * once both the data and the asynchronously loaded item prefab are present. Init, called by the
 * parent view, wires the buy button to open the quantity popup; the popup's callback sends the
 * purchase and, on success, logs the spend, has the parent reload every cell and shows the
 * acquired items. Price, original price and remaining times come from the unit's left, right and
 * award_state.
 */
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui.events;
using game.modules.operateactivity.OAGoodExchange;
using game.modules.phpcount;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesBoxCell : MonoBehaviour
    {
        [UIChild("award_item")]
        public GameObject AwardItem;
        [UIChild("Text_yj_num")]
        public Text OriginalPrice;
        [UIChild("Text_xj_num")]
        public Text Price;
        [UIChild("Text_buy_num")]
        public Text Times;
        [UIChild("btn_gm")]
        public GameObject BtnGM;
        [UIChild("btn_gm_dis")]
        public GameObject BtnGMDis;

        [UIChild("Text_item_name")]
        public Text TxtItemName;

        /// <summary>
        /// The slot currently shown, null while the cell is hidden; the price properties
        /// dereference it, so they need Set with non-null data first.
        /// </summary>
        private AwardUnit Data;
        /// <summary>
        /// UIItem from the loaded prefab; it stays null until the GameObjectFactory callback runs,
        /// which is why SetItem checks it.
        /// </summary>
        private UIItem Item;

        void Awake()
        {
            this.InitAllChildren();

            // The prefab arrives through a callback, possibly after Set has already run; calling
            // SetItem inside the callback fills the icon for data that came first, while Refresh
            // covers the other order.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", (go) =>
            {
                go.transform.SetParent(AwardItem.transform, false);
                Item = go.GetComponent<UIItem>();
                // Adds the tip helper that SetItem later finds with GetComponent and fills with
                // the item id and count.
                go.AddComponent<UIOAGoodItemTipFix>();
                SetItem();
            }, true);

            // Kept hidden until SetItem finds a static item record for the first item.
            AwardItem.SetActive(false);


            // The disabled buy button only shows the same alert the buy handler uses when no
            // purchases remain.
            UIEventListener.Get(BtnGMDis).onClick += (e) =>
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_164");
            };
        }

        static Action<GameObject> cpn;
        /// <summary>
        /// Each call adds one more click handler through +=, so it runs once per cell; the view
        /// calls it from Start.
        /// </summary>
        public void Init(UIOACandiesBoxView parent)
        {
            UIEventListener.Get(BtnGM).onClick += (e) =>
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                // times comes from award_state; zero or less means no purchases remain.
                if (times <= 0)
                {
                    AlertPup.Instance().AlertOfTextID("UI_Common_Text_164");
                    return;
                }

                // The popup clamps its count between min 1 and max times, so with times 3 the
                // player can choose 1 to 3.
                UIOACandiesBoxPopUpInfo model = new UIOACandiesBoxPopUpInfo();
                model.min = 1;
                model.max = times;
                // Only the first item of the unit is passed on, so Data.items must hold at least
                // one entry here.
                model.itemID = Data.items[0].item_id;
                model.itemNum = Data.items[0].item_num;
                model.price = this.price;
                model.originalPrice = this.originalPrice;
                // Runs with the chosen count when the popup confirms; logIdx is copied from
                // Data.index before the request, so the log still names the clicked slot if Set
                // replaces Data before the reply.
                model.cb = (num) =>
                {
                ReqDynamicActivityGetAward req = new ReqDynamicActivityGetAward();
                req.activity_id = 16;
                req.index = Data.index;
                int logIdx = Data.index;
                req.selling = new SellingExtra();
                req.selling.times = num;
                int logNum = num;
                OperateActivityManager.Instance.ReqGetOAItemAward(req, (msg) => {
                    if (msg.ret_code == 0)
                    {
                        // Logs the spend as count times the unit price, e.g. 3 boxes at 20 gives
                        // 60, using the price from the popup model rather than a total from the
                        // server.
                        PhpCountManager.Instance.DiamondCost(27, num * model.price);
                        PhpCountManager.Instance.LimitDiscount(logIdx, logNum);
                        // Reloads every cell from the server, so the new remaining times and
                        // button state come from the reply rather than a local change.
                        parent.ReqData();
                        // The reload above still happens when no items come back; only the
                        // acquire-goods panel is skipped.
                        if (msg.award == null|| msg.award.item_awards == null||msg.award.item_awards.Count==0) { return; }
                        // Turns each awarded item into an ItemData for the acquire-goods panel.
                        var _itemList = new System.Collections.Generic.List<ItemData>();
                        for (int i = 0; i < msg.award.item_awards.Count; i++)
                        {
                            var _item = new ItemData(msg.award.item_awards[i].item_id, msg.award.item_awards[i].num);
                            _itemList.Add(_item);
                        }
                        UIAcquireGoodsModel getGoodsModel = new UIAcquireGoodsModel();
                        getGoodsModel.itemList = _itemList;
                        getGoodsModel.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, getGoodsModel);
                    }
                });
                };
                
                // The popup model is wrapped in PanelModelBaseExtend; the popup's Open reads it
                // back from model.Obj and casts it to UIOACandiesBoxPopUpInfo.
                DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.OACandiesPopup, new PanelModelBaseExtend(model));
            };
        }

        /// <summary>
        /// Null hides the cell; the view passes null to every cell on Open, so slots missing from
        /// the next reply stay hidden.
        /// </summary>
        public void Set(AwardUnit data)
        {
            Data = data;
            if (Data != null)
            {
                this.gameObject.SetActive(true);
                Refresh();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        public int originalPrice
        {
            get { return Data.right; }
        }
        public int price
        {
            get { return Data.left; }
        }
        public int times
        {
            get { return Data.award_state; }
        }

        void Refresh()
        {
            if (Data != null)
            {
                OriginalPrice.text = originalPrice.ToString();
                Price.text = price.ToString();
                Times.text = times.ToString();
                if (times <= 0)
                {
                    BtnGMDis.SetActive(true);
                    BtnGM.SetActive(false);
                }
                else
                {
                    BtnGMDis.SetActive(false);
                    BtnGM.SetActive(true);
                }

                // Turns the price red when the ticket balance is below one unit's price, and
                // yellow otherwise.
                if (UserManager.Instance.UserInfo.ticket < price)
                {
                    this.Price.color = Color.red;
                }
                else
                {
                    this.Price.color = Color.yellow;
                }

                // Also run here because the item prefab may have loaded before the data arrived.
                SetItem();
            }
        }

        void SetItem()
        {
            if (Data != null&& Item != null)
            {
                // Only the first item is shown; with no items, or no static record for it, the
                // award icon keeps its previous state.
                if (Data.items.Count > 0)
                {
                    MsgPb.DynamicActivityItem info = Data.items[0];
                    ItemObj obj = StaticData.GetData<ItemObj>(info.item_id);
                    if (obj != null)
                    {
                        AwardItem.SetActive(true);
                        this.TxtItemName.text = TextCsv.Load(obj.item_name);
                        Item.SetItemInfo(new ItemData(info.item_id, info.item_num));
                        var _fix = Item.GetComponent<UIOAGoodItemTipFix>();
                        _fix.ItemID = info.item_id;
                        _fix.ItemNum = info.item_num;
                    }
                }
            }
        }

        /// <summary>
        /// Checks the balance before the remaining times, so a player short of tickets is sent to
        /// the charge view even when nothing remains.
        /// </summary>
        public bool BuyCheck()
        {
            if (UserManager.Instance.UserInfo.ticket < price)
            {
                WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[] { true });
                return false;
            }

            if (times <= 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_164");
                return false;
            }

            return true;
        }

    }
}
