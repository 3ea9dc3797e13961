/*
 * Displays one exchange entry from an AwardUnit. Items with extra 0 are costs shown in the left
 * slots, any other item is the reward shown on the right, and a counter shows how many exchanges
 * are used out of the total. Owned amounts come from the parent UIOAGoodExchangeView, found in
 * SetData. They decide which cost amounts turn red and which of three buttons shows: exchange,
 * disabled exchange, or already exchanged. Pressing exchange sends the claim request; on success
 * it lowers the remaining count locally, refreshes this cell and the parent view, and opens the
 * acquired-goods panel for any items returned.
 */
using Assets.Scripts.common;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using game.modules.phpcount;
using game.common.info.data;
using jalvonia.game.common.manager;
using game.common.manager;
using game.common.ui.events;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;

namespace game.modules.operateactivity.OAGoodExchange
{
    public class UIOAGoodExchangeCell : SuperListCell
    {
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
        /// The unit on display, read by Refresh, UpdateButtonState and the exchange click.
        /// </summary>
        private AwardUnit mData;
        private UIOAGoodExchangeView m_UIOAGoodExchangeView;
        /// <summary>
        /// The reward item of the current unit, recorded in Refresh and reported to PhpCountManager
        /// after a successful exchange.
        /// </summary>
        private int ritem_id;
        private int ritem_num;

        private void Awake()
        {
            this.InitAllChildren();
            ResetUIItems();
            UIEventListener.Get(BtnDH).onClick += OnDHClicked;
            UIEventListener.Get(BtnDHDis).onClick += OnDHDisClicked;

        }

        /// <summary>
        /// 刷新UI Item状态
        /// </summary>
        private void ResetUIItems()
        {
            for (int i = 0; i < LeftItems.Count; i++)
            {
                ResetItem(LeftItems[i]);
            }

            ResetItemRight(RightItem);
        }

        private void ResetItem(UIItem item)
        {
            item.GoodNum1Text = string.Empty;
            item.GoodAddActive = false;
            item.GoodShadeActive = false;
        }

        private void ResetItemRight(UIItem item)
        {
            item.GoodNum2Active = false;
            item.GoodAddActive = false;
            item.GoodShadeActive = false;
        }

        public override bool SetData(object _data)
        {
            mData = (AwardUnit)_data;
            var flag = base.SetData(_data);
            // The parent view is looked up before Refresh, which needs it for owned counts.
            m_UIOAGoodExchangeView = GetComponentInParent<UIOAGoodExchangeView>();
            Refresh();
            return flag;
        }

        private void Refresh()
        {
            if (mData != null)
            {
                // right is the total and left the remaining count, so right 5 and left 3 show
                // (2/5); the text hides once left reaches 0.
                this.TxtDH.text = string.Format("({0}/{1})", mData.right - mData.left, mData.right);
                this.TxtDH.gameObject.SetActive(mData.left >0);
                if (mData.items != null)
                {
                    // Every left slot is hidden first so slots this unit does not fill stay
                    // hidden; with one cost item, the second slot stays off.
                    for (int i = 0; i < LeftItems.Count; i++)
                    {
                        LeftItems[i].gameObject.SetActive(false);
                        LeftItemDescs[i].gameObject.SetActive(false);
                    }
                    int itemIndex = 0;
                    for (int i = 0; i < mData.items.Count; i++)
                    {
                        DynamicActivityItem item = mData.items[i];

                        ItemObj itemobj = StaticData.GetData<ItemObj>(item.item_id);
                        string desc = TextCsv.Load(itemobj.item_name);
                        string num = string.Format("{0}x{1}", desc, item.item_num);
                        // extra 0 marks a cost item; cost items beyond the number of left slots
                        // are skipped.
                        if (item.extra == 0)
                        {
                            //左边Item
                            if (itemIndex < LeftItems.Count)
                            {
                                LeftItems[itemIndex].gameObject.SetActive(true);
                                LeftItems[itemIndex].SetItemInfo(new ItemData(item.item_id, item.item_num));
                                LeftItemDescs[itemIndex].gameObject.SetActive(true);

                                LeftItemDescs[itemIndex].text = num;
                                var owngoodsnum = m_UIOAGoodExchangeView.GetItemCount(item.item_id);
                                SuperDebug.Log(itemobj.item_name_zijikan + "  剩余  ==" + owngoodsnum);
                                // The amount turns red when the player owns less than the cost,
                                // white otherwise.
                                if (owngoodsnum < item.item_num)
                                {
                                    LeftItems[itemIndex].SetNum1Color(Color.red);
                                }
                                else
                                {
                                    LeftItems[itemIndex].SetNum1Color(Color.white);
                                }

                                // The tip component is added on first use and reused on later
                                // refreshes, with its item and count overwritten each time.
                                UIOAGoodItemTipFix tips = LeftItems[itemIndex].gameObject.GetComponent<UIOAGoodItemTipFix>();
                                if (tips == null)
                                {
                                    tips = LeftItems[itemIndex].gameObject.AddComponent<UIOAGoodItemTipFix>();
                                }

                                tips.ItemID = item.item_id;
                                tips.ItemNum = item.item_num;

                                ++itemIndex;
                            }
                        }
                        else
                        {
                            //右边Item
                            RightItemDesc.text = num;
                            // If a unit lists several reward items, each overwrites the previous
                            // one, so the last is shown and recorded.
                            RightItem.SetItemInfo(new ItemData(item.item_id, item.item_num));

                            ritem_id = item.item_id;
                            ritem_num = item.item_num;


                            UIOAGoodItemTipFix tips = RightItem.gameObject.GetComponent<UIOAGoodItemTipFix>();
                            if (tips == null)
                            {
                                tips = RightItem.gameObject.AddComponent<UIOAGoodItemTipFix>();
                            }

                            tips.ItemID = item.item_id;
                            tips.ItemNum = item.item_num;
                        }
                    }
                }
                UpdateButtonState();
            }
        }

