/*
 * The AVG panel view. On open it hides all three story panels and hands itself to the story
 * controller; on close it only notifies the controller. Clicks on the whole panel and on the skip
 * button are forwarded to the controller. It exposes the child widgets each story type drives and
 * toggles panels by AvgStoryType through m_StoryUIDic. The dialog panel's CanvasGroup alpha is
 * reset to 0 whenever that panel's state is set, and ShowDialogView sets it to 1.
 */
using Assets.Scripts.game.common.ui;
using DG.Tweening;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.avg
{
    public class AvgView : ViewBase
    {
        #region 各剧情脚本特有属性

        private AvgStoryModel m_Model;
        [UIChild("btn_avg_skip")] private GameObject m_GoSkip;

        /// <summary>
        /// Maps each story type to its root panel. It is filled in Awake, so panel lookups need
        /// Awake to have run.
        /// </summary>
        private Dictionary<AvgStoryType, GameObject> m_StoryUIDic;

        #region AvgSceneStory

        [UIChild("Image_avg_interim")] private GameObject m_AvgInterim;
        public GameObject AvgInterim { get { return m_AvgInterim; } }

        #endregion AvgSceneStory

        #region AvgDialogStory

        [UIChild("Panel_avg_dialog")] private GameObject m_DialogStoryUI;
        [UIChild("Panel_avg_dialogTemp")] private Animation m_DialogStoryUIInAnim;
        [UIChild("Panel_avg_dialogTemp")] private CanvasGroup m_DialogInAnimCanvas;
        public Animation DialogInAnim { get { return m_DialogStoryUIInAnim; } }

        [UIChild("Image_item_icon")] private Image m_ImageItemIcon;
        public Image ImageItemIcon { get { return m_ImageItemIcon; } }
        [UIChild("Panel_avg_dialog_content")] private AvgDialogContent m_DialogContent;
        public AvgDialogContent AvgDialogContent { get { return m_DialogContent; } }

        [UIChild("Panel_avg_emojiParent")] private GameObject m_EmojiParent;
        public GameObject EmojiParent { get { return m_EmojiParent; } }

        /// <summary>
        /// Exposed read-only through AvgSceneMoveSpeed; an inspector value overrides the default of
        /// 5.
        /// </summary>
        [SerializeField] private float m_AvgSceneMoveSpeed=5;
        public float AvgSceneMoveSpeed { get { return m_AvgSceneMoveSpeed; } }
        #endregion

        #region AvgSceneStory
        [UIChild("Panel_avg_scene")] private GameObject m_SceneStoryUI;
        [UIChild("Panel_avg_scene")] private AvgSceneContent m_AvgSceneContent;
        public AvgSceneContent AvgSceneContentObj { get { return m_AvgSceneContent; } }
        #endregion

        #region AvgSelectStory

        [UIChild("Panel_avg_select")]  private GameObject m_SelectStoryUI;
        [UIChild("Panel_avg_select")]  private Animator m_SelectStoryAnimator;
        public Animator AnimatorSelect { get { return m_SelectStoryAnimator; } }
      
        [UIChild("Text_dialogue")] private Text m_SelectAvgDialogText;
        private GameObject m_SelectAvgDialogTextObj;

        [UIChild("Panel_avg_select_canChange")] private GameObject m_SelectCanChange;
        public GameObject SelectCanChange { get { return m_SelectCanChange; } }

        [UIChild("Panel_avg_select_option")] private AvgSelectOptionList m_SelectOptionList;
        public AvgSelectOptionList SelectOptionList { get { return m_SelectOptionList; } }
        #endregion

        #endregion

        #region MonoBehaviour

        private void Awake()
        {
            this.InitAllChildren();
            // Panel-wide clicks and skip-button clicks both go to the controller; the skip handler
            // also plays the UI close sound.
            game.modules.share.PointerClickComponent.Get(gameObject).OnClick = this.OnClickScreen;
            game.modules.share.PointerClickComponent.Get(m_GoSkip).OnClick = this.OnSkip;

            // The dialog panel starts transparent until a dialog story shows it.
            m_DialogInAnimCanvas.alpha = 0;

            this.m_StoryUIDic = new Dictionary<AvgStoryType, GameObject>()
            {
                {AvgStoryType.AvgSceneStory,m_SceneStoryUI},
                {AvgStoryType.AvgDialogStory,m_DialogStoryUI},
                {AvgStoryType.AvgSelectStory,m_SelectStoryUI},
            };

            m_SelectAvgDialogTextObj = m_SelectAvgDialogText.gameObject;

            Vector3 pos = gameObject.transform.localPosition;
            // Pushes the whole view to z -650 in its parent's space, whatever its authored depth.
            pos.z = -650f;
            gameObject.transform.localPosition = pos;
        }



        #endregion 

        #region Controller main Entry

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_Model = model as AvgStoryModel;
            // Panels are hidden before the controller is told the view is ready, so the first
            // story starts from a blank view.
            this.HideAllUI();
            m_Model.avgStoryController.OnAvgViewInitFinish(this);
        }

        public override void Close()
        {
            // Only notifies the controller; base.Close is not called here.
            m_Model.avgStoryController.OnAvgViewBeClose();
        }
        #endregion

        #region 对应的各个剧情UI处理
        #region AvgSceneStory

        public void Interlude(float time, Action callback = null)
        {
            StartCoroutineManager.Start(Interim(time, callback));
        }
        IEnumerator Interim(float time, Action callBack = null)
        {
            // Sums Time.deltaTime each frame, so the wait follows timeScale and ends on the first
            // frame at or past time. For time 0.05 at 0.02 per frame, the timer reads 0, 0.02 and
            // 0.04 and yields three times, then exits at 0.06. With time 0 or less the loop body
            // never runs.
            for (float timer = 0; timer < time; timer += Time.deltaTime)
            {
                yield return null;
            }
            if (callBack != null)
            {
                callBack();
            }
        }
        #endregion AvgSceneStory

        #region AvgSelectStory
       
        private void OnSkip(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.m_Model.avgStoryController.OnSkip();
        }

        private void  OnClickScreen(GameObject go)
        {
            this.m_Model.avgStoryController.OnClickScreen();
        }
        #endregion
        #endregion

        #region UI 状态控制函数处理

        public GameObject GetAvgSotryUI(AvgStoryType storyType)
        {
            // An unregistered type logs an error and returns null, and SetStoryUIState then does
            // nothing.
            if (this.m_StoryUIDic.ContainsKey(storyType)) 
            {
                return this.m_StoryUIDic[storyType];
            }
            else
            {
                SuperDebug.LogError("没有初始化对应的剧情UI,avgType：" + storyType);
                return null;
            }
        }

        public void SetStoryUIState(AvgStoryType storyType,bool state)
        {
            GameObject uiObj = this.GetAvgSotryUI(storyType);
            if (uiObj == null)
            {
                return;
            }
            if (uiObj.activeSelf != state)
            {
                uiObj.SetActive(state);
            }
            // The dialog CanvasGroup becomes transparent on every dialog state change, on or off,
            // so each dialog step starts hidden until it is shown.
            if (storyType == AvgStoryType.AvgDialogStory)
            {
                m_DialogInAnimCanvas.alpha = 0;
            }
        }

        /// <summary>
        /// 隐藏所有UI
        /// </summary>
        public void HideAllUI()
        {
            foreach (var item in this.m_StoryUIDic)
            {
                if (item.Value.activeSelf)
                {
                    item.Value.SetActive(false);
                } 
            }
        }

        public void SetSkipState(bool value)
        {
            if (this.m_GoSkip.activeSelf != value)
            {
                this.m_GoSkip.SetActive(value);
            }
        }

        /// <summary>
        /// TextId is a key looked up through TextCsv; a null or empty id hides the text object
        /// instead.
        /// </summary>
        public void SetSelectAvgDialogText(string TextId)
        {
            if (string.IsNullOrEmpty(TextId))
            {
                this.m_SelectAvgDialogTextObj.SetActive(false);
            }
            else
            {
                this.m_SelectAvgDialogTextObj.SetActive(true);
                this.m_SelectAvgDialogText.text = TextCsv.Load(TextId);
            }
        }


        public void ShowDialogView()
        {
            this.m_DialogInAnimCanvas.alpha = 1;
        }
        #endregion
    }
}
