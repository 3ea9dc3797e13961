/*
 * Shows a loading panel with a progress bar, a random background and a tip while a list of assets
 * is preloaded, then opens the requested panel. Loading either opens the target at once or opens
 * this view with a UILoadingModel. Open resets state, removes duplicate paths and starts loading;
 * Update then calls LaodResouce each frame, starting one request at a time while few are in
 * flight. Every finished request enters LoadOk, which advances the slider and opens the target
 * panel when the count reaches MaxValue. Two static helpers show or pre-cache the general loading
 * pictures from CommonObj row 1.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.guild;
using Assets.Scripts.lib.textureFactory;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace game.modules.loading
{
    public class UILoadingView : ViewBase
    {
   

        ///进度条
        [UIChildAttribute("Slider")]
        GuildSlider m_slider;

        /// <summary>
        /// tips
        /// </summary>
        [UIChildAttribute("Text_loading1_hint2")]
        Text Text_loading1_hint2;

        /// <summary>
        /// Set in Open. LoadOk reads the target panel and its model from it.
        /// </summary>
        UILoadingModel m_model;

        int m_maxValue;
        int MaxValue
        {
            get { return m_maxValue; }
            set { m_maxValue = value; }
        }
        int m_currentValue;
        /// <summary>
        /// Setting the value also moves the slider to value / MaxValue; for example, 1 of 4 gives
        /// 0.25. With MaxValue 0 the bar shows full, so MaxValue has to be set first.
        /// </summary>
        int CurrrentValue
        {
            get { return m_currentValue; }
            set
            {
                m_currentValue = value;
                if (MaxValue == 0)
                {
                    m_slider.value = 1;
                }
                else
                {
                    m_slider.value = 1.0f * value / MaxValue;
                }

            }

        }

        /// <summary>
        /// Paths still waiting to be requested, without duplicates. LaodResouce takes them from the
        /// front.
        /// </summary>
        List<string> m_preloadDatas = new List<string>();

        /// <summary>
        /// Counts requests that have started but not finished. New requests start while this is at
        /// most CurrentMaxLoadingNum, so up to three can be in flight.
        /// </summary>
        int currentLoadingNum = 0;
        readonly int CurrentMaxLoadingNum = 2;

        /// <summary>
        /// True while paths remain to be requested. Update polls it every frame.
        /// </summary>
        bool m_startLoad = false;
        [UIChildAttribute("Image_loading1")]
        GameObject _bgImage;

        void Awake()
        {
            this.InitAllChildren();
        }

        void Update()
        {
            if (m_startLoad)
            {
                LaodResouce();
            }
        }

        /// <summary>
        /// 显示加载界面
        /// </summary>
        /// <param name="openPanel">加载完成后打开的面板</param>
        /// <param name="data">必须填，你们模块的依赖</param>
        /// <param name="isRetainAtfer">这个参数，你们可以忽略，这是引导模块用的</param>
        public static void Loading(OpenPanelVO openPanel, List<string> data, UIRandomLoadingTools.LoadingSituation loadingSituation = UIRandomLoadingTools.LoadingSituation.None, PanelModelBase openPanelModel = null, bool isRetainAtfer = true)
        {
            // With nothing to preload, the target panel opens directly and this view is never
            // shown.
            if (data.Count == 0)
            {
                DOAUIPanelManager.Instance.OpenPanel(openPanel, openPanelModel, isRetainAtfer);
            }
            else
            {
                UILoadingModel model = new UILoadingModel();
                model.openPanelVO = openPanel;
                model.openPanelModel = openPanelModel;
                model.LoadPathAndName = data;
                model.loadingSituation = loadingSituation;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.uiLoadingView, model, isRetainAtfer);
            }
        }

      
        /// <summary>
        /// Random.Range excludes the upper bound, so idx is always a valid index. The object is
        /// hidden until the JPG is set, then shown again.
        /// </summary>
        public static void RandLoadingImage(GameObject imgObj)
        {
            var common = StaticData.GetData<CommonObj>(1);
            var loadingImgArr = common.loading_pic;
            if (loadingImgArr.Length>0 && imgObj != null)
            {
                imgObj.SetActive(false);
                int idx = UnityEngine.Random.Range(0, loadingImgArr.Length);
                if (idx < loadingImgArr.Length)
                {
                    var imgName = loadingImgArr[idx];
                    TextureUtil.SetImageWithJpg(imgObj, imgName, game.modules.GameUIPath.CacheBg, true, () =>
                    {
                        imgObj.SetActive(true);

                    });
                }

            }
        }
        /// <summary>
        /// Requests every loading picture as a Sprite and calls callBack once, after the last
        /// request has answered; with no pictures, callBack is called at once. loadNum counts down
        /// the outstanding requests, so three pictures call back on the third answer.
        /// </summary>
        public static void CacheLoadingImage(System.Action callBack)
        {
            var common = StaticData.GetData<CommonObj>(1);
            var loadingImgArr = common.loading_pic;
            int loadNum = loadingImgArr.Length;
            if (loadNum == 0)
            {
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            System.Action < UnityEngine.Sprite > CB_ = (s) =>
            {

                loadNum--;
                if (loadNum == 0 && callBack != null)
                {
                    callBack();
                }
            };
            for (int i = 0; i < loadingImgArr.Length; ++i)
            {

                TextureFactory.Instance.GetTexture<Sprite>(GameUIPath.CacheBg.m_modulePath + loadingImgArr[i] + ".jpg", CB_, true);
            }
        }

        void LaodResouce()
        {
            // At most one request starts per frame, and only while CurrentMaxLoadingNum or fewer
            // requests are in flight.
            if (currentLoadingNum <= CurrentMaxLoadingNum)
            {
                string loadingPathAndName = m_preloadDatas[0];
                m_preloadDatas.RemoveAt(0);
                currentLoadingNum += 1;
                // Clearing the flag when the queue empties stops Update from reading an empty
                // list.
                if (m_preloadDatas.Count == 0)
                {
                    m_startLoad = false;
                }
                // The loader is chosen by the first of these extensions found anywhere in the
                // path, tested in this order. Any other path is preloaded as a GameObject.
                if (loadingPathAndName.IndexOf(".anim", StringComparison.Ordinal) != -1)
                {
                    Assets.Scripts.lib.animatorFactoty.AnimationClipFactory.Instance.GetAnimationClip(loadingPathAndName, (AnimationClip clip) =>
                    {
                        LoadOk();
                    });
                }
                else if (loadingPathAndName.IndexOf(".mp3", StringComparison.Ordinal) != -1)
                {
                    Assets.Scripts.lib.audio.AudioFactory.Instance.GetClip(loadingPathAndName, (sound) =>
                    {
                        LoadOk();
                    });
                }
                else if (loadingPathAndName.IndexOf(".mat", StringComparison.Ordinal) != -1)
                {
                    Assets.Scripts.lib.materialFactoty.MaterialFactory.Instance.GetMaterial(loadingPathAndName, (mat) =>
                    {
                        LoadOk();
                    });
                }
                else if (loadingPathAndName.IndexOf(".controller", StringComparison.Ordinal) != -1)
                {
                    Assets.Scripts.lib.animatorFactoty.AnimatorFactory.Instance.GetAnimator(loadingPathAndName, (animator) =>
                    {
                        LoadOk();
                    });
                }
                else
                {
                    Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.PreloadGameObject(loadingPathAndName, LoadOk);
                }
            }
        }

        private void LoadOk()
        {
            // Each finished request adds one step to the bar and frees a slot for LaodResouce.
            CurrrentValue = CurrrentValue + 1;
            currentLoadingNum -= 1;
            // When the count reaches MaxValue, the target panel opens with isRetainAtfer set to
            // false.
            if (CurrrentValue == MaxValue)
            {
                DOAUIPanelManager.Instance.OpenPanel(m_model.openPanelVO, m_model.openPanelModel, false);
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Queue, flag and in-flight count are reset first, so state from an earlier Open does
            // not carry over.
            m_preloadDatas.Clear();
            m_startLoad = false;
            currentLoadingNum = 0;

            // The model must be a UILoadingModel, as built by Loading. A nonzero heroId selects
            // the hero's image and tip; otherwise the situation is used.
            m_model = model as UILoadingModel;
            if (m_model.heroId != 0)
            {
                UIRandomLoadingTools.LoadingImageAndTipByHeroId(_bgImage, Text_loading1_hint2, m_model.heroId);
            }
            else
            {
                UIRandomLoadingTools.RandomLoadingImageBySituation(_bgImage, m_model.loadingSituation);
                UIRandomLoadingTools.RandomTipBySituation(Text_loading1_hint2, m_model.loadingSituation);

            }

            // MaxValue starts as the full count and drops by one per duplicate. For example, {a,
            // b, a} leaves MaxValue 2 and the queue {a, b}, so the bar can still reach its end;
            // CurrrentValue is set after MaxValue so the slider starts at 0.
            MaxValue = m_model.LoadPathAndName.Count;
            CurrrentValue = 0;

            //去除重复的数据（以防万一）
            for (int i = 0; i < m_model.LoadPathAndName.Count; i++)
            {
                var data = m_model.LoadPathAndName[i];
                if (m_preloadDatas.Contains(data))
                {
                    MaxValue = MaxValue - 1;
                }
                else
                {
                    m_preloadDatas.Add(data);
                }
            }
            if (m_preloadDatas.Count > 0)
            {
                m_startLoad = true;
            }
        }
    }
}
