/*
 * Persistent MonoBehaviour singleton holding registered callbacks, each wrapped in a TimerMangerVO
 * with its interval, registration time, compensation flag and pause flag. On every frame,
 * TimerStart sets each entry's count to the whole seconds elapsed since it was registered.
 * Removals requested during that pass are queued in templist and applied once the pass ends, so
 * the index loop never sees the list shrink. A callback that is already registered is not added a
 * second time.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

namespace game.common.timer
{
	public partial class TimerManager : MonoBehaviour
	{
		private bool _isCirculation = false;
		private List<TimerMangerVO> list = new List<TimerMangerVO>();
		private List<Action> templist = new List<Action>();
		public bool IsPause = false;
		public static TimerManager _Instance;
		
		public static TimerManager Instance
		{
			get
			{
			if (_Instance == null)
			{
					GameObject go = new GameObject("TimerManager");
				DontDestroyOnLoad(go);
				_Instance = go.AddComponent<TimerManager>();
			}
			
			return _Instance;
		}
		}


		//可暂停,repeatedRate是间隔时间
        public void Register(Action callback, int repeatedRate, bool isCompensationCalls = true)
		{
			// A result of -1 means the callback is not registered yet; a repeat registration is
			// ignored and keeps the original interval.
			if (GetRegisterIndex(callback) == -1)
			{
                // Register always creates a pausable entry; RegisterNotPause lets the caller
                // choose through isCanPause.
                list.Add(new TimerMangerVO(callback, repeatedRate, Time.realtimeSinceStartup, isCompensationCalls, true));
            }
        }
        
        //repeatedRate是间隔时间,isCanPause决定是否可暂停
        public void RegisterNotPause(Action callback, int repeatedRate,bool isCompensationCalls = true,bool isCanPause=true)
        {
            if (GetRegisterIndex(callback) == -1)
            {
                 list.Add(new TimerMangerVO(callback, repeatedRate, Time.realtimeSinceStartup, isCompensationCalls, isCanPause));
            }
		}

		public void UnRegister(Action callback)
		{
			// While TimerStart is iterating, removal is deferred so the stored count and indices
			// of the loop stay valid.
			if (_isCirculation)
			{
				templist.Add(callback);
			}
			else
			{
				int index =  GetRegisterIndex(callback);
				if(index!=-1){
					list.RemoveAt(index);
				}
				
			}
		}

		void Awake ()
		{
		
		}

		void Update ()
		{
			TimerStart();
		}

		void Start ()
		{
		}

		private void TimerStart()
		{
			_isCirculation = true;

			int count = list.Count;
			for (int i = 0; i < count; i++)
			{
				// Whole seconds since registration: an entry registered at 3.2 s and read at 10.9
				// s gets count 7.
				list[i].count = Convert.ToInt32(Math.Floor(Time.realtimeSinceStartup - list[i].startup));
			}

			// The flag is cleared first so the deferred UnRegister calls below remove entries
			// directly instead of queuing themselves again.
			_isCirculation = false;

			count = templist.Count;
			for (int i = 0; i < count; i++)
			{
				UnRegister(templist[i]);
			}
			templist.Clear();
		}

		public void Dispose()
		{
			// Only the registered entries are cleared; the pending templist and the GameObject
			// remain.
			list.Clear();
		}
	}
}