        /// <summary>
        /// 刷新Button状态
        /// </summary>
        private void UpdateButtonState()
        {
            // All three buttons are hidden first so that exactly one ends up visible.
            BtnDH.SetActive(false);
            BtnDHDis.SetActive(false);
            BtnYDH.SetActive(false);
            if (mData != null && mData.items != null && mData.items.Count > 0)
            {
                // With no exchanges left, only the already-exchanged image shows.
                if (mData.left <= 0)
                {
                    BtnYDH.SetActive(true);
                    return;
                }
                bool canExchage = true;
                int itemIndex = 0;
                for (int i = 0; i < mData.items.Count; i++)
                {
                    DynamicActivityItem item = mData.items[i];
                    // Checks the same cost items Refresh displayed, up to the slot count, and
                    // stops at the first one the player cannot cover.
                    if (item.extra == 0 && itemIndex < LeftItems.Count)
                    {
                        int hasCount = m_UIOAGoodExchangeView.GetItemCount(item.item_id);
                        if (hasCount < item.item_num)
                        {
                            canExchage = false;
                            break;
                        }
                        ++itemIndex;
                    }
                }

                BtnDH.SetActive(canExchage);
                BtnDHDis.SetActive(!canExchage);

                // The red dot is attached to BtnDH whenever the unit has items and exchanges left,
                // whether or not the button is enabled.
                RedDotCreater.Instance.SetRedDotState(true, BtnDH, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                // A unit with no items shows the disabled button.
                BtnDHDis.SetActive(true);
            }
        }

        

        private void OnDHClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (mData == null)
            {
                return;
            }
            // The unit and reward are captured at click time, so the reply applies to them even if
            // SetData has since put another unit in this cell.
            AwardUnit unit = mData;
            int itemId = ritem_id;
            int itemNum = ritem_num;
            // mData.index identifies the exchange entry in the claim request.
            OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_ChipExchange, mData.index, (msg) =>
                {
                    if (msg.ret_code == 0)
                    {
                        //兑换之后调用消耗埋点
                        PhpCountManager.Instance.ItemExchange(itemId, itemNum);

                        // Lowers the remaining count locally; Refresh runs only if the cell still
                        // shows the same unit.
                        unit.left -= 1;
                        if (unit == mData)
                        {
                            Refresh();
                        }
                        if (m_UIOAGoodExchangeView != null)
                        {
                            // The parent re-requests the activity data and keeps the list
                            // position.
                            m_UIOAGoodExchangeView.Refresh(false);
                        }
                        // If no items are returned, no panel is opened.
                        if (msg.award == null || msg.award.item_awards == null || msg.award.item_awards.Count == 0)
                        {
                            return;
                        }
                        List<ItemData> datas = new List<ItemData>();
                        for (int i = 0; i < msg.award.item_awards.Count; ++i)
                        {
                            ItemData data = new ItemData(msg.award.item_awards[i].item_id, (int)msg.award.item_awards[i].num);
                            datas.Add(data);
                        }
                        UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                        model.itemList = datas;
                        model.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);
                    }
                });
        }

        private void OnDHDisClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The disabled button only plays a sound and shows a text alert; no request is sent.
            AlertPup.Instance().AlertOfTextID("UI_Common_Text_165");
        }
    }
}
