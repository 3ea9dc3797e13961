/*
 * Shows one exchange entry as a list cell. Items whose extra is 0 are cost items in the left
 * slots; an item with any other extra is the reward on the right. SetData stores the AwardUnit,
 * and Refresh fills texts and icons and draws in red any cost the bag cannot cover.
 * UpdateButtonState then shows exactly one of the exchange, disabled or exchanged buttons.
 * Clicking exchange sends the request by the unit's index; on success the cell lowers left by one
 * locally, redraws itself and the parent view, and shows the acquired items.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules.phpcount;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesExchangeCell : SuperListCell
    {
        /// <summary>
        /// Indexed together with LeftItems, so both lists need the same length.
        /// </summary>
        [UIList("Text_item_name", 0, 1, false)]
        public List<Text> LeftItemDescs;
        [UIChild("Text_item_3_name")]
        public Text RightItemDesc;

        [UIList("UIGoodsPrefab", 0, 1, false)]
        public List<UIItem> LeftItems;
        [UIChild("UIGoodsPrefab2")]
        public UIItem RightItem;

        [UIChild("btn_dh")]
        public GameObject BtnDH;
        [UIChild("btn_dh_dis")]
        public GameObject BtnDHDis;
        [UIChild("Image_ydh")]
        public GameObject BtnYDH;
        [UIChild("Text_dh_num")]
        public Text TxtDH;

        /// <summary>
        /// The entry shown; its left serves as the remaining exchange count and right as the total.
        /// </summary>
        AwardUnit mData;

        /// <summary>
        /// Reward item id and count from the last Refresh, used to log a successful exchange.
        /// </summary>
        int ritem_id = 0;
        int ritem_num = 0;

        void Awake()
        {
            this.InitAllChildren();
            // Clears the count text and overlay flags on the item views once, when the cell is
            // created.
            ResetUIItems();
            UIEventListener.Get(BtnDH).onClick += OnDHClicked;
            UIEventListener.Get(BtnDHDis).onClick += OnDHDisClicked;
        }

        void ResetUIItems()
        {
            for (int i = 0; i < LeftItems.Count; i++)
            {
                ResetItem(LeftItems[i]);
            }
            ResetItemRight(RightItem);
        }
        void ResetItem(UIItem item)
        {
            item.GoodNum1Text = string.Empty;
            item.GoodAddActive = false;
            item.GoodShadeActive = false;
        }
        void ResetItemRight(UIItem item)
        {
            item.GoodNum2Active = false;
            item.GoodAddActive = false;
            item.GoodShadeActive = false;
        }

        public override bool SetData(object _data)
        {
            mData = (MsgPb.AwardUnit)_data;
            bool ret = base.SetData(_data);
            Refresh();
            return ret;
        }

        void Refresh()
        {
            if (mData != null)
            {
                // Shows exchanges done over the total, so right 5 and left 3 give (2/5); the text
                // is hidden once left reaches 0.
                TxtDH.text = string.Format("({0}/{1})", mData.right - mData.left, mData.right);
                TxtDH.gameObject.SetActive(mData.left > 0);

                if (mData.items != null)
                {
                    // Every left slot is hidden first, so slots beyond this entry's cost items
                    // stay hidden when the cell is reused.
                    for (int i = 0; i < LeftItems.Count; i++)
                    {
                        LeftItems[i].gameObject.SetActive(false);
                        LeftItemDescs[i].gameObject.SetActive(false);
                    }

                    int idx = 0;
                    for (int i = 0; i < mData.items.Count; i++)
                    {
                        MsgPb.DynamicActivityItem info = mData.items[i];
                        ItemObj obj = StaticData.GetData<ItemObj>(info.item_id);
                        string name = TextCsv.Load(obj.item_name);
                        string text = string.Format("{0}x{1}", name, info.item_num);

                        // extra decides the side: 0 marks a cost item, any other value the reward.
                        if (info.extra == 0)
                        {
                            // Cost items beyond the number of left slots are not shown.
                            if (idx < LeftItems.Count)
                            {
                                LeftItems[idx].gameObject.SetActive(true);
                                LeftItems[idx].SetItemInfo(new ItemData(info.item_id, info.item_num));
                                LeftItemDescs[idx].gameObject.SetActive(true);

                                // Bag count of this item; a count below the required amount is
                                // drawn in red.
                                int non_stock = BagManager.Instance.GetItemDataByTid(info.item_id).num;

                                LeftItemDescs[idx].text = text;

                                if (non_stock < info.item_num)
                                {
                                    LeftItems[idx].SetNum1Color(Color.red);
                                }
                                else
                                {
                                    LeftItems[idx].SetNum1Color(Color.black);
                                }

                                var _fix = LeftItems[idx].GetComponent<UIOACandiesItemTipFix>();
                                if (_fix == null)
                                {
                                    _fix = LeftItems[idx].gameObject.AddComponent<UIOACandiesItemTipFix>();
                                }
                                _fix.ItemID = info.item_id;

                                idx++;
                            }
                        }
                        else
                        {
                            // If several items have a non-zero extra, the last one takes the right
                            // slot and the ritem values.
                            RightItemDesc.text = text;

                            RightItem.SetItemInfo(new ItemData(info.item_id, info.item_num));

                            ritem_id = info.item_id;
                            ritem_num = info.item_num;

                            var _fix = RightItem.GetComponent<UIOACandiesItemTipFix>();
                            if (_fix == null)
                            {
                                _fix = RightItem.gameObject.AddComponent<UIOACandiesItemTipFix>();
                            }
                            _fix.ItemID = info.item_id;
                        }
                    }
                }

                UpdateButtonState();
            }
        }

        void UpdateItem(UIItem item)
        {
        }

        void UpdateButtonState()
        {
            // All three buttons are hidden first, so exactly one is shown when the method ends.
            BtnDH.SetActive(false);
            BtnDHDis.SetActive(false);
            BtnYDH.SetActive(false);

            if (mData != null && mData.items != null && mData.items.Count > 0)
            {
                if (mData.left <= 0)
                {
                    //兑换完毕
                    BtnYDH.SetActive(true);
                    return;
                }

                // Stays true only if the bag holds enough of every shown cost item; the first
                // shortage ends the loop.
                bool cost = true;

                int idx = 0;
                for (int i = 0; i < mData.items.Count; i++)
                {
                    MsgPb.DynamicActivityItem info = mData.items[i];
                    // Uses the same slot limit as Refresh, so only cost items that have a left
                    // slot are checked.
                    if (info.extra == 0 && idx < LeftItems.Count)
                    {
                        int non_stock = BagManager.Instance.GetItemDataByTid(info.item_id).num;
                        if (non_stock < info.item_num)
                        {
                            cost = false;
                            break;
                        }
                        idx++;
                    }
                }

                BtnDH.SetActive(cost);
                BtnDHDis.SetActive(!cost);

                // The red dot is set on the exchange button whenever an entry with items and a
                // remaining count is shown, whether or not that button is active.
                RedDotCreater.Instance.SetRedDotState(true, BtnDH, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                BtnDHDis.SetActive(true);
            }
        }

        void OnDHClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (mData == null)
            {
                return;
            }
            SuperDebug.Log(mData.award_desc + "tttttttttt");
            // The entry and the reward values are captured before the request, because the list
            // can give the cell another entry before the reply arrives.
            AwardUnit unit = mData;
            int itemId = ritem_id;
            int itemNum = ritem_num;
            game.common.manager.OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_ArticleExchange, mData.index, (msg) => {
                SuperDebug.Log((msg.activity_id) + "////////////////////////");
                if (msg.ret_code == 0)
                {
                    PhpCountManager.Instance.ItemExchange(itemId, itemNum);
                    // Lowers the remaining count on the captured unit, e.g. left 3 becomes 2.
                    unit.left -= 1;
                    // Redraws only if the cell still shows the same entry.
                    if (unit == mData)
                    {
                        Refresh();
                    }

                    // The parent view is found up the hierarchy and refreshed with false; a cell
                    // outside such a view skips this step.
                    UIOACandiesExchangeView view = GetComponentInParent<UIOACandiesExchangeView>();
                    if (view != null)
                    {
                        view.Refresh(false);
                    }

                    // With no awarded items the acquire panel is skipped, but the count and the
                    // views are already updated.
                    if (msg.award == null || msg.award.item_awards == null || msg.award.item_awards.Count == 0) { return; }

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
        }

        /// <summary>
        /// The disabled button only shows an alert.
        /// </summary>
        void OnDHDisClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlertPup.Instance().AlertOfTextID("UI_Common_Text_165");
        }
    }
}
