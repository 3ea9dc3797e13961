/*
 * Pools AvgRole instances by model id. Init creates an inactive AvgRolePool holder. ApplyGetRole
 * hands out a queued role of that model or builds a new one through RoleFactory. Recycle stops the
 * role, restores the Default layer, passes it with the holder to DisplayUtil.addChild and queues
 * it. Every handed-out role is tracked in m_AlreadyUseRoleList so that Dispose can release it
 * along with the queued ones. While the pool is inactive, calls only log a warning, so Init must
 * come first.
 */
using game.common.roleFactory;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.utils;
using SRF;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace game.modules.avg
{
    public class AvgPoolController
    {
        /// <summary>
        /// 标识当前对象池是否激活
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// 各具体可用角色
        /// </summary>
        private Dictionary<int, Queue<AvgRole>> m_CanUseRoleDic = new Dictionary<int, Queue<AvgRole>>();
        /// <summary>
        /// Holder object that Init creates inactive and Dispose destroys; new and recycled roles
        /// are passed with it to DisplayUtil.addChild.
        /// </summary>
        private GameObject m_AvgRolePool;

        /// <summary>
        /// 已使用Avg角色
        /// </summary>
        private List<AvgRole> m_AlreadyUseRoleList = new List<AvgRole>();

       

        public AvgPoolController()
        {
           
        }

        public void Init()
        {
            if (this.IsActive)
            {
                SuperDebug.LogWarning("池已经处于激活状态");
                return;
            }
            if (m_AvgRolePool == null)
            {
                m_AvgRolePool = new GameObject("AvgRolePool");
            }
            if (m_AvgRolePool.activeSelf)
            {
                m_AvgRolePool.SetActive(false);
            }
            this.IsActive = true;
        }

        /// <summary>
        /// 申请一个对应的角色
        /// </summary>
        /// <param name="modelId"></param>
        /// <param name="GetRoleModelCallBack"></param>
        /// <param name="isSceneStory"></param>
        public void ApplyGetRole(int  modelId, Action<AvgRole> GetRoleModelCallBack,bool isSceneStory = true)
        {
            if (!this.IsActive)
            {
                SuperDebug.LogWarning("池处于未激活状态");
                return;
            }
            // A queued role is handed over before this method returns. A new one arrives later
            // through the RoleFactory callback, so callers must not assume the callback has run on
            // return.
            if (m_CanUseRoleDic.ContainsKey(modelId) && m_CanUseRoleDic[modelId].Count > 0)
            {
                AvgRole avgRole = null;
                avgRole = m_CanUseRoleDic[modelId].Dequeue();
                // IsSceneStory is set on every hand-out because a pooled role may have served
                // another story type.
                avgRole.IsSceneStory = isSceneStory;
                this.m_AlreadyUseRoleList.Add(avgRole);
                if (GetRoleModelCallBack != null)
                {
                    GetRoleModelCallBack(avgRole);
                }
            }
            else
            {
                ModelObj modelobj = StaticData.GetData<ModelObj>(modelId);
                RoleFactory.Instance.GetRole<AvgRole>(modelobj, AnimationClipType.avgRole, (go) =>
                {
                    AvgRole role = go.GetComponent<AvgRole>();
                    role.IsSceneStory = isSceneStory;
                    if (string.IsNullOrEmpty(role.modelObj.avg_model_defualt_act))
                    {
                        role.PlayAnim("idle");
                    }
                    else
                    {
                        role.PlayAnim(role.modelObj.avg_model_defualt_act);
                    }
                    DisplayUtil.addChild(m_AvgRolePool, go);
                    this.m_AlreadyUseRoleList.Add(role);
                    if (GetRoleModelCallBack != null)
                    {
                        GetRoleModelCallBack(role);
                    }
                },false);
            }
        }

        /// <summary>
        /// 回收一个角色
        /// </summary>
        /// <param name="avgRole"></param>
        public void Recycle(AvgRole avgRole)
        {
            if (!this.IsActive)
            {
                SuperDebug.LogWarning("池处于未激活状态");
                return;
            }
            // Animation is reset and stopped before pooling. A reused role is handed out without
            // replaying the default action, unlike a newly built one.
            avgRole.ResetAnimationAndStop();
            if (avgRole.gameObject.layer != LayerMask.NameToLayer("Default"))
            {
                avgRole.gameObject.SetLayerRecursive(LayerMask.NameToLayer("Default"));
            }
            DisplayUtil.addChild(m_AvgRolePool, avgRole.gameObject);
            // Once out of the in-use list, the role is released by Dispose through its queue
            // instead.
            this.m_AlreadyUseRoleList.Remove(avgRole);
            if (m_CanUseRoleDic.ContainsKey(avgRole.modelObj.ID))
            {
                m_CanUseRoleDic[avgRole.modelObj.ID].Enqueue(avgRole);
            }
            else
            {
                Queue<AvgRole> roleQueue = new Queue<AvgRole>();
                roleQueue.Enqueue(avgRole);
                m_CanUseRoleDic.Add(avgRole.modelObj.ID, roleQueue);
            }
        }

        public void Dispose()
        {
            if (!this.IsActive)
            {
                SuperDebug.LogWarning("池已经处于失活状态");
                return;
            }
            // Roles in use are disposed first, then every queued role. The holder is destroyed
            // last and IsActive is cleared so that Init can rebuild the pool.
            int index = 0;
            for (index = 0; index < this.m_AlreadyUseRoleList.Count; index++)
            {
                this.m_AlreadyUseRoleList[index].Dispose();
            }
            foreach (var item in m_CanUseRoleDic)
            {
                while (item.Value.Count > 0)
                {
                    item.Value.Dequeue().Dispose();
                }
            }
            this.m_AlreadyUseRoleList.Clear();
            this.m_CanUseRoleDic.Clear();
            GameObject.Destroy(m_AvgRolePool);
            m_AvgRolePool = null;
            this.IsActive = false;
        }

    }
}
