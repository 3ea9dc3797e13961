using System.Collections.Generic;

namespace game.common.timer
{
    /// <summary>
    /// Calls a callback once when the server time reaches a timestamp (seconds, as ServerTime
    /// counts them). The callback gets the timestamp it was registered for, so it can register the
    /// next one without drift. Checked once a second through TimerManager.
    /// </summary>
    public class TimestampEvent
    {
        public delegate void DOnTimestampCallback(long timestamp);

        private class TimestampVO
        {
            public long timestamp;
            public DOnTimestampCallback callback;
        }

        public static TimestampEvent _instance;

        private readonly List<TimestampVO> _list = new List<TimestampVO>();
        private bool _isRegistered;

        public static TimestampEvent Instance
        {
            get { return _instance ?? (_instance = new TimestampEvent()); }
        }

        public void Register(long timestamp, DOnTimestampCallback callback)
        {
            _list.Add(new TimestampVO { timestamp = timestamp, callback = callback });
            if (!_isRegistered)
            {
                _isRegistered = true;
                TimerManager.Instance.RegisterNotPause(Check, 1, true, false);
            }
        }

        public void Reset()
        {
            _list.Clear();
            if (_isRegistered)
            {
                _isRegistered = false;
                TimerManager.Instance.UnRegister(Check);
            }
        }

        /// <summary>
        /// Due entries are taken off the list before their callbacks run, so a callback may
        /// register again.
        /// </summary>
        private void Check()
        {
            long now = ServerTime.Instance.GetTime();
            List<TimestampVO> due = null;
            for (int i = _list.Count - 1; i >= 0; i--)
            {
                if (_list[i].timestamp <= now)
                {
                    if (due == null)
                    {
                        due = new List<TimestampVO>();
                    }
                    due.Insert(0, _list[i]);
                    _list.RemoveAt(i);
                }
            }
            if (due == null)
            {
                return;
            }
            for (int i = 0; i < due.Count; i++)
            {
                due[i].callback(due[i].timestamp);
            }
        }
    }
}
