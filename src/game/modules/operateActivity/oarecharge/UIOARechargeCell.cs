/*
 * One row of the total-recharge activity list. SetData stores an AwardUnit, shows its progress and
 * reward items, and picks a button from award_state. Pressing the get button requests the claim
 * through OperateActivityManager. On success, the row's unit is marked as claimed, the button is
 * refreshed if the cell still shows that unit, and any returned items open in the acquire-goods
 * panel.
 */
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.modules.operateactivity.OAGoodExchange;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;

namespace game.modules.operateactivity.oarecharge
{
    public class UIOARechargeCell : SuperListCell
    {
        private MsgPb.AwardUnit mData;
        /// <summary>
        /// Reward item slots. Refresh fills one slot per item and hides the rest.
        /// </summary>
        [UIList("UIGoodsPrefab", 0, 2)]
        public List<UIItem> GoodPrefabs;
        [UIChild("Text_single_name")]
        public Text TxtDesc;
        [UIChild("Text_single_progress")]
        public Text TxtProgress;
        [UIChild("Slider")]
        public Slider slProgress;
        [UIChild("btn_get")]
        public GameObject BtnGet;

        [UIChild("btn_has_got")]
        public GameObject BtnHasGot;

        [UIChild("Image_got")]
        public GameObject ImgGot;

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(BtnGet).onClick = OnBtnGetClicked;
            UIEventListener.Get(BtnHasGot).onClick = OnBtnHasGotClicked;
        }

        private void OnBtnGetClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The clicked unit is captured, so a reply that arrives after the cell has been
            // recycled still updates the right unit.
            MsgPb.AwardUnit claimed = mData;
            OperateActivityManager.Instance.ReqGetOAItemAward(MsgPb.DynamicActivityId.DynamicActivity_TotalRecharge, claimed.index, (msg) =>
            {
                if (msg.ret_code == (int)MessageCode.SUCCESS)
                {
                    // State 2 is the one UpdateButton shows as the got image.
                    claimed.award_state = 2;
                    // The cell may now show another unit. Its button is only refreshed if it still
                    // shows the claimed one.
                    if (mData == claimed)
                    {
                        UpdateButton();
                    }
                    //领取奖励
                    if (msg.award != null && msg.award.item_awards != null && msg.award.item_awards.Count > 0)
                    {
                        List<ItemData> items = new List<ItemData>();
                        for (int i = 0; i < msg.award.item_awards.Count; i++)
                        {
                            ItemData item = new ItemData(msg.award.item_awards[i].item_id, msg.award.item_awards[i].num);
                            items.Add(item);
                        }
                        UIAcquireGoodsModel uiModel = new UIAcquireGoodsModel();
                        uiModel.itemList = items;
                        uiModel.dataType = DataType.ITEM;

                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, uiModel);
                    }
                }
            });
        }

        private void OnBtnHasGotClicked(GameObject go)
        {
        }

        public override bool SetData(object _data)
        {
            // A direct cast, so data of any other type throws here.
            mData = (MsgPb.AwardUnit)_data;
            bool ret = base.SetData(_data);
            Refresh();
            return ret;
        }

        private void Refresh()
        {
            if (mData != null)
            {
                TxtDesc.text = TextCsv.Load("UI_Common_Text_179", mData.right);
                // The bar and the text both use left over right. For example, left 300 and right
                // 1000 give 0.3 and "300/1000".
                slProgress.value = (float)mData.left / (float)mData.right;
                TxtProgress.text = string.Format("{0}/{1}", mData.left, mData.right);
                for (int i = 0; i < GoodPrefabs.Count; i++)
                {
                    if (i < mData.items.Count)
                    {
                        GoodPrefabs[i].gameObject.SetActive(true);
                        GoodPrefabs[i].SetItemInfo(new ItemData(mData.items[i]));
                        // The tip component is added once per slot and then gets the current item
                        // id and count on each refresh.
                        UIOAGoodItemTipFix itemTipFix = GoodPrefabs[i].gameObject.GetComponent<UIOAGoodItemTipFix>();
                        if (itemTipFix == null)
                            itemTipFix = GoodPrefabs[i].gameObject.AddComponent<UIOAGoodItemTipFix>();
                        itemTipFix.ItemID = mData.items[i].item_id;
                        itemTipFix.ItemNum = mData.items[i].item_num;
                    }
                    else
                    {
                        GoodPrefabs[i].gameObject.SetActive(false);
                    }
                }
                UpdateButton();
            }
        }

        private void UpdateButton()
        {
            // All three are hidden first, so exactly one shows for any non-null unit.
            BtnGet.SetActive(false);
            BtnHasGot.SetActive(false);
            ImgGot.SetActive(false);
            if (mData != null)
            {
                // State 0 shows the has-got button, 1 the get button with a red dot, and 2 the got
                // image. Any other value shows the get button without the red dot.
                if (mData.award_state == 0)
                {
                    BtnHasGot.SetActive(true);
                }
                else if (mData.award_state == 1)
                {
                    BtnGet.SetActive(true);
                    //创建新的红点
                    RedDotCreater.Instance.SetRedDotState(true, BtnGet,
                        RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else if (mData.award_state == 2)
                {
                    ImgGot.SetActive(true);
                }
                else
                {
                    BtnGet.SetActive(true);
                }
            }
        }
    }
}
