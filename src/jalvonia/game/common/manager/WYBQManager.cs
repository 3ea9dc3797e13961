/*
 * Tracks the id of the currently active question, where 0 means none. The id is set from a server
 * notification or reset directly, and every change is announced on the event bus under
 * `QuestionBeginNotify`. `GetQuestionObj` turns the id into its static data row.
 */
using game.common.config;
using jalvonia.game.common.network;
using Assets.Scripts.lib.eventBus;
using game.common;
using game.data;
using  MsgPb;

namespace jalvonia.game.common.manager
{
    public class WYBQManager
    {
        public const string QuestionBeginNotify = "WYBQQuestionNotify";

        private static WYBQManager _instance;

        public static WYBQManager Instance
        {
            get
            {
                return _instance ?? (_instance = new WYBQManager());
            }
        }

        public int QuestionID
        {
            get;
            private set;
        }

        public bool HasQuestion()
        {
            // An id of 0 is the "no question" state, so any other value counts as active.
            return QuestionID != 0;
        }

        public QuestionObj GetQuestionObj()
        {
            // Returns null for the no-question id instead of looking up row 0.
            if (QuestionID == 0)
                return null;

            return StaticData.GetData<QuestionObj>(QuestionID);
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(global::game.common.Command.NTF_QUESTION_BEGIN, NtfQuestion);
        }

        public void Reset()
        {
            // Also fires the notify event, so listeners see the question cleared.
            SetQuestionID(0);
        }
        
        public void SetQuestionID(int id)
        {
            QuestionID = id;
            // Dispatches on every set, including a reset to 0 and a repeat of the same id.
            EventBus.Instance.Dispatch(QuestionBeginNotify);
        }

        #region 服务器返回
        private void NtfQuestion(byte[] msg)
        {
            NtfQuestionBegin body = ProtobufHelper.DeSerialize<NtfQuestionBegin>(msg);
            // A body that deserializes to null leaves the current id unchanged.
            if (body != null)
                SetQuestionID(body.id);
        }
        #endregion
    }
}
