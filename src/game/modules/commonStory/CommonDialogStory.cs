/*
 * Shows one story dialog entry at a time, optionally with a 3D character model, and reports the
 * entry's ID when its text finishes. Play and SetFinal load the entry, set the guide tags, and
 * reuse or fetch the model before filling the dialog content. The entrance animation's "pose_stop"
 * event calls SetData, which turns on input, starts the text and voice, and wires EndPlay as the
 * finish handler. Loaded models are cached by model ID across entries. Hide skips the text,
 * disposes every cached model and removes the listeners gathered along the way.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using game.common;
using game.common.roleFactory;
using game.common.ui.events;
using game.modules.avg;
using SRF;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.commonStory
{
    public class CommonDialogStory : MonoBehaviour
    {
        private static string m_uiName = "UICommonDialogStoryNew";
        private static string m_path = "Assets/Prefabs/GUI/" + m_uiName + ".prefab";

        public static string PrefabPath { get { return m_path; } }


        /// <summary>
        /// The component arrives through the callback once the factory returns the prefab instance,
        /// so callers cannot use it as soon as Get returns.
        /// </summary>
        public static void Get(Action<CommonDialogStory> _callback)
        {
            GameObjectFactory.Instance.GetGameObject(m_path, delegate (GameObject go)
            {
                _callback(go.GetComponent<CommonDialogStory>());
            }, true);
        }

        /// <summary>
        /// False from the start of Play or SetFinal until SetData runs, and false again after
        /// EndOperator. While it is false, NextProcess ignores taps.
        /// </summary>
        private bool m_canInput;

        bool m_IsGuide;

        [UIChild("Panel_avg_dialogTemp")]
        private Animation m_dialogInAnim;
        [UIChild("Panel_avg_dialogTemp")]
        private CanvasGroup m_DialogInAnimCanvas;
        [UIChild("Panel_avg_dialog_content")]
        private AvgDialogContent m_avgDialogContent;
        private AvgObj m_avgObj;

        [UIChild("Image_item_icon")]
        private Image m_imgItemIcon;

        private Action<int> m_endCallback;

        [UIChild("Click_mask")]
        private GameObject m_ClickObj;

        [UIChild("Avg_mask")]
        private GameObject m_Mask;

        /// <summary>
        /// Holds the model currently on screen; GetRole sets it, and InitDialogRoleInfos works on
        /// it rather than on its argument.
        /// </summary>
        private AvgRole m_AvgRole;
        private string m_DefaultTagName;
        /// <summary>
        /// Models are cached by model ID until Hide disposes them, so returning to a model that was
        /// shown before skips the factory load.
        /// </summary>
        private Dictionary<int, AvgRole> m_RoleDic = new Dictionary<int, AvgRole>();
        /// <summary>
        /// The model ID now shown, or 0 for none. Play and SetFinal compare it with the next
        /// entry's model to decide whether to fetch a model.
        /// </summary>
        private int m_LastModelId = 0;
        /// <summary>
        /// Each entry with a scene action adds one "pose_stop" listener ID here; the IDs are
        /// removed only in Hide.
        /// </summary>
        List<int> m_SuperEventsList = new List<int>();

        void Awake()
        {
            this.InitAllChildren();

            // The panel starts fully transparent. InitDialogInfos later either plays the entrance
            // animation or sets the alpha to 1 directly.
            m_DialogInAnimCanvas.alpha = 0;

            // Dialog text, voice and input start only when the entrance animation raises
            // "pose_stop" on this object.
            SuperFunction.Instance.AddEventListener(m_dialogInAnim.gameObject, "pose_stop", SetData);

            UIEventListener.Get(m_ClickObj).onClick = ClickNext;

            // Remembered so that a non-guide entry can restore the tag that an earlier guide entry
            // replaced with "GuideClick".
            m_DefaultTagName = m_Mask.tag;

            AvgUICharaPos.Instance.Init();

            Vector3 pos = transform.localPosition;
            pos.z = -500;
            transform.localPosition = pos;
        }

        /// <summary>
        /// The click mask forwards taps only in guide mode.
        /// </summary>
        void ClickNext(GameObject obj)
        {
            if (m_IsGuide)
            {
                NextProcess();
            }
        }

        public void NextProcess()
        {
            if (!m_canInput) return;
            m_avgDialogContent.OnClickScreen();
        }

        /// <summary>
        /// Activates the object and loads the entry into the content before it is revealed. When
        /// the animation plays, the canvas alpha is left to the animation.
        /// </summary>
        void InitDialogInfos(bool needPlayAnimation = false)
        {
            gameObject.SetActive(true);
            m_avgDialogContent.Init(m_avgObj);

            if (needPlayAnimation)
            {
                m_dialogInAnim.Play();
            }
            else
            {
                m_DialogInAnimCanvas.alpha = 1;
            }
        }

        /// <summary>
        /// Guide entries use the "UIAlert" layer, the plot anchors and the plot light. Other
        /// entries use the "UI" layer, the common anchors and the normal light. avg_ui_LR equal to
        /// Left or Right picks that side, and any other value picks the middle anchor. For example,
        /// a guide entry whose avg_ui_LR is Right places the model under PlotChara3DPosRight.
        /// </summary>
        void InitDialogRoleInfos(AvgRole role, bool isNeedPlayIdleAnim = true)
        {
            if (role == null)
                return;

            //播放模型
            if (m_IsGuide)
            {
                if (m_AvgRole.gameObject.layer != LayerMask.NameToLayer("UIAlert"))
                {
                    m_AvgRole.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UIAlert"));
                }
                m_avgDialogContent.ShowDialogRole(m_AvgRole, m_avgObj.avg_ui_LR == (int)AvgPositionLR.Left ? AvgUICharaPos.Instance.PlotChara3DPosLeft : (m_avgObj.avg_ui_LR == (int)AvgPositionLR.Right ? AvgUICharaPos.Instance.PlotChara3DPosRight : AvgUICharaPos.Instance.PlotChara3DPosMiddle));
                AvgUICharaPos.Instance.SetPlotLightState(true);
            }
            else
            {
                if (m_AvgRole.gameObject.layer != LayerMask.NameToLayer("UI"))
                {
                    m_AvgRole.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UI"));
                }
                m_avgDialogContent.ShowDialogRole(m_AvgRole, m_avgObj.avg_ui_LR == (int)AvgPositionLR.Left ? AvgUICharaPos.Instance.CommonChara3DPosLeft : (m_avgObj.avg_ui_LR == (int)AvgPositionLR.Right ? AvgUICharaPos.Instance.CommonChara3DPosRight : AvgUICharaPos.Instance.CommonChara3DPosMiddle));
                AvgUICharaPos.Instance.SetLightState(true);
            }
            // The first scene action plays once, and PoseStop then fades back to idle. Callers
            // pass false for isNeedPlayIdleAnim when the same model stays on screen, so a model
            // without a scene action keeps its current pose instead of restarting idle.
            if (m_avgObj.avg_scene_model_act.Length > 0 && !string.IsNullOrEmpty(m_avgObj.avg_scene_model_act[0]))
            {
                m_AvgRole.PlayAnim(m_avgObj.avg_scene_model_act[0]);
                m_SuperEventsList.Add(SuperFunction.Instance.AddEventListener(m_AvgRole.gameObject, "pose_stop", PoseStop));
            }
            else
            {
                if (isNeedPlayIdleAnim)
                    m_AvgRole.PlayAnim(AvgAnimationState.idle.ToString());
            }
        }

        /// <summary>
        /// Works like Play but shows the panel at full alpha without the entrance animation. It
        /// does not replace m_endCallback, so any callback stored earlier is kept.
        /// </summary>
        public void SetFinal(int _avgId, bool isGuide)
        {
            m_IsGuide = isGuide;
            m_Mask.SetActive(isGuide);

            if (isGuide)
            {
                m_ClickObj.SetTag("GuideClick");
                m_Mask.SetTag("GuideClick");
            }
            else
            {
                m_ClickObj.SetTag(m_DefaultTagName);
                m_Mask.SetTag(m_DefaultTagName);
            }

            m_canInput = false;
            m_avgObj = StaticData.GetData<AvgObj>(_avgId);
            // A model ID of 0 or less hides the model and shows text only. A new ID hides the old
            // model and fetches one through GetRole. The same ID reuses the model: after Play with
            // model 5, a second Play with model 5 skips GetRole and keeps the current pose.
            if (m_avgObj.avg_ui_model_id > 0)
            {
                if (m_LastModelId != m_avgObj.avg_ui_model_id)
                {
                    if (m_AvgRole != null)
                    {
                        m_AvgRole.gameObject.SetActive(false);
                    }
                    m_LastModelId = m_avgObj.avg_ui_model_id;
                    GetRole(m_avgObj.avg_ui_model_id, delegate (AvgRole role)
                    {
                        InitDialogInfos(false);
                        InitDialogRoleInfos(m_AvgRole);
                    });
                }
                else
                {
                    InitDialogInfos(false);
                    InitDialogRoleInfos(m_AvgRole, false);
                }
            }
            else
            {
                HideAvgRole();
                InitDialogInfos(false);
            }
        }

        /// <summary>
        /// Same flow as SetFinal, but it plays the entrance animation and stores _endCallback,
        /// which EndPlay calls with the entry ID.
        /// </summary>
        public void Play(int _avgId, bool isGuide, Action<int> _endCallback)
        {
            m_IsGuide = isGuide;
            m_Mask.SetActive(isGuide);

            if (isGuide)
            {
                m_ClickObj.SetTag("GuideClick");
                m_Mask.SetTag("GuideClick");
            }
            else
            {
                m_ClickObj.SetTag(m_DefaultTagName);
                m_Mask.SetTag(m_DefaultTagName);
            }

            m_canInput = false;
            m_avgObj = StaticData.GetData<AvgObj>(_avgId);
            m_endCallback = _endCallback;

            if (m_avgObj.avg_ui_model_id > 0)
            {
                if (m_LastModelId != m_avgObj.avg_ui_model_id)
                {
                    if (m_AvgRole != null)
                    {
                        m_AvgRole.gameObject.SetActive(false);
                    }

                    m_LastModelId = m_avgObj.avg_ui_model_id;
                    GetRole(m_avgObj.avg_ui_model_id, delegate (AvgRole role)
                    {
                        InitDialogInfos(true);
                        InitDialogRoleInfos(m_AvgRole);
                    });
                }
                else
                {
                    InitDialogInfos(true);
                    InitDialogRoleInfos(m_AvgRole, false);
                }
            }
            else
            {
                HideAvgRole();
                InitDialogInfos(true);
            }
        }
        /// <summary>
        /// Runs when a scene action finishes and cross-fades the model that raised the event back
        /// to idle.
        /// </summary>
        void PoseStop(SuperEvent obj)
        {
            if (obj.target != null)
            {
                var role = obj.target.GetComponent<AvgRole>();
                if (role != null)
                {
                    role.CrossFade(AvgAnimationState.idle.ToString());
                }
            }
        }
        void HideAvgRole()
        {
            // Resetting the ID means the next entry with any model goes through GetRole, which
            // reactivates a cached model.
            m_LastModelId = 0;
            if (m_AvgRole != null)
            {
                m_AvgRole.gameObject.SetActive(false);
            }
        }
        /// <summary>
        /// On a cache hit, the model is activated, given its default action, and the callback runs
        /// before GetRole returns. On a miss, the current model is hidden, the factory loads the
        /// new one inactive, and the new one is cached before the callback runs. m_AvgRole is
        /// assigned before the callback in both cases, which the callers rely on.
        /// </summary>
        void GetRole(int modelId, Action<AvgRole> GetRoleModelCallBack)
        {
            if (m_RoleDic.ContainsKey(modelId))
            {
                m_AvgRole = m_RoleDic[modelId];
                m_AvgRole.gameObject.SetActive(true);
                SetRoleAnimation();
                if (GetRoleModelCallBack != null)
                {
                    GetRoleModelCallBack(m_AvgRole);
                }
            }
            else
            {
                if (m_AvgRole != null)
                {
                    m_AvgRole.gameObject.SetActive(false);
                }
                ModelObj modelobj = StaticData.GetData<ModelObj>(modelId);
                RoleFactory.Instance.GetRole<AvgRole>(modelobj, AnimationClipType.avgRole, delegate (GameObject go)
                {
                    AvgRole role = go.GetComponent<AvgRole>();
                    this.m_AvgRole = role;
                    m_AvgRole.gameObject.SetActive(false);
                    SetRoleAnimation();
                    m_RoleDic[modelId] = role;
                    if (GetRoleModelCallBack != null)
                    {
                        GetRoleModelCallBack(role);
                    }
                }, false);
            }
        }
        void SetRoleAnimation()
        {
            // Plays the model's configured default action, or idle when none is set.
            if (string.IsNullOrEmpty(m_AvgRole.modelObj.avg_model_defualt_act))
            {
                m_AvgRole.PlayAnim(AvgAnimationState.idle.ToString());
            }
            else
            {
                m_AvgRole.PlayAnim(m_AvgRole.modelObj.avg_model_defualt_act);
            }
        }
        /// <summary>
        /// Raised by the entrance animation's "pose_stop". The item icon is shown only after its
        /// texture loads from the goods icon path, sized to the image; when the entry has no item,
        /// the icon stays hidden.
        /// </summary>
        void SetData(SuperEvent obj)
        {
            m_canInput = true;
            m_avgDialogContent.SetUp(m_avgObj, EndPlay, null);
            SoundPlay.Instance.PlayAvgVoice(m_avgObj.avg_cv, AvgVoiceType.AvgVoice);
            if (string.IsNullOrEmpty(m_avgObj.avg_ui_item))
            {
                m_imgItemIcon.gameObject.SetActive(false);
            }
            else
            {
                TextureUtil.SetImageWithPng(m_imgItemIcon.gameObject, m_avgObj.avg_ui_item, GameUIPath.GoodsIcon, delegate()
                {
                    m_imgItemIcon.SetNativeSize();
                    m_imgItemIcon.gameObject.SetActive(true);
                });
            }
        }

        /// <summary>
        /// The ID and callback are read before EndOperator clears them. This lets the callback
        /// start the next entry with Play without its new callback being wiped afterwards.
        /// </summary>
        private void EndPlay()
        {
            int id = m_avgObj.ID;
            Action<int> cb = m_endCallback;
            EndOperator();
            if (cb != null)
            {
                cb(id);
            }
        }
        void EndOperator()
        {
            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.AvgVoice, false);
            m_imgItemIcon.gameObject.SetActive(false);
            m_avgObj = null;
            m_canInput = false;
            m_endCallback = null;
        }

        /// <summary>
        /// Setting the alpha back to 0 lets the next entrance fade in from transparent. Disposing
        /// the cached models and clearing m_RoleDic means later entries load their models again.
        /// </summary>
        public void Hide()
        {
            m_avgDialogContent.OnSkipInvoke();
            EndOperator();
            gameObject.SetActive(false);
            m_DialogInAnimCanvas.alpha = 0;
            m_LastModelId = 0;
            var roleEnum = m_RoleDic.GetEnumerator();
            while (roleEnum.MoveNext())
            {
                if (roleEnum.Current.Value != null)
                {
                    roleEnum.Current.Value.Dispose();
                }
            }
            m_RoleDic.Clear();
            m_AvgRole = null;

            AvgUICharaPos.Instance.SetLightState(false);
            AvgUICharaPos.Instance.SetPlotLightState(false);

            // Removes every pose listener that InitDialogRoleInfos added since the last Hide.
            for (int i = 0; i < m_SuperEventsList.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_SuperEventsList[i]);
            }
            m_SuperEventsList.Clear();
        }
    }
}
