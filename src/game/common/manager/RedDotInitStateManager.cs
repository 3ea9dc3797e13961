using System.Collections.Generic;
using jalvonia.game.common.network;
using MsgPb;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    /// <summary>
    /// The red points the server reports at login (REQ_RED_POINT): one flag per RedDotFuncType,
    /// whose value is the server's red point type. When the reply is in, the managers that wait
    /// for it hear RED_DOT_STATE_DATA_INIT_FINISH and read their flag with GetFuncRedInitState.
    /// </summary>
    public class RedDotInitStateManager
    {
        private static RedDotInitStateManager _instance;

        private readonly Dictionary<int, bool> _funcRedStateDic = new Dictionary<int, bool>();

        public static RedDotInitStateManager Instance
        {
            get { return _instance ?? (_instance = new RedDotInitStateManager()); }
        }

        public void Reset()
        {
            _funcRedStateDic.Clear();
        }

        public void InitEvent()
        {
            // The day change resets the daily red points on the server, so they are asked again.
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", OnEverydayReset);
        }

        private void OnEverydayReset(SimpleEvent se)
        {
            ReqReqRedPointInitState();
        }

        public void ReqReqRedPointInitState()
        {
            DOAService.Instance.CallRemote(Command.REQ_RED_POINT, new ReqRedPoint(), Command.RET_RED_POINT, (bytes) =>
            {
                var msg = ProtobufHelper.DeSerialize<RetRedPoint>(bytes);
                _funcRedStateDic.Clear();
                for (int i = 0; i < msg.items.Count; i++)
                {
                    _funcRedStateDic[msg.items[i].type] = msg.items[i].has_point;
                }
                EventBus.Instance.Dispatch("RED_DOT_STATE_DATA_INIT_FINISH");
            });
        }

        /// <summary>
        /// False for a type the server did not report.
        /// </summary>
        public bool GetFuncRedInitState(RedDotFuncType funcType)
        {
            bool state;
            return _funcRedStateDic.TryGetValue((int)funcType, out state) && state;
        }
    }
}
