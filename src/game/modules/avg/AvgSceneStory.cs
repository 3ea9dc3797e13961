/*
 * Plays a 3D scene beat: it sets the main camera, reuses, swaps or removes pooled role models per
 * slot, applies effects, moves the roles and can animate the camera. Two counters gate progress.
 * Once every slot in avg_scene_model_id reports ready, effects run, all held roles are shown and
 * start moving, and the camera step begins. Once every slot reports move end, the voice and the
 * act animations play. EndPlay completes only when both the camera flag and the all-moved flag are
 * set, so whichever path finishes last ends the story; roles and effects stay in dictionaries
 * across Play calls until Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using game.common.effect;
using UnityEngine;
using Assets.Scripts.game.common.ui;

namespace game.modules.avg
{
    public class AvgSceneStory : AvgStoryBase
    {
        /// <summary>
        /// Keyed by slot index in avg_scene_model_id, not by model id.
        /// </summary>
        protected Dictionary<int, AvgRole> m_SceneRoleDic = new Dictionary<int, AvgRole>(); //场景中所有模型

        /// <summary>
        /// Starts true so a beat without camera motion never blocks EndPlay; CameraAnim clears it
        /// while the coroutine runs.
        /// </summary>
        private bool m_CameraMotionEnd = true; //摄像机动画是否播放完毕
        /// <summary>
        /// Reset in Refresh; when it equals the slot count, AllRoleReady runs.
        /// </summary>
        private int m_RoleReadyCount = 0; //模型准备的数量
        /// <summary>
        /// Counts empty slots from Refresh as well as role move callbacks.
        /// </summary>
        private int m_RoleMoveEndCount = 0; //模型移动结束的数量
        /// <summary>
        /// Second EndPlay gate, set by AllRoleMoveEnd, or directly by Refresh when there are no
        /// slots.
        /// </summary>
        private bool m_AllRoleMoveEnd=false;
        
        /// <summary>
        /// Outer key is the role slot, inner key the effect id; EndAvgRoleEffect nulls an entry
        /// instead of removing it.
        /// </summary>
        private Dictionary<int, Dictionary<int, EffectUnit>> m_RoleEffectDic = new Dictionary<int, Dictionary<int, EffectUnit>>();//记录角色身上的特效

        /// <summary>
        /// Key is effect id; one id can hold several live instances, all deleted together by
        /// EndAvgSceneEffect.
        /// </summary>
        private Dictionary<int, List<EffectUnit>> m_SceneEffectDic = new Dictionary<int, List<EffectUnit>>();//记录场景特效


        /// <summary>
        /// PlayAvgRoleEffect looks roles up here by slot index.
        /// </summary>
        public Dictionary<int, AvgRole> SceneRoleDic
        {
            get { return m_SceneRoleDic; }
        }

        public AvgSceneStory(AvgStoryType storyType, AvgStoryController storyController, AvgView avgview,AvgPoolController poolController) : base(storyType, storyController, avgview,poolController)
        {

        }

        public override void Play(AvgObj avgObj, Action onCurrentStoryComplete)
        {
            base.Play(avgObj, onCurrentStoryComplete);
            storyController.CanInput = false;
            // Flags are reset before Refresh, which can reach EndPlay synchronously when no slot
            // has to wait for the pool.
            m_CameraMotionEnd = true;
            m_AllRoleMoveEnd = false;
            InitUI();
            Refresh();
        }

        /// <summary>
        /// Hides all UI, shows the scene story UI, and shows the aside panel only when a
        /// conversation key is configured.
        /// </summary>
        private void InitUI()
        {
            avgView.HideAllUI();
            avgView.SetStoryUIState(AvgStoryType.AvgSceneStory, true);

            if (string.IsNullOrEmpty(avgObj.avg_ui_conversation))
            {
                avgView.AvgSceneContentObj.ShowOrHide(false);
                
            }
            else
            {
                avgView.AvgSceneContentObj.SetContent(this.avgObj);
                avgView.AvgSceneContentObj.ShowOrHide(true);
            }
            
            avgView.SetSkipState(false);
        }

        /// <summary>
        /// Goes through storyController.SceneStory rather than this instance, so that story's
        /// dictionaries record the effects; nothing happens when none is registered. Scene effects
        /// come before role effects, and within each kind the play list is applied before the end
        /// list.
        /// </summary>
        private void InitEffect()
        {

            if (storyController.SceneStory == null)
                return;
            if (avgObj.avg_scene_effect.Length > 0)
            {
                storyController.SceneStory.PlayAvgSceneEffect(this.avgObj);//播放场景特效
            }

            if (avgObj.avg_scene_effect_end.Length > 0)
            {
                storyController.SceneStory.EndAvgSceneEffect(this.avgObj);//结束场景特效
            }

            // Role effects attach to roles in SceneRoleDic by slot; AllRoleReady calls this once
            // every slot is registered.
            if (avgObj.avg_scene_model_effects.Count > 0)
            {
                storyController.SceneStory.PlayAvgRoleEffect(this.avgObj);//播放角色特效
            }

            if (avgObj.avg_scene_model_effect_end.Length > 0)
            {
                storyController.SceneStory.EndAvgRoleEffect(this.avgObj);//结束角色特效
            }
        }

        /// <summary>刷新场景</summary>
        private void Refresh()
        {
            //镜头入场，如果配置了就赋予配置的参数，没配置的情况下重置摄像机的位置
            if (avgObj.avg_scene_camera.Length >= 6)
            {
                // Config values are thousandths: [1500, 2000, -10000, 15000, 0, 0] gives position
                // (1.5, 2, -10) and angles (15, 0, 0).
                Camera.main.transform.position = new Vector3(avgObj.avg_scene_camera[0] / 1000.0f,
                    avgObj.avg_scene_camera[1] / 1000.0f, avgObj.avg_scene_camera[2] / 1000.0f);
                Camera.main.transform.localEulerAngles = new Vector3(avgObj.avg_scene_camera[3] / 1000.0f,
                    avgObj.avg_scene_camera[4] / 1000.0f, avgObj.avg_scene_camera[5] / 1000.0f);
            }
            else
            {
                // Fewer than six values, including an empty array, resets the camera to the origin
                // with no rotation.
                Camera.main.transform.position = Vector3.zero;
                Camera.main.transform.localEulerAngles = Vector3.zero;
            }

            m_RoleReadyCount = 0;
            m_RoleMoveEndCount = 0;

            // With 3 slots maxIndex is 2, so a role left in slot 4 by an earlier story is
            // recycled; with no slots maxIndex is -1 and every role goes.
            RemoveExcessRole(avgObj.avg_scene_model_id.Length - 1);

            // Captured so a late pool callback can tell whether the story has moved on.
            int avgId = this.avgObj.ID;
            for (int i = 0; i < avgObj.avg_scene_model_id.Length; i++)
            {
                // Copied because the for variable is shared by all closures; each callback needs
                // its own slot.
                var index = i;
                // Id 0 marks an empty slot: it counts as both ready and moved so the counters
                // still reach the slot count, and any role there is recycled.
                if (avgObj.avg_scene_model_id[index] == 0)
                {
                    RoleReady();
                    RoleMoveEnd();
                    RomoveSceneRole(index);
                }
                else if (avgObj.avg_scene_model_id[index] ==
                         (m_SceneRoleDic.ContainsKey(index) ? m_SceneRoleDic[index].modelObj.ID : -1))
                {
                    // Same model already in this slot (an unoccupied slot compares against -1):
                    // the role is re-initialised with this beat's data instead of being reloaded.
                    var avgSceneRoleData = GetAvgSceneRoleData(index);
                    m_SceneRoleDic[index].Init(avgSceneRoleData);
                    RoleReady();
                }
                else
                {
                    // Different model: the old one is recycled and the new one requested;
                    // RoleReady counts only when the callback runs, which may be later.
                    RomoveSceneRole(index);
                    avgPoolController.ApplyGetRole(avgObj.avg_scene_model_id[index], (avgRole) =>
                    {
                        // Kept hidden until AllRoleReady activates every role together.
                        avgRole.gameObject.SetActive(false);
                        // Story ended or moved to another id before the load finished: the role
                        // goes straight back to the pool and is not counted, so the stale beat
                        // never reaches AllRoleReady.
                        if (avgObj == null || avgId != avgObj.ID)
                        {
                            avgPoolController.Recycle(avgRole);
                            return;
                        }

                        // Detached to the scene root.
                        avgRole.transform.SetParent(null);
                        AddRoleController(index, avgRole);

                        var avgSceneRoleData = GetAvgSceneRoleData(index);
                        avgRole.Init(avgSceneRoleData);
                        RoleReady();
                    }, true);
                }
            }
            
            // With no slots, RoleReady never runs, so effects, the move flag and the camera step
            // are triggered here directly.
            if (avgObj.avg_scene_model_id.Length == 0)
            {
                InitEffect();
                m_AllRoleMoveEnd = true;
                CameraAnim();//如果场景中没有人，直接执行镜头变换
            }
            
        }
        /// <summary>
        /// 当角色准备时调用
        /// </summary>
        private void RoleReady()
        {
            m_RoleReadyCount++;
            if (avgObj.avg_scene_model_id.Length == m_RoleReadyCount)
            {
                AllRoleReady();
            }
        }

        private void AllRoleReady()
        {
            // Effects run before activation, then every held role is shown and sent moving, then
            // the camera step begins.
            InitEffect();
            var e = m_SceneRoleDic.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.gameObject.SetActive(true);
                e.Current.Value.StartMove();
            }

            CameraAnim();
        }

        private void CameraAnim()
        {
            // Time is in milliseconds; 0 or less skips the motion and marks it finished at once.
            if (avgObj.avg_scene_camera_time > 0)
            {
                m_CameraMotionEnd = false;
                StartCoroutineManager.Start(CameraMotion());
            }
            else
            {
                m_CameraMotionEnd = true;
                EndPlay();
            }
        }
        /// <summary>
        /// Moves position and Euler angles linearly from avg_scene_camera to avg_scene_camera2, one
        /// step per frame, then snaps to the end pose. For 2000 ms, after 0.5 s time is 1.5 and the
        /// factor is (2 - 1.5) / 2 = 0.25. Angles are blended component by component.
        /// </summary>
        private IEnumerator CameraMotion()
        {
            //当前位置，角度
            Vector3 startPos = new Vector3(avgObj.avg_scene_camera[0] / 1000.0f,
                avgObj.avg_scene_camera[1] / 1000.0f, avgObj.avg_scene_camera[2] / 1000.0f);
            Vector3 endPos = new Vector3(avgObj.avg_scene_camera2[0] / 1000.0f,
                avgObj.avg_scene_camera2[1] / 1000.0f, avgObj.avg_scene_camera2[2] / 1000.0f); //目标位置，角度
            Vector3 startLocalEuler = new Vector3(avgObj.avg_scene_camera[3] / 1000.0f,
                avgObj.avg_scene_camera[4] / 1000.0f, avgObj.avg_scene_camera[5] / 1000.0f);
            Vector3 endLocalEuler = new Vector3(avgObj.avg_scene_camera2[3] / 1000.0f,
                avgObj.avg_scene_camera2[4] / 1000.0f, avgObj.avg_scene_camera2[5] / 1000.0f);
            Vector3 deltaPos = endPos - startPos;
            Vector3 deltaEuler = endLocalEuler - startLocalEuler;
            float time = avgObj.avg_scene_camera_time / 1000.0f;
            float totalMoveTime = time;
            while (time > 0)
            {
                time -= Time.deltaTime;
                // The overshooting frame breaks out so the exact end pose is set below, never a
                // factor above 1.
                if (time < 0)
                    break;
                var deltaTimeScale = (totalMoveTime - time) / totalMoveTime;
                Camera.main.transform.position = startPos + deltaTimeScale * deltaPos;
                Camera.main.transform.localEulerAngles = startLocalEuler + deltaTimeScale * deltaEuler;
                yield return null;
            }

            Camera.main.transform.position = endPos;
            Camera.main.transform.localEulerAngles = endLocalEuler;

            // The flag is set before EndPlay, which completes only if the roles have also finished
            // moving.
            m_CameraMotionEnd = true;
            EndPlay();
        }

        //添加角色控制
        private void AddRoleController(int index, AvgRole controller)
        {
            // A slot holds one role; an existing occupant is recycled first, so Add never meets a
            // duplicate key.
            if (m_SceneRoleDic.ContainsKey(index))
            {
                RomoveSceneRole(index);
            }

            m_SceneRoleDic.Add(index, controller);
        }

        //移除角色控制
        private void RomoveSceneRole(int index)
        {
            if (m_SceneRoleDic.ContainsKey(index))
            {
                // A missing slot is a no-op.
                avgPoolController.Recycle(m_SceneRoleDic[index]);
                m_SceneRoleDic.Remove(index);
            }
        }

        //移除索引大于维度的模型
        private void RemoveExcessRole(int maxIndex)
        {
            // Keys are collected first because removing entries while enumerating the dictionary
            // would throw.
            List<int> excessIndexs = new List<int>();
            foreach (var item in m_SceneRoleDic)
            {
                if (item.Key > maxIndex)
                {
                    excessIndexs.Add(item.Key);
                }
            }

            for (int i = 0; i < excessIndexs.Count; i++)
            {
                RomoveSceneRole(excessIndexs[i]);
            }
        }

        /// <summary>
        /// Builds one slot's move and act data. The length checks log an error naming the avg id
        /// and the needed length. Start and end poses are taken only when sceneModelStart or
        /// sceneModelEnd holds the slot; otherwise the stay flags keep their defaults.
        /// </summary>
        private AvgSceneRoleData GetAvgSceneRoleData(int index)
        {
            if (avgObj.avg_scene_model_position_start.Length < index + 1)
                SuperDebug.LogErrorFormat("avgId为{0}的 avg_scene_model_position_start 字段长度不足{1}", avgObj.ID, index + 1);
            if (avgObj.avg_scene_model_act.Length < index + 1)
                SuperDebug.LogErrorFormat("avgId为{0}的 avg_scene_model_act 字段长度不足{1}", avgObj.ID, index + 1);
            if (avgObj.avg_scene_model_position_end.Length < index + 1)
                SuperDebug.LogErrorFormat("avgId为{0}的 avg_scene_model_position_end 字段长度不足{1}", avgObj.ID, index + 1);
            AvgSceneRoleData avgSceneRoleData = new AvgSceneRoleData();
            // The role reports through RoleMoveEnd when its move completes.
            avgSceneRoleData.moveEndCallback = RoleMoveEnd;
            avgSceneRoleData.moveEndPlayAnimName = avgObj.avg_scene_model_act[index];
            avgSceneRoleData.speed = avgView.AvgSceneMoveSpeed;
            if (avgObj.sceneModelStart.ContainsKey(index))
            {
                avgSceneRoleData.startIsStay = false;
                avgSceneRoleData.startPosition = avgObj.sceneModelStart[index].position;
                avgSceneRoleData.startEulerAngles = avgObj.sceneModelStart[index].eulerAngles;
            }

            if (avgObj.sceneModelEnd.ContainsKey(index))
            {
                avgSceneRoleData.targetIsStay = false;
                avgSceneRoleData.targetPosition = avgObj.sceneModelEnd[index].position;
                avgSceneRoleData.targetEulerAngles = avgObj.sceneModelEnd[index].eulerAngles;
            }

            // Milliseconds to seconds: 300 becomes 0.3 s; a missing entry gives 0.5 s.
            if (avgObj.avg_scene_model_act_fade_time.Length > index)
                avgSceneRoleData.ActFadeTime = avgObj.avg_scene_model_act_fade_time[index] / 1000f;
            else avgSceneRoleData.ActFadeTime = 0.5f;

            // Only the value 1 enables reset; a missing entry leaves the default.
            if (avgObj.avg_model_need_reset_act.Length > index)
                avgSceneRoleData.NeedResetMotion = avgObj.avg_model_need_reset_act[index] == 1;         

            return avgSceneRoleData;
        }

        private void RoleMoveEnd()
        {
            m_RoleMoveEndCount++;
            if (m_RoleMoveEndCount >= avgObj.avg_scene_model_id.Length)
            {
                AllRoleMoveEnd();
            }
        }

        private void AllRoleMoveEnd()
        {
            // The voice plays and every role plays its act; EndPlay is tried only when the camera
            // is not still moving, otherwise CameraMotion ends the story.
            m_AllRoleMoveEnd = true;
            SoundPlay.Instance.PlayAvgVoice(avgObj.avg_cv,AvgVoiceType.AvgVoice);
            var e = m_SceneRoleDic.GetEnumerator();
            while (e.MoveNext())
            {
                e.Current.Value.PlayAnimation();
            }
            
            if (avgObj.avg_scene_camera_time <= 0 || m_CameraMotionEnd)
            {
                EndPlay();
            }
            
        }

        /// <summary>
        /// Starts each configured effect on the role in its slot and records the spawned unit under
        /// slot and effect id when the callback delivers it. Playing an id again on a slot
        /// overwrites the earlier record.
        /// </summary>
        public void PlayAvgRoleEffect(AvgObj avgInfo)
        {
            var e = avgInfo.avg_scene_model_effects.GetEnumerator();
            while (e.MoveNext())
            {
                int roleIdx = e.Current.Key;
                
                // A role-effect map already kept for this slot is reused, so effects stored
                // there earlier stay tracked.
                if (!m_RoleEffectDic.ContainsKey(roleIdx) || m_RoleEffectDic[roleIdx] == null)
                    m_RoleEffectDic[roleIdx] = new Dictionary<int, EffectUnit>();

                for(int i = 0; i < e.Current.Value.Count; ++i)
                {
                    int effectId = e.Current.Value[i];
                    
                    // roleIdx and effectId are per-iteration locals, so each callback stores under
                    // its own keys.
                    EffectManager.Instance.PlayEffect(effectId, SceneRoleDic[roleIdx].gameObject, null, null, effect =>
                    {
                        m_RoleEffectDic[roleIdx][effectId] = effect;
                    });
                }
            }
        } 
        public void EndAvgRoleEffect(AvgObj avgInfo)
        {
            for (int i = 0; i < avgInfo.avg_scene_model_effect_end.Length; ++i)
            {
                // Entries are "slot%effectId" with a one-based slot: "2%501" ends effect 501 on
                // slot index 1.
                string[] posInfos = avgInfo.avg_scene_model_effect_end[i].Split('%');

                int roleIdx = int.Parse(posInfos[0]) - 1;
                int effectId = int.Parse(posInfos[1]);
                
                // Only a recorded, non-null unit is deleted, and its entry is then set to null.
                if(m_RoleEffectDic.ContainsKey(roleIdx) && m_RoleEffectDic[roleIdx].ContainsKey(effectId) && m_RoleEffectDic[roleIdx][effectId] != null)
                {
                    EffectManager.Instance.DeleteEffect(m_RoleEffectDic[roleIdx][effectId]);
                    m_RoleEffectDic[roleIdx][effectId] = null;
                }
            }
        }
        
        /// <summary>
        /// avg_scene_effect_position[i] pairs with avg_scene_effect[i] as six "%"-separated
        /// thousandths: "0%1500%0%0%90000%0" places the effect at (0, 1.5, 0) with rotation (0, 90,
        /// 0) under the scene object. Instances accumulate per id.
        /// </summary>
        public void PlayAvgSceneEffect(AvgObj avgInfo)
        {
            for (int i = 0; i < avgInfo.avg_scene_effect.Length; ++i)
            {
                int effectId = avgInfo.avg_scene_effect[i];

                string[] posInfos = avgInfo.avg_scene_effect_position[i].Split('%');
                
                EffectManager.Instance.PlayEffect(effectId, AvgSceneManager.Instance.SceneGameObject, null, null, effect =>
                {
                    if (!m_SceneEffectDic.ContainsKey(effectId) || m_SceneEffectDic[effectId] == null)
                    {
                        m_SceneEffectDic[effectId] = new List<EffectUnit>();
                    }
                    
                    m_SceneEffectDic[effectId].Add(effect);
                    
                    effect.EffectObj.transform.localPosition = new Vector3(int.Parse(posInfos[0]) / 1000.0f, int.Parse(posInfos[1]) / 1000.0f, int.Parse(posInfos[2]) / 1000.0f);
                    effect.EffectObj.transform.localEulerAngles = new Vector3(int.Parse(posInfos[3]) / 1000.0f, int.Parse(posInfos[4]) / 1000.0f, int.Parse(posInfos[5]) / 1000.0f);
                });
            }
        }
        

        /// <summary>
        /// Deletes every recorded instance of each listed id and empties its list; ids with no
        /// recorded instances are skipped.
        /// </summary>
        public void EndAvgSceneEffect(AvgObj avgInfo)
        {
            for (int i = 0; i < avgInfo.avg_scene_effect_end.Length; ++i)
            {
                int effectId = avgInfo.avg_scene_effect_end[i];

                if (m_SceneEffectDic.ContainsKey(effectId) && m_SceneEffectDic[effectId].Count > 0)
                {
                    for (int j = 0; j < m_SceneEffectDic[effectId].Count; ++j)
                    {
                        EffectManager.Instance.DeleteEffect(m_SceneEffectDic[effectId][j]);
                    }

                    m_SceneEffectDic[effectId].Clear();
                }
            }
        }

        /// <summary>
        /// Both the camera and role paths call this; only the call that finds both flags set hides
        /// the UI and runs the base completion.
        /// </summary>
        protected override void EndPlay()
        {
            if (m_CameraMotionEnd && m_AllRoleMoveEnd)
            {
                EndedOperate();
                base.EndPlay();
            }
        }

        private void EndedOperate()
        {
            avgView.SetStoryUIState(AvgStoryType.AvgSceneStory, false);
        }

        /// <summary>
        /// Only hides this story's UI; roles and effects are left in place.
        /// </summary>
        public override void OnSkip()
        {
            EndedOperate();
        }

        /// <summary>
        /// Returns every role to the pool and deletes all tracked scene and role effects, skipping
        /// role entries already nulled, then clears all three maps.
        /// </summary>
        public override void Dispose()
        {
            var te = m_SceneRoleDic.GetEnumerator();
            while (te.MoveNext())
            {
                avgPoolController.Recycle(te.Current.Value);
            }
            m_SceneRoleDic.Clear();


            var e = m_SceneEffectDic.GetEnumerator();
            while (e.MoveNext())
            {
                if (e.Current.Value != null && e.Current.Value.Count > 0)
                {
                    for (int i = 0; i < e.Current.Value.Count; ++i)
                    {
                        EffectManager.Instance.DeleteEffect(e.Current.Value[i]);
                    }

                    e.Current.Value.Clear();
                }
            }
            m_SceneEffectDic.Clear();
            
            var e2 = m_RoleEffectDic.GetEnumerator();
            while (e2.MoveNext())
            {
                var e3 = e2.Current.Value.GetEnumerator();
                while (e3.MoveNext())
                {
                    if (e3.Current.Value != null)
                    {
                        EffectManager.Instance.DeleteEffect(e3.Current.Value);
                    }
                }

                e2.Current.Value.Clear();
            }
            m_RoleEffectDic.Clear();
        }
    }
}
