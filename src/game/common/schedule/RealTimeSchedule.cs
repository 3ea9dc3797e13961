/*
 * Dispatches callbacks by clock time taken from ServerTime. On each FixedUpdate, one persistent
 * component reads the server time and, if it changed since the last dispatch, calls the tick
 * callbacks and then the callbacks whose keys match the current date and time. Registration packs
 * second, minute, hour, day, month and year into one long key through GetKey, and fewer fields
 * mean a repeating schedule: a second-only key matches in every minute, a second-and-minute key in
 * every hour, and so on up to a full date. Both dispatch loops run over copied lists, so callbacks
 * may register or unregister during dispatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using game.common.timer;

namespace game.common.schedule
{
	public class RealTimeSchedule : MonoBehaviour
	{
        public delegate void DOnScheduleCallback(DateTime currentTime);

        /// <summary>
        /// Each field takes two decimal digits of the key: seconds x1, minutes x100, hours x10^4,
        /// day x10^6, month x10^8, year x10^10. For example, 12:30:05 gives 120000 + 3000 + 5 =
        /// 123005.
        /// </summary>
        private const long KeyWithOneSecond = 1;
        private const long KeyWithOneMinute = 100;
        private const long KeyWithOneHour = 10000;
        private const long KeyWithOneDay = 1000000;
        private const long KeyWithOneMouth = 100000000;
        private const long KeyWithOneYear = 10000000000;

        /// <summary>
        /// Maps a packed time key to its callbacks; a delegate appears at most once per key but may
        /// sit under several keys, and lists that become empty stay in the map.
        /// </summary>
        private Dictionary<long, List<DOnScheduleCallback>> m_dictEvents;//事件
        private List<Action<DateTime>> m_listTickCallback;//每秒执行的事件

        //保存所有会执行的事件
        private List<DOnScheduleCallback> m_scheduleDispatchEvents = new List<DOnScheduleCallback>();

        /// <summary>
        /// Snapshot of the tick callbacks for one dispatch, reused between calls.
        /// </summary>
        private List<Action<DateTime>> m_tickDispatchEvens = new List<Action<DateTime>>();

        private long m_realTime = 0;//真时间
        public static RealTimeSchedule m_instance = null;
        /// <summary>
        /// Server time of the last dispatch; FixedUpdate does nothing while the server time still
        /// equals it.
        /// </summary>
        private long m_lastTime = 0;//每次checkTimer

        static RealTimeSchedule()
        {
        }

		public static RealTimeSchedule Instance {
			get
            {
				// AddComponent runs Awake at once, so the event collections exist before Instance
				// returns; DontDestroyOnLoad keeps the object across scene loads.
				if (m_instance == null) {
					GameObject go = new GameObject("RealTimeScheduleComponent");
					DontDestroyOnLoad(go);
					m_instance = (RealTimeSchedule)go.AddComponent<RealTimeSchedule>();
				}
				return m_instance;
			}
		}

        public void Init(long serverTime)
        {
            m_realTime = serverTime;
        }

        /// <summary>
        /// There is no duplicate check, so a delegate added twice runs twice per dispatch;
        /// IfNotThenRegisterTickEvent adds a delegate only if it is absent.
        /// </summary>
        public void RegisterTickEvent(Action<DateTime> tickEvent)
        {
            m_listTickCallback.Add(tickEvent);
        }

        public void IfNotThenRegisterTickEvent(Action<DateTime> tickEvent) {
            if (m_listTickCallback.Contains(tickEvent)) {
                return;
            }
            m_listTickCallback.Add(tickEvent);
        }

        /// <summary>
        /// List.Remove deletes only the first matching entry, so a delegate added twice stays
        /// registered once.
        /// </summary>
        public void UnRegisterTickEvent(Action<DateTime> tickEvent)
        {
            if(m_listTickCallback.Contains(tickEvent)){
                m_listTickCallback.Remove(tickEvent);
            }
        }

        public bool CheckTickEventHad(Action<DateTime> tickEvent) {
            return m_listTickCallback.Contains(tickEvent);
        }

        public bool CheckTimeEventHad(DOnScheduleCallback callback)
        {
            var iter = m_dictEvents.GetEnumerator();
            while (iter.MoveNext()) {
                if (iter.Current.Value.Contains(callback)) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The key holds only the second, so the callback matches whenever the current second
        /// equals it, in every minute. Registering the same delegate again under one key is
        /// ignored.
        /// </summary>
        public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second){
            long key = GetKey(second);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }

		/// <summary>
		/// The key is the second plus the minute x100: (0, 30) gives 3000, which matches at minute
		/// 30, second 0 of every hour.
		/// </summary>
		public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second, int minute){
            long key = GetKey(second, minute);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }

        public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second, int minute, int hour){
            long key = GetKey(second, minute, hour);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }
        
        public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second, int minute, int hour, int day){
            long key = GetKey(second, minute, hour, day);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }

        public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second, int minute, int hour, int day, int mouth){
            long key = GetKey(second, minute, hour, day, mouth);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }
        
        /// <summary>
        /// A full-date key, matching a single moment; the year is multiplied as a long, so a
        /// four-digit year times 10^10 stays far below long.MaxValue.
        /// </summary>
        public void RegisterRealTimeEvent(DOnScheduleCallback callback, int second, int minute, int hour, int day, int mouth, int year){
            long key = GetKey(second, minute, hour, day, mouth, year);

            if(m_dictEvents.ContainsKey(key) == false){
                m_dictEvents.Add(key, new List<DOnScheduleCallback>());
            }

            if(m_dictEvents[key].Contains(callback)){
                return;
            }

            m_dictEvents[key].Add(callback);
        }

        /// <summary>
        /// Clears all registrations and both time fields; with m_lastTime back at 0, the next
        /// FixedUpdate dispatches unless the server time is also 0.
        /// </summary>
        public void Dispose(){
            m_dictEvents.Clear();
			m_listTickCallback.Clear();
            m_realTime = 0;
            m_lastTime = 0;
        }

        /// <summary>
        /// 卸载所有时间回调方法
        /// </summary>
        public void UnRegisterAllTimeEvent(DOnScheduleCallback callback) {
            // Removes the delegate under every key; only the lists change, not the dictionary, so
            // enumerating the dictionary while removing is allowed.
            var iter = m_dictEvents.GetEnumerator();
            while (iter.MoveNext()) {
                var tempItem = iter.Current;
                if (tempItem.Value.Contains(callback)) {
                    iter.Current.Value.Remove(callback);
                }
            }
        }

        /// <summary>
        /// Must be given the same fields used at registration, since they rebuild the same key; a
        /// missing key or delegate is ignored.
        /// </summary>
        public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second){
            long key = GetKey(second);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }
        
		public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second, int minute){
            long key = GetKey(second, minute);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }

        public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second, int minute, int hour){
            long key = GetKey(second, minute, hour);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }
        
        public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second, int minute, int hour, int day){
            long key = GetKey(second, minute, hour, day);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }

        public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second, int minute, int hour, int day, int mouth){
            long key = GetKey(second, minute, hour, day, mouth);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }
        
        public void UnRegisterTimeEventWithTime(DOnScheduleCallback callback, int second, int minute, int hour, int day, int mouth, int year){
            long key = GetKey(second, minute, hour, day, mouth, year);

            if(m_dictEvents.ContainsKey(key) == false){
                return;
            }

            if(m_dictEvents[key].Contains(callback) == false){
                return;
            }

            m_dictEvents[key].Remove(callback);
        }

        private void Awake(){
            m_dictEvents = new Dictionary<long, List<DOnScheduleCallback>>();
            m_listTickCallback = new List<Action<DateTime>>();
        }

		/// <summary>
		/// Runs on Unity's fixed timestep; all dispatch for one server time value happens in the
		/// first call that sees that value.
		/// </summary>
		private void FixedUpdate()
        {
            m_realTime = ServerTime.Instance.GetTime();
            if (m_realTime == m_lastTime) {
                return;
            }

            DateTime current = TimeUtils.GetTime(m_realTime);

            try {
            // Tick callbacks are copied first, so callbacks that register or unregister tick
            // callbacks while running do not change this loop.
            for (int i = 0;i<m_listTickCallback.Count;i++){
                m_tickDispatchEvens.Add(m_listTickCallback[i]);
            }
            for (int i = 0;i<m_tickDispatchEvens.Count;i++){
                if (m_tickDispatchEvens != null)
                {
                    m_tickDispatchEvens[i](current);
                }
            }

            m_tickDispatchEvens.Clear();

            // 秒级别
            long key = current.Second * KeyWithOneSecond;
            // The key grows one field at a time from seconds upward, and each step checks the
            // schedules that name that many fields.
            CheckAndDispatchEvents(key, current);

            // 分级别
            key = (current.Minute * KeyWithOneMinute) + key;
            // When the minute is 0, this key equals the second-only key that was already
            // dispatched, so it is skipped to avoid calling those callbacks twice; the hour check
            // below does the same for hour 0.
            if (current.Minute != 0) CheckAndDispatchEvents(key, current);

            // 时级别
            key = (current.Hour * KeyWithOneHour) + key;
            if (current.Hour != 0) CheckAndDispatchEvents(key, current);

            // 日级别
            key = (current.Day * KeyWithOneDay) + key;
            // Day, month and year are never 0 in a DateTime, so these keys always differ from the
            // smaller ones and are always checked. For example, at 12:30:05 on day 15 of month 3
            // the keys tried are 5, 3005, 123005, 15123005, 315123005, then that value plus the
            // year x10^10.
            CheckAndDispatchEvents(key, current);

            // 月级别
            key = (current.Month * KeyWithOneMouth) + key;
            CheckAndDispatchEvents(key, current);

            // 年级别
            key = (current.Year * KeyWithOneYear) + key;
            CheckAndDispatchEvents(key, current);

            } finally {
            // Both snapshots are cleared even when a callback throws, so the next dispatch does
            // not rerun stale entries.
            m_tickDispatchEvens.Clear();
            m_scheduleDispatchEvents.Clear();
            // Recorded after the callbacks have run, even if one of them throws.
            m_lastTime = m_realTime;
            }
        }

        /// <summary>
        /// Copies the key's list before invoking, so callbacks may unregister themselves or others
        /// under the same key during the loop; null entries are skipped.
        /// </summary>
        private void CheckAndDispatchEvents(long time, DateTime currentTime){
            if(m_dictEvents.ContainsKey(time) == false){
                return;
            }

            for(int i = 0; i < m_dictEvents[time].Count; ++i){
                m_scheduleDispatchEvents.Add(m_dictEvents[time][i]);
            }

            for(int i = 0; i < m_scheduleDispatchEvents.Count; ++i){
                if (m_scheduleDispatchEvents[i] != null)
                {
                    m_scheduleDispatchEvents[i](currentTime);
                }
            }

            m_scheduleDispatchEvents.Clear();
        }

        /// <summary>
        /// Fields are not range-checked, so out-of-range values collide: second 100 gives the same
        /// key as minute 1, second 0.
        /// </summary>
        private long GetKey(int seconds, int minutes=0, int hours=0, int days=0, int mouthes=0, int years=0){
            long key = 0;

            key = (years * KeyWithOneYear) + (mouthes * KeyWithOneMouth) + (days * KeyWithOneDay) + (hours * KeyWithOneHour) + (minutes * KeyWithOneMinute) + (seconds * KeyWithOneSecond);

            return key;
        }
	}
}
