/*
 * Shows one line of AVG dialogue. Init splits the localized text into speaker and line and places
 * the name box; SetUp then reveals the line through ColorTextHelper every 0.02 seconds. When
 * printing finishes, the emoji-out callback fires, and EndPlay follows five seconds later or on
 * the next click; a click during printing shows the whole line first. SetFinal shows a line
 * complete with no timers, and OnSkipInvoke stops everything without calling the end callback.
 * Init (or SetFinal) must run before SetUp, ShowDialogRole and OnClickScreen, which read what it
 * stores.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Common;
using DG.Tweening;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.roleFactory;
using System;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.avg
{
    /// <summary>
    /// 挂在AvgView 的对象Panel_avg_dialog_content
    /// </summary>
    public class AvgDialogContent : MonoBehaviour
    {
        [UIChild("Text_avg_dialog_host")]
        private Text m_TextTalker;
        [UIChild("Text_avg_dialog_content")]
        private Text m_TextContent;
        [UIChild("Image_character")]
        private GameObject m_RoleImageObj;
        /// <summary>
        /// "this" binds the Animation on this same object; it plays while a line is shown and is
        /// stopped in EndedOperate.
        /// </summary>
        [UIChild("this")]
        private Animation m_Dobber;
        
        [UIChild("Text_avg_dialog_host_panel")]
        private Transform m_NamePanelTrans;

        /// <summary>
        /// 当前avg剧情中文本内容和说话人的数组
        /// </summary>
        private string[] m_AvgConversation;
        /// <summary>
        /// 当前对白文本打印完毕之后的回调
        /// </summary>
        private Action m_OnContentsPrintEnd;
        /// <summary>
        /// 对话打字完成标示位
        /// </summary>
        private bool m_IsPrintFinish;

        /// <summary>
        /// 所有表情气泡出完回调
        /// </summary>
        private Action m_AvgEmojiPlayOut;
      
        private AvgObj m_AvgObj;

        private  Common.ColorTextHelper m_TextHelper = new Common.ColorTextHelper();

        /// <summary>
        /// 人物名称框左边位置
        /// </summary>
        private Vector3 m_LeftNamePos;
        /// <summary>
        /// 人物名称框右边边位置
        /// </summary>
        private Vector3 m_RightNamePos;
        #region MonoBehaviour
        private void Awake()
        {
            this.InitAllChildren();
            m_RoleImageObj.SetActive(false);
            m_RightNamePos = m_LeftNamePos = m_NamePanelTrans.localPosition;
            // Both name positions start from the authored local position and one is mirrored in x,
            // so the authored side is kept. An authored x of -300 gives left -300 and right 300,
            // while an authored x of 300 gives right 300 and left -300.
            if (m_LeftNamePos.x < 0)
            {
                m_RightNamePos.x *= -1f;
            }
            else
            {
                m_LeftNamePos.x *= -1f;
            }
        }
        #endregion
        /// <summary>
        /// 初始化对话数据
        /// </summary>
        /// <param name="avgObj"></param>
        public void Init(AvgObj avgObj)
        {
            // The text must hold a speaker and a line separated by an ASCII or a full-width colon.
            // If there is no colon, index 1 throws. Extra colons stay part of the line.
            this.m_Dobber.Play();
            m_AvgObj = avgObj;
            this.m_AvgConversation = TextCsv.Load(this.m_AvgObj.avg_ui_conversation).Split(new char[] { ':', '：' }, 2);
            this.m_TextTalker.text = string.Format(" {0} ",this.m_AvgConversation[0]);
            this.m_TextContent.text = string.Empty;
            // Any avg_ui_LR other than Right, including the middle position, puts the name box on
            // the left.
            m_NamePanelTrans.localPosition = avgObj.avg_ui_LR==(int)AvgPositionLR.Right ? m_RightNamePos : m_LeftNamePos;
            m_TextHelper.InitData(this.m_AvgConversation[1]);
        }

        /// <summary>
        /// Puts a pooled role under the given anchor at its origin, turned 180 degrees in y. If
        /// avg_character_rotation is set, it supplies a '%'-separated transform instead: six
        /// integers in thousandths, position first and then Euler angles. For example,
        /// "0%-500%0%0%180000%0" gives position (0, -0.5, 0) and rotation (0, 180, 0). Scale is
        /// always reset to one.
        /// </summary>
        public void ShowDialogRole(AvgRole role,Transform parent)
        {
            if (role == null)
            {
                return;
            }
            role.gameObject.SetActive(true);
            role.transform.SetParent(parent);
            role.transform.localPosition = Vector3.zero;
            role.transform.localEulerAngles = new Vector3(0,180,0);
            if (!string.IsNullOrEmpty(m_AvgObj.avg_character_rotation))
            {
                string[] rotationArray = m_AvgObj.avg_character_rotation.Split('%');
                role.transform.localPosition = new Vector3(int.Parse(rotationArray[0]) / 1000f, int.Parse(rotationArray[1]) / 1000f,int.Parse(rotationArray[2]) / 1000f);
                role.transform.localEulerAngles = new Vector3(int.Parse(rotationArray[3]) / 1000f, int.Parse(rotationArray[4]) / 1000f, int.Parse(rotationArray[5]) / 1000f);
            }
            role.transform.localScale = Vector3.one;
        }

        /// <summary>
        /// 配置开始播放对话框属性
        /// </summary>
        /// <param name="avgObj"></param>
        public void SetUp(AvgObj avgObj,Action OnPlayEnd ,Action AvgEmojiPlayOut=null)
        {
            this.m_OnContentsPrintEnd = OnPlayEnd;
            this.m_AvgEmojiPlayOut = AvgEmojiPlayOut;
            // Starts ShowDialogContent at once and repeats it every 0.02 seconds until a
            // CancelInvoke. The string-based call depends on the method keeping that name.
            this.InvokeRepeating("ShowDialogContent", 0f, 0.02f);
        }

        public void SetFinal(AvgObj avgObj)
        {
            m_Dobber.Play();
            m_AvgObj = avgObj;
            this.m_AvgConversation = TextCsv.Load(avgObj.avg_ui_conversation).Split(new char[] { ':', '：' }, 2);
            this.m_TextTalker.text = string.Format(" {0} ", this.m_AvgConversation[0]);
            this.m_TextContent.text = this.m_AvgConversation[1];
        }
        /// <summary>
        /// 打印文本
        /// </summary>
        private void ShowDialogContent()
        {
            if (!m_TextHelper.IsEnd())
            {
                this.m_TextContent.text = m_TextHelper.GetDisplayString();
            }
            else
            {
                // While a guide runs, the line is marked finished but no five-second auto end is
                // scheduled, so only a click ends it.
                if (Guide.isStart)
                {
                    this.CancelInvoke();
                    this.m_IsPrintFinish = true;

                    if (this.m_AvgEmojiPlayOut != null)
                    {
                        this.m_AvgEmojiPlayOut();
                    }
                }
                else
                {
                    this.PrintEnd();
                } 
            }
        }

        private void PrintEnd()
        {
            // CancelInvoke clears every pending invoke on this component, so it must come before
            // the five-second EndPlay is queued, or that would be cancelled too.
            this.CancelInvoke();
            this.Invoke("EndPlay", 5f);
            this.m_IsPrintFinish = true;
            if (this.m_AvgEmojiPlayOut != null)
            {
                this.m_AvgEmojiPlayOut();
            }
        }

        private void EndPlay() 
        {
            this.EndedOperate();
            // The callback is cleared before it runs, so a new SetUp made from inside the callback
            // keeps the callback it stores.
            Action tempAction = this.m_OnContentsPrintEnd;
            this.m_OnContentsPrintEnd = null;
            if (tempAction != null)
            {
                tempAction();
            }
        }

        private void EndedOperate()
        {
            this.m_Dobber.Stop();
            // This also cancels a pending five-second EndPlay, so an end triggered by a click does
            // not fire a second time.
            this.CancelInvoke();
            this.m_IsPrintFinish = false;
        }

        public  void OnClickScreen()
        {
            if (this.m_IsPrintFinish)
            {
                this.EndPlay();
            }
            else
            {
                this.m_TextContent.text = this.m_AvgConversation[1];
                this.PrintEnd();
            }
        }

        public void OnSkipInvoke()
        {
            EndedOperate();
        }
    }
}
