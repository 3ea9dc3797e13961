/*
 * Counts down a shop refresh time on a Text, measuring elapsed time by the server clock rather
 * than by frame time. InitTimer stores the remaining seconds, the starting server time and an end
 * callback, then starts Run repeating once per second. Each Run subtracts the server time elapsed
 * since the previous tick and redraws. When nothing remains, Run stops the repeat and calls the
 * callback. GetTimerShowString formats seconds in the chosen format and, when a template text id
 * is set, passes the result through TextCsv. Dispose stops the repeat and drops the callback so it
 * cannot fire later.
 */
using game.common.timer;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.publicTools;

namespace game.modules.Shop
{
    public class ShopRefreshTimer : MonoBehaviour
    {
        /// <summary>
        /// Gates Run, so a tick that arrives after stopping does nothing.
        /// </summary>
        bool m_activate;
        TimerShowFormot _timerShowFormot;
        System.Action _timerEndCallBack;
        int _remainingTime; //! 剩余时间
        int _preServerTime; //! 起始时间
        int _nowServerTime; //! 当前时间

        [Header("用于显示，为空时查找名为Text_refresh_time的物体")]
        [SerializeField]
        Text _refreshTime;
        //! 显示文字模板
        [SerializeField]
        [Header("模板textId")]
        string m_strModelTextId;

        void Awake()
        {
            // When no Text is assigned, a child named Text_refresh_time is looked up and given a
            // Text component if it lacks one.
            if (_refreshTime == null)
            {
                GameObject _timer_refrech = PublicTools.FindChild(gameObject, "Text_refresh_time");
                _refreshTime = _timer_refrech.GetComponent<Text>();
                if (_refreshTime == null)
                {
                    _refreshTime = _timer_refrech.AddComponent<Text>();
                }
            }
        }

        private void Run()
        {
            if (!m_activate)
            {
                return;
            }
            // The end only fires on the tick after the count reaches zero. If the server clock
            // advances one second per tick, 2 seconds left shows 1, then 0, and the callback fires
            // one tick later.
            if (_remainingTime > 0)
            {
                _nowServerTime = ServerTime.Instance.GetTime();
                // Using the server-time difference keeps the count right when ticks are delayed. A
                // jump of several seconds can drive it below zero, which Mathf.Max hides when
                // drawing.
                _remainingTime -= _nowServerTime - _preServerTime;
                _preServerTime = _nowServerTime;
                _refreshTime.text = GetTimerShowString(Mathf.Max(_remainingTime, 0));
            }
            else
            {
                _refreshTime.text = GetTimerShowString(0);
                m_activate = false;
                CancelInvoke("Run");
                if (_timerEndCallBack != null)
                {
                    _timerEndCallBack();
                }  
            }
        }

        /// <summary>
        /// 设定计时时间
        /// </summary>
        /// <param name="remainingTime">剩余时间.</param>
        /// <param name="timerEndCallBack">计时结束激活回调.</param>
        /// <param name="timerShowFormot">显示的时间格式.</param>
        public void InitTimer(int remainingTime, System.Action timerEndCallBack, TimerShowFormot timerShowFormot = TimerShowFormot.HHMMSS)
        {
            _timerShowFormot = timerShowFormot;
            // A zero or negative time shows zero and fires the callback at once without starting
            // the repeat; any countdown still running is stopped first.
            if (remainingTime <= 0)
            {
                m_activate = false;
                CancelInvoke("Run");
                _refreshTime.text = GetTimerShowString(0);
                if (timerEndCallBack != null)
                {
                    timerEndCallBack();
                }
                return;
            }
            // Calling InitTimer while running replaces the remaining time and the callback. The
            // IsInvoking check keeps a single repeat, so ticks are not doubled.
            m_activate = true;
            _preServerTime = ServerTime.Instance.GetTime();
            _remainingTime = remainingTime;
            _timerEndCallBack = timerEndCallBack;
            _refreshTime.text = GetTimerShowString(_remainingTime);
            if (!IsInvoking("Run"))
            {
                // The first tick comes one second after the start.
                InvokeRepeating("Run", 1.0f, 1.0f);
            }
        }

        /// <summary>
        /// Takes effect from the next redraw.
        /// </summary>
        public void SetModelTextId(string textId)
        {
            m_strModelTextId = textId;
        }

        public void Dispose()
        {
            // Dispose resets the format to MMSS, so the next InitTimer should pass the format it
            // wants.
            _timerShowFormot = TimerShowFormot.MMSS;
            _preServerTime = 0;
            _remainingTime = 0;
            _timerEndCallBack = null;
            m_activate = false;
            CancelInvoke("Run");
        }

        private string GetTimerShowString(int seconds)
        {
            string _timerShowString = string.Empty;
            switch (_timerShowFormot)
            { 
                case TimerShowFormot.MMSS:
                    _timerShowString = TimeUtils.SecondsToMMSS(seconds);
                    break;
                case TimerShowFormot.HHMMSS:
                    _timerShowString = TimeUtils.SecondsToHHMMSS(seconds);
                    break;
                case TimerShowFormot.DHHMMSS:
                    _timerShowString = TimeUtils.SecondsToDHHMMSS(seconds);
                    break;
                case TimerShowFormot.D_HHMMSS:
                    // 时间超过一天显示天数，不超过一天不显示
                    _timerShowString = (seconds / 86400) > 0 ? TimeUtils.SecondsToDHHMMSS(seconds) : TimeUtils.SecondsToHHMMSS(seconds);
                    break;
                case TimerShowFormot.Second:
                    // 显示多少秒
                    _timerShowString = seconds.ToString();
                    break;
                // Formats not listed show plain seconds, the same as Second.
                default:
                    _timerShowString = seconds.ToString();
                    break;
            }
            // 通过模板显示 
            if (!string.IsNullOrEmpty(m_strModelTextId))
            {
                // 通过模板取得文字
                _timerShowString = TextCsv.Load(m_strModelTextId, _timerShowString);
            }
            return _timerShowString;
        }
    }
}
