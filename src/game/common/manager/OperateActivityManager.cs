using System;
using System.Collections.Generic;
using jalvonia.game.common.network;
using game.common.timer;
using game.modules.operateActivity;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    /// <summary>
    /// Client-side list of the operate activities the server has open, with their red points.
    /// The list comes from ReqEnableOAList and is kept in step by the server pushes; pages ask it
    /// for an activity's details and claim its rewards through it.
    /// Events sent: C_SZ_SERVER_RET_OA_OPEN_LIST after a list reply, C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE
    /// (data: activity id as int, open flag) and C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE (data: activity
    /// id as int, red flag).
    /// </summary>
    public class OperateActivityManager
    {
        private static OperateActivityManager _instance;

        private readonly Dictionary<DynamicActivityId, OAData> _oaDataDic = new Dictionary<DynamicActivityId, OAData>();
        /// <summary>
        /// Activities the player has opened in this session (used for "new" red points).
        /// </summary>
        private readonly Dictionary<DynamicActivityId, bool> _oaHadOpenedDic = new Dictionary<DynamicActivityId, bool>();

        public static OperateActivityManager Instance
        {
            get { return _instance ?? (_instance = new OperateActivityManager()); }
        }

        public void Reset()
        {
            _oaDataDic.Clear();
            _oaHadOpenedDic.Clear();
        }

        public void InitEvent()
        {
            // The day change can open or close activities, so the list is asked for again.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", OnEverydayReset);
        }

        private void OnEverydayReset(SimpleEvent se)
        {
            ReqEnableOAList();
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.NTF_DYNAMIC_ACTIVITY, NtfDynamicActivityMethod);
            NetService.Instance().RegisterFeedback(Command.NTF_DYNAMIC_ACTIVITY_RED_POINT, NtfDynamicActivityRedPointMethod);
        }

        /// <summary>
        /// Asks for the list of open activities and replaces the local one with it.
        /// </summary>
        public void ReqEnableOAList()
        {
            DOAService.Instance.CallRemote(Command.REQ_DYNAMIC_ACTIVITY_LIST, new ReqDynamicActivityList(), Command.RET_DYNAMIC_ACTIVITY_LIST, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetDynamicActivityList>(bytes);
                if (msg.ret_code != 0)
                {
                    SuperDebug.LogWarningFormat("运营活动列表返回码:{0}", msg.ret_code);
                    return;
                }
                _oaDataDic.Clear();
                for (int i = 0; i < msg.units.Count; i++)
                {
                    var data = new OAData();
                    data.unit = msg.units[i];
                    _oaDataDic[(DynamicActivityId)msg.units[i].id] = data;
                }
                for (int i = 0; i < msg.special_units.Count; i++)
                {
                    OAData data;
                    if (_oaDataDic.TryGetValue((DynamicActivityId)msg.special_units[i].id, out data))
                    {
                        data.specialUnit = msg.special_units[i];
                    }
                }
                EventBus.Instance.Dispatch("C_SZ_SERVER_RET_OA_OPEN_LIST");
            });
        }

        /// <summary>
        /// ntf_type 1 opens (or updates) an activity, any other value closes it.
        /// </summary>
        private void NtfDynamicActivityMethod(byte[] bytes)
        {
            var msg = ProtobufHelper.DeSerialize<NtfDynamicActivity>(bytes);
            DynamicActivityId oAId = (DynamicActivityId)msg.activity_id;
            bool isOpen = msg.ntf_type == 1;
            if (isOpen)
            {
                OAData data;
                if (!_oaDataDic.TryGetValue(oAId, out data))
                {
                    data = new OAData();
                    data.unit = new DynamicActivityListUnit();
                    data.unit.id = msg.activity_id;
                    _oaDataDic[oAId] = data;
                }
                if (msg.special_units != null)
                {
                    data.specialUnit = msg.special_units;
                }
            }
            else
            {
                _oaDataDic.Remove(oAId);
            }
            DispatchOpenStateChange(oAId, isOpen);
        }

        private void NtfDynamicActivityRedPointMethod(byte[] bytes)
        {
            var msg = ProtobufHelper.DeSerialize<NtfDynamicActivityRedPoint>(bytes);
            SetOARedDotData((DynamicActivityId)msg.activity_id, msg.red_point != 0);
        }

        private void DispatchOpenStateChange(DynamicActivityId oAId, bool isOpen)
        {
            var se = new SimpleEvent("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE");
            se.data = new object[] { (int)oAId, isOpen };
            EventBus.Instance.Dispatch(se);
        }

        /// <summary>
        /// The server lists the activity and its end time (when it has one) has not passed.
        /// </summary>
        public bool OAIsOpening(DynamicActivityId oAId)
        {
            OAData data;
            if (!_oaDataDic.TryGetValue(oAId, out data))
            {
                return false;
            }
            if (data.specialUnit != null && data.specialUnit.endtime > 0 && ServerTime.Instance.GetTime() >= data.specialUnit.endtime)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Open for this player: shown by its unlock function and open by its schedule.
        /// </summary>
        public bool InquireOAIsOpen(DynamicActivityId oAId)
        {
            return OATools.CheckCanShow(oAId) && OATools.CheckIsOpening(oAId);
        }

        /// <summary>
        /// The red point the server sent for the activity, whatever its open state.
        /// </summary>
        public bool InquireServerOARedInitState(DynamicActivityId oAId)
        {
            OAData data;
            return _oaDataDic.TryGetValue(oAId, out data) && data.unit != null && data.unit.red_point;
        }

        /// <summary>
        /// The red point shown for the activity: only while it is open for the player.
        /// </summary>
        public bool InquireOARedInitState(DynamicActivityId oAId)
        {
            return InquireOAIsOpen(oAId) && InquireServerOARedInitState(oAId);
        }

        public void SetOARedDotData(DynamicActivityId oAId, bool isRed)
        {
            OAData data;
            if (_oaDataDic.TryGetValue(oAId, out data) && data.unit != null)
            {
                data.unit.red_point = isRed;
            }
            var se = new SimpleEvent("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE");
            se.data = new object[] { (int)oAId, isRed };
            EventBus.Instance.Dispatch(se);
        }

        /// <summary>
        /// Null when the server does not list the activity; logs that when isLogError is set.
        /// </summary>
        public OAData GetOAData(DynamicActivityId oAId, bool isLogError = false)
        {
            OAData data;
            if (!_oaDataDic.TryGetValue(oAId, out data) && isLogError)
            {
                SuperDebug.LogErrorFormat("运营活动数据不存在 oAId:{0}", oAId);
            }
            return data;
        }

        /// <summary>
        /// Closes an activity locally (its time ran out on the client) as a close push would.
        /// </summary>
        public void CloseOperateActivity(DynamicActivityId oAId)
        {
            if (_oaDataDic.Remove(oAId))
            {
                DispatchOpenStateChange(oAId, false);
            }
        }

        public bool GetOAHadOpened(DynamicActivityId oAId)
        {
            bool opened;
            return _oaHadOpenedDic.TryGetValue(oAId, out opened) && opened;
        }

        public void SetOAHadOpened(DynamicActivityId oAId, bool opened)
        {
            _oaHadOpenedDic[oAId] = opened;
            var se = new SimpleEvent(OAConst.OA_LOCAL_OPENED_STATE_CHANGE);
            se.data = new object[] { (int)oAId, opened };
            EventBus.Instance.Dispatch(se);
        }

        /// <summary>
        /// Asks for the activity's details (times, reward tiers, extra params).
        /// </summary>
        public void ReqOAInfo(DynamicActivityId oAId, Action<RetDynamicActivity> callback = null)
        {
            var req = new ReqDynamicActivity();
            req.activity_id = (int)oAId;
            DOAService.Instance.CallRemote(Command.REQ_DYNAMIC_ACTIVITY, req, Command.RET_DYNAMIC_ACTIVITY, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetDynamicActivity>(bytes);
                if (callback != null)
                {
                    callback(msg);
                }
            });
        }

        public void ReqGetOAItemAward(DynamicActivityId oAId, int index, Action<RetDynamicActivityGetAward> callback)
        {
            var req = new ReqDynamicActivityGetAward();
            req.activity_id = (int)oAId;
            req.index = index;
            ReqGetOAItemAward(req, callback);
        }

        /// <summary>
        /// Claims a reward of an activity that is open; a claim on a closed activity is not sent.
        /// </summary>
        public void ReqGetOAItemAward(ReqDynamicActivityGetAward req, Action<RetDynamicActivityGetAward> callback)
        {
            if (!OATools.CheckIsOpening((DynamicActivityId)req.activity_id))
            {
                return;
            }
            ReqGetOAItemAwardWithNoCheck(req, callback);
        }

        public void ReqGetOAItemAwardWithNoCheck(ReqDynamicActivityGetAward req, Action<RetDynamicActivityGetAward> callback)
        {
            DOAService.Instance.CallRemote(Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD, req, Command.RET_DYNAMIC_ACTIVITY_GET_AWARD, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetDynamicActivityGetAward>(bytes);
                if (callback != null)
                {
                    callback(msg);
                }
            });
        }

        /// <summary>
        /// Claims the extra box of the daily-pay activity.
        /// </summary>
        public void ReqGetOADailyPayExtraAward(ReqDayChargeGet req, Action<RetDayChargeGet> callback)
        {
            DOAService.Instance.CallRemote(Command.REQ_DAY_CHARGE_GET, req, Command.RET_DAY_CHARGE_GET, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetDayChargeGet>(bytes);
                if (callback != null)
                {
                    callback(msg);
                }
            });
        }
    }
}
