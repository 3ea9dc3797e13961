using System;
using System.Collections.Generic;
using game.modules.gamemain.notice;
using Assets.Scripts.lib.eventBus;

namespace game.common.manager
{
    /// <summary>
    /// The main view's right-side notices built from the MainRightNoticeObj rows: the row's type
    /// (ActivityNotice.Type) picks the activity notice, every other row is a function notice.
    /// The views show the first entry, by Order, that is not hidden.
    /// </summary>
    public class RightNoticeManager
    {
        private static RightNoticeManager _instance;

        private readonly List<RightNotice> _activityList = new List<RightNotice>();
        private readonly List<RightNotice> _functionList = new List<RightNotice>();

        public static RightNoticeManager Instance
        {
            get { return _instance ?? (_instance = new RightNoticeManager()); }
        }

        public void Init()
        {
            _activityList.Clear();
            _functionList.Clear();
            List<MainRightNoticeObj> list = StaticData.GetList<MainRightNoticeObj>();
            for (int i = 0; i < list.Count; i++)
            {
                RightNotice notice = CreateActivity(list[i]);
                if (notice != null)
                {
                    _activityList.Add(notice);
                }
                else
                {
                    _functionList.Add(new FunctionNotice(list[i]));
                }
            }
            _activityList.Sort((a, b) => a.Order().CompareTo(b.Order()));
            _functionList.Sort((a, b) => a.Order().CompareTo(b.Order()));
        }

        private static RightNotice CreateActivity(MainRightNoticeObj data)
        {
            switch ((ActivityNotice.Type)data.type)
            {
                case ActivityNotice.Type.DWABaoMing: return new DWABaoMingNotice(data);
                case ActivityNotice.Type.SheTuanZhanBaoMing: return new SheTuanZhanBaoMingNotice(data);
                case ActivityNotice.Type.ChengMingZhiLuCanYuZhanDou: return new ChengMingZhiLuCanYuZhanDouNotice(data);
                case ActivityNotice.Type.DWACanYuZhanDou: return new DWACanYuZhanDouNotice(data);
                case ActivityNotice.Type.SheTuanZhanCanYuZhanDou: return new SheTuanZhanCanYuZhanDouNotice(data);
                case ActivityNotice.Type.WorldBoss: return new WorldBossNotice(data);
                case ActivityNotice.Type.RedPacket: return new RedPacketNotice(data);
                case ActivityNotice.Type.LimitBreak: return new LimitBreakNotice(data);
                default: return null;
            }
        }

        /// <summary>
        /// The first activity notice not hidden now, or null.
        /// </summary>
        public RightNotice GetActivity()
        {
            return GetFirstShown(_activityList);
        }

        /// <summary>
        /// The first function notice not hidden now, or null.
        /// </summary>
        public RightNotice GetFunction()
        {
            return GetFirstShown(_functionList);
        }

        private static RightNotice GetFirstShown(List<RightNotice> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (!list[i].Hide())
                {
                    return list[i];
                }
            }
            return null;
        }

        public void TriggerActivityRefreshEvent()
        {
            EventBus.Instance.Dispatch("RightNoticeManager:ActivityNoticeRefresh");
        }

        /// <summary>
        /// Reads a config time "HH:MM" (or "HH"); a part that is missing or not a number is 0.
        /// </summary>
        public static void ParseTime(string time, out int hour, out int minute)
        {
            hour = 0;
            minute = 0;
            if (string.IsNullOrEmpty(time))
            {
                return;
            }
            string[] parts = time.Split(':');
            int.TryParse(parts[0], out hour);
            if (parts.Length > 1)
            {
                int.TryParse(parts[1], out minute);
            }
        }
    }
}
