/*
 * Keeps the discount activity's shared state: its fixed activity id and the last
 * RetDynamicActivity response that the view stores. Rows call GetAwardSuccess after a purchase
 * reply to update the stored SellingItem in place. UpdateTabRedDotState sets the activity tab's
 * red dot from the stored units.
 */
using Assets.Scripts.common.utils;
using jalvonia.game.common;
using Assets.Scripts.lib.gameObjectFactory;
using UnityEngine;
using jalvonia.game.common.ui;
using game.common.manager;

namespace game.modules.operateactivity.oadiscount
{
    public class UIOADiscountManager
    {
        static UIOADiscountManager m_Instance;

        public UIOADiscountManager()
        {
            m_Instance = this;
            OAId = MsgPb.DynamicActivityId.DynamicActivity_SellingPro;
        }

        /// <summary>
        /// The constructor assigns m_Instance, so the first access creates the manager and later
        /// accesses return that same object.
        /// </summary>
        public static UIOADiscountManager Instance { get { return m_Instance ?? new UIOADiscountManager();} }

        public MsgPb.DynamicActivityId OAId { get; private set; }
        public MsgPb.RetDynamicActivity OADiscountInfoData { get; set; }

        /// <summary>
        /// Requires OADiscountInfoData to be set. The dot turns on at the first unit with
        /// award_state above 0, and off when no unit has one.
        /// </summary>
        public void UpdateTabRedDotState()
        {
            for (int i = 0; i < OADiscountInfoData.units.Count; i++)
            {
                if (OADiscountInfoData.units[i].award_state > 0)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(OAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(OAId, false);
        }

        /// <summary>
        /// Looks up the item by the reply's index. It overwrites the server count with left_times
        /// and moves the bought and player counts by buyTimes: user_limit 5 with buyTimes 2 becomes
        /// 3.
        /// </summary>
        public void GetAwardSuccess(MsgPb.SellingProExtra data, int buyTimes)
        {
            MsgPb.SellingItem itemData = OADiscountInfoData.selling_pro_extra_param.items[data.index];
            itemData.svr_limit = data.left_times;
            itemData.has_buy_count += buyTimes;     // data中不会返回已购买次数，因此继续使用上次得知的已购买次数。
            itemData.user_limit -= buyTimes;
        }
        public void GetAwardSuccess(int dayIndex, int itemIndex, int buyTimes)
        {
            MsgPb.SellingItem itemData = OADiscountInfoData.selling_pro_extra_param.items[itemIndex];
            itemData.has_buy_count += buyTimes;
            itemData.user_limit -= buyTimes;
        }
    }

}
