using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace Assets.Scripts.lib.thread
{
    /// <summary>
    /// Runs work on a worker thread and calls back on the main thread: every frame the hidden
    /// object asks each job's check whether the work is done, and then calls its callback.
    /// </summary>
    public class ThreadScript : MonoBehaviour
    {
        private class ThreadUnit
        {
            public Action callBack;
            public Func<bool> checkOver;
        }

        private static ThreadScript _Instance;

        private List<ThreadUnit> list = new List<ThreadUnit>();

        public static ThreadScript Instance
        {
            get
            {
                if (_Instance == null)
                {
                    GameObject go = new GameObject("ThreadScriptGameObject");
                    DontDestroyOnLoad(go);
                    _Instance = go.AddComponent<ThreadScript>();
                }
                return _Instance;
            }
        }

        /// <summary>
        /// Runs _work on a worker thread; once _checkOver answers true, _callBack runs here.
        /// </summary>
        public void Add(Action _work, Action _callBack, Func<bool> _checkOver)
        {
            Add(delegate (object _data) { _work(); }, null, _callBack, _checkOver);
        }

        /// <summary>
        /// Runs _work(_data) on a worker thread; once _checkOver answers true, _callBack runs here.
        /// </summary>
        public void Add(Action<object> _work, object _data, Action _callBack, Func<bool> _checkOver)
        {
            ThreadUnit unit = new ThreadUnit();
            unit.callBack = _callBack;
            unit.checkOver = _checkOver;
            list.Add(unit);
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    _work(_data);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private void Update()
        {
            if (list.Count == 0)
            {
                return;
            }
            ThreadUnit[] arr = list.ToArray();
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i].checkOver())
                {
                    list.Remove(arr[i]);
                    if (arr[i].callBack != null)
                    {
                        arr[i].callBack();
                    }
                }
            }
        }
    }
}
