/*
 * Repeating timer driven by frame time. While running, OnUpdate adds Time.deltaTime and returns
 * true once the elapsed time exceeds the interval, resetting it to 0. Pause and Play toggle
 * accumulation, Reset restarts elapsed time, and SetEnd jumps to the end.
 */
using UnityEngine;

public class TimeInterval
{
    private float _interval;
    private float _time;
    // 是否在执行
    private bool start;

    public TimeInterval(float interval)
    {
        _interval = interval;
        _time = 0;
        start = true;
    }
    ///剩余时间
    public float LeftTime
    {
        get
        {
            return (_interval - _time);
        }
    }
    public void Reset()
    {
        // Clears elapsed time but leaves the paused or running flag unchanged; the overload below
        // also resumes.
        _time = 0;
    }
    public void SetEnd()
    {
        // Sets LeftTime to 0, so the next running frame with a positive delta triggers.
        _time = _interval;
    }
    public void Reset(float interval)
    {
        _interval = interval;
        _time = 0;
        start = true;
    }

    /// <summary>
    /// 时间间隔
    /// </summary>
    /// <returns>是否触发</returns>
    public bool OnUpdate()
    {
        if (!start)
        {
            return false;
        }
        _time += UnityEngine.Time.deltaTime;
        // Strictly greater: with interval 1 and frames of 0.5, elapsed 1.0 does not trigger and
        // the third frame does; any overshoot is dropped by resetting to 0.
        if (_time > _interval)
        {
            _time = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        start = false;
    }

    /// <summary>
    /// 继续计时
    /// </summary>
    public void Play()
    {
        start = true;
    }
}
