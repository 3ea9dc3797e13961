/*
 * Keeps reusable arrow bullets and monsters for the arrow activity in a lazily created singleton.
 * Get methods pass an object to a callback. The object comes straight from a queue, or from
 * RoleFactory, whose new model is parented to the hero layer, put on the bullet or monster layer
 * and given its component. Recycle methods return objects to the queues, and monsters are queued
 * per ID. Init must run first. Dispose disables the pool, disposes everything queued and drops the
 * singleton.
 */
using Assets.Scripts.lib.publicTools;
using jalvonia.game.common.manager;
using game.common.roleFactory;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.operateActivity.OAArrow
{
    public class ArrowPool
    {
        private static ArrowPool m_instance;
        /// <summary>
        /// While false, Get calls never invoke their callback, and recycled or late-loaded objects
        /// are destroyed instead of pooled.
        /// </summary>
        private bool m_isEnable = false;
        /// <summary>
        /// Bullet model data, read in Init and read again when needed if it is still null.
        /// </summary>
        private ModelObj m_bulletModelObj;
        private Queue<ArrowBullet> m_bulletPool = new Queue<ArrowBullet>();
        private Dictionary<int, Queue<ArrowMonster>> m_monsterPool = new Dictionary<int, Queue<ArrowMonster>>(); // key:ActivityArrowMonsterObj的ID value:对应ActivityArrowMonsterObj的ModelObj创建出来的物体

        public static ArrowPool Instance
        {
            get
            {
                return m_instance != null ? m_instance : m_instance = new ArrowPool();
            }
        }

        #region 初始化

        public void Init()
        {
            m_isEnable = true;
            m_bulletModelObj = StaticData.GetData<ModelObj>(110012);
        }

        #endregion

        #region 子弹对象池

        /// <summary>
        /// The callback runs immediately when the queue has a bullet. Otherwise it runs whenever
        /// the model load completes.
        /// </summary>
        public void GetBullet(Action<ArrowBullet> _callback)
        {
            if (!m_isEnable)
            {
                return;
            }

            if (m_bulletPool.Count > 0)
            {
                _callback(m_bulletPool.Dequeue());
            }
            else
            {
                if(m_bulletModelObj == null)
                {
                    m_bulletModelObj = StaticData.GetData<ModelObj>(110012);
                }
                RoleFactory.Instance.GetRole(m_bulletModelObj, AnimatorCtrlType.arrow, (go) =>
                {
                    // A load that finishes after Dispose is destroyed instead of handed out.
                    if (!m_isEnable)
                    {
                        GameObject.Destroy(go);
                        return;
                    }
                    go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                    PublicTools.SetLayer(go, OAArrowConst.layerArrowBullet);
                    ArrowBullet bullet = go.AddComponent<ArrowBullet>();
                    _callback(bullet);
                }, false);
            }
        }

        public void RecycleBullet(ArrowBullet bullet)
        {
            if (!m_isEnable)
            {
                GameObject.Destroy(bullet.gameObject);
                return;
            }
            m_bulletPool.Enqueue(bullet);
        }

        #endregion

        #region 怪物对象池

        /// <summary>
        /// Queued monsters are looked up by the ModelObj's ID.
        /// </summary>
        public void GetMonster(ModelObj _modelObj, Action<ArrowMonster> _callback)
        {
            if (!m_isEnable)
            {
                return;
            }

            if(m_monsterPool.ContainsKey(_modelObj.ID) && m_monsterPool[_modelObj.ID].Count > 0)
            {
                _callback(m_monsterPool[_modelObj.ID].Dequeue());
            }
            else
            {
                RoleFactory.Instance.GetRole(_modelObj, AnimatorCtrlType.arrow, (go) =>
                {
                    if(!m_isEnable)
                    {
                        GameObject.Destroy(go);
                        return;
                    }
                    go.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                    PublicTools.SetLayer(go, OAArrowConst.layerArrowMonster);
                    ArrowMonster monster = go.AddComponent<ArrowMonster>();
                    _callback(monster);
                }, false);
            }
        }

        /// <summary>
        /// Creates the queue for an ID the first time a monster is recycled under it.
        /// </summary>
        public void RecycleMonster(int _arrowMonsterId, ArrowMonster _monster)
        {
            if(!m_isEnable)
            {
                GameObject.Destroy(_monster.gameObject);
                return;
            }

            if (!m_monsterPool.ContainsKey(_arrowMonsterId))
            {
                m_monsterPool.Add(_arrowMonsterId, new Queue<ArrowMonster>());
            }
            m_monsterPool[_arrowMonsterId].Enqueue(_monster);
        }

        #endregion

        #region 物体回收

        public void Dispose()
        {
            // Disabled first, so that callbacks still loading destroy their objects instead of
            // filling the emptied queues.
            m_isEnable = false;
            while(m_bulletPool.Count > 0)
            {
                m_bulletPool.Dequeue().Dispose();
            }

            foreach(var item in m_monsterPool)
            {
                while (item.Value.Count > 0)
                {
                    item.Value.Dequeue().Dispose();
                }
            }
            m_monsterPool.Clear();

            // After this, Instance builds a fresh pool that needs Init again.
            m_instance = null;
        }

        #endregion
    }
}
