/*
 * A lazily created singleton that handles the workday welfare network traffic and the activity's
 * time window. The constructor reads the open window from common config into TimeData. The
 * SYNC_WORKDAY_WELFARE_LIST push caches a list, and each request method passes that cached list to
 * its callback once the operate-result reply reports Success, then clears the cache. So the sync
 * push has to arrive before the result reply, or the callback is skipped and an error is logged.
 * InitEvent and RegisterServerPush hook the client events and server pushes that drive red dots
 * and activity-state broadcasts.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using game.common;
using game.common.manager;
using MsgPb;
using System;

namespace game.modules.operateActivity
{
    public class OAWelfareDataManager
    {
        private static OAWelfareDataManager _instance;
        /// <summary>
        /// The most recently pushed list. Whichever request reply succeeds first consumes it and
        /// sets it back to null.
        /// </summary>
        private SyncWorkdayWelfareList _syncWorkdayWelfareList;

        private OAWelfareDataManager()
        {
            // Row 1 of the common config holds the start and end entries. Each is split on '%'
            // into three integers, e.g. "3%10%0" gives 3, 10, 0. With fewer than two entries
            // TimeData stays null.
            CommonObj common = StaticData.GetData<CommonObj>(1);
            if (common.workday_welfare_open_region.Length < 2)
            {
                return;
            }
            var startStr = common.workday_welfare_open_region[0].Split('%');
            var endStr = common.workday_welfare_open_region[1].Split('%');
            TimeData = new WelfareTimeData(int.Parse(startStr[0]), int.Parse(startStr[1]), int.Parse(startStr[2]),
                int.Parse(endStr[0]), int.Parse(endStr[1]), int.Parse(endStr[2]));
        }

        public static OAWelfareDataManager Instance
        {
            // Built on first access, so the constructor's config parsing runs then, and again
            // after Reset.
            get { return _instance ?? (_instance = new OAWelfareDataManager()); }
        }

        public WelfareTimeData TimeData { get; private set; }

        /// <summary>
        /// Only the static reference is dropped; the next Instance access builds a fresh manager
        /// and parses the config again.
        /// </summary>
        public void Reset()
        {
            _instance = null;
        }

        public void InitEvent()
        {
            EventBus.Instance.Add("RED_DOT_STATE_DATA_INIT_FINISH", InitRedDotState);
            EventBus.Instance.Add("EVERYDAY_DATA_RESET_ZERO", Trigger);
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.SYNC_WORKDAY_WELFARE_LIST, SyncWorkdayWelfareListMethod);
            NetService.Instance().RegisterFeedback(Command.NOTIFY_WORKDAY_WELFARE_FINISH, NtfWelfareFinish);
        }

        /// <summary>
        /// If the activity has never been opened, the tab red dot is turned on. Otherwise it is
        /// turned on only when the init-state manager reports the Welfare function. In every other
        /// case it is left as it is.
        /// </summary>
        private void InitRedDotState(SimpleEvent obj)
        {
            if (!OperateActivityManager.Instance.GetOAHadOpened(DynamicActivityId.DynamicActivity_workday_welfare))
            {
                OAViewManager.Instance.SetTabBtnRedDotData(DynamicActivityId.DynamicActivity_workday_welfare, true);
                return;
            }
            //说明不是第一次打开游戏，重登，上线时，已登录了许久，此时，根据不同的活动状态，判定是否要设置红点，以后所有的红点数据，如果是游戏一打开就关闭状态，只能放在这个事件里处理
            if (RedDotInitStateManager.Instance.GetFuncRedInitState(RedDotFuncType.Welfare))
            {
                OAViewManager.Instance.SetTabBtnRedDotData(DynamicActivityId.DynamicActivity_workday_welfare, true);
                return;
            }
        }

        /// <summary>
        /// On the daily reset event, a change-to-open state is broadcast only while the activity is
        /// inside its time window; outside it nothing is sent.
        /// </summary>
        private void Trigger(SimpleEvent obj)
        {
            if (CheckWorkDayWelfareIsOpening())
            {
                SimpleEvent se = new SimpleEvent("OA_VIEW_ACTIVITY_STATE_CHANGE");
                se.data = new object[] {DynamicActivityId.DynamicActivity_workday_welfare, true};
                EventBus.Instance.Dispatch(se);
            }
        }

        /// <summary>
        /// The finished task ids are forwarded as the event payload. The page casts that payload to
        /// List&lt;uint&gt;.
        /// </summary>
        private void NtfWelfareFinish(byte[] obj)
        {
            NotifyWorkdayWelfareFinish nwwf = ProtobufHelper.DeSerialize<NotifyWorkdayWelfareFinish>(obj);
            OAViewManager.Instance.SetTabBtnRedDotData(DynamicActivityId.DynamicActivity_workday_welfare, true);
            SimpleEvent s = new SimpleEvent("OA_WELFARE_FINISH");
            s.data = new object[] {nwwf.id};
            EventBus.Instance.Dispatch(s);
        }

        private void SyncWorkdayWelfareListMethod(byte[] bytes)
        {
            // The parsed result is stored even when it is null, which leaves the cache empty for
            // the next successful reply.
            _syncWorkdayWelfareList = ProtobufHelper.DeSerialize<SyncWorkdayWelfareList>(bytes);
            if (_syncWorkdayWelfareList == null)
            {
                SuperDebug.LogError("message parse error! message type : " +
                                    typeof (SyncWorkdayWelfareList));
            }
        }

        /// <summary>
        /// Sends an empty list request. The reply is the shared operate-result command, and the
        /// callback gets the cached sync list only when the error code maps to success and the
        /// callback is not null.
        /// </summary>
        public void RequestWorkdayWelfareListMethod(Action<SyncWorkdayWelfareList> callback)
        {
            RequestWorkdayWelfareList list = new RequestWorkdayWelfareList();
            _Send(Command.REQUEST_WORKDAY_WELFARE_LIST, list, Command.WORKDAY_WELFARE_OPERATE_RESULT,
                delegate(byte[] bytes)
                {
                    var result = ProtobufHelper.DeSerialize<WorkdayWelfareOperateResult>(bytes);
                    if (WorkdayWelfareErrorCode((WorkdayWelfareErrorCode) result.error))
                    {
                        if (callback != null)
                        {
                            if (_syncWorkdayWelfareList != null)
                            {
                                callback(_syncWorkdayWelfareList);
                                // Clearing the cache stops a later reply from handing out the same
                                // list again.
                                _syncWorkdayWelfareList = null;
                            }
                            else
                            {
                                SuperDebug.LogError("开工福利进度数据为空");
                            }
                        }
                    }
                });
        }

        /// <summary>
        /// Same reply handling as the list request, with the task id sent as uint. A successful
        /// claim hands over the list that the server pushed before its result.
        /// </summary>
        public void RequestTakeAwardWorkdayWelfareMethod(int id, Action<SyncWorkdayWelfareList> callback)
        {
            RequestTakeAwardWorkdayWelfare list = new RequestTakeAwardWorkdayWelfare();
            list.id = (uint) id;
            _Send(Command.REQUEST_TAKE_AWARD_WORKDAY_WELFARE, list, Command.WORKDAY_WELFARE_OPERATE_RESULT,
                delegate(byte[] bytes)
                {
                    var result = ProtobufHelper.DeSerialize<WorkdayWelfareOperateResult>(bytes);
                    if (WorkdayWelfareErrorCode((WorkdayWelfareErrorCode) result.error))
                    {
                        if (callback != null)
                        {
                            if (_syncWorkdayWelfareList != null)
                            {
                                callback(_syncWorkdayWelfareList);
                                _syncWorkdayWelfareList = null;
                            }
                            else
                            {
                                SuperDebug.LogError("开工福利进度数据为空");
                            }
                        }
                    }
                });
        }

        #region 错误码处理

        /// <summary>
        /// Only Success returns true. Failure and DontOpenFunction log an error, and any other code
        /// returns false with no log.
        /// </summary>
        private bool WorkdayWelfareErrorCode(WorkdayWelfareErrorCode workdayWelfareType)
        {
            switch (workdayWelfareType)
            {
                case MsgPb.WorkdayWelfareErrorCode.WorkdayWelfareErrorCode_Success:
                    return true;

                case MsgPb.WorkdayWelfareErrorCode.WorkdayWelfareErrorCode_Failure:
                    SuperDebug.LogError("操作失败");
                    return false;

                case MsgPb.WorkdayWelfareErrorCode.WorkdayWelfareErrorCode_DontOpenFunction:
                    SuperDebug.LogError("开工福利功能未开放");
                    return false;
            }
            return false;
        }

        #endregion


        /// <summary>
        /// The reply command is routed to the delegate by DOAService. If the service instance is
        /// null, an error is logged and the delegate never runs.
        /// </summary>
        private void _Send<T>(Command c2sId, T data, Command s2cId, Action<byte[]> delega)
        {
            DOAService pService = DOAService.Instance;
            if (null != pService)
            {
                pService.CallRemote(c2sId, data, s2cId, delega);
                return;
            }
            SuperDebug.LogError("OA Manager network connection failed!");
        }

        /// <summary>
        /// TimeData is null when the config had fewer than two region entries; what the tool does
        /// with that is decided there.
        /// </summary>
        public bool CheckWorkDayWelfareIsOpening()
        {
            return OAWelfareTool.CheckWorkDayWelfareIsOpening(TimeData);
        }
    }
}
