/*
 * Holds the activity id and the latest info reply for the time-limited gift view. Instance creates
 * an object on first use. Every constructor call makes the new object the shared instance.
 */
using game.common.info.data;
using game.common.manager;
using MsgPb;

namespace game.modules.operateactivity.oatimelimitedgift
{
    public class UIOATimeLimitedGiftManager
    {
        private static UIOATimeLimitedGiftManager m_Instance;

        public static UIOATimeLimitedGiftManager Instance
        {
            get { return m_Instance ?? new UIOATimeLimitedGiftManager(); }
        }

        public DynamicActivityId OAId { get; private set; }

        public RetDynamicActivity OATimeLimitedGiftInfoData { get; set; }

        public UIOATimeLimitedGiftManager()
        {
            m_Instance = this;
            OAId = DynamicActivityId.DynamicActivity_lx;
        }
    }
}
