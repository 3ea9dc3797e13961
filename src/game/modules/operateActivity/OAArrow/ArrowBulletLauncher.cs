/*
 * Fires volleys of three parallel arrows and tracks the ones in flight. LaunchBullet sets a
 * cooldown flag that clears after the level's configured shot interval. After a short delay it
 * takes three arrows from ArrowPool and launches them side by side. Each ArrowBullet calls
 * RemoveBullet when it ends, and Dispose tears down every arrow still in flight. Both delays and
 * all pool callbacks check m_isEnable, so nothing is launched after Dispose.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superTween;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 箭矢子弹发射器
    /// </summary>
    public class ArrowBulletLauncher
    {
        public GameObject host
        {
            get
            {
                return m_host;
            }
        }
        /// <summary>
        /// True from a launch until the configured shot interval has passed, so callers can read it
        /// to gate the next shot.
        /// </summary>
        public bool isCDing { get; private set; }

        /// <summary>
        /// Cleared only by Dispose. Every callback checks it, so a launcher disposed mid-delay
        /// neither clears the cooldown nor launches arrows.
        /// </summary>
        private bool m_isEnable;

        // For Debug
        private ModelObj m_bulletModelObj;

        private GameObject m_host;

        /// <summary>
        /// Arrows are added when taken from the pool and removed in RemoveBullet, so Dispose
        /// reaches every arrow still alive.
        /// </summary>
        private List<ArrowBullet> m_bullets = new List<ArrowBullet>();

        public ArrowBulletLauncher(GameObject _host)
        {
            this.m_host = _host;

            m_isEnable = true;
            isCDing = false;
        }

        /// <summary>
        /// 发射子弹
        /// </summary>                
        /// <param name="_fireIndex">发射器射出第几支箭矢</param>
        /// <param name="_position"></param>
        /// <param name="_direction"></param>
        public void LaunchBullet(Int32 _fireIndex, Vector3 _position, Vector3 _direction, Int32 _effectId, Single _timeSpeed = 1f)
        {
            if (!m_isEnable)
            {
                return;
            }

            isCDing = true;

            // shot_timeinterval is in milliseconds and is shortened by time speed: 500 ms at speed
            // 2 gives a 0.25 s cooldown.
            SuperTween.Instance.DelayCall(OAArrowManager.Instance.LevelConfig.shot_timeinterval / 1000f / _timeSpeed, () =>
            {
                if (!m_isEnable)
                {
                    return;
                }

                isCDing = false;
            });

            // Arrows appear 0.25 scaled seconds after the call, not immediately.
            SuperTween.Instance.DelayCall(0.25f / _timeSpeed, () =>
            {
                if (!m_isEnable)
                {
                    return;
                }
                //归一化
                _direction = _direction.normalized;

                // All three arrows share the fire index and spawn one unit ahead of _position.
                // They are offset by 0, +0.1 and -0.1 along each arrow's right vector.
                ArrowPool.Instance.GetBullet((ArrowBullet bullet) =>
                {
                    // If the pool answers after Dispose, the arrow goes straight back to the pool.
                    if (!m_isEnable)
                    {
                        ArrowPool.Instance.RecycleBullet(bullet);
                        return;
                    }
                    m_bullets.Add(bullet);
                    bullet.Launch(this, _fireIndex, _position + 1f * _direction, _direction, 0f, _effectId, _timeSpeed);
                });

                ArrowPool.Instance.GetBullet((ArrowBullet bullet) =>
                {
                    if (!m_isEnable)
                    {
                        ArrowPool.Instance.RecycleBullet(bullet);
                        return;
                    }
                    m_bullets.Add(bullet);
                    bullet.Launch(this, _fireIndex, _position + 1f * _direction, _direction, 0.1f, _effectId, _timeSpeed);
                });

                ArrowPool.Instance.GetBullet((ArrowBullet bullet) =>
                {
                    if (!m_isEnable)
                    {
                        ArrowPool.Instance.RecycleBullet(bullet);
                        return;
                    }
                    m_bullets.Add(bullet);
                    bullet.Launch(this, _fireIndex, _position + 1f * _direction, _direction, -0.1f, _effectId, _timeSpeed);
                });
            });
        }

        /// <summary>
        /// 子弹回收到池子
        /// </summary>
        /// <param name="_bullet"></param>
        public void RemoveBullet(ArrowBullet _bullet)
        {
            // After Dispose this does nothing; arrows are then destroyed by their own Dispose
            // rather than pooled.
            if (!m_isEnable)
            {
                return;
            }

            m_bullets.Remove(_bullet);

            ArrowPool.Instance.RecycleBullet(_bullet);
        }

        public void Dispose()
        {
            if (!m_isEnable)
            {
                return;
            }

            m_isEnable = false;

            isCDing = false;

            for (int i = 0; i < m_bullets.Count; i++)
            {
                m_bullets[i].Dispose();
            }
            m_bullets.Clear();
        }
    }
}
