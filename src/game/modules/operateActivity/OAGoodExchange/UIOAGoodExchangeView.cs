/*
 * Runs the item exchange tab. On Open it shows the held activity title, then Refresh requests the
 * activity data. Refresh writes the description and time range, sorts the units, hands them to the
 * cell list and clears the tab's red dot. ReTop and each successful exchange call Refresh(false),
 * which keeps the list's scroll position instead of resetting it. GetItemCount is shared with the
 * cells: it returns how many of an item the player owns, from UserInfo fields for one item
 * category and from the bag for all others.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.OAGoodExchange
{
    public class UIOAGoodExchangeView : OATabPageBase
    {
        [UIChild("Text_time_num")]
        public Text TimeInterval;

        [UIChild("Text_introduction")]
        public Text ActIntro;

        [UIChild("Image_list_fanwei")]
        public SuperList ItemsList;

        [UIChild("Text_title")]
        public Text txtTitle;

        public bool firstOpen = true;

        private void Awake()
        {
            this.InitAllChildren();
        }

        void Start()
        {
            // Registers the cell type before any data is set; Start runs after Awake has bound
            // ItemsList.
            ItemsList.Init<UIOAGoodExchangeCell>();
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);
            // The title is read from data OperateActivityManager already holds, not from the
            // reply.
            OAData data = OperateActivityManager.Instance.GetOAData(m_selfOAId, true);
            if (data != null && data.specialUnit != null)
            {
                txtTitle.text = data.specialUnit.title ?? string.Empty;
            }

            Refresh(true);
        }

        public override void ReTop()
        {
            Refresh(false);
        }

        public void Refresh(bool firstOpen)
        {
            // The parameter, not the field of the same name, chooses between SetData and
            // SetDataAndKeepLocation; a reply with a non-zero ret_code changes nothing.
            ReqOAInfo((RetDynamicActivity msg) =>
            {
                if (msg.ret_code == 0)
                {
                    ActIntro.text = msg.activity_desc;
                    TimeInterval.text = string.Format("{0} -- {1}", TimeUtils.GetTimeWithCommonUse_6(msg.time_beg), TimeUtils.GetTimeWithCommonUse_6(msg.time_end));

                    //排序 1、可兑换的在前，   2、其余按序号排列，没有余量的排在最后
                    msg.units.Sort((u1, u2) =>
                    {
                        // CanExchange runs for both units on every comparison. For example, units
                        // with index 1 (exhausted), 2 (exchangeable) and 3 (short of items) end up
                        // ordered 2, 3, 1.
                        var canExchange1 = CanExchange(u1);
                        var canExchange2 = CanExchange(u2);

                        if (canExchange1 && canExchange2)
                        {
                            return u1.index - u2.index;
                        }
                        if (canExchange1)
                        {
                            return -1;
                        }
                        if (canExchange2)
                        {
                            return 1;
                        }

                        if (u1.left <= 0 && u2.left <= 0)
                        {
                            return u1.index - u2.index;
                        }
                        if (u1.left <= 0)
                        {
                            return 1;
                        }
                        if (u2.left <= 0)
                        {
                            return -1;
                        }
                        return u1.index - u2.index;
                    });
                    if (firstOpen)
                    {
                        ItemsList.SetData(msg.units);
                    }
                    else
                    {
                        ItemsList.SetDataAndKeepLocation(msg.units);
                    }
                    // The tab red dot is cleared after each successful refresh.
                    HideRedPoint();
                }
            });
        }

        private bool CanExchange(AwardUnit unit)
        {
            // An exhausted unit can never be exchanged. Otherwise every cost item (extra 0) must
            // be covered by the owned count; reward items are ignored.
            if (unit.left <= 0)
            {
                return false;
            }
            for (int i = 0; i < unit.items.Count; ++i)
            {
                DynamicActivityItem item = unit.items[i];
                if (item.extra == 0)
                {
                    int count = GetItemCount(item.item_id);
                    if (count < item.item_num)
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        private void HideRedPoint()
        {
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }

        public int GetItemCount(int id)
        {
            ItemObj item = StaticData.GetData<ItemObj>(id);
            int ownedCount = 0;
            // Items whose type_big is 5 read a UserInfo field chosen by type_small_list; a subtype
            // not listed below leaves the count at 0.
            if (item.type_big == 5)
            {
                switch (item.type_small_list)
                {
                    case 0:
                        ownedCount = UserManager.Instance.UserInfo.gold;
                        break;
                    case 1:
                        ownedCount = UserManager.Instance.UserInfo.ticket;
                        break;
                    case 3:
                        ownedCount = UserManager.Instance.UserInfo.bindticket;
                        break;
                    case 2:
                        ownedCount = UserManager.Instance.UserInfo.climpt;
                        break;
                    case 4:
                        ownedCount = UserManager.Instance.UserInfo.areapt;
                        break;
                    case 5://军团币
                        ownedCount = UserManager.Instance.UserInfo.consortia_coin;
                        break;
                    case 6://神秘商店积分
                        ownedCount = UserManager.Instance.UserInfo.mysteryshoppoint;
                        break;
                    case 7://天梯积分
                        ownedCount = UserManager.Instance.UserInfo.tlpt;
                        break;
                    case 8://命运积分
                        ownedCount = UserManager.Instance.UserInfo.fatepoint;
                        break;
                    case 9://比武积分
                        ownedCount = UserManager.Instance.UserInfo.martial_arts;
                        break;
                    case 10://技能碎片
                        ownedCount = UserManager.Instance.UserInfo.skillcoin;
                        break;
                    case 13://军团功勋换功勋
                        ownedCount = UserManager.Instance.UserInfo.consortia_feat_coin;
                        break;
                    case 14://基因原件
                        ownedCount = UserManager.Instance.UserInfo.gene_pt;
                        break;
                    case 15://军团兑换币
                        ownedCount = UserManager.Instance.UserInfo.consortia_exchange_coin;
                        break;
                    case 21://跨服物品
                        ownedCount = UserManager.Instance.UserInfo.crossCoin;
                        break;
                }
            }
            else
            {
                // Every other item reads its amount from the bag by table ID.
                ownedCount = BagManager.Instance.GetItemDataByTid(id).num;
            }

            return ownedCount;
        }
    }
}
