/*
 * Runs a timeline for a UI effect while it plays. Play activates the object and calls Begin, which
 * raises the begin event, resets the elapsed time and marks every registered callback as unfired.
 * Update then adds frame time and fires each callback once its time is reached. End raises the end
 * event and stops the timeline. Callbacks added with RegistEvent stay for every later play, and
 * calling Play again restarts the timeline.
 */
using UnityEngine;
using System.Collections.Generic;

namespace game.common.effect
{
    public class UIEffectTrigger : MonoBehaviour
    {
        /// <summary>
        /// Only used to scale elapsed time by its speed. m_selfAnimator is filled separately in
        /// Awake.
        /// </summary>
        [SerializeField] Animator selfAnimator;
        bool m_isPlay = false;
        float m_durationOnceTime = 0f;
        /// <summary>
        /// Filled by InitAllChildren from the object's own Animator, through the name "this".
        /// </summary>
        [UIChild("this")]
        Animator m_selfAnimator;
        private AnimationPlayState anm;
        /// <summary>
        /// The custom accessors store subscribers in the private delegates anm and ann, which Begin
        /// and End invoke.
        /// </summary>
        public event AnimationPlayState OnAnimationPlayBegin
        {
            add
            {
                anm += value;
            }
            remove
            {
                anm -= value;
            }
        }
        public delegate void AnimationPlayState();
        private AnimationPlayState ann;
        public event AnimationPlayState OnAnimationPlayEnd
        {
            add
            {
                ann += value;
            }
            remove
            {
                ann -= value;
            }
        }

        private class AnimationRegistData
        {
            public float callbackTime { get; set; }
            public bool isPlay = false;
            public DuringPlayCallback PlayCallback;
        }
        public delegate void DuringPlayCallback(float durationTime);
        List<AnimationRegistData> m_listAnimationEvents = new List<AnimationRegistData>();

        public bool IsPlay { get { return m_isPlay; } }

        public void RegistEvent(float delayTime, DuringPlayCallback callback)
        {
            AnimationRegistData data = new AnimationRegistData();
            data.callbackTime = delayTime;
            data.PlayCallback = callback;
            m_listAnimationEvents.Add(data);
        }

        /// <summary>
        /// Shows the effect, whose animator plays its default clip, and starts the timeline; the
        /// clip's end event calls End.
        /// </summary>
        public void Play()
        {
            gameObject.SetActive(true);
            Begin();
        }

        protected void Begin()
        {
            if (anm != null)
            {
                anm();
            }
            for (int i = 0; i < m_listAnimationEvents.Count; i++)
            {
                m_listAnimationEvents[i].isPlay = false;
            }

            m_durationOnceTime = 0;
            m_isPlay = true;
        }

        protected void End()
        {
            if (ann != null)
            {
                ann();
            }
            m_isPlay = false;
        }

        void Awake()
        {
            this.InitAllChildren();
        }

        void Update()
        {
            if (IsPlay)
            {
                // Frame time is scaled by the animator speed, so at speed 2 a callback registered
                // for 0.5 fires after about 0.25 seconds. Each callback fires once per play and
                // receives the total elapsed time, which can pass its registered time by up to one
                // frame.
                float durationTime = Time.deltaTime;
                if (selfAnimator != null)
                    durationTime *= selfAnimator.speed;
                m_durationOnceTime += durationTime;

                for (int i = 0; i < m_listAnimationEvents.Count; i++)
                {
                    AnimationRegistData data = m_listAnimationEvents[i];
                    if (m_durationOnceTime < data.callbackTime) continue;
                    if (data.isPlay) continue;
                    if (data.PlayCallback == null) continue;
                    data.PlayCallback(m_durationOnceTime);
                    data.isPlay = true;
                }
            }
        }


    }
}
