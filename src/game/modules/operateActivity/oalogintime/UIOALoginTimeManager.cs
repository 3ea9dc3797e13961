/*
 * Holds the latest online-award activity response and passes changes to the view through EventBus.
 * RequestOALoginTimeData asks OperateActivityManager for the online-award info; the callback
 * stores the reply and then dispatches EventOALoginTimeResponseData. GetAwardSuccess marks the
 * matching unit as state 2 and dispatches EventOALoginTimeRefreshUI.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using MsgPb;
using jalvonia.game.common;
using UnityEngine;

namespace game.modules.operateactivity.oalogintime
{
    public class UIOALoginTimeManager
    {
        private static UIOALoginTimeManager m_Instance;

        public UIOALoginTimeManager()
        {
            // Registers itself as the instance, so Instance builds one on first access and any
            // later construction replaces it.
            m_Instance = this;

            OAId = DynamicActivityId.DynamicActivity_online_award;

            // 先初始化信息数据
			OALoginTimeInfoData = null;

        }
        public static UIOALoginTimeManager Instance
        {
            get
            {
                return m_Instance ?? (new UIOALoginTimeManager());
            }
        }

        public static string EventOALoginTimeRefreshUI = "EVENT_OA_LOGINTIME_REFRESH_UI";
        public static string EventOALoginTimeResponseData = "EVENT_OA_LOGINTIME_RESPONSE_DATA";

        public DynamicActivityId OAId { get; private set; }
        public RetDynamicActivity OALoginTimeInfoData { get; set; }

        // 领取成功
        public void GetAwardSuccess(int awardIndex)
        {
            // OALoginTimeInfoData stays null until the first response arrives. An index with no
            // match changes nothing, but the refresh event is still dispatched.
            for (int i = 0; i < OALoginTimeInfoData.units.Count; i++)
            {
                if (OALoginTimeInfoData.units[i].index == awardIndex)
                {
                    OALoginTimeInfoData.units[i].award_state = 2;
                    break;
                }
            }

            EventBus.Instance.Dispatch(EventOALoginTimeRefreshUI);
        }

        public void RequestOALoginTimeData()
        {
            OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_online_award, ResponseOALoginTimeData);
        }

        void ResponseOALoginTimeData(RetDynamicActivity data)
        {
            OALoginTimeInfoData = data;

            EventBus.Instance.Dispatch(EventOALoginTimeResponseData);
        }
    }
}
