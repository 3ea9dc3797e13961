/*
 * Holds the month-card activity ID and the latest RetMonthCardData, which UIOAMonthlyCardView
 * writes on each response.
 */
using game.common.manager;
using MsgPb;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common;
using game.common;
using game.common.timer;
using game.modules.vip;

namespace game.modules.operateactivity.oamonthcard
{
    public class UIOAMonthlyCardManager
    {
        private static UIOAMonthlyCardManager m_Instance;

        public UIOAMonthlyCardManager()
        {
            // Registers itself as the instance, so Instance builds one on first access.
            m_Instance = this;

            OAId = DynamicActivityId.DynamicActivity_MonthCard;
        }

        public static UIOAMonthlyCardManager Instance
        {
            get { return m_Instance ?? (new UIOAMonthlyCardManager()); }
        }

        public DynamicActivityId OAId { get; private set; }
        public RetMonthCardData OAMonthlyCardInfoData { get; set; }
    }
}
