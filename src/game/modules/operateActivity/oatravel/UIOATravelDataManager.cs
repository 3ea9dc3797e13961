/*
 * Shared state for the travel activity: its activity id, the latest info reply, and the logic that
 * keeps the tab red dot and the list in step after a claim. Instance creates an object on first
 * use. Every constructor call makes that object the shared instance.
 */
using game.common.manager;
using Assets.Scripts.lib.eventBus;
using MsgPb;


namespace game.modules.operateactivity.oatravel
{
    public class UIOATravelDataManager
    {
        /// <summary>
        /// This event name is dispatched after a claim, and UIOATravelView listens for it to
        /// re-sort its list.
        /// </summary>
        public static string RefreshOATravelDataList = "REFRESH_OA_TRAVEL_DATA_LIST";

        private static UIOATravelDataManager m_Instance;
        public static UIOATravelDataManager Instance
        {
            get { return m_Instance ?? new UIOATravelDataManager(); }
        }

        public DynamicActivityId OAId { get; private set; }

        public RetDynamicActivity OATravelInfoData { get; set; }

        public UIOATravelDataManager()
        {
            m_Instance = this;
            OAId = DynamicActivityId.DynamicActivity_lx;
        }

        /// <summary>
        /// Turns the tab red dot on if any unit is claimable (award_state 1) and off otherwise.
        /// OATravelInfoData must already be set by the view's info reply.
        /// </summary>
        public void UpdateTabRedDotState()
        {
            for (int i = 0; i < OATravelInfoData.units.Count; i++)
            {
                if (OATravelInfoData.units[i].award_state == 1)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(OAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(OAId, false);
        }

        public void GetAwardSuccess(int awardIndex)
        {
            // Only the first unit with the given index is marked. The refresh event and the
            // red-dot update still run even if no unit matches.
            for (int i = 0; i < OATravelInfoData.units.Count; i++)
            {
                if (OATravelInfoData.units[i].index == awardIndex)
                {
                    OATravelInfoData.units[i].award_state = 2;
                    break;
                }
            }
            EventBus.Instance.Dispatch(RefreshOATravelDataList);
            UpdateTabRedDotState();
        }

    }
}
