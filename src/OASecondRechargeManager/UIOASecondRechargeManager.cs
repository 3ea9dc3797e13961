/*
 * Tracks the state of the recharge-feedback activity in a singleton that is created on first
 * access. RequestOAInfo sends the info request and passes ResponseOAInfo as the handler for the
 * RET reply. The reply sets CurrentAwardIndex, and stores the reply data only when it succeeds. It
 * then dispatches UpdateSecondRechargeState so that listeners re-query. IsNeedShow and
 * IsNeedShowRedDot read this state. A positive index shows the activity. The red dot appears when
 * the activity's initial red flag is set, or when recharge_count reaches need_pay of the
 * SuperAwardObj row keyed by the index.
 */
using UnityEngine;
using game.common;
using game.common.manager;
using game.common.data;
using jalvonia.game.common.network;
using Assets.Scripts.lib.eventBus;
namespace OASecondRechargeManager
{	
	public class UIOASecondRechargeManager 
	{
		private static UIOASecondRechargeManager m_Instance;
		public static string UpdateSecondRechargeState  = "UPDATE_SECOND_RECHARGE_STATE";

		public static UIOASecondRechargeManager Instance
		{
			get
			{
                if (null == m_Instance)
                {
                    m_Instance = new UIOASecondRechargeManager();
                }

				return m_Instance;
			}
        }
        
		public MsgPb.DynamicActivityId OAId
		{
			get; private set;
		}

		public UIOASecondRechargeManager()
		{
            CurrentAwardIndex = 0;
            OAId = MsgPb.DynamicActivityId.DynamicActivity_RechargeFeedback;
        }

        public MsgPb.RetRechargeFeedbackInfo OASecondRechargeInfoData { get; set; }
        public int CurrentAwardIndex { get; set; }

        public void RequestOAInfo()
        {
            var req = new MsgPb.ReqRechargeFeedbackInfo();
            DOAService.Instance.CallRemote<MsgPb.ReqRechargeFeedbackInfo>(Command.REQ_RECHARGE_FEEDBACK_INFO, req,
                Command.RET_RECHARGE_FEEDBACK_INFO, ResponseOAInfo);
        }

        public void ResponseOAInfo(byte[] msg)
        {
            var data = ProtobufHelper.DeSerialize<MsgPb.RetRechargeFeedbackInfo>(msg);
            // On a nonzero retcode, only the index is reset to 0, which hides the activity; the
            // previously stored OASecondRechargeInfoData is kept.
            if (data.retcode != 0)
            {
                CurrentAwardIndex = 0;
            }
            else
            {
                this.CurrentAwardIndex = data.index;
                this.OASecondRechargeInfoData = data;
            }

            // The event fires on both success and failure, so listeners refresh either way.
            EventBus.Instance.Dispatch(UIOASecondRechargeManager.UpdateSecondRechargeState);
        }

        public bool IsNeedShow()
        {
            if (this.CurrentAwardIndex <= 0)
            {
                return false;
            }
            return true;
        }

        public bool IsNeedShowRedDot()
        {
            if (!IsNeedShow())
            {
                return false;
            }

            if(OperateActivityManager.Instance.InquireOARedInitState(OAId))
            {
                return true;
            }
			SuperAwardObj config = StaticData.GetData<SuperAwardObj>(CurrentAwardIndex);
			// For example, with need_pay 60, a recharge_count of 60 or more turns the dot on.
			if (OASecondRechargeInfoData.recharge_count >= config.need_pay)
            {
                return true;
            }
            return false;
        }
    }
}
