/*
 * Drives one purchasable daily package cell from a server AwardUnit. The unit supplies a price
 * (right), an item whose drop groups list the possible box contents (left), the fixed reward items
 * and a claim state. Init stores the unit and calls Refresh, which fills the price button, grays
 * it once claimed and lays the reward and candidate icons into their slots, creating UIItem
 * prefabs on first need and reusing them after. The price also selects the PayMoneyObj row that
 * OnBuyClicked charges and that GetReward reports once the server confirms the reward, after which
 * the cell marks itself claimed and redraws.
 */
namespace game.modules.operateactivity.dailypackage
{
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.utils;
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using game.common;
    using game.common.info.data;
    using game.modules.operateactivity.OAGoodExchange;
    using MsgPb;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class OADailyPackageCell : MonoBehaviour
    {
        private MsgPb.AwardUnit _award;
        public List<GameObject> BoxItems;
        /// <summary>
        /// Pooled icons for BoxItems; entry j is parented under BoxItems[j], so the two lists share
        /// indexes.
        /// </summary>
        private List<UIItem> BoxItemItems = new List<UIItem>();
        public List<GameObject> Items;
        /// <summary>
        /// Pooled icons for Items, parented so that ItemItems[i] sits under Items[i]; Refresh keeps
        /// that pairing by appending at index i only after every lower slot already holds an icon.
        /// </summary>
        private List<UIItem> ItemItems = new List<UIItem>();
        public Image ImgBtn;
        public Text TxtButtonNum;
        public Text TxtName;
        public Text TxtNum;

        public MsgPb.AwardUnit Award
        {
            get
            {
                return this._award;
            }
        }

        /// <summary>
        /// award_state 2 is the claimed state that GetReward sets; any other value allows buying.
        /// Needs Init to have run, since _award is read directly.
        /// </summary>
        public bool CanGet()
        {
            return (this._award.award_state != 2);
        }

        /// <summary>
        /// Fetches a goods prefab instance from the factory and returns its UIItem; the caller does
        /// the parenting.
        /// </summary>
        private UIItem CreateItemUI()
        {
            GameObject gameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            return gameObject.GetComponent<UIItem>();
        }

        /// <summary>
        /// Finds the price-table row for the current award. Rows with platform_type 1 and pay_use 2
        /// are the candidates, and the first whose true_price equals award.right is returned.
        /// Returns null when there is no award or no row matches.
        /// </summary>
        private PayMoneyObj GetTableItem()
        {
            if (this._award == null)
            {
                return null;
            }
            Predicate<PayMoneyObj> match = (x) => x.platform_type == 1 && x.pay_use == 2;
            List<PayMoneyObj> find = StaticData.GetList<PayMoneyObj>().FindAll(match);
            return find.Find(o => o.true_price == this._award.right);
        }

        /// <summary>
        /// Static form of the same lookup for callers without a cell; returns 0 for a null award,
        /// otherwise the matched row's true_price, which by the match equals award.right.
        /// </summary>
        public static int GetTruePrice(MsgPb.AwardUnit award)
        {
            if (award == null)
            {
                return 0;
            }
            Predicate<PayMoneyObj> match = (x) => x.platform_type == 1 && x.pay_use == 2;
            List<PayMoneyObj> find = StaticData.GetList<PayMoneyObj>().FindAll(match);
            return find.Find(x => x.true_price == award.right).true_price;
        }

        /// <summary>
        /// order 0, 1 and 2 pick the name text; any other order leaves TxtName as it was. The award
        /// must be stored before Refresh, which reads it.
        /// </summary>
        public void Init(MsgPb.AwardUnit award, int order)
        {
            if (order == 0)
            {
                this.TxtName.text = TextCsv.Load("lucky_box_01", new object[0]);
            }
            else if (order == 1)
            {
                this.TxtName.text = TextCsv.Load("lucky_box_02", new object[0]);
            }
            else if (order == 2)
            {
                this.TxtName.text = TextCsv.Load("lucky_box_03", new object[0]);
            }
            this._award = award;
            this.Refresh();
        }

        /// <summary>
        /// Starts a charge only while unclaimed and only when a price row exists; the reward itself
        /// arrives later through GetReward.
        /// </summary>
        public void OnBuyClicked()
        {
            if (this.CanGet())
            {
                PayMoneyObj tableItem = this.GetTableItem();
                if (tableItem != null)
                {
                    SDKTCI.Instance.Charge(tableItem.ID);
                }
            }
        }

        private void Refresh()
        {
            if (this._award != null)
            {
                // Reads the row found by price. For example, a right of 30 matches a row with
                // true_price 30, and the button shows "30", since the 0.## pattern adds no
                // decimals to an int.
                int truePrice = this.GetTableItem().true_price;
                string str = string.Format("{0:0.##}", truePrice);
                this.TxtButtonNum.text = str;
                // Gray material marks a claimed package; null restores the image's default
                // material.
                this.ImgBtn.material = !this.CanGet() ? utils.UiUtils.GrayMaterial : null;
                // Walks every slot, not every reward item: rewards beyond Items.Count are not
                // shown, and slots beyond the reward count hide their icon.
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (i < this._award.items.Count)
                    {
                        if (i < this.ItemItems.Count)
                        {
                            this.ItemItems[i].gameObject.SetActive(true);
                            this.ItemItems[i].SetItemInfo(new ItemData(this._award.items[i]));
                            // Reused icons already carry the tip component added when they were
                            // created in the branch below.
                            UIOAGoodItemTipFix component = this.ItemItems[i].gameObject.GetComponent<UIOAGoodItemTipFix>();
                            component.ItemID = this._award.items[i].item_id;
                            component.ItemNum = this._award.items[i].item_num;
                        }
                        else
                        {
                            UIItem item = this.CreateItemUI();
                            this.ItemItems.Add(item);
                            item.SetItemInfo(new ItemData(this._award.items[i]));
                            // false keeps the prefab's local layout instead of its world position
                            // when moving it under the slot.
                            item.transform.SetParent(this.Items[i].transform, false);
                            UIOAGoodItemTipFix component = item.GetComponent<UIOAGoodItemTipFix>();
                            if (component == null)
                            {
                                component = item.gameObject.AddComponent<UIOAGoodItemTipFix>();
                            }
                            component.ItemID = this._award.items[i].item_id;
                            component.ItemNum = this._award.items[i].item_num;
                        }
                    }
                    else if (i < this.ItemItems.Count)
                    {
                        this.ItemItems[i].gameObject.SetActive(false);
                    }
                }
                // Candidate box contents are redrawn on every refresh, after the fixed rewards.
                this.RefreshCandiateItems();
            }
        }

