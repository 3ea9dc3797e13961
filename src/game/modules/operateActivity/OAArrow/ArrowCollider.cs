/*
 * Relays an arrow hit from a monster's child collider to a callback set by Init.
 * ArrowMonster.Awake wires each such child to its hit handler, and hits that arrive before Init
 * are ignored.
 */
using Assets.Scripts.lib.eventBus;
using System;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    /// <summary>
    /// 挂载在所属目标的碰撞LayerMask下，用于接受子弹命中的层管理脚本
    /// </summary>
    public class ArrowCollider : MonoBehaviour
    {
        private Action<GameObject, ArrowBullet, Vector3> m_trigger;
       
        public void Init(Action<GameObject, ArrowBullet, Vector3> _trigger)
        {
            this.m_trigger = _trigger;
        }

        public void BulletHitMonster(ArrowBullet _bullet, Vector3 _hitPoint)
        {
            if (m_trigger != null)
            {
                m_trigger.Invoke(gameObject, _bullet, _hitPoint);
            }
        }
    }
}
