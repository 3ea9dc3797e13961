using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.lib.superTween
{
    /// <summary>
    /// Time-based tweens and delayed calls driven by the frame loop (a hidden SuperTweenScript
    /// object calls Update once a frame). Every tween gets an id above 0, so callers can keep 0 as
    /// "none". A tween or call added during a frame starts counting on the next frame.
    /// </summary>
    public class SuperTween
    {
        private class SuperTweenUnit
        {
            public int id;
            public float time;
            public float passTime;
            /// <summary>
            /// Hands on the value at a point of the tween, from 0 (start) to 1 (end).
            /// </summary>
            public Action<float> progress;
            public Action end;
            public bool ignoreTimeScale;
            public string tag;
            /// <summary>
            /// The frame it was added in; it counts from the next frame on.
            /// </summary>
            public int frame;
        }

        private static SuperTween _Instance;

        private int index;

        private Dictionary<int, SuperTweenUnit> dic = new Dictionary<int, SuperTweenUnit>();

        private List<SuperTweenUnit> list = new List<SuperTweenUnit>();

        public static SuperTween Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new SuperTween();
                }
                SuperTweenScript.Check();
                return _Instance;
            }
        }

        /// <summary>
        /// Moves a value from _startValue to _endValue over _time seconds, handing each frame's
        /// value to _update; the last value handed on is exactly _endValue, then _end runs.
        /// With _ignoreTimeScale the tween runs on real time (it goes on while the game is paused).
        /// </summary>
        public int To(float _startValue, float _endValue, float _time, Action<float> _update, Action _end = null, bool _ignoreTimeScale = false)
        {
            Action<float> progress = null;
            if (_update != null)
            {
                progress = delegate (float _t) { _update(_t >= 1 ? _endValue : _startValue + (_endValue - _startValue) * _t); };
            }
            return Add(_time, progress, _end, _ignoreTimeScale);
        }

        public int To(Vector2 _startValue, Vector2 _endValue, float _time, Action<Vector2> _update, Action _end = null, bool _ignoreTimeScale = false)
        {
            Action<float> progress = null;
            if (_update != null)
            {
                progress = delegate (float _t) { _update(_t >= 1 ? _endValue : _startValue + (_endValue - _startValue) * _t); };
            }
            return Add(_time, progress, _end, _ignoreTimeScale);
        }

        public int To(Vector3 _startValue, Vector3 _endValue, float _time, Action<Vector3> _update, Action _end = null, bool _ignoreTimeScale = false)
        {
            Action<float> progress = null;
            if (_update != null)
            {
                progress = delegate (float _t) { _update(_t >= 1 ? _endValue : _startValue + (_endValue - _startValue) * _t); };
            }
            return Add(_time, progress, _end, _ignoreTimeScale);
        }

        /// <summary>
        /// Calls _end once _time seconds have passed.
        /// </summary>
        public int DelayCall(float _time, Action _end, bool _ignoreTimeScale = false)
        {
            return Add(_time, null, _end, _ignoreTimeScale);
        }

        /// <summary>
        /// Calls _end on the next frame.
        /// </summary>
        public int NextFrameCall(Action _end)
        {
            return Add(0, null, _end, false);
        }

        private int Add(float _time, Action<float> _progress, Action _end, bool _ignoreTimeScale)
        {
            index++;
            SuperTweenUnit unit = new SuperTweenUnit();
            unit.id = index;
            unit.time = _time;
            unit.progress = _progress;
            unit.end = _end;
            unit.ignoreTimeScale = _ignoreTimeScale;
            unit.frame = Time.frameCount;
            dic.Add(unit.id, unit);
            list.Add(unit);
            return unit.id;
        }

        /// <summary>
        /// Tags a running tween so RemoveWithTag can end a group at once. An unknown id is ignored.
        /// </summary>
        public void SetTag(int _id, string _tag)
        {
            SuperTweenUnit unit;
            if (dic.TryGetValue(_id, out unit))
            {
                unit.tag = _tag;
            }
        }

        /// <summary>
        /// Stops the tween without any further update or end call. An unknown id is ignored.
        /// </summary>
        public void Remove(int _id)
        {
            SuperTweenUnit unit;
            if (dic.TryGetValue(_id, out unit))
            {
                Delete(unit);
            }
        }

        /// <summary>
        /// Stops the tween as if its time were up: the end value is handed on and the end call runs.
        /// </summary>
        public void RemoveToEnd(int _id)
        {
            SuperTweenUnit unit;
            if (dic.TryGetValue(_id, out unit))
            {
                Delete(unit);
                Finish(unit);
            }
        }

        /// <summary>
        /// Stops every tween with the tag; _toEnd finishes them (see RemoveToEnd) instead.
        /// </summary>
        public void RemoveWithTag(string _tag, bool _toEnd = false)
        {
            List<SuperTweenUnit> removed = new List<SuperTweenUnit>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].tag == _tag)
                {
                    removed.Add(list[i]);
                }
            }
            RemoveUnits(removed, _toEnd);
        }

        /// <summary>
        /// Stops every tween; _toEnd finishes them (see RemoveToEnd) instead.
        /// </summary>
        public void RemoveAll(bool _toEnd)
        {
            RemoveUnits(new List<SuperTweenUnit>(list), _toEnd);
        }

        private void RemoveUnits(List<SuperTweenUnit> _units, bool _toEnd)
        {
            for (int i = 0; i < _units.Count; i++)
            {
                Delete(_units[i]);
            }
            if (_toEnd)
            {
                for (int i = 0; i < _units.Count; i++)
                {
                    Finish(_units[i]);
                }
            }
        }

        private void Delete(SuperTweenUnit _unit)
        {
            dic.Remove(_unit.id);
            list.Remove(_unit);
        }

        private void Finish(SuperTweenUnit _unit)
        {
            if (_unit.progress != null)
            {
                _unit.progress(1);
            }
            if (_unit.end != null)
            {
                _unit.end();
            }
        }

        /// <summary>
        /// One frame: every tween that was running when the frame began moves on by the frame's
        /// time. A tween removed by another one's callback during the frame is skipped.
        /// </summary>
        public void Update()
        {
            if (list.Count == 0)
            {
                return;
            }
            float deltaTime = Time.deltaTime;
            float unscaledDeltaTime = Time.unscaledDeltaTime;
            SuperTweenUnit[] units = list.ToArray();
            for (int i = 0; i < units.Length; i++)
            {
                SuperTweenUnit unit = units[i];
                if (!dic.ContainsKey(unit.id) || unit.frame == Time.frameCount)
                {
                    continue;
                }
                unit.passTime += unit.ignoreTimeScale ? unscaledDeltaTime : deltaTime;
                if (unit.passTime >= unit.time)
                {
                    Delete(unit);
                    Finish(unit);
                }
                else if (unit.progress != null)
                {
                    unit.progress(unit.passTime / unit.time);
                }
            }
        }
    }
}
