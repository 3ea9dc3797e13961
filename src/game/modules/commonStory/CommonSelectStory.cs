/*
 * Shows a story choice prompt with a list of options and, optionally, a 3D character model, and
 * reports the outcome through two callbacks. Play loads the entry, builds one option per
 * configured text, sets the prompt text and the side of the layout, and loads and places a new
 * model. The first option click ends the prompt: the end callback receives the entry ID, and the
 * m_selectCallback event receives the chosen index. A single "pose_stop" listener ID is tracked
 * and replaced whenever a scene action starts. EndOperator and Hide dispose the model and remove
 * the listener.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using game.common;
using game.common.roleFactory;
using game.modules.avg;
using SRF;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.commonStory
{

    public class CommonSelectStory : MonoBehaviour
    {
        private static string m_uiName = "UICommonSelectStoryNew";
        private static string m_path = "Assets/Prefabs/GUI/" + m_uiName + ".prefab";
        public static string PrefabPath { get { return m_path; } }


        public static void Get(Action<CommonSelectStory> callback)
        {
            GameObjectFactory.Instance.GetGameObject(m_path, delegate (GameObject go)
            {
                callback(go.GetComponent<CommonSelectStory>());
            }, true);
        }

        /// <summary>
        /// Blocks further option clicks once one is taken; EndOperator also sets it to true, so no
        /// option responds after the prompt ends.
        /// </summary>
        bool m_HasSelected;

        [UIChildAttribute("Panel_avg_select_option")]
        private AvgSelectOptionList m_selectOptionList;
        [UIChildAttribute("Panel_avg_select_canChange")]
        private GameObject m_selectCanChange;

        [UIChildAttribute("this")]
        private Animator m_animatorSelect;
        [UIChildAttribute("Image_avg_select_texture")]
        private GameObject m_ImageRoleObj;
        [UIChildAttribute("Text_dialogue")]
        private Text m_SelectAvgDialog;

        /// <summary>
        /// Cached in Awake so that SetSelectAvgDialogText can hide the whole text object when the
        /// entry has no prompt text.
        /// </summary>
        private GameObject m_SelectAvgDialogObj;

        [UIChildAttribute("Image_zhezhao")]
        private GameObject m_AvgMask;
        private string m_DefaultTagName;
        AvgRole m_AvgRole;

        /// <summary>
        /// Subscribers receive the chosen option index, not the entry ID; it fires after the end
        /// callback.
        /// </summary>
        public event Action<int> m_selectCallback;
        private AvgObj m_AvgObj;
        private Action<int> m_EndCallback;
        /// <summary>
        /// 0 means that no "pose_stop" listener is registered.
        /// </summary>
        private int m_SuperFuncEventId;
        private bool m_IsGuide;

        void Awake()
        {
            this.InitAllChildren();
            m_SelectAvgDialogObj= m_SelectAvgDialog.gameObject;
            m_ImageRoleObj.SetActive(false);
            m_DefaultTagName = m_AvgMask.tag;
            AvgUICharaPos.Instance.Init();
        }

        /// <summary>
        /// Unlike the dialog view, there is no model cache: every Play with a model ID above 0
        /// loads a new model, and the object is activated only inside the load callback.
        /// </summary>
        public void Play(int _avgId, bool isGuide, Action<int> _endCallback)
        {
            if (isGuide)
            {
                m_AvgMask.SetTag("GuideClick");
            }
            else
            {
                m_AvgMask.SetTag(m_DefaultTagName);
            }

            m_IsGuide = isGuide;
            m_HasSelected = false;
            m_AvgObj = StaticData.GetData<AvgObj>(_avgId);
            m_EndCallback = _endCallback;

            Vector3 pos = transform.localPosition;
            pos.z = -500;
            transform.localPosition = pos;

            if (m_AvgObj.avg_ui_model_id > 0)
            {
                GetRole(m_AvgObj.avg_ui_model_id, delegate (AvgRole role)
                {
                    m_AvgRole = role;
                    gameObject.SetActive(true);
                    List<AvgSelectOptionItemData> items = new List<AvgSelectOptionItemData>();
                    // Each option gets its position as its index. For example, three text IDs in
                    // avg_select_talk give options 0, 1 and 2, and clicking the second one reports
                    // 1.
                    for (int i = 0; i < m_AvgObj.avg_select_talk.Length; i++)
                    {
                        var child = new AvgSelectOptionItemData(i, TextCsv.Load(m_AvgObj.avg_select_talk[i]), this.ClickOption);
                        child.IsGuide = isGuide;
                        items.Add(child);
                    }
                    m_selectOptionList.SetData(items);
                    SetSelectAvgDialogText(m_AvgObj.avg_ui_conversation);
                    // The int avg_select_pos is cast straight to AvgPositionLR.
                    SetUILR((AvgPositionLR)m_AvgObj.avg_select_pos);
                    InitDialogRoleInfos(m_AvgRole);
                });
            }
            else
            {
                gameObject.SetActive(true);
                List<AvgSelectOptionItemData> items = new List<AvgSelectOptionItemData>();
                for (int i = 0; i < m_AvgObj.avg_select_talk.Length; i++)
                {
                    var child = new AvgSelectOptionItemData(i, TextCsv.Load(m_AvgObj.avg_select_talk[i]), this.ClickOption);
                    child.IsGuide = isGuide;
                    items.Add(child);
                }
                m_selectOptionList.SetData(items);
                SetSelectAvgDialogText(m_AvgObj.avg_ui_conversation);
                SetUILR((AvgPositionLR)m_AvgObj.avg_select_pos);
            }
        }

        /// <summary>
        /// Guide entries use the "UIAlert" layer, the plot anchors and the plot light. Other
        /// entries use "UI", the select anchors and the normal light. avg_ui_LR equal to Left or
        /// Right picks that side, and any other value picks the middle anchor. The role argument is
        /// only null-checked; the work is done on m_AvgRole.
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
                ShowSelectDialogRole(m_AvgRole, m_AvgObj.avg_ui_LR == (int)AvgPositionLR.Left ? AvgUICharaPos.Instance.PlotChara3DPosLeft : (m_AvgObj.avg_ui_LR == (int)AvgPositionLR.Right ? AvgUICharaPos.Instance.PlotChara3DPosRight : AvgUICharaPos.Instance.PlotChara3DPosMiddle));
                AvgUICharaPos.Instance.SetPlotLightState(true);
            }
            else
            {
                if (m_AvgRole.gameObject.layer != LayerMask.NameToLayer("UI"))
                {
                    m_AvgRole.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UI"));
                }
                ShowSelectDialogRole(m_AvgRole, m_AvgObj.avg_ui_LR == (int)AvgPositionLR.Left ? AvgUICharaPos.Instance.CommonSelectChara3DPosLeft : (m_AvgObj.avg_ui_LR == (int)AvgPositionLR.Right ? AvgUICharaPos.Instance.CommonSelectChara3DPosRight : AvgUICharaPos.Instance.CommonSelectChara3DPosMiddle));
                AvgUICharaPos.Instance.SetLightState(true);
            }
            if (m_AvgObj.avg_scene_model_act.Length > 0 && !string.IsNullOrEmpty(m_AvgObj.avg_scene_model_act[0]))
            {
                m_AvgRole.PlayAnim(m_AvgObj.avg_scene_model_act[0]);
                // Replaces any pose listener already registered for this prompt.
                if (m_SuperFuncEventId != 0)
                    SuperFunction.Instance.RemoveEventListener(m_SuperFuncEventId);
                m_SuperFuncEventId = SuperFunction.Instance.AddEventListener(m_AvgRole.gameObject, "pose_stop", PoseStop);
            }
            else
            {
                if (isNeedPlayIdleAnim)
                    m_AvgRole.PlayAnim(AvgAnimationState.idle.ToString());
            }
        }

        /// <summary>
        /// An empty or null text ID hides the prompt text. Otherwise the ID is resolved through
        /// TextCsv.
        /// </summary>
        void SetSelectAvgDialogText(string TextId)
        {
            if (string.IsNullOrEmpty(TextId))
            {
                m_SelectAvgDialogObj.SetActive(false);
            }
            else
            {
                m_SelectAvgDialogObj.SetActive(true);
                m_SelectAvgDialog.text = TextCsv.Load(TextId);
            }
        }



        /// <summary>
        /// Resets the model under the anchor to zero position, a 180-degree Y turn and unit scale
        /// before any configured offsets are applied.
        /// </summary>
        public void ShowSelectDialogRole(AvgRole role, Transform parent)
        {
            if (role == null)
                return;
            role.gameObject.SetActive(true);
            // Moves the model to "UI", except for tutorial entries, which keep the "UIAlert" layer.
            if (!m_IsGuide && role.gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                role.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UI"));
            }
            role.transform.SetParent(parent);
            role.transform.localPosition = Vector3.zero;
            role.transform.localEulerAngles = new Vector3(0, 180, 0);
            role.transform.localScale = Vector3.one;
            if (!string.IsNullOrEmpty(m_AvgObj.avg_character_rotation))
            {
                // The value must hold at least six '%'-separated integers, read as thousandths.
                // For example, "100%0%0%0%180000%0" gives position (0.1, 0, 0) and rotation (0,
                // 180, 0). Fewer parts throw IndexOutOfRangeException, and non-integers throw
                // FormatException.
                var tmp = m_AvgObj.avg_character_rotation.Split('%');
                role.transform.localPosition = new Vector3(int.Parse(tmp[0]) / 1000.0f, int.Parse(tmp[1]) / 1000.0f, int.Parse(tmp[2]) / 1000.0f);
                role.transform.localEulerAngles = new Vector3(int.Parse(tmp[3]) / 1000.0f, int.Parse(tmp[4]) / 1000.0f, int.Parse(tmp[5]) / 1000.0f);
            }
            role.transform.localScale = Vector3.one;

            // Starts the scene action and listens for its end, replacing the tracked listener;
            // without a scene action, the model plays idle.
            if (m_AvgObj.avg_scene_model_act.Length > 0 && !string.IsNullOrEmpty(m_AvgObj.avg_scene_model_act[0]))
            {
                role.PlayAnim(m_AvgObj.avg_scene_model_act[0]);
                if (m_SuperFuncEventId != 0)
                    SuperFunction.Instance.RemoveEventListener(m_SuperFuncEventId);
                m_SuperFuncEventId = SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", PoseStop);
            }
            else
            {
                role.PlayAnim(AvgAnimationState.idle.ToString());
            }
        }
        /// <summary>
        /// Fades the model that raised "pose_stop" back to idle.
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
        /// <summary>
        /// Each call asks the factory for a model and plays the configured default action (idle
        /// when none is set) before handing the model to the callback; the model is not stored
        /// here.
        /// </summary>
        void GetRole(int modelId, Action<AvgRole> GetRoleModelCallBack)
        {
            ModelObj modelobj = StaticData.GetData<ModelObj>(modelId);
            RoleFactory.Instance.GetRole<AvgRole>(modelobj, AnimationClipType.avgRole, delegate (GameObject go) 
            {
                AvgRole role = go.GetComponent<AvgRole>();
                if (string.IsNullOrEmpty(role.modelObj.avg_model_defualt_act))
                {
                    role.PlayAnim(AvgAnimationState.idle.ToString());
                }
                else
                {
                    role.PlayAnim(role.modelObj.avg_model_defualt_act);
                }
                if (GetRoleModelCallBack != null)
                {
                    GetRoleModelCallBack(role);
                }
            }, false);
        }

        /// <summary>
        /// Defult and Left both mirror the swappable panel horizontally, Right restores normal
        /// scale, and any other value leaves the scale as it was. The option list is told the side
        /// in every case.
        /// </summary>
        void SetUILR(AvgPositionLR positionLR)
        {
            AvgPositionLR lr = positionLR;

            switch (lr)
            {
                case AvgPositionLR.Defult:
                    m_selectCanChange.transform.localScale = new Vector3(-1, 1, 1);
                    break;
                case AvgPositionLR.Left:
                    m_selectCanChange.transform.localScale = new Vector3(-1, 1, 1);
                    break;
                case AvgPositionLR.Right:
                    m_selectCanChange.transform.localScale = Vector3.one;
                    break;
            }
            m_selectOptionList.SetUILR(positionLR);
        }

        /// <summary>
        /// Only the first click counts. EndPlay runs before the event, so the end callback sees the
        /// entry ID before subscribers see the index.
        /// </summary>
        void ClickOption(int index)
        {
            if (m_HasSelected) return;
            m_HasSelected = true;
            EndPlay();

            if (m_selectCallback != null)
                m_selectCallback(index);
        }

        /// <summary>
        /// The ID and callback are read before EndOperator clears them, so the callback can start
        /// another prompt.
        /// </summary>
        private void EndPlay()
        {
            int id = m_AvgObj.ID;
            Action<int> cb = m_EndCallback;
            EndOperator();
            if (cb != null)
            {
                cb(id);
            }
        }

        /// <summary>
        /// Only the normal light is switched off here; Hide also switches off the plot light.
        /// </summary>
        void EndOperator()
        {
            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.AvgVoice, false);
            m_AvgObj = null;
            m_HasSelected = true;
            m_EndCallback = null;
            if (m_SuperFuncEventId != 0)
            {
                SuperFunction.Instance.RemoveEventListener(m_SuperFuncEventId);
                m_SuperFuncEventId = 0;
            }
            if (m_AvgRole != null)
            {
                m_AvgRole.Dispose();
                m_AvgRole = null;
            }
            AvgUICharaPos.Instance.SetLightState(false);
        }

        /// <summary>
        /// The listener and model are released first, so the EndOperator call at the end only stops
        /// the voice and resets the fields.
        /// </summary>
        public void Hide()
        {
            if (m_SuperFuncEventId != 0)
            {
                SuperFunction.Instance.RemoveEventListener(m_SuperFuncEventId);
                m_SuperFuncEventId = 0;
            }
            if (m_AvgRole != null)
            {
                m_AvgRole.Dispose();
                m_AvgRole = null;
            }
            AvgUICharaPos.Instance.SetLightState(false);
            AvgUICharaPos.Instance.SetPlotLightState(false);
            gameObject.SetActive(false);
            EndOperator();
        }
    }
}
