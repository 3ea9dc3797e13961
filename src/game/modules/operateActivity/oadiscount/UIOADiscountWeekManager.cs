/*
 * Holds the shared data for the weekly discount activity and applies purchase results to it. The
 * view stores the server reply in OADiscountWeekInfoData. The two GetAwardSuccess overloads then
 * find one item by day index and item index and change its counters in place.
 */
using UnityEngine;
using game.common;
using MsgPb;
using jalvonia.game.common.network;
using game.common.manager;

namespace game.modules.operateactivity.oadiscount
{
    public class UIOADiscountWeekManager
    {
        static UIOADiscountWeekManager m_Instance;
        /// <summary>
        /// Each new instance replaces the static one, so the first read of Instance creates it and
        /// later reads return that same object.
        /// </summary>
        public UIOADiscountWeekManager()
        {
            m_Instance = this;
            OAId = DynamicActivityId.DynamicActivity_SellingWeek;
        }
        public static UIOADiscountWeekManager Instance
        {
            get
            {
                return m_Instance ?? new UIOADiscountWeekManager();
            }
        }

        public DynamicActivityId OAId
        {
            get;
            private set;
        }
        public RetDynamicActivity OADiscountWeekInfoData
        {
            get;
            set;
        }

        public void UpdateTabRedDotState()
        {

        }

        /// <summary>
        /// data.id picks the day and data.index picks the item. The server's left_times replaces
        /// svr_limit, and buyTimes moves the user counters: user_limit 3 and has_buy_count 0 with
        /// buyTimes 1 become 2 and 1.
        /// </summary>
        public void GetAwardSuccess(RetSellingWeekAwardExtra data, int buyTimes)
        {
            SellingItem item = OADiscountWeekInfoData.selling_week_extra_param.infos[data.id].items[data.index];
            item.svr_limit = data.left_times;
            item.has_buy_count += buyTimes;
            item.user_limit -= buyTimes;
        }

        /// <summary>
        /// Changes only the user counters, as the other overload does, and leaves svr_limit as it
        /// was.
        /// </summary>
        public void GetAwardSuccess(int dayIndex, int itemIndex,int buyTimes)
        {
            SellingItem item = OADiscountWeekInfoData.selling_week_extra_param.infos[dayIndex].items[itemIndex];
            item.has_buy_count += buyTimes;
            item.user_limit -= buyTimes;
        }
    }
}
