/*
 * Turns server anti-addiction warnings into on-screen alerts. RegisterServerPush hooks
 * OnNotifyFatigue to the warning command. That handler reads the online time in seconds, and
 * Notify picks a text key by hour band and shows it through AlertPup.
 */
using jalvonia.game.common.network;
using MsgPb;
using System;
using game.data;

namespace game.common.manager
{
    public class FatigueManager
    {
        public const string NotifyFatigueStateChanged = "FatigueManager_NotifyFatigueStateChanged";

        /// <summary>
        /// The constructor is private, so this lazily created instance is the only one.
        /// </summary>
        private static FatigueManager mInstance;

        private FatigueManager()
        {
            NeedFatigueCheck = false;
        }

        public static FatigueManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FatigueManager();
                }
                return mInstance;
            }
        }

        public bool NeedFatigueCheck { get; private set; }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.ANTI_ADDICTION_WARN, OnNotifyFatigue);
        }

        private void OnNotifyFatigue(byte[] data)
        {
            // The warning's online_time is treated as seconds. For example, 12600 becomes 3 hours
            // 30 minutes.
            AntiAddictionWarn antiAddictionWarn = ProtobufHelper.DeSerialize<AntiAddictionWarn>(data);
            TimeSpan time = new TimeSpan (0, 0, antiAddictionWarn.online_time);
            Notify(time);
        }

        /// <summary>
        /// Bands: above 0 and below 3 hours, 3 to 3.5, 3.5 to 5, 5 to 5.25, and 5.25 and above,
        /// each with its own text key. Exactly zero hours, or a negative time, matches no band, so
        /// no alert is shown.
        /// </summary>
        public void Notify(TimeSpan time)
        {
            double hour = time.TotalHours;

            string text = string.Empty;
            if (0 < hour && hour < 3)
            {
                text = TextCsv.Load("fangchenmi_tips_1_2h", time.Hours);
            }
            else if (3 <= hour && hour < 3.5)
            {
                text = TextCsv.Load("fangchenmi_tips_3h", time.Hours);
            }
            else if (3.5 <= hour && hour < 5)
            {
                text = TextCsv.Load("fangchenmi_tips_3_5h", time.Hours);
            }
            else if (5 <= hour && hour < 5.25)
            {
                text = TextCsv.Load("fangchenmi_tips_5h", time.Hours);
            }
            else if (5.25 <= hour)
            {
                // Only this last band passes minutes as well as hours. For example, 5h20m gives
                // hour 5.33, the key "fangchenmi_tips_5h_2", and arguments 5 and 20.
                text = TextCsv.Load("fangchenmi_tips_5h_2", time.Hours, time.Minutes);
            }
            if (!string.IsNullOrEmpty(text))
            {
                game.modules.AlertPup.Instance().Alert(text);
            }
        }

        public void OnCheck(int state, Action<bool> cb = null)
        {
        }
    }
}
