using System;
using System.Collections;
using Assets.Scripts.game.common.ui;
using UnityEngine;

namespace Assets.Scripts.lib.wwwManager
{
    /// <summary>
    /// Reads the game's files. Load takes a name relative to the game's data: the url fix function
    /// (VersionControl.FixResourceLoadUrl after a hot update) may point it at a downloaded copy,
    /// else it is read from StreamingAssets. LoadRemote reads an url with a time limit.
    /// </summary>
    public class WWWManager
    {
        /// <summary>
        /// Turns a relative name into the url of a newer copy and returns true, or returns false to
        /// keep the packaged file.
        /// </summary>
        public delegate bool fixUrlDelegate(ref string path);

        private static WWWManager _Instance = null;

        private fixUrlDelegate urlFixFun;

        public static WWWManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new WWWManager();
                }
                return _Instance;
            }
        }

        public void SetUrlFixFun(fixUrlDelegate _fun)
        {
            urlFixFun = _fun;
        }

        /// <summary>
        /// Reads the file and hands the finished WWW to _callBack (its error is set when the file
        /// could not be read).
        /// </summary>
        public void Load(string _name, Action<WWW> _callBack)
        {
            string url = _name;
            if (urlFixFun == null || !urlFixFun(ref url))
            {
                url = Application.streamingAssetsPath + "/" + _name;
            }
            StartCoroutineManager.Start(LoadCoroutine(url, _callBack));
        }

        private IEnumerator LoadCoroutine(string _url, Action<WWW> _callBack)
        {
            WWW www = new WWW(_url);
            yield return www;
            _callBack(www);
        }

        /// <summary>
        /// Reads the url; _callBack gets the finished WWW (its error is set on failure). When it
        /// takes longer than _timeOut seconds the request is dropped and _errorCallBack runs instead.
        /// </summary>
        public void LoadRemote(string _url, Action<WWW> _callBack, int _timeOut, Action _errorCallBack)
        {
            StartCoroutineManager.Start(LoadRemoteCoroutine(_url, _callBack, _timeOut, _errorCallBack));
        }

        private IEnumerator LoadRemoteCoroutine(string _url, Action<WWW> _callBack, int _timeOut, Action _errorCallBack)
        {
            WWW www = new WWW(_url);
            float endTime = Time.realtimeSinceStartup + _timeOut;
            while (!www.isDone)
            {
                if (Time.realtimeSinceStartup > endTime)
                {
                    www.Dispose();
                    _errorCallBack();
                    yield break;
                }
                yield return null;
            }
            _callBack(www);
        }
    }
}
