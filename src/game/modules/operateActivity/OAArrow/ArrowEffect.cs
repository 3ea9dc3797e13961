/*
 * Plays the child particle systems of an effect at an adjustable speed by stepping them manually.
 * Awake gathers the systems and stops them, and Play rewinds them to time zero. From then on,
 * Update advances each one by frame time multiplied by TimeSpeed, so a TimeSpeed of 2 plays the
 * effect twice as fast.
 */
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    public class ArrowEffect : MonoBehaviour
    {
        public float TimeSpeed { get; set; }
        public bool m_isStartPlay;
        ParticleSystem[] particleSystems;
        void Awake()
        {
            particleSystems = GetComponentsInChildren<ParticleSystem>();
            Stop();
        }

        public void Play(float timeSpeed)
        {
            UpdateParticleSystem(0f, true, true);
            m_isStartPlay = true;
            TimeSpeed = timeSpeed;
        }

        public void Stop()
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                particleSystems[i].Stop();
            }
        }

        private void Update()
        {
            if (m_isStartPlay)
                UpdateParticleSystem(Time.deltaTime * TimeSpeed, true, false);
        }

        public void UpdateParticleSystem(float t, bool withChildren, bool restart)
        {
            for (int i = 0; i < particleSystems.Length; i++)
            {
                particleSystems[i].Simulate(t, withChildren, restart);
            }
        }
    }
}
