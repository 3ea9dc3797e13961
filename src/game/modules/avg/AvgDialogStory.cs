/*
 * Runs one dialogue story step. Play gets the speaking role from the pool, reusing the held one
 * when the model id repeats, places it at a left, right or middle anchor, and opens the dialog UI.
 * When the dialog panel raises "pose_stop", SetData enables input and skip, spawns emoji bubbles
 * over scene roles, starts typing through AvgDialogContent, and plays effects, voice and the item
 * icon. The end callback of AvgDialogContent leads to EndPlay, which removes bubbles, the icon and
 * the recorded listeners before the base class reports completion. The role persists across steps
 * until the model changes or Dispose runs.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using DG.Tweening;
using game.common.roleFactory;
using SRF;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.avg
{
    /// <summary>
    /// 对话剧情
    /// </summary>
    public class AvgDialogStory:AvgStoryBase
    {
        /// <summary>
        ///  角色放置的位置
        /// </summary>
        private AvgPositionLR _rolePositionLR;

        /// <summary>
        /// 放置气泡区域
        /// </summary>
        private GameObject _emojiParent;

        /// <summary>
        /// 左边角色localPostion
        /// </summary>
        private Vector3 _roleLeftLocalPosition;

        /// <summary>
        /// 左边角色localEilerAngle
        /// </summary>
        private Vector3 _roleLeftlocalEulerAngles;

        /// <summary>
        /// Paired with m_LastModelId, where 0 means no role is held; Play compares the id to decide
        /// whether m_AvgRole can be reused.
        /// </summary>
        private AvgRole m_AvgRole;
        private int m_LastModelId;


        /// <summary>
        /// 注册的事件
        /// </summary>
        private List<int> m_superFunctionEvents = new List<int>();



        #region 气泡部分字段

        /// <summary>
        /// Each bubble is keyed by the same index as the scene role it floats over.
        /// </summary>
        private Dictionary<int, AvgEmojiBubble> _sceneEmojiDic = new Dictionary<int, AvgEmojiBubble>();

        /// <summary>
        ///  气泡3D坐标偏移
        /// </summary>
        private Vector3 _emojiOffset3D = new Vector3(0f, 1.7f, 0f);

        /// <summary>
        ///  气泡2D坐标偏移
        /// </summary>
        private Vector2 _emojiOffset2D = new Vector3(0f, 20f, 0);

        #endregion 气泡部分字段

        public AvgDialogStory(AvgStoryType storyType, AvgStoryController storyController, AvgView avgview, AvgPoolController poolController) : base(storyType, storyController, avgview, poolController)
        {
        }

        #region 外部调用核心方法
        public override void Play(AvgObj avgObj, Action onCurrentStoryComplete)
        {
            // Input stays blocked until SetData runs after the dialog entry animation.
            this.storyController.CanInput = false;
            base.Play(avgObj, onCurrentStoryComplete);
            if (avgObj.avg_ui_model_id > 0)
            {
                // A different model id recycles the held role and requests the new one. The view
                // is built only in the callback, once the role exists.
                if (m_LastModelId != avgObj.avg_ui_model_id)
                {
                    this.HideAvgRole();
                    m_LastModelId = avgObj.avg_ui_model_id;
                    avgPoolController.ApplyGetRole(avgObj.avg_ui_model_id, (AvgRole role) =>
                    {
                        m_AvgRole = role;
                        // Roles are moved to the UI layer recursively for the dialog; Recycle
                        // moves them back to Default before pooling.
                        if (m_AvgRole.gameObject.layer != LayerMask.NameToLayer("UI"))
                        {
                            m_AvgRole.gameObject.SetLayerRecursive(LayerMask.NameToLayer("UI"));
                        }
                        // InitDialogAvgView runs first because it calls AvgDialogContent.Init,
                        // which stores the AvgObj that ShowDialogRole reads.
                        this.InitDialogAvgView();
                        this.InitDialogRoleInfos(m_AvgRole);
                    },false);
                }
                else
                {
                    this.InitDialogAvgView();
                    // Passing false means a reused role keeps its current animation unless this
                    // step names an action.
                    this.InitDialogRoleInfos(m_AvgRole, false);
                }
            }
            else
            {
                this.HideAvgRole();
                this.InitDialogAvgView();
            }
        }
        #endregion

        #region 内部逻辑处理
        /// <summary>
        /// 初始化对话界面角色物体信息
        /// </summary>
        /// <param name="isNeedPlayIdleAnim"></param>
        private void InitDialogRoleInfos(AvgRole role,bool isNeedPlayIdleAnim=true)
        {
            if (role == null)
            {
                return;
            }
                           
            // Left and Right pick their own anchors; any other avg_ui_LR value uses the middle
            // anchor.
            this.avgView.AvgDialogContent.ShowDialogRole(role, avgObj.avg_ui_LR==(int)AvgPositionLR.Left ? AvgUICharaPos.Instance.Chara3DPosLeft : avgObj.avg_ui_LR==(int)AvgPositionLR.Right ? AvgUICharaPos.Instance.Chara3DPosRight : AvgUICharaPos.Instance.Chara3DPosMiddle);
            AvgUICharaPos.Instance.SetLightState(true);
            if (avgObj.avg_scene_model_act.Length>0 && !string.IsNullOrEmpty(avgObj.avg_scene_model_act[0]))
            {
                role.PlayAnim(avgObj.avg_scene_model_act[0]);
                // When the action raises pose_stop on the role, PoseStop cross-fades the role back
                // to idle.
                this.m_superFunctionEvents.Add(SuperFunction.Instance.AddEventListener(role.gameObject, "pose_stop", PoseStop));
            }
            else if (isNeedPlayIdleAnim)
            {
                role.PlayAnim("idle");
            }
        }

        /// <summary>
        /// 初始化对话框UI
        /// </summary>
        private  void InitDialogAvgView(bool isNeedPlayDialogInAnima=true)
        {
            //切换为对话显示
            this.avgView.SetStoryUIState(AvgStoryType.AvgDialogStory, true);
            // Init resets the text and sets the speaker; typing only starts later, in SetData.
            avgView.AvgDialogContent.Init(avgObj);
            if (avgObj.avg_scene_camera.Length > 0)
            {
                // Camera values are integers in thousandths, position x, y, z and then Euler
                // angles, so 1500 becomes 1.5. Six values are read whenever the array is
                // non-empty.
                Camera.main.transform.position = new Vector3(avgObj.avg_scene_camera[0] / 1000f, avgObj.avg_scene_camera[1] / 1000f, avgObj.avg_scene_camera[2] / 1000f);
                Camera.main.transform.localEulerAngles = new Vector3(avgObj.avg_scene_camera[3] / 1000f, avgObj.avg_scene_camera[4] / 1000f, avgObj.avg_scene_camera[5] / 1000f);
            }
            if (isNeedPlayDialogInAnima)
            {
                // With the entry animation, visibility is left to it; otherwise ShowDialogView
                // sets the canvas alpha to 1 at once.
                avgView.DialogInAnim.Play();
            }
            else
            {
                avgView.ShowDialogView();
            }
            // SetData is tied to pose_stop on the DialogInAnim object. It is registered in both
            // branches and removed in EndedOperate.
            this.m_superFunctionEvents.Add(SuperFunction.Instance.AddEventListener(avgView.DialogInAnim.gameObject, "pose_stop", SetData));
        }

        private void PoseStop(SuperEvent obj)
        {
            if (obj.target != null)
            {
                AvgRole role = obj.target.GetComponent<AvgRole>();
                if (role!=null)
                {
                    role.CrossFade("idle");
                }
            }
        }

        /// <summary>
        /// 初始化显示相关数据
        /// </summary>
        /// <param name="obj"></param>
        private void SetData(SuperEvent obj)
        {
            this.storyController.CanInput = true;
            avgView.SetSkipState(true);
            this.InitModelEmoji();
            // EndPlay is passed as the end-of-line callback and EmojiOut as the print-finished
            // callback.
            avgView.AvgDialogContent.SetUp(avgObj, EndPlay, EmojiOut);
            //特效播放
            this.InitEffect();
            SoundPlay.Instance.PlayAvgVoice(avgObj.avg_cv, AvgVoiceType.AvgVoice);
            if (string.IsNullOrEmpty(avgObj.avg_ui_item))
            {
                avgView.ImageItemIcon.gameObject.SetActive(false);
            }
            else
            {

                TextureUtil.SetImageWithPng(avgView.ImageItemIcon.gameObject, avgObj.avg_ui_item, GameUIPath.GoodsIcon, () =>
                {
                    avgView.ImageItemIcon.SetNativeSize();
                    avgView.ImageItemIcon.gameObject.SetActive(true);
                });
            }
        }

        private void InitModelEmoji()
        {
            // avgId is captured so that a prefab arriving after the story has moved on, with
            // avgObj cleared or replaced, is destroyed instead of shown.
            int avgId = this.avgObj.ID;
            for (int i = 0; i < avgObj.avg_ui_bubble_prefab.Length; i++)
            {
                // A per-iteration copy of i is captured, so each async callback keeps its own
                // index.
                int index = i;
                // "[none]" marks an index with no bubble; the indexes match keys of SceneRoleDic.
                if (avgObj.avg_ui_bubble_prefab[index] != "[none]")
                {
                    if (!this.storyController.SceneStory.SceneRoleDic.ContainsKey(index))
                    {
                        SuperDebug.LogWarningFormat("avgObj.ID;" + avgObj.ID + "心情气泡索引位置没有对应的场景模型,Index:" + index);
                        continue;
                    }
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/" + avgObj.avg_ui_bubble_prefab[index] + ".prefab", (GameObject go) =>
                    {
                        if (avgObj==null||avgId!=avgObj.ID)
                        {
                            GameObject.Destroy(go);
                            return;
                        }
                        // Checked again because the scene role may be gone by the time the prefab
                        // loads.
                        if (! this.storyController.SceneStory.SceneRoleDic.ContainsKey(index))
                        {
                            GameObject.Destroy(go);
                            return;
                        }
                        if (_emojiParent == null)
                        {
                            _emojiParent = avgView.EmojiParent;
                        }

                        go.transform.SetParent(_emojiParent.transform);
                        go.transform.SetAsLastSibling();
                        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);


                        AvgEmojiBubble avgEmojiBubble = go.GetComponent<AvgEmojiBubble>();
                        if (avgEmojiBubble==null)
                        {
                            avgEmojiBubble  = go.AddComponent<AvgEmojiBubble>();
                        }
                        _sceneEmojiDic.Add(index, avgEmojiBubble);
                        _sceneEmojiDic[index].SetPos(this.GetEmojiPos(index));
                        _sceneEmojiDic[index].EmojiIn();
                    }, true, true);
                }
            }
        }

        /// <summary>
        /// 获取显示气泡位置
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private Vector2 GetEmojiPos(int index)
        {
            Vector2 pos = Vector2.zero;

            // The role position plus 1.7 in world y is projected through the main camera into
            // CanvasUi2 coordinates and then shifted up 20, so a projection of (100, 50) yields
            // (100, 70). The index must exist in SceneRoleDic, which the callers check first.
            var role = this.storyController.SceneStory.SceneRoleDic[index];

            pos = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi2.GetComponent<RectTransform>(), role.transform.position + _emojiOffset3D);
            
            pos += _emojiOffset2D;

            return pos;
        }

       

        #endregion

        /// <summary>
        /// 表情气泡结束播放
        /// </summary>
        private void EmojiOut()
        {
            // Called by AvgDialogContent when printing finishes. Bubbles start leaving here but
            // are destroyed only in EndedOperate.
            foreach (var item in this._sceneEmojiDic)
            {
                item.Value.EmojiOut();
            }
        }

        /// <summary>
        /// 销毁气泡
        /// </summary>
        private void DisposeEmoji()
        {
            foreach (var item in this._sceneEmojiDic)
            {
                GameObject.Destroy(item.Value.gameObject);
            }
            this._sceneEmojiDic.Clear();
        }


        #region 特效

        /// <summary>
        /// 初始化对话特效
        /// </summary>
        private void InitEffect()
        {
            if (this.storyController.SceneStory == null)
            {
                return;
            }
            // Each list is checked on its own, so one step can start and end scene and role
            // effects together; starts are issued before ends.
            if (avgObj.avg_scene_effect.Length > 0)
            {
                this.storyController.SceneStory.PlayAvgSceneEffect(avgObj);
            }
            if (avgObj.avg_scene_effect_end.Length > 0)
            {
                this.storyController.SceneStory.EndAvgSceneEffect(avgObj);
            }
            if (avgObj.avg_scene_model_effects.Count > 0)
            {
                this.storyController.SceneStory.PlayAvgRoleEffect(avgObj);
            }
            if (avgObj.avg_scene_model_effect_end.Length > 0)
            {
                this.storyController.SceneStory.EndAvgRoleEffect(avgObj);
            }
        }

        private void PlayAnimation(AvgRole avgRole)
        {
            if (string.IsNullOrEmpty(avgRole.modelObj.avg_model_defualt_act))
            {
                avgRole.PlayAnim("idle");
            }
            else
            {
                avgRole.PlayAnim(avgRole.modelObj.avg_model_defualt_act);
            }
        }

        #endregion

        /// <summary>
        /// 隐藏剧情角色
        /// </summary>
        private void HideAvgRole()
        {
            if (m_AvgRole!=null)
            {
                m_AvgRole.gameObject.SetActive(false);
                avgPoolController.Recycle(m_AvgRole);
                m_AvgRole = null;
            }
            // Reset to 0 so the next Play with any positive model id requests a new role.
            m_LastModelId = 0;
        }
        protected override void EndPlay()
        {
            // Cleanup runs before base.EndPlay so that the completion callback, which may start
            // the next step, finds listeners and bubbles already cleared.
            this.EndedOperate();
            base.EndPlay();
        }

        private void EndedOperate()
        {
            storyController.CanInput = false;
            this.avgView.ImageItemIcon.gameObject.SetActive(false);
            DisposeEmoji();
            for (int i = 0; i < this.m_superFunctionEvents.Count; i++)
            {
                SuperFunction.Instance.RemoveEventListener(m_superFunctionEvents[i]);
            }
            this.m_superFunctionEvents.Clear();
        }

        public override void OnSkip()
        {
            // Skipping tears down without EndPlay, so onCurrentStoryComplete is not called here
            // and the role is not recycled.
            this.EndedOperate();
            avgView.AvgDialogContent.OnSkipInvoke();
        }

        public override void OnClickScreen()
        {
            base.OnClickScreen();
            avgView.AvgDialogContent.OnClickScreen();
        }

        public override void Dispose()
        {
            // Returns the role to the pool and turns off the character light that
            // InitDialogRoleInfos switched on.
            this.HideAvgRole();
            AvgUICharaPos.Instance.SetLightState(false);
        }
    }
}
