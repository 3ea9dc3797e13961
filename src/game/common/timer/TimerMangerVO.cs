namespace game.common.timer
{
    using UnityEngine;
    using System;

    //计时器管理器 线程VO
    public class TimerMangerVO
    {

        private Action _callback;
        private int _repeatedRate;
        private int _count;
        /// <summary>
        /// 执行开始时间
        /// </summary>
        private float _startup;
        /// <summary>
        /// 补偿处理回调
        /// </summary>
        private bool _isCompensationCalls;
        /// <summary>
        /// The rate is in seconds; the startup time is compared with Time.realtimeSinceStartup.
        /// </summary>
        public TimerMangerVO(Action callback, int repeatedRate, float startup, bool isCompensationCalls = true, bool isCanPause = true)
        {
            _callback = callback;
            _repeatedRate = repeatedRate;
            _startup = startup;
            _isCompensationCalls = isCompensationCalls;
            IsCanPause = isCanPause;
        }


        public Action callback
        {
            get
            {
                return _callback;
            }

        }
        /// <summary>
        /// 回调次数
        /// </summary>
        public int repeated
        {
            get
            {
                return _repeatedRate;
            }
        }

        public float startup
        {
            get
            {
                return _startup;
            }

        }
        /// <summary>
        /// 暂停回调
        /// </summary>
        private bool pause = false;

        public int count
        {
            get
            {
                return _count;
            }

            set
            {
                // Callbacks run before _count is updated, because CallBackes reads the old _count
                // as the lower bound; setting the same value never fires.
                if (_count != value)
                {
                    CallBackes(value);
                    //这种处理补偿回调
                    _count = value;
                }
            }
        }

        //阻止有些定时器暂停
        public bool IsCanPause;

        public bool Pause
        {
            get
            {
                // Timers that cannot pause always report unpaused and ignore writes.
                if (!IsCanPause)
                {
                    return false;
                }
                return pause;
            }

            set
            {
                if (!IsCanPause)
                {
                    return;
                }
                if (value == false)
                {
                    // Resyncs the count to whole seconds since startup without firing, so seconds
                    // passed while paused are not replayed on resume.
                    _count = Convert.ToInt32(Math.Floor(Time.realtimeSinceStartup - startup));
                }
                pause = value;
            }
        }

        //补偿未执行次数
        private void CallBackes(int value)
        {
            if (_isCompensationCalls)
            {
                // Catch-up: each skipped second from _count+1 to value is tested, so jumping from
                // 3 to 10 with rate 5 fires once (at 5) and at 10; a rate of 0 throws on the
                // modulo.
                for (int i = _count + 1; i <= value; i++)
                {
                    if (i % repeated == 0)
                    {
                        if (!this.Pause && !Guide.isStart && !GuideDemonstration.isStart)
                            callback();
                    }
                }
            }
            else
            {
                // Without catch-up only the new value is tested, so a jump from 3 to 11 with rate
                // 5 fires nothing.
                if (value % repeated == 0)
                {
                    if (!this.Pause && !Guide.isStart && !GuideDemonstration.isStart)
                        callback();
                }
            }
        }
    }

}
