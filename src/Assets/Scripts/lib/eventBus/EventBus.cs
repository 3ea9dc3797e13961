/*
 * Keeps one process-wide table from event names to callback lists. Add registers a callback under
 * a name, and Dispatch invokes that name's callbacks in registration order. Remove and
 * RemoveAllEventsByName unregister them. Only the name's string hash code is stored as the key.
 * InitManagerEvent has a fixed set of manager singletons run their InitEvent in the listed order,
 * and Clear empties the table for every name.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.common.manager;
using game.modules.arena;
using game.modules.ladder;
using UnityEngine;
using game.modules.operateActivity;
using game.modules.operateActivity.OAArrow;


namespace Assets.Scripts.lib.eventBus
{

    public class EventBus
    {
        private static EventBus _instance;

        /// <summary>
        /// Keyed by eventName.GetHashCode(). A list is created on the first Add for a name and
        /// dropped by Remove once it is empty, so a present key normally holds at least one
        /// callback.
        /// </summary>
        private Dictionary<int, List<Action<SimpleEvent>>> _eventCallBackDic = new Dictionary<int, List<Action<SimpleEvent>>>();

        public static EventBus Instance
        {
            get
            {
                // Created lazily on first access. Clear empties the table but keeps this same
                // instance.
                if (_instance == null)
                {
                    _instance = new EventBus();
                }
                return _instance;
            }
        }

        public void Clear()
        {
            _eventCallBackDic.Clear();
        }

        public void InitManagerEvent()
        {
            UIEvent7DaysTargetManager.Instance.InitEvent();
			LadderManager.Instance.InitEvent();
			ArenaDataManager.Instance.InitEvent();
			CampaignDataManager.Instance.InitEvent();
            EmbattleDataManager.Instance.InitEvent();
            DailyActivityManager.Instance.InitEvent();
            DrawCardDataManager.Instance.InitEvent();
            TrialManager.Instance.InitEvent();
            ChatDataManager.Instance.InitEvent();

            FriendDataManager.Instance.InitEvent();

            OAFundDataManager.Instance.InitEvent();
            OAWelfareDataManager.Instance.InitEvent();
            RedDotInitStateManager.Instance.InitEvent();
            ShopDataManager.Instance.InitEvent();
            HeroGeneManager.Instance.InitEvent();
            global::game.modules.album.AlbumManager.Instance.InitEvent();
            OAArrowManager.Instance.InitEvent();
			OperateActivityManager.Instance.InitEvent();
			OAViewManager.Instance.InitEvent();
        }

		public void Add(string eventName, Action<SimpleEvent> callBack)
		{
			int eventKey = eventName.GetHashCode();
			if (!_eventCallBackDic.ContainsKey(eventKey))
			{
				_eventCallBackDic[eventKey] = new List<Action<SimpleEvent>>();
			}
			// Delegates compare equal when both method and target match. Registering the same
			// method of the same object twice only logs an error and keeps a single entry, while
			// the same method on another object is added.
			if (_eventCallBackDic[eventKey].Contains(callBack))
			{
				SuperDebug.LogErrorFormat("同一对象的函数已存在于事件名为{0}的事件列表中！funcName：{1}，Class：{2}", eventName, callBack.Method, callBack.Target);
			}
			else
			{
				_eventCallBackDic[eventKey].Add(callBack);
			}
		}

		/// <summary>
		/// The type argument only constrains callers. The callback goes into the same list as the
		/// non-generic Add, and Remove&lt;T&gt; likewise forwards to Remove.
		/// </summary>
		public void Add<T>(string eventName, Action<SimpleEvent> callBack) where T : SimpleEvent
		{
			Add(eventName, callBack);
		}

		public void Remove<T>(string eventName, Action<SimpleEvent> callBack) where T : SimpleEvent
		{
			Remove(eventName, callBack);
		}

		public void Dispatch(SimpleEvent simpleEvent)
		{
			int eventKey = simpleEvent.eventName.GetHashCode();
			if (_eventCallBackDic.ContainsKey(eventKey))
			{
				List<Action<SimpleEvent>> callbacks = new List<Action<SimpleEvent>>(_eventCallBackDic[eventKey]);
				// The count is read once, so handlers added during this dispatch first run on the
				// next one. Handlers are run from a copy, so removing one during dispatch does not
				// affect this dispatch.
				int n = callbacks.Count;
				for (int i = 0; i < n; i++)
				{
					callbacks[i](simpleEvent);
				}
			}
		}

		public void Dispatch(string eventName)
		{
			int eventKey = eventName.GetHashCode();
			if (_eventCallBackDic.ContainsKey(eventKey))
			{
				List<Action<SimpleEvent>> callbacks = new List<Action<SimpleEvent>>(_eventCallBackDic[eventKey]);
				int n = callbacks.Count;
				for (int i = 0; i < n; i++)
				{
					// Dispatching by name passes null as the event, so handlers for names
					// dispatched this way must not read fields of their argument.
					callbacks[i](null);
				}
			}
		}

		public void RemoveAllEventsByName(string eventName)
		{
			int eventKey = eventName.GetHashCode();
			// An unknown name does nothing; otherwise every callback for the name is dropped at
			// once.
			if (!_eventCallBackDic.ContainsKey(eventKey)) return;
			
			_eventCallBackDic.Remove(eventKey);
		}

		public bool CheckEventHasRegister(string eventName, Action<SimpleEvent> callBack)
		{
			List<Action<SimpleEvent>> callbacks;
			return _eventCallBackDic.TryGetValue(eventName.GetHashCode(), out callbacks) && callbacks.Contains(callBack);
		}

		public void Remove(string eventName, Action<SimpleEvent> callBack)
		{
			int eventKey = eventName.GetHashCode();
			if (!_eventCallBackDic.ContainsKey(eventKey)) return;
			List<Action<SimpleEvent>> callbacks = _eventCallBackDic[eventKey];
			if (!callbacks.Contains(callBack)) return;
			callbacks.Remove(callBack);
			// Dropping the emptied list keeps the table free of keys with no callbacks; a later
			// Add recreates it.
			if (callbacks.Count == 0) _eventCallBackDic.Remove(eventKey);
		}
    }
}
