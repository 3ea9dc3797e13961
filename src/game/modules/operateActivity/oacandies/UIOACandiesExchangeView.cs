/*
 * Shows an exchange activity page. On open it sets the title from the activity's specialUnit, then
 * requests the activity info. On a zero ret_code it fills the description and time range, sorts
 * the award units and hands them to ItemsList, whose cells are UIOACandiesExchangeCell.
 * CanExchange compares bag counts from BagManager against each unit's item costs, and it drives
 * both the sort order and the tab red dot, so the two agree for a given reply. Open fills the list
 * afresh, while ReTop refreshes it in place.
 */
using System;
using game.common.manager;
using game.modules.operateActivity;
using MsgPb;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;

namespace game.modules.operateactivity.oacandies
{
    public class UIOACandiesExchangeView : OATabPageBase
    {
        [UIChild("Text_time_num")]
        public Text TimeInterval;

        [UIChild("Text_introduction")]
        public Text ActIntro;

        [UIChild("Image_list_fanwei")]
        public SuperList ItemsList;

        [UIChild("Text_title")]
        public Text txtTitle;

        private void Awake()
        {
            // Awake runs before Start in Unity, so InitAllChildren is called before Start touches
            // ItemsList.
            this.InitAllChildren();
        }

        private void Start()
        {
            ItemsList.Init<UIOACandiesExchangeCell>();
        }

        public override void Open(DynamicActivityId oAId)
        {
            base.Open(oAId);

            // 设置标题
            OAData data = OperateActivityManager.Instance.GetOAData(m_selfOAId);
            if (data != null && data.specialUnit != null)
            {
                // A null title becomes an empty string; with no data or no specialUnit the label
                // keeps whatever text it had.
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
            ReqOAInfo(msg =>
            {
                // Any non-zero ret_code leaves the page, the list and the red dot as they were.
                if (msg.ret_code == 0)
                {
                    ActIntro.text = msg.activity_desc;
                    TimeInterval.text = string.Format("{0} -- {1}", TimeUtils.GetTimeWithCommonUse_6(msg.time_beg), TimeUtils.GetTimeWithCommonUse_6(msg.time_end));

                    // 横幅排序
                    msg.units.Sort((u1, u2) =>
                    {
                        // Exchangeable units come first, then units with left above zero, then
                        // those with none left, each group in ascending index. Example: index 1
                        // (left 0), index 2 (left 3 but items short) and index 3 (exchangeable)
                        // sort as 3, 2, 1.
                        bool u1Can = CanExchange(u1);
                        bool u2Can = CanExchange(u2);

                        if (u1Can && u2Can)
                        {
                            return u1.index - u2.index;
                        }
                        else if (u1Can)
                        {
                            return -1;
                        }
                        else if (u2Can)
                        {
                            return 1;
                        }
                        else
                        {
                            if (u1.left <= 0 && u2.left <= 0)
                            {
                                return u1.index - u2.index;
                            }
                            else if (u1.left <= 0)
                            {
                                return 1;
                            }
                            else if (u2.left <= 0)
                            {
                                return -1;
                            }
                            else
                            {
                                return u1.index - u2.index;
                            }
                        }
                    });

                    // Only Open passes true; ReTop passes false, so its data goes through
                    // SetDataAndKeepLocation.
                    if (firstOpen)
                    {
                        ItemsList.SetData(msg.units);
                    }
                    else
                    {
                        ItemsList.SetDataAndKeepLocation(msg.units);
                    }

                    CheckRedPoint(msg);
                }
            });
        }

        /// <summary>
        /// 判断该奖励能否兑换
        /// </summary>
        private bool CanExchange(AwardUnit unit)
        {
            // A left at or below zero means nothing remains to exchange, whatever the bag holds.
            if (unit.left <= 0)
            {
                return false;
            }
            else
            {
                for (int i = 0; i < unit.items.Count; i++)
                {
                    DynamicActivityItem item = unit.items[i];
                    // Only items whose extra is 0 are checked against the bag, so other items
                    // never block an exchange, and a unit with no items counts as exchangeable
                    // while left is positive.
                    if (item.extra == 0)
                    {
                        // 该道具不足
                        int count = jalvonia.game.common.manager.BagManager.Instance.GetItemDataByTid(item.item_id).num;
                        if (count < item.item_num)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void CheckRedPoint(RetDynamicActivity msg)
        {
            for (int i = 0; i < msg.units.Count; i++)
            {
                AwardUnit unit = msg.units[i];
                // The first exchangeable unit turns the tab dot on and ends the scan; only when
                // none is found is it turned off.
                if (CanExchange(unit))
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }
    }
}
