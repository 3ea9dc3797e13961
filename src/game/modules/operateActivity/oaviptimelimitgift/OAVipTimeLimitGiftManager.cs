/*
 * Holds the shared state of the VIP time-limited gift activity in a lazily created singleton: the
 * activity data last stored, the selected entry index and the activity id. It also defines the
 * EventBus event names that link the detail pane, the menu buttons and the preview panel. The
 * preview panel's model type is declared here as well.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using MsgPb;
using UnityEngine;

namespace game.modules.operateactivity.oaviptimelimitgift
{
    public class OAVipTimeLimitGiftPreviewModel : PanelModelBase
    {
        public System.Collections.Generic.List<game.common.info.data.ItemData> GiftList;
    }

    public class OAVipTimeLimitGiftManager
    {
        private static  OAVipTimeLimitGiftManager m_Instance;

        public static   string      StateToNormal          = "OA_VIP_TLG_STATE_TO_NORMAL";
        public static   string      UpdateDetailInfo       = "OA_VIP_TLG_UPDATE_DETAIL_INFO";
        public static   string      UpdateMenuInfo         = "OA_VIP_TLG_UPDATE_MENU_INFO";

        public static string        VipTLGEnd              = "OA_VIP_TLG_END";

        /// <summary>
        /// Created on first access. ClearData resets the state but keeps the instance.
        /// </summary>
        public static OAVipTimeLimitGiftManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new OAVipTimeLimitGiftManager();
                }
                return m_Instance;
            }
        }

        public RetDynamicActivity OAVipTimeLimitedGiftInfoData { get; set; }

        public int CurrentSelectIndex { get; set; }

        public DynamicActivityId OAId { get; private set; }

        public OAVipTimeLimitGiftManager()
        {
            OAId = DynamicActivityId.DynamicActivity_VipAward;
            CurrentSelectIndex = 0;
            OAVipTimeLimitedGiftInfoData = null;
        }

        public void ClearData()
        {
            CurrentSelectIndex = 0;
            OAVipTimeLimitedGiftInfoData = null;
        }

        /// <summary>
        /// Does a linear search over units for the first entry whose index field equals the
        /// argument; it does not match by VIP level. Returns null when no data is stored or nothing
        /// matches.
        /// </summary>
        public AwardUnit GetInfoDataByVip(int index)
        {
            if (OAVipTimeLimitedGiftInfoData == null)
            {
                return null;
            }
            for (int i = 0; i < OAVipTimeLimitedGiftInfoData.units.Count; i++)
            {
                if (OAVipTimeLimitedGiftInfoData.units[i].index == index)
                {
                    return OAVipTimeLimitedGiftInfoData.units[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates to OperateActivityManager with this activity's id.
        /// </summary>
        public bool IsNeedShowRedDot()
        {
            return OperateActivityManager.Instance.InquireOARedInitState(OAId);
        }
    }
}
