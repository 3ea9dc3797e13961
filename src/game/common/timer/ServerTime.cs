/*
 * Singleton clock that estimates server time from the last synchronized server timestamp, in
 * milliseconds, plus the time elapsed on realtimeSinceStartup since that sync. SetServerTime
 * stores the sync point and the server opening time in seconds and initializes RealTimeSchedule in
 * seconds. It also precomputes the last second of the opening day. The day checks count whole days
 * of 86400 seconds from that end-of-day mark. Until a sync happens, GetTime logs an error and
 * returns 0.
 */
using System.Text;
using game.common.schedule;

namespace game.common.timer
{
	public class ServerTime
	{
		private const int c_OneDaySeconds = 86400;

		private static ServerTime _instance;

		public static ServerTime Instance
		{
			get
			{
				return _instance ?? (_instance = new ServerTime());
			}
		}

		private float lastRealtimeSinceStartup = 0;
		private ulong lastServerTime = 0;
		
		public int OpenServerTime
		{
			get
			{
                if (m_openServerTime == 0)
                {
                    SuperDebug.LogError("人家还没同步过服务器时间呢");
                }
                return m_openServerTime; 
			}
		}
		private int m_openServerTime = 0;
        private int m_OpenServerDaySec = 0;

		public void SetServerTime(ulong serverTime, ulong openServerTime)
		{
			// The local realtime clock is sampled together with the server value; later reads add
			// only the time elapsed since this moment.
			lastRealtimeSinceStartup = UnityEngine.Time.realtimeSinceStartup;
			lastServerTime = serverTime;
            // The opening time is in seconds, unlike serverTime, which is in milliseconds and is
            // divided by 1000 before reaching RealTimeSchedule.
            m_openServerTime = (int)openServerTime;

            RealTimeSchedule.Instance.Init((long) serverTime / 1000L);

            //算出开服时间(到当天的最后一秒)有多少秒
			var openServerT = TimeUtils.GetTime(m_openServerTime);
			var openDaySec = new System.DateTime(openServerT.Year, openServerT.Month, openServerT.Day, 23, 59, 59);
			// For an opening at 10:00:00, 23:59:59 minus 10:00:00 is 50399 s, so the mark becomes
			// the opening time plus 50399.
			m_OpenServerDaySec = (int)(openDaySec - openServerT).TotalSeconds + m_openServerTime;
		}

        public bool IsPassOpenServerTime(int days)
        {
            // days = 0 turns true right after the opening day ends; days = 1 turns true after the
            // following day also ends.
            return GetTime() - m_OpenServerDaySec - days * c_OneDaySeconds > 0;
        }

        public bool IsBetweenOpenServerTime(int startDays, int endDays)
        {
            var now = GetTime();
            // Both bounds count as inside: exactly endDays or startDays days past the mark still
            // returns true.
            if (now - m_OpenServerDaySec - endDays * c_OneDaySeconds > 0)
            {
                return false;
            }
            if (now - m_OpenServerDaySec - startDays * c_OneDaySeconds < 0)
            {
                return false;
            }
            return true;
        }

		public int GetTime()
		{
			if (lastServerTime == 0)
			{
				SuperDebug.LogError("人家还没同步过服务器时间呢");
				return 0;
			}
			// Returns seconds: lastServerTime 5000500 ms with 2.7 s elapsed gives 5000 + 2 = 5002,
			// since both parts are truncated.
			return (int)(lastServerTime / 1000) + (int)(UnityEngine.Time.realtimeSinceStartup - lastRealtimeSinceStartup);
		}

		public long GetTimeMs()
		{
			if (lastServerTime == 0)
			{
				return 0;
			}
			// Keeps millisecond precision: the same example gives 5000500 + 2700 = 5003200.
			return (long)lastServerTime + (long)((UnityEngine.Time.realtimeSinceStartup - lastRealtimeSinceStartup) * 1000);
		}

		private StringBuilder timeStr = new StringBuilder();
		public StringBuilder GetTimeString()
		{
			timeStr.Length = 0;
			timeStr.Append("1");
			timeStr.Append("1");

			return timeStr;
		}
		
		/// <summary>
		/// Same result as GetTime, but returns 0 silently before a sync instead of logging.
		/// </summary>
		public int GetTimeGMUse()
		{
			if (lastServerTime == 0)
			{
				return 0;
			}
			
			return (int)(lastServerTime / 1000) + (int)(UnityEngine.Time.realtimeSinceStartup - lastRealtimeSinceStartup);
		}
		
		public int GetServerOpenTimeGMUse()
		{
			return m_openServerTime;	
		}
	}
}