        /// <summary>
        /// Builds the possible box contents from static data. award.left is an item id, and its
        /// drop_group_list names drop groups separated by '$', each taking the text before '%' as
        /// its id. For example, "7%1$9%2" reads groups 7 and 9, and each group's item_information
        /// entry such as "3001%10" becomes ItemData(3001, 10). Groups missing from static data are
        /// skipped; if the item itself is missing, every box icon is hidden.
        /// </summary>
        private void RefreshCandiateItems()
        {
            ItemObj data = StaticData.GetData<ItemObj>(this._award.left);
            if (data != null)
            {
                List<ItemData> list = new List<ItemData>(6);
                string[] strArray = data.drop_group_list.Split(new char[] { '$' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    string str = strArray[i];
                    string[] strArray2 = str.Split(new char[] { '%' });
                    int id = int.Parse(strArray2[0]);
                    DropGroupObj obj3 = StaticData.GetData<DropGroupObj>(id);
                    if (obj3 != null)
                    {
                        foreach (string str2 in obj3.item_information)
                        {
                            string[] strArray3 = str2.Split(new char[] { '%' });
                            int itemid = int.Parse(strArray3[0]);
                            int num = int.Parse(strArray3[1]);
                            ItemData item = new ItemData(itemid, num);
                            list.Add(item);
                        }
                    }
                }
                // Same slot-and-pool layout that Refresh uses for Items; candidates past
                // BoxItems.Count are not shown.
                for (int j = 0; j < this.BoxItems.Count; j++)
                {
                    if (j < list.Count)
                    {
                        if (j < this.BoxItemItems.Count)
                        {
                            this.BoxItemItems[j].gameObject.SetActive(true);
                            this.BoxItemItems[j].SetItemInfo(list[j]);
                            UIOAGoodItemTipFix component = this.BoxItemItems[j].gameObject.GetComponent<UIOAGoodItemTipFix>();
                            component.ItemID = list[j].itemid;
                            component.ItemNum = list[j].num;
                        }
                        else
                        {
                            UIItem item2 = this.CreateItemUI();
                            this.BoxItemItems.Add(item2);
                            item2.SetItemInfo(list[j]);
                            item2.transform.SetParent(this.BoxItems[j].transform, false);
                            UIOAGoodItemTipFix component = item2.GetComponent<UIOAGoodItemTipFix>();
                            if (component == null)
                            {
                                component = item2.gameObject.AddComponent<UIOAGoodItemTipFix>();
                            }
                            component.ItemID = list[j].itemid;
                            component.ItemNum = list[j].num;
                        }
                    }
                    else if (j < this.BoxItemItems.Count)
                    {
                        this.BoxItemItems[j].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                foreach (UIItem item3 in this.BoxItemItems)
                {
                    item3.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Server reply to a claim; a nonzero ret_code leaves the cell unchanged. On success the
        /// state is set to claimed before Refresh, so the button grays and CanGet turns false.
        /// </summary>
        public void GetReward(RetDynamicActivityGetAward ret)
        {
            if (ret.ret_code == 0)
            {
                this._award.award_state = 2;
                RetDynamicActivityGetAward award = ret;
                List<ItemData> list = new List<ItemData>();
                for (int i = 0; i < award.award.item_awards.Count; i++)
                {
                    ItemData item = new ItemData(award.award.item_awards[i].item_id, award.award.item_awards[i].num);
                    list.Add(item);
                }
                PayMoneyObj tableItem = this.GetTableItem();
                // Reports the purchase through the SDK with the row's product_id and the player's
                // level as text, then logs surface_price; both steps read the price row.
                SDKTCI.Instance.Pay("20180130", SDKTCI.Instance.sdkData.UserId, tableItem.product_id, UserManager.Instance.UserInfo.level.ToString());
                CountToolTW.InAppPurchase(this.GetTableItem().surface_price);
                UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                model.itemList = list;
                model.dataType = DataType.ITEM;
                // Shows the received items in the acquire-goods panel.
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                this.Refresh();
            }
        }
    }
}
