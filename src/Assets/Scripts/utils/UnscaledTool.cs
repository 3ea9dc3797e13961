/*
 * Sets every Animator under this object, inactive ones included, to unscaled or normal update mode
 * once in Awake, according to animatorsUnscaled. Each component list is gathered on first use and
 * cached in its field. The particle helpers advance each cached system or emitter by the real
 * frame time rather than the scaled one.
 */
using UnityEngine;

namespace Assets.Scripts.utils
{
    public class UnscaledTool : MonoBehaviour {

        /// <summary>
        /// Read only in Awake, so changing it later has no effect; true lets child Animators keep
        /// moving while Time.timeScale is 0 or slowed.
        /// </summary>
        public bool animatorsUnscaled = false;

        /// <summary>
        /// Each array is filled once with GetComponentsInChildren, so components added after the
        /// first lookup are not included.
        /// </summary>
        private Animation[] m_animations;
        private Animator[] m_animators;
        private ParticleSystem[] m_particleSystems;
        private ParticleEmitter[] m_particleEmitter;

        void Awake()
        {
            AnimatorUnscal(animatorsUnscaled);
        }

        void Update()
        {
        }

        private void AnimationUncal(bool value)
        {
            if (value)
            {
            }
        }

        private void AnimatorUnscal(bool value)
        {
            if (value)
            {
                // Passing true also collects Animators on inactive children, so they switch mode
                // before they are first shown.
                if (m_animators == null)
                {
                    m_animators = GetComponentsInChildren<Animator>(true);
                }

                for (int i = 0; i < m_animators.Length; ++i)
                {
                    m_animators[i].updateMode = AnimatorUpdateMode.UnscaledTime;
                }
            }
            else
            {
                // The false branch also writes Normal, overriding any UnscaledTime mode set in the
                // inspector.
                if (m_animators == null)
                {
                    m_animators = GetComponentsInChildren<Animator>(true);
                }
                for (int i = 0; i < m_animators.Length; ++i)
                {
                    m_animators[i].updateMode = AnimatorUpdateMode.Normal;
                }
            }
        }


        private void ParticleSystem(bool value)
        {
            if (value)
            {
                if (m_particleSystems == null)
                {
                    m_particleSystems = GetComponentsInChildren<ParticleSystem>(true);
                }

                for (int i = 0; i < m_particleSystems.Length; ++i)
                {
                    // Simulate with withChildren true and restart false advances each system and
                    // its sub-systems by one real frame, and Play then keeps it running.
                    m_particleSystems[i].Simulate(Time.unscaledDeltaTime, true, false);
                    m_particleSystems[i].Play();
                }
            }
        }

        private void ParticleEmitter(bool value)
        {
            if (value)
            {
                if (m_particleEmitter == null)
                {
                    m_particleEmitter = GetComponentsInChildren<ParticleEmitter>(true);
                }

                for (int i = 0; i < m_particleEmitter.Length; ++i)
                {
                    m_particleEmitter[i].Simulate(Time.unscaledDeltaTime);
                }
            }
        }
    }
}
