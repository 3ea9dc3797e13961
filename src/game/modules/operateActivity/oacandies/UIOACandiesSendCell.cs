/*
 * Draws one row of the condition-reward list. SetData stores the AwardUnit and redraws its
 * description, left/right progress, up to AwardItems.Count reward icons, and the single button or
 * badge that matches award_state. The claim button sends ReqGetOAItemAward with the unit's index;
 * on success it marks the unit claimed locally and opens the acquire-goods panel with the returned
 * items. The other button treats the unit's index as a cond_type and jumps to the feature where
 * that condition is earned. The claim callback redraws only if the cell still holds the unit it
 * claimed.
 */
using System;
using System.Collections.Generic;
using game.common.info.data;
using game.common.manager;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using Assets.Scripts.lib.superList;
using game.common.ui.events;
using utils;
using Assets.Scripts.utils;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesSendCell : SuperListCell
    {
        /// <summary>
        /// Read from mData.index in OnDHDisClicked; an index with no member here matches no case,
        /// and the button then does nothing.
        /// </summary>
        private enum cond_type
        {
            charge_diamond_1 = 1, // 单笔充值VIP点
            charge_diamond_2 = 2, // 单笔充值钻石
            buy_strength = 3, // 购买体力
            arena_fight = 4, // 擂台战斗次数			
            elite_barrier = 5,  // 精英副本
            normal_barrier = 6,  // 普通副本            
            diamond_lottery = 7, // 钻石抽奖
            consume_gold = 8, //消耗金币
            ultimate_test = 9,//终极试炼
            clone_team = 10,  //竞技场战斗胜利的战力排名
            contribution = 11, //联盟贡献获得
            equipment_supply = 12, //装备补给获得xx件紫色及以上品阶装备
            go_for_gold = 13, //金币大战获得
        }
        [UIChild("Text_single_name")]
        public Text TextDesc;
        [UIChild("ProgressBar")]
        public Slider ProgressBar;
        [UIChild("Text_single_progress")]
        public Text TextSingleProgress;

        [UIList("UIGoodsPrefab", 1, 3, false)]
        public List<UIItem> AwardItems;

        [UIChild("btn_get")]
        public GameObject BtnGet;

        [UIChild("btn_has_got")]
        public GameObject BtnHasGot;

        [UIChild("Image_got")]
        public GameObject ImgGot;

        /// <summary>
        /// Refresh and UpdateItems skip their work while this is null; UpdateButton then only hides
        /// its three objects.
        /// </summary>
        AwardUnit mData;

        private void Awake()
        {
            this.InitAllChildren();
            // Both listeners are added once here and SetData never adds them again, so giving the
            // cell new data does not stack handlers.
            UIEventListener.Get(BtnGet).onClick += OnDHClicked;
            UIEventListener.Get(BtnHasGot).onClick += OnDHDisClicked;
        }

        public override bool SetData(object _data)
        {
            // mData is set before base.SetData and Refresh so that the redraw reads the new unit.
            mData = (AwardUnit)_data;
            bool ret = base.SetData(_data);
            Refresh();
            return ret;
        }

        private void Refresh()
        {
            if (mData != null)
            {
                TextDesc.text = mData.award_desc;
                // Example: left 3 and right 5 show "3/5" and set the slider to 0.6.
                this.TextSingleProgress.text = string.Format("{0}/{1}", mData.left, mData.right);

                float nProgress = (float)mData.left / (float)mData.right;
                this.ProgressBar.value = nProgress;

                UpdateItems();
                UpdateButton();
            }
        }

        private void UpdateItems()
        {
            if (mData != null)
            {
                // Slots are filled one per reward in order; rewards beyond AwardItems.Count are
                // not shown, and slots beyond the reward count are hidden.
                for (int i = 0; i < AwardItems.Count; ++i)
                {
                    if (i < mData.items.Count)
                    {
                        AwardItems[i].gameObject.SetActive(true);
                        DynamicActivityItem item = mData.items[i];
                        
                        ItemObj itemData = StaticData.GetData<ItemObj>(item.item_id);
                        AwardItems[i].SetItemInfo(new game.common.info.data.ItemData(item.item_id, item.item_num));
                        OAGoodExchange.UIOAGoodItemTipFix tipfix = AwardItems[i].gameObject.GetComponent<OAGoodExchange.UIOAGoodItemTipFix>();
                        // The tip component is added once per slot and then reused, with its item
                        // id and count overwritten on each redraw.
                        if (tipfix == null)
                        {
                            tipfix = AwardItems[i].gameObject.AddComponent<OAGoodExchange.UIOAGoodItemTipFix>();
                        }
                        tipfix.ItemID = item.item_id;
                        tipfix.ItemNum = item.item_num;
                    }
                    else
                    {
                        AwardItems[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        private void UpdateButton()
        {
            // All three are hidden first, so that afterwards exactly one is visible for a non-null
            // unit.
            BtnGet.SetActive(false);
            BtnHasGot.SetActive(false);
            ImgGot.SetActive(false);

            // 更改按钮
            if (mData != null)
            {
                // award_state 0 shows the go-to button, 1 the claim button with a red dot, and 2
                // the claimed badge; any other value shows the claim button without a dot.
                if (mData.award_state == 0)
                {
                    BtnHasGot.SetActive(true);
                }
                else if (mData.award_state == 1)
                {
                    BtnGet.SetActive(true);
                    RedDotCreater.Instance.SetRedDotState(true, BtnGet, RedPosition.Top_Right, RedDotType.NormalRed);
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

        private void OnDHClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The unit is captured before the request because mData can be replaced while the
            // reply is pending.
            AwardUnit claimed = mData;
            OperateActivityManager.Instance.ReqGetOAItemAward(DynamicActivityId.DynamicActivity_Condition,
                claimed.index, msg =>
                {
                    if (msg.ret_code == 0)
                    {
                        // The captured unit is marked claimed even if the cell now shows another
                        // unit, and the row is redrawn only when the cell still holds that unit.
                        claimed.award_state = 2;
                        if (mData == claimed)
                        {
                            Refresh();
                        }

                        // A successful claim that returns no items still updates the row but opens
                        // no panel.
                        if (msg.award == null || msg.award.item_awards == null ||
                            msg.award.item_awards.Count == 0)
                        {
                            return;
                        }

                        List<ItemData> items = new List<ItemData>();
                        for (int n = 0; n < msg.award.item_awards.Count; ++n)
                        {
                            ItemData itemData = new ItemData(
                                msg.award.item_awards[n].item_id, msg.award.item_awards[n].num);
                            items.Add(itemData);
                        }

                        var model = new UIAcquireGoodsModel();
                        model.itemList = items;
                        model.dataType = DataType.ITEM;
                        DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.acquireGoods, model);
                    }
                });
        }

        private void OnDHDisClicked(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The unit's index doubles as its condition type. Both charge types open the charge
            // view, and diamond_lottery and consume_gold both open the draw-card view. clone_team
            // opens the daily activity panel instead of going through WrapViewManager.
            switch ((cond_type)mData.index)
            {
                case cond_type.charge_diamond_1:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JChargeView);
                    break;
                case cond_type.charge_diamond_2:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JChargeView);
                    break;
                case cond_type.buy_strength:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JAddPhy);
                    break;
                case cond_type.arena_fight:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JArenaMain);    
                    break;
                case cond_type.elite_barrier:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JEliteCustomMain);
                    break;
                case cond_type.normal_barrier:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JNormalCustomMain);
                    break;
                case cond_type.diamond_lottery:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JDrawCard);
                    break;
                case cond_type.consume_gold:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JDrawCard);
                    break;
                case cond_type.ultimate_test:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JDestroyLabMain);
                    break;
                case cond_type.clone_team:
                    // 竞技场排名活动
                    DailyActivityManager.Instance.OpenCurActivityPanel(Assets.Scripts.game.modules.DailyActivity.DailyActivityType.CloneFight);
                    break;
                case cond_type.contribution:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JGuildContribute);
                    break;
                case cond_type.equipment_supply:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JChests);
                    break;
                case cond_type.go_for_gold:
                    WrapViewManager.Instance.WrapView(common.EFuncUnlockType.JZachIslandRobMoney);
                    break;
            }
        }
    }
}
