/*
 * Shows the end-of-run result as either the success panel or the failure panel, and fills both
 * panels with the same two numbers read from the manager singleton. Clicking the background mask
 * leaves this view and then opens the trial panel.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using UnityEngine;
using MsgPb;
using UnityEngine.UI;
using utils;
using AssemblyCSharp;

namespace game.modules.operateactivity.oachampionpunch
{
    public class UIOAChampionPunchResultView : ViewBase
    {
        [UIChild("Panel_wmgj")]
        private GameObject m_SuccessPanel;
        [UIChild("Panel_slsb")]
        private GameObject m_FailedPanel;
        [UIChild("Text_jt_sb_num")]
        private Text m_SbJtNumText;
        [UIChild("Text_jf_sb_num")]
        private Text m_SbJfNumText;
        [UIChild("Text_jt_gj_num")]
        private Text m_GjJtNumText;
        [UIChild("Text_jf_gj_num")]
        private Text m_GjJfNumText;
        [UIChild("Image_bg")]
        private GameObject m_Mask;

        private void Awake()
        {
            this.InitAllChildren();
            m_SuccessPanel.SetActive(false);
            m_FailedPanel.SetActive(false);
            UIEventListener.Get(m_Mask).onClick = OnMaskClicked;
        }
        
        public override void Open(PanelModelBase model)
        {
            // The model must be an OAChampionPunchResultModel; with any other type, info is null
            // and reading IsSuccess throws.
            var info = model as OAChampionPunchResultModel;

            //设置显示内容
            if (info.IsSuccess)
            {
                m_SuccessPanel.SetActive(true);
                m_FailedPanel.SetActive(false);
            }
            else
            {
                m_SuccessPanel.SetActive(false);
                m_FailedPanel.SetActive(true);
            }

            // The score gained this run: for example, a CurrentScore of 1200 and a LastScore of
            // 900 show 300. The value is negative when the current score is lower.
            int addScore = UIOAChampionPunchManager.Instance.CurrentScore - UIOAChampionPunchManager.Instance.LastScore;

            m_SbJtNumText.text = UIOAChampionPunchManager.Instance.DefeatNum.ToString();
            m_SbJfNumText.text = addScore.ToString();
            // Copies the failure panel's texts, so both panels agree whichever one is shown.
            m_GjJtNumText.text = m_SbJtNumText.text;
            m_GjJfNumText.text = m_SbJfNumText.text;

            base.Open(model);
        }

        /// <summary>
        /// 遮罩点击
        /// </summary>
        /// <param name="obj"></param>
        public void OnMaskClicked(GameObject obj)
        {
            StartCoroutineManager.Start(ClosePanel());
        }
        /// <summary>
        /// 关闭界面，回到主界面
        /// </summary>
        /// <returns></returns>
        public IEnumerator ClosePanel()
        {
            Back();
            // Waits until the end of the frame after Back before opening the trial panel.
            yield return Yielders.EndOfFrame;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchTrial);
        }
    }
}
