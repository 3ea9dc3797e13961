using System.Collections.Generic;
using UnityEngine;

namespace game.common.effect
{
    /// <summary>
    /// A UI effect played by the Animation on its object: it plays its default clip when shown,
    /// or a named clip. When the clip has played through, the PLAY_END events set with
    /// SetAnimationEvent run once each.
    /// </summary>
    public class UIEffect : MonoBehaviour
    {
        private readonly List<ObjectEvent> _events = new List<ObjectEvent>();
        private Animation _animation;
        private bool _isPlay;

        public bool IsPlay
        {
            get { return _isPlay; }
        }

        private void Awake()
        {
            _animation = GetComponent<Animation>();
        }

        private void OnEnable()
        {
            _isPlay = true;
            if (_animation != null)
            {
                _animation.Play();
            }
        }

        private void Update()
        {
            if (_isPlay && (_animation == null || !_animation.isPlaying))
            {
                _isPlay = false;
                OnPlayEnd();
            }
        }

        public void SetAnimationEvent(ObjectEvent objectEvent)
        {
            _events.Add(objectEvent);
        }

        public void PlayAnimation(string clipName)
        {
            gameObject.SetActive(true);
            _isPlay = true;
            if (_animation != null)
            {
                _animation.Play(clipName);
            }
        }

        /// <summary>
        /// Stops the looping tip animation; the effect stays shown.
        /// </summary>
        public void StopTipAni()
        {
            if (_animation != null)
            {
                _animation.Stop();
            }
            _isPlay = false;
        }

        /// <summary>
        /// Stops the effect and hides it; its end events do not run.
        /// </summary>
        public void Stop()
        {
            StopTipAni();
            gameObject.SetActive(false);
        }

        private void OnPlayEnd()
        {
            var events = new List<ObjectEvent>(_events);
            _events.Clear();
            for (int i = 0; i < events.Count; i++)
            {
                if (events[i].type == game.common.ui.events.EventType.PLAY_END && events[i].callback != null)
                {
                    events[i].callback();
                }
                else if (events[i].type != game.common.ui.events.EventType.PLAY_END)
                {
                    _events.Add(events[i]);
                }
            }
        }
    }
}
