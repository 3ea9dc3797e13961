/*
 * Shows the story loading panel's texts and background, preloads the model's asset list, then
 * opens the model's follow-up panel. Open fills the fields and drops duplicate paths. Update then
 * starts one load per frame through LoadResource while m_startLoad holds. Each finished load lands
 * in LoadOk, and the last one calls OpenTarget. An empty list skips loading and opens the target
 * one frame later.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using UnityEngine;
using UnityEngine.UI;

namespace game.common.ui
{
    /// <summary>
    /// The story loading panel (ModuleVoAssemble.uiAvgLoadingView): it shows the model's title,
    /// subtitle, text and background, loads the model's assets (at most three at a time, one
    /// started per frame, duplicates once) and then opens the model's panel in its place, as
    /// UILoadingView does.
    /// </summary>
    public class UIAvgLoadingView : ViewBase
    {
        /// <summary>
        /// LoadResource tests "greater than", so a load starts while 0, 1 or 2 are in flight,
        /// giving up to three at once.
        /// </summary>
        private const int MaxLoadingNum = 2;

        [UIChild("Text_loading_title")]
        private Text m_textTitle;
        [UIChild("Text_loading_subtitle")]
        private Text m_textSubTitle;
        [UIChild("Text_loading_content")]
        private Text m_textContent;
        [UIChild("Image_loading_bg")]
        private GameObject m_bgImage;

        private UIAvgLoadingModel m_model;
        private readonly List<string> m_preloadDatas = new List<string>();
        private int m_loadingNum;
        private int m_loadedNum;
        /// <summary>
        /// Number of distinct paths. LoadOk compares finished loads against it, so it must be set
        /// before any load starts.
        /// </summary>
        private int m_maxNum;
        private bool m_startLoad;
        private bool m_openOnNextFrame;

        /// <summary>
        /// Must run before Open, which writes straight into the text fields.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
        }

        private void Update()
        {
            if (m_startLoad)
            {
                LoadResource();
            }
            else if (m_openOnNextFrame)
            {
                // Nothing to load: the panel is replaced a frame after it opened.
                m_openOnNextFrame = false;
                OpenTarget();
            }
        }

        /// <summary>
        /// The model must be a UIAvgLoadingModel: with another type m_model is null and the next
        /// lines throw.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as UIAvgLoadingModel;
            m_textTitle.text = m_model.loadingTitle;
            m_textSubTitle.text = m_model.loadingSubTitle;
            m_textContent.text = m_model.loadingContent;
            if (!string.IsNullOrEmpty(m_model.bgName))
            {
                TextureUtil.SetImageWithPng(m_bgImage, m_model.bgName, game.modules.GameUIPath.CacheBg);
            }

            m_preloadDatas.Clear();
            if (m_model.preLoadAssets != null)
            {
                foreach (string path in m_model.preLoadAssets)
                {
                    if (!m_preloadDatas.Contains(path))
                    {
                        m_preloadDatas.Add(path);
                    }
                }
            }
            // Example: ["a.prefab", "b.anim", "a.prefab"] leaves two paths, so m_maxNum is 2 and
            // m_startLoad is true. The target opens after the second LoadOk.
            m_maxNum = m_preloadDatas.Count;
            m_loadedNum = 0;
            m_loadingNum = 0;
            m_startLoad = m_maxNum > 0;
            m_openOnNextFrame = m_maxNum == 0;
        }

        private void LoadResource()
        {
            if (m_loadingNum > MaxLoadingNum)
            {
                return;
            }
            // Paths are taken from the front, so loads start in list order.
            string path = m_preloadDatas[0];
            m_preloadDatas.RemoveAt(0);
            m_loadingNum++;
            // Clearing the flag as the last path leaves stops Update from calling in again with an
            // empty list.
            if (m_preloadDatas.Count == 0)
            {
                m_startLoad = false;
            }
            // The extension is matched anywhere in the path, not only at its end, and ".anim" is
            // tested first. The loaded clip or sound is discarded; only the completion is counted.
            if (path.IndexOf(".anim", StringComparison.Ordinal) != -1)
            {
                Assets.Scripts.lib.animatorFactoty.AnimationClipFactory.Instance.GetAnimationClip(path, clip => LoadOk());
            }
            else if (path.IndexOf(".mp3", StringComparison.Ordinal) != -1)
            {
                Assets.Scripts.lib.audio.AudioFactory.Instance.GetClip(path, sound => LoadOk());
            }
            else
            {
                Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.PreloadGameObject(path, LoadOk);
            }
        }

        /// <summary>
        /// Runs once per started load. The target opens only when the count of finished loads
        /// reaches the distinct path count.
        /// </summary>
        private void LoadOk()
        {
            m_loadingNum--;
            m_loadedNum++;
            if (m_loadedNum == m_maxNum)
            {
                OpenTarget();
            }
        }

        private void OpenTarget()
        {
            DOAUIPanelManager.Instance.OpenPanel(m_model.loadOKOpenPanelVO, m_model.loadOKPanelModel, false);
        }
    }
}
