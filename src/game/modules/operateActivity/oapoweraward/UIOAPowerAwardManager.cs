/*
 * Holds shared state for the power-rank award activity: an activity id fixed to the rank-award id
 * and a settable sub-type.
 */
using MsgPb;
using UnityEngine;

namespace game.modules.operateactivity.oapoweraward
{
    public class UIOAPowerAwardManager
    {
        private static UIOAPowerAwardManager m_Instance = null;
        public static UIOAPowerAwardManager Instance
        {
            get
            {
                // The constructor stores itself in m_Instance, so the first access creates the
                // instance and later accesses return that same one.
                return m_Instance ?? new UIOAPowerAwardManager();
            }
        }

        public ENUM_OAPOWERRANKAWARD_TYPE OASubType { get; set; }

        public DynamicActivityId OAId
        {
            get;
            private set;
        }

        public UIOAPowerAwardManager()
        {
            m_Instance = this;
            this.OAId = MsgPb.DynamicActivityId.DynamicActivity_rank_award;
        }
    }
}
