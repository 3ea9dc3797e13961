/*
 * Plays a choice beat: it shows the select UI with one option per avg_select_talk entry, sets the
 * dialog text and side layout, and enables input. When avg_ui_model_id is positive, all of that
 * waits for the pooled role, which is then put on the UI layer under a left, right or middle
 * anchor and posed. The first option click hides the UI, blocks input, drops the pose listener,
 * recycles the role and calls EndPlay; later clicks are ignored. OnSkip runs the same cleanup
 * without ending.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using SRF;
using UnityEngine;

namespace game.modules.avg
{
    public class AvgSelectStory : AvgStoryBase
    {
        /// <summary>
        /// Id of the pose_stop listener; reset to 0 after removal.
        /// </summary>
        private int m_SuperFuncEventId = 0;

        /// <summary>
        /// Guards against a second click ending the story again.
        /// </summary>
        private bool m_HasSelected = false;

        private AvgRole m_AvgRole;

        public AvgSelectStory(AvgStoryType storyType, AvgStoryController storyController, AvgView avgview,AvgPoolController poolController) : base(storyType, storyController, avgview,poolController)
        {

        }

        public override void Play(AvgObj avgObj,Action onCurrentStoryComplete)
        {
            base.Play(avgObj,onCurrentStoryComplete);
            if (avgObj.avg_ui_model_id > 0)
            {
                // Setup runs inside the pool callback, so the role is in place when the UI shows;
                // the return below keeps the model-less path from also running.
                avgPoolController.ApplyGetRole(this.avgObj.avg_ui_model_id, (role) =>
                {
                    this.m_AvgRole = role;
                    var transforms = role.GetComponentsInChildren<Transform>();
                    foreach (var child in transforms)
                        child.gameObject.layer = LayerMask.NameToLayer("UI");
                    storyController.CanInput = true;
                    m_HasSelected = false;
                    avgView.SetStoryUIState(AvgStoryType.AvgSelectStory, true);
            
                    List<AvgSelectOptionItemData> datas = new List<AvgSelectOptionItemData>();
                    for (int i = 0; i < avgObj.avg_select_talk.Length; i++)
                    {
                        AvgSelectOptionItemData data = new AvgSelectOptionItemData(i, TextCsv.Load(avgObj.avg_select_talk[i]), ClickOption);
                        datas.Add(data);
                    }

                    avgView.SelectOptionList.SetData(datas);
                    avgView.SetSelectAvgDialogText(avgObj.avg_ui_conversation);
                    SetUILR((AvgPositionLR)avgObj.avg_select_pos);
                    // avg_ui_LR 1 picks the left anchor, 2 the right, anything else the middle.
                    ShowDialogRole(m_AvgRole, avgObj.avg_ui_LR== 1 ? AvgUICharaPos.Instance.SelectChara3DPosLeft : avgObj.avg_ui_LR==2 ?AvgUICharaPos.Instance.SelectChara3DPosRight : AvgUICharaPos.Instance.SelectChara3DPosMiddle);
                    AvgUICharaPos.Instance.SetLightState(true);
                }, false);
                return;
            }
            storyController.CanInput = true;
            m_HasSelected = false;
            avgView.SetStoryUIState(AvgStoryType.AvgSelectStory, true);
            
            List<AvgSelectOptionItemData> datas2 = new List<AvgSelectOptionItemData>();
            for (int i = 0; i < avgObj.avg_select_talk.Length; i++)
            {
                AvgSelectOptionItemData data = new AvgSelectOptionItemData(i, TextCsv.Load(avgObj.avg_select_talk[i]), ClickOption);
                datas2.Add(data);
            }

            avgView.SelectOptionList.SetData(datas2);
            avgView.SetSelectAvgDialogText(avgObj.avg_ui_conversation);
            SetUILR((AvgPositionLR)avgObj.avg_select_pos);
        }
        

        /// <summary>
        /// Places the role at the anchor's origin, turned 180 degrees about Y, at unit scale. When
        /// the first act name is set, it plays and a pose_stop listener crossfades back to idle;
        /// otherwise idle plays directly.
        /// </summary>
        public void ShowDialogRole(AvgRole role, Transform parent)
        {
            if (role == null)
                return;
            role.gameObject.SetActive(true);
            if (role.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                role.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UI"));
            }
            role.transform.SetParent(parent);
            role.transform.localPosition = Vector3.zero;
            role.transform.localEulerAngles = new Vector3(0, 180, 0);
            role.transform.localScale = Vector3.one;
            if(avgObj.avg_scene_model_act.Length>0 && !string.IsNullOrEmpty(avgObj.avg_scene_model_act[0]))
            {
                role.PlayAnim(avgObj.avg_scene_model_act[0]);
                m_SuperFuncEventId = SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", PoseStop);
            }
            else
            { 
                role.PlayAnim("idle");
            }
        }

        private void PoseStop(SuperEvent obj)
        {
            // The AvgRole comes from the event target, so the handler serves whichever role raised
            // it.
            if (obj.target != null)
            {
                var role = obj.target.GetComponent<AvgRole>();
                if (role != null)
                {
                    role.CrossFade("idle");
                }
            }
        }

        private void SetUILR(AvgPositionLR positionLR)
        {
            // Defult and Left both flip SelectCanChange with x scale -1, Right restores 1, and
            // other values leave the scale unchanged.
            switch (positionLR)
            {
                case AvgPositionLR.Defult:
                case AvgPositionLR.Left:
                    avgView.SelectCanChange.transform.localScale = new Vector3(-1, 1, 1);
                    break;
                case AvgPositionLR.Right:
                    avgView.SelectCanChange.transform.localScale = new Vector3(1, 1, 1);
                    break;
            }
            avgView.SelectOptionList.SetUILR(positionLR);
        }

        #region 回调

        private void ClickOption(int index)
        {
            if (m_HasSelected)
                return;
            m_HasSelected = true;
            EndedOperate();
            EndPlay();
        }

        #endregion

        #region endPlay相关

        private void EndedOperate()
        {
            avgView.SetStoryUIState(AvgStoryType.AvgSelectStory, false);
            storyController.CanInput = false;
            SuperFunction.Instance.RemoveEventListener(m_SuperFuncEventId);
            m_SuperFuncEventId = 0;
            if (m_AvgRole != null)
            {
                m_AvgRole.gameObject.SetActive(false);
                avgPoolController.Recycle(m_AvgRole);
                m_AvgRole = null;
            }
            AvgUICharaPos.Instance.SetLightState(false);
        }

        /// <summary>
        /// Same cleanup as a click but without EndPlay; m_HasSelected keeps its value.
        /// </summary>
        public override void OnSkip()
        {
            EndedOperate();
        }

        #endregion

        #region 释放相关

        /// <summary>
        /// Releases only the role; the listener and UI are handled in EndedOperate.
        /// </summary>
        public override void Dispose()
        {
            if (m_AvgRole != null)
            {
                m_AvgRole.gameObject.SetActive(false);
                avgPoolController.Recycle(m_AvgRole);
                m_AvgRole = null;
            }
        }

        #endregion
    }
}
