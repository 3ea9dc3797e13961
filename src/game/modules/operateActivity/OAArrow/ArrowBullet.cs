/*
 * Moves one pooled arrow in a straight line and detects what it strikes. Launch places and
 * activates it. Update advances it by scaled time and raycasts the span covered since the previous
 * frame against the wall and monster layers. A wall hit pins the arrow in place, and a monster hit
 * is handed to that monster's ArrowCollider. End returns the arrow to its launcher's pool after
 * two scaled seconds or when a monster consumes it, hiding its cached effects for reuse. Dispose
 * destroys the arrow and its effects outright.
 */
using game.common.effect;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 箭矢子弹
    /// </summary>
    public class ArrowBullet : MonoBehaviour
    {
        /// <summary>
        /// True between Launch and End or Dispose. Update, the effect load callback and
        /// ArrowMonster.BeBulletHit all stop acting on the arrow once it is false.
        /// </summary>
        public bool m_isEnable { get; private set; }
        /// <summary>
        /// Index of the volley this arrow belongs to. The three arrows of one launch share it, and
        /// it travels in the kill event so ArrowFireResult can group their kills.
        /// </summary>
        public int fireIndex { get; private set; }
        public int m_damage = 100;

        private bool m_isHitWall = false;
        /// <summary>
        /// Scaled lifetime in seconds. It keeps running after a wall hit, so a stuck arrow stays
        /// visible until the value passes 2 and the arrow is recycled.
        /// </summary>
        private float m_timer = 0f;
        private float m_timeSpeed = 1f;
        private ArrowBulletLauncher m_launcher;
        private Vector3 m_direction;
        private Vector3 m_previousFramePosition;
        /// <summary>
        /// Effects keyed by effect id. They are kept across pool reuse, so a later launch with the
        /// same id only reactivates the object already loaded.
        /// </summary>
        private Dictionary<int, EffectUnit> m_effects = new Dictionary<int, EffectUnit>();

        private Animator m_animator;

        private void Awake()
        {
            m_animator = GetComponent<Animator>();

            m_isEnable = false;
            m_isHitWall = false;
        }

        private void Update()
        {
            if (!m_isEnable)
            {
                return;
            }

            //计时器，超过时间直接回收
            if (m_timer > 2f)
            {
                // Lifetime is measured in scaled time: with a time speed of 2 the arrow is
                // recycled after about one real second.
                End();
                return;
            }

            Single dt = Time.deltaTime * m_timeSpeed;
            m_timer += dt;

            // Once pinned to a wall the arrow neither moves nor raycasts, but the timer above
            // still advances.
            if (m_isHitWall)
            {
                return;
            }

            //直线移动
            transform.position += m_direction * 50f * dt;

            //射线检测箭矢射中目标
            RaycastHit hit;
            // The ray covers exactly the segment travelled this frame, from the previous position
            // to the new one, so a fast arrow cannot pass a thin collider between frames. At 50
            // units per second and 60 frames per second that segment is about 0.83 units. Trigger
            // colliders are ignored.
            if (Physics.Raycast(m_previousFramePosition, m_direction, out hit, Vector3.Distance(m_previousFramePosition, transform.position), OAArrowConst.layerMaskArrowWall | OAArrowConst.layerMaskArrowMonster, QueryTriggerInteraction.Ignore))
            {
                if (hit.collider.gameObject.layer == OAArrowConst.layerArrowWall)
                {
                    //bullet hit wall
                    HitWall(hit.point);
                }
                else if (hit.collider.gameObject.layer == OAArrowConst.layerArrowMonster)
                {
                    //bullet hit monster
                    hit.collider.GetComponent<ArrowCollider>().BulletHitMonster(this, hit.point);
                }
            }

            // Must come after the raycast so that the next frame's ray starts where this one
            // ended.
            m_previousFramePosition = transform.position;
        }

        /// <summary>
        /// 箭矢射中墙壁 - 挂载的特效会播放直到消失，这里收缩箭矢易观察的距离
        /// </summary>
        /// <param name="_hitPoint">命中点（世界坐标）</param>
        private void HitWall(Vector3 _hitPoint)
        {
            // Setting this first stops further movement and raycasts, leaving the arrow at the
            // impact point until its timer expires.
            m_isHitWall = true;

            //路径修正
            transform.position = _hitPoint;

            //停止箭矢动画
            m_animator.Stop();
        }

        /// <summary>
        /// 发射箭矢子弹
        /// </summary>
        /// <param name="_launcher">子弹发射器</param>
        /// <param name="_fireIndex">发射器射出第几支箭矢</param>
        /// <param name="_position">位置</param>
        /// <param name="_direction">朝向</param>
        public void Launch(ArrowBulletLauncher _launcher, Int32 _fireIndex, Vector3 _position, Vector3 _direction, Single _offset, Int32 _effectId, Single _timeSpeed = 1f)
        {
            gameObject.SetActive(true);

            m_isEnable = true;
            m_isHitWall = false;
            m_launcher = _launcher;
            fireIndex = _fireIndex;
            m_direction = _direction;
            // Forward is set before position because the lateral offset is measured along
            // transform.right, which follows from the new facing.
            transform.forward = m_direction;
            transform.position = _position + _offset * transform.right;
            // Resetting the previous position keeps the first raycast from spanning back to where
            // the arrow was at the end of its last pooled use.
            m_previousFramePosition = transform.position;

            PlayEffect(_effectId);
            m_timeSpeed = _timeSpeed;
        }

        private void PlayEffect(Int32 _effectId)
        {
            // A cached effect from an earlier launch is simply switched back on.
            if (m_effects.ContainsKey(_effectId))
            {
                m_effects[_effectId].EffectObj.SetActive(true);
                return;
            }

            // The effect loads asynchronously. If the arrow was already recycled when it arrives,
            // it is deleted and not kept in the cache. A duplicate load for the same id
            // is deleted.
            EffectManager.Instance.PlayEffect(_effectId, gameObject, null, null, (EffectUnit e) =>
            {
                if (!m_isEnable)
                {
                    EffectManager.Instance.DeleteEffect(e);
                    return;
                }

                if (!m_effects.ContainsKey(_effectId))
                {
                    m_effects.Add(_effectId, e);
                }
                else
                {
                    EffectManager.Instance.DeleteEffect(e);
                }
            });
        }

        /// <summary>
        /// 归还到子弹池
        /// </summary>
        public void End()
        {
            // A second call does nothing, so a monster hit and the lifetime check can both reach
            // End without recycling the arrow twice.
            if (!m_isEnable)
            {
                return;
            }

            m_timer = 0f;
            m_isEnable = false;
            gameObject.SetActive(false);

            m_direction = Vector3.forward;

            // The launcher drops the arrow from its list and hands it to the pool.
            m_launcher.RemoveBullet(this);
            m_launcher = null;

            // Effects are only hidden, not deleted, so they stay in m_effects for the next Launch.
            var itor = m_effects.GetEnumerator();
            while (itor.MoveNext())
            {
                itor.Current.Value.EffectObj.SetActive(false);
            }
        }

        public void Dispose()
        {
            if (!m_isEnable)
            {
                return;
            }

            m_isEnable = false;
            m_isHitWall = false;

            // Unlike End, the arrow is destroyed rather than pooled, and every cached effect is
            // deleted through the effect manager.
            Destroy(gameObject);

            var itor = m_effects.GetEnumerator();
            while (itor.MoveNext())
            {
                EffectManager.Instance.DeleteEffect(itor.Current.Value);
            }
            m_effects.Clear();
        }
    }
}
