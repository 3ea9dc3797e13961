/*
 * Runs a battle dialogue overlay: opening it reads an avg record, loads one "name：text" line,
 * types the text out through the color text helper and, when the record names a model, shows a 3D
 * role at a left, right or middle anchor. Update advances the typing every 0.02 seconds and, once
 * the line is fully shown, counts down five seconds before chaining to avg_next_id or closing the
 * panel. A click either completes the current line or advances the same way. Role models are
 * cached per model id and reused until Close disposes them all. InitData must run before Init so
 * timers and flags reset for each line.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using SRF;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.model;
using game.common.roleFactory;
using game.common.ui.events;
using game.modules.avg;

namespace game.modules.battle.plot
{
    public class UIBattlePlotView : ViewBase
    {
        [UIChild("Text_name")]
        private Text m_HeroName;
        [UIChild("Text_plot")]
        private Text m_DisplayContent;

        [UIChild("PlotRoot")] private GameObject m_PlotRoot;
        [UIChild("btn_avg_skip")]
        private GameObject m_Close;
        [UIChild("click")]
        private GameObject m_Click;
        [UIChild("Text_avg_dialog_host_panel")]
        private Transform m_NamePanelTrans;

        private int m_BgColorFactor = 1;

        private string[] m_Contents;

        private char[] m_PlotContet;

        private float m_WaitTime;

        /// <summary>
        /// Seconds left before auto-advance; reset to 5 by InitData and only counted down after the
        /// text has finished typing.
        /// </summary>
        private float m_NextTime;

        private bool m_TextCanShow;

        private bool m_TextShowFinish;

        private bool m_IsThisTextOver;

        private BattlePlotModel m_Model;

        private AvgObj m_AvgObj;
        private AvgRole m_AvgRole;
        private GameObject m_AvgRoleObj; //模型物体
        private Dictionary<int, AvgRole> m_RoleDic = new Dictionary<int, AvgRole>();
        /// <summary>
        /// Model id currently on screen; 0 means none, which makes the next Init with a model go
        /// through ApplyGetRole again.
        /// </summary>
        private int m_LastModelId;
        private bool m_CanClick = true;

        private Vector3 m_LeftNamePos;
        private Vector3 m_RightNamePos;
        
        private Common.ColorTextHelper m_TextHelper = new Common.ColorTextHelper();

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_Close).onClick = OnCloseClick;
            UIEventListener.Get(m_Click).onClick = OnClick;
            AvgUICharaPos.Instance.Init();
            
            // Takes the authored panel position as one side and mirrors x for the other, so an
            // authored x of -300 or 300 both give left -300 and right 300.
            m_LeftNamePos = m_NamePanelTrans.localPosition;
            m_RightNamePos = m_LeftNamePos;
            //调整方向
            if (m_LeftNamePos.x < 0)
            {
                m_RightNamePos.x *= -1;
            }
            else
            {
                m_LeftNamePos.x *= -1;
            }

            // Pushes the whole panel to z = -650.
            var localPosition = gameObject.transform.localPosition;
            localPosition.z = -650;
            gameObject.transform.localPosition = localPosition;
        }

        public void Update()
        {
            SetTextUpdata();
            AutoToNext();
        }

        public override void Open(PanelModelBase model)
        {
            // The model must be a BattlePlotModel; StartAction runs before any content is loaded.
            m_Model = model as BattlePlotModel;
            if (m_Model.StartAction != null)
            {
                m_Model.StartAction.Invoke();
            }
            InitData();
            Init(m_Model.avgId);
            base.Open(model);
        }

        public override void Close()
        {
            // EndAction runs first, then voice, cached roles and plot light are released.
            if (m_Model.EndAction != null)
            {
                m_Model.EndAction.Invoke();
            }

            SoundPlay.Instance.StopAvgVoice(AvgVoiceType.AvgVoice, false);
            //释放场景中的角色
            DisposeAvgRole();
            
            AvgUICharaPos.Instance.SetPlotLightState(false);
            base.Close();
        }

        private void Init(int avgId)
        {
            m_AvgObj = StaticData.GetData<AvgObj>(avgId);

            // The name panel goes right only when avg_ui_LR is 2; any other value uses the left
            // position.
            m_NamePanelTrans.localPosition = (m_AvgObj.avg_ui_LR != 2) ? m_LeftNamePos : m_RightNamePos;
            
            // Three cases: a new model id loads or reuses it through ApplyGetRole, the same id
            // reuses the current role, and no model shows text alone and hides any role.
            if (m_AvgObj.avg_ui_model_id > 0)
            {
                if (m_LastModelId != m_AvgObj.avg_ui_model_id)
                {
                    HideAvgRole();
                    
                    m_LastModelId = m_AvgObj.avg_ui_model_id;
                    // ShowPlot runs inside the callback, so text starts only once the role exists;
                    // a cached role calls back at once, a new one when the factory delivers it.
                    ApplyGetRole(m_AvgObj.avg_ui_model_id, role =>
                    {
                        if (m_AvgRoleObj.layer != LayerMask.NameToLayer("UIAlert"))
                        {
                            m_AvgRoleObj.SetLayerRecursive(LayerMask.NameToLayer("UIAlert"));
                        }
            
                        ShowPlot(m_Model.avgId, true);
                        if (m_AvgObj.avg_scene_model_act.Length > 0 && !string.IsNullOrEmpty(m_AvgObj.avg_scene_model_act[0]))
                        {
                            m_AvgRole.PlayAnim(m_AvgObj.avg_scene_model_act[0]);
                            // When the pose finishes, PoseStop cross-fades the role back to idle.
                            SuperFunction.Instance.AddEventListener(m_AvgRoleObj, "pose_stop", PoseStop);
                        }else 
                        {
                            m_AvgRole.PlayAnim("idle");
                        }
                    }, false);
                    
                }
                else
                {
                    // Unlike the new-model branch, an empty act here leaves the current animation
                    // playing rather than forcing idle.
                    ShowPlot(m_Model.avgId, true);
                    if (m_AvgObj.avg_scene_model_act.Length > 0 && !string.IsNullOrEmpty(m_AvgObj.avg_scene_model_act[0]))
                    {
                        m_AvgRole.PlayAnim(m_AvgObj.avg_scene_model_act[0]);
                        SuperFunction.Instance.AddEventListener(m_AvgRoleObj, "pose_stop", PoseStop);
                    }
                }
            }
            else
            {
                ShowPlot(m_Model.avgId, false);
                HideAvgRole();
                
            }
        }

        //隐藏角色
        private void HideAvgRole()
        {
            // Clearing the id means showing the same model later still reactivates it through
            // ApplyGetRole.
            m_LastModelId = 0;
            if (m_AvgRole != null)
            {
                m_AvgRoleObj.SetActive(false);
            }
        }
        
        private void AutoToNext()
        {
            // Example: once typing ends m_NextTime is 5; at 60 frames per second it drops by about
            // 0.0167 per frame and reaches zero after roughly 300 frames, then chains or closes.
            if (m_TextShowFinish == true && !m_IsThisTextOver)
            {
                if (m_NextTime <= 0)
                {
                    m_IsThisTextOver = false;
                    if (m_AvgObj.avg_next_id > 0)
                    {
                        InitData();
                        Init(m_AvgObj.avg_next_id);
                    }
                    else
                    {
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePlotView);
                    }
                }
                else
                {
                    m_NextTime -= Time.deltaTime;
                }
            }
        }

        private void SetTextUpdata()
        {
            if (m_TextCanShow)
            {
                m_WaitTime += Time.deltaTime;

                // m_WaitTime is reset to 0 rather than reduced by 0.02, so leftover time is
                // dropped and at most one step happens per frame.
                if (m_WaitTime >= 0.02f)
                {
                    m_WaitTime = 0;

                    m_DisplayContent.text = m_TextHelper.GetDisplayString();
                    if (m_TextHelper.IsEnd())
                    {
                        m_TextCanShow = false;
                        m_TextShowFinish = true;
                    }
                }
            }
        }

        private void ShowPlot(int avgId, bool hasRole = true)
        {
            // avgId is only logged; the shown content comes from m_AvgObj set by Init.
            SuperDebug.LogWarning("ShowPlot：" + avgId);
            
            InitView();

            if (hasRole)
            {
                // avg_ui_LR 1 picks the left anchor, 2 the right, any other value the middle.
                var targetTransform = m_AvgObj.avg_ui_LR == 1
                    ? AvgUICharaPos.Instance.PlotChara3DPosLeft
                    : (m_AvgObj.avg_ui_LR == 2 ? AvgUICharaPos.Instance.PlotChara3DPosRight : AvgUICharaPos.Instance.PlotChara3DPosMiddle);
                
                ShowDialogRole(targetTransform);

                //显示高光
                AvgUICharaPos.Instance.SetPlotLightState(true);
            }

            SoundPlay.Instance.PlayAvgVoice(m_AvgObj.avg_cv, AvgVoiceType.AvgVoice);
            // Re-enables clicks that InitData turned off, so clicks are ignored while a role is
            // still loading.
            m_CanClick = true;

        }

        /// <summary>
        /// 显示对话的角色
        /// </summary>
        /// <param name="parent"></param>
        public void ShowDialogRole(Transform parent)
        {
            if (m_AvgRole == null)
            {
                return;
            }
            
            m_AvgRole.transform.SetParent(parent);
            m_AvgRole.transform.localPosition = Vector3.zero;
            // Default placement: at the anchor origin, turned 180 degrees around Y.
            m_AvgRole.transform.localEulerAngles = new Vector3(0, 180, 0);
            //旋转
            if (!string.IsNullOrEmpty(m_AvgObj.avg_character_rotation))
            {
                // Expects six integers split by '%', position x, y, z then Euler x, y, z in
                // thousandths; "500%-1000%0%0%90000%0" gives position (0.5, -1, 0) and rotation
                // (0, 90, 0). Fewer than six parts throws.
                string[] _pets = m_AvgObj.avg_character_rotation.Split('%');

                m_AvgRole.transform.localPosition = new Vector3(int.Parse(_pets[0]) / 1000f,
                    int.Parse(_pets[1]) / 1000f, int.Parse(_pets[2]) / 1000f);

                m_AvgRole.transform.localEulerAngles = new Vector3(int.Parse(_pets[3]) / 1000f, int.Parse(_pets[4]) / 1000f,
                    int.Parse(_pets[5]) / 1000f);
            }

            // Scale is reset after reparenting so the anchor's scale does not carry over.
            m_AvgRole.transform.localScale = Vector3.one;
        }

        private void InitData()
        {
            // Blocks clicks until ShowPlot finishes setting up the new line.
            m_CanClick = false;

            m_NextTime = 5;
            m_WaitTime = 0;
            m_TextShowFinish = false;
            m_IsThisTextOver = false;
        }

        private void InitView()
        {
            string _fliePath = TextCsv.Load(m_AvgObj.avg_ui_conversation);
            // Splits on the fullwidth colon '：'; part 0 is the speaker, part 1 the body, and any
            // later parts are dropped. A line without that colon leaves no part 1 and throws.
            m_Contents = _fliePath.Split('：');
            m_HeroName.text = $" {m_Contents[0]} ";
            m_PlotContet = m_Contents[1].ToCharArray();
            m_TextCanShow = true;
            // The helper owns the typing progress; SetTextUpdata pulls successive strings from it.
            m_TextHelper.InitData(m_Contents[1]);
        }

        private void OnCloseClick(GameObject go)
        {
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePlotView);
        }

        private void OnClick(GameObject go)
        {
            // Stops typing on every accepted click.
            if (m_CanClick == false)
            {
                return;
            }

            m_CanClick = false;
            m_TextCanShow = false;

            // First click while typing shows the whole raw body at once and allows another click;
            // the next click advances like AutoToNext.
            if (m_TextShowFinish == false)
            {
                m_TextShowFinish = true;
                m_DisplayContent.text = m_Contents[1];
                m_CanClick = true;
            }
            else
            {
                m_IsThisTextOver = false;
                if (m_AvgObj.avg_next_id > 0)
                {
                    InitData();
                    Init(m_AvgObj.avg_next_id);
                }
                else
                {
                    DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.battlePlotView);
                }
            }
        }
         
        /// <summary>
        /// 显示对话时候的模型角色
        /// </summary>
        public void ApplyGetRole(int modelId, System.Action<AvgRole> GetRoleModelCallBack, bool isSceneStory = true)
        {
            // Cache hit: reactivate, apply the default act and call back synchronously. Miss: hide
            // the current role, request a new one from RoleFactory and cache it by model id when
            // it arrives.
            if (m_RoleDic.ContainsKey(modelId))
            {
                m_AvgRole = m_RoleDic[modelId];
                m_AvgRoleObj = m_AvgRole.gameObject;
                m_AvgRoleObj.SetActive(true);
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
                    // Hides the old role so only one model is visible while the new one loads.
                    m_AvgRoleObj.SetActive(false);
                }
                
                ModelObj modelObj = StaticData.GetData<ModelObj>(modelId);
                RoleFactory.Instance.GetRole<AvgRole>(modelObj, AnimationClipType.avgRole, (GameObject go) =>
                {
                    go.SetActive(true);
                    
                    m_AvgRole = go.GetComponent<AvgRole>();
                    m_AvgRoleObj = m_AvgRole.gameObject;
                    //剧情使用特殊材质球
                    m_AvgRole.IsSceneStory = isSceneStory;
                    SetRoleAnimation();
                    
                    // Stored only after loading, so two requests for the same id before the first
                    // arrives would each create a role.
                    m_RoleDic[modelId] = m_AvgRole;
                    if (GetRoleModelCallBack != null)
                    {
                        GetRoleModelCallBack(m_AvgRole);
                    }
                });
            }
        }

        /// <summary>
        /// 设置角色的动作，防止角色直接站立，看上去不真实
        /// </summary>
        private void SetRoleAnimation()
        {
            // Falls back to idle when the model record has no default act.
            if (string.IsNullOrEmpty(m_AvgRole.modelObj.avg_model_defualt_act))
            {
                m_AvgRole.PlayAnim("idle");
            }
            else
            {
                m_AvgRole.PlayAnim(m_AvgRole.modelObj.avg_model_defualt_act);
            }
        }
        
        private void PoseStop(SuperEvent obj)
        {
            // Only acts when the event target carries an AvgRole.
            if (obj.target != null)
            {
                var role = obj.target.GetComponent<AvgRole>();
                if (role != null)
                {
                    role.CrossFade("idle");
                }
            }
        }

        private void DisposeAvgRole()
        {
            m_LastModelId = 0;
            // Disposes every cached role, then clears the cache and current references so the next
            // Open loads models afresh.
            var enumerator = m_RoleDic.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.Value != null)
                {
                    enumerator.Current.Value.Dispose();
                }
            }
            
            m_RoleDic.Clear();
            m_AvgRole = null;
            m_AvgRoleObj = null;
        }
    }
}
