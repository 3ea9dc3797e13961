/*
 * Shows a loading panel with a random tip and, on its first opening, preloads the assets the main
 * game screen uses before opening it. CheckLoadList builds a deduplicated path list from the
 * lineup heroes, maps, panel resources and music. Update then passes one path per frame to the
 * asset factories, while a cap on outstanding requests allows, and each completion calls LoadOk.
 * When the remaining count reaches zero, the panels in _panelList are loaded in turn and their
 * main prefabs cached. The slider is then finished and the GameMain panel opened; later openings
 * skip all loading.
 */
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.data;
using game.modules.embattle;
using game.modules.gamemain;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.textureFactory;

namespace game.modules.gamemain
{
    public class GameMainLoadingView : ViewBase
    {
        public GameMainLoadingView() { }

        /// <summary>
        /// Checked against _curLoad in LaodResouce: a request starts only while _curLoad is at most
        /// 1, so with _curLoad at 1 up to two requests can be outstanding.
        /// </summary>
        private const int MaxNum = 1;

        /// <summary>
        /// Panels whose resource lists are preloaded in CheckLoadList and whose main prefabs are
        /// then cached one by one in LoadingUI.
        /// </summary>
        private OpenPanelVO[] _panelList = new OpenPanelVO[] { ModuleVoAssemble.GameMain, ModuleVoAssemble.bagView, ModuleVoAssemble.heroMsgView, 
        ModuleVoAssemble.Hero, ModuleVoAssemble.TrianSkill, ModuleVoAssemble.drawCard, ModuleVoAssemble.equipView, ModuleVoAssemble.chapter, ModuleVoAssemble.commonDialog, ModuleVoAssemble.acquireGoods };

        /// <summary>
        /// Requests issued and not yet completed; LaodResouce raises it and LoadOk lowers it.
        /// </summary>
        private int _curLoad;
        /// <summary>
        /// True while paths remain in _loadList; Update calls LaodResouce only while it is set.
        /// </summary>
        private bool _startLoad;


        [UIChildAttribute("Panel_loading1")]
        private GameObject _panelLoading1;

        private int _maxLoadNum;
        /// <summary>
        /// Completions still awaited before the UI stage; when LoadOk brings it to 0,
        /// StartLoadingUI runs.
        /// </summary>
        private int _loadNum;

        private List<string> _loadList;


        [UIChildAttribute("Text_loading1_hint2")]
        private Text Text_loading1_hint2;

        [UIChildAttribute("Image_loading1")]
        private GameObject _bgImage;

        [UIChildAttribute("Image_loading1_loading1_bg")]
        private Slider m_slider;

        /// <summary>
        /// Set on the first Open and never cleared, not even by Close, so only the first opening
        /// runs the preload.
        /// </summary>
        private bool _hasLoadMainView;

        /// <summary>
        /// Id of the 5-second progress tween, reset to 0 when it completes, so a nonzero value in
        /// LoadingUI means it is still running.
        /// </summary>
        private int _tweenid;

        private void Awake()
        {
            this.InitAllChildren();

            _panelLoading1.SetActive(false);

            _hasLoadMainView = false;
        }

        void Update()
        {
            if (_startLoad)
                LaodResouce();
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            // Random.Range with int bounds excludes the upper bound, so with loading_tips_max_num
            // at 5 the tip index is 1 to 4.
            int index = UnityEngine.Random.Range(1, StaticData.GetData<CommonObj>(1).loading_tips_max_num);
            Text_loading1_hint2.text = TextCsv.Load("loading_tips_" + index);
            _panelLoading1.SetActive(true);
            if (!_hasLoadMainView)
            {
                _hasLoadMainView = true;
                m_slider.value = 0;
                // After 0.3 s, build the list and start a 5-second progress from 0 to 1 that runs
                // alongside the real loading.
                SuperTween.Instance.DelayCall(0.3f, () =>
                 {
                     CheckLoadList();
                     _tweenid = SuperTween.Instance.To(0, 1, 5, SetLoadValue, () =>
                     {
                         _tweenid = 0;
                     });
                 });
            }
            else
            {
                // Assets were already loaded by the first opening, so go straight to the main
                // screen.
                MainGamePool.Instance.InitHeroRotateScene();
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
            }
        }

        void SetLoadValue(float value)
        {
            m_slider.value = value;
        }

        public override void Close()
        {
            base.Close();
            _curLoad = 0;
            _loadNum = 0;

            if (null != _loadList)
            {
                _loadList.Clear();
                _loadList = null;
            }

            _panelLoading1.SetActive(false);

            TextureFactory.Instance.Dispose(false);
        }

        /// <summary>
        /// 检查列表
        /// </summary>
        private void CheckLoadList()
        {
            _loadList = new List<string>();

            _startLoad = false;


            // 加载英雄
            HeroData vo;
            // Lineup positions 1 to 6, skipping empty ones; each hero adds its model prefab, its
            // main animation clips and, when myself_effect is nonzero, its effect prefab.
            for (int j = 1; j <= 6; j++)
            {
                vo = EmbattleDataManager.Instance.getPveHeroDataByPos(j);
                if (vo == null)
                {
                    continue;
                }
                ModelObj mModelObj = StaticData.GetData<ModelObj>(vo.ModelObj.ID);

                AddPath("Assets/Prefabs/Characters/" + mModelObj.name + ".prefab");
                for (int i = 0; i < mModelObj.main_anim.Length; i++)
                {
                    string mainAnim = "Assets/Prefabs/AnimationClip/" + mModelObj.action_folder_name + "/" + mModelObj.main_anim[i] + ".anim";
                    AddPath(mainAnim);
                }
                if (vo.heroObj.myself_effect != 0)
                {
                    EffectObj effObj = StaticData.GetData<EffectObj>(vo.heroObj.myself_effect);
                    AddPath("Assets/Prefabs/Effect/" + effObj.name + ".prefab");
                }
            }

            AddPath("Assets/Prefabs/Characters/kong.prefab");
            AddPath("Assets/Prefabs/Characters/kong_lock.prefab");
            AddPath("Assets/Prefabs/map/P_Map_Main_LandingField.prefab");
            AddPath("Assets/Prefabs/map/P_Map_Main_Russia_MainInterface.prefab");
            AddPath("Assets/Prefabs/map/P_Map_Main_demo_ArenaMainInterface.prefab");


            // 加载背景
            SceneObj _nowSceneObj = StaticData.GetData<SceneObj>(400100);
            AddPath("Assets/Prefabs/map/" + _nowSceneObj.scene_path + ".prefab");

            // 加载界面
            foreach (OpenPanelVO openVo in _panelList)
            {
                foreach (string item in openVo.ResPathList)
                {
                    AddPath(item);
                }
            }
            AddPath("Assets/Prefabs/GUI/UICautionPrefab.prefab");

            // 音效
            if (AudioPlay.Instance.isMusicPlay)
            {
                // The music clip is queued only when music playback is on.
                AddPath(SoundPlay.Instance.GetSoundPathById(StaticConfig.GetMainSceneObj.bg_music));
            }

            LoadingStart();
        }
        private int _uiIndex;

        /// <summary>
        /// 开始加载UI
        /// </summary>
        private void StartLoadingUI()
        {
            _uiIndex = 0;
            LoadingUI();
        }

        /// <summary>
        /// 记载下一个UI
        /// </summary>
        private void LoadingUI()
        {
            // Panels are handled strictly one at a time: the callback advances _uiIndex and
            // recurses, so _uiIndex still names the requested panel when its callback runs.
            if (_uiIndex < _panelList.Length)
            {
                Action<GameObject[]> callback = (GameObject[] a) =>
                {
                    // A hidden instance of the main prefab is created in both branches, but only a
                    // panel not yet in CachePrefabs gets it stored.
                    if (!DOAUIPanelManager.Instance.CachePrefabs.ContainsKey(_panelList[_uiIndex]))
                    {
                        GameObject go = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject(_panelList[_uiIndex].MainModuleResPath);
                        go.SetActive(false);
                        DOAUIPanelManager.Instance.CachePrefabs.Add(_panelList[_uiIndex], go);
                        _uiIndex++;
                        this.LoadingUI();
                    }
                    else
                    {
                        GameObject go = Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject(_panelList[_uiIndex].MainModuleResPath);
                        go.SetActive(false);
                        _uiIndex++;
                        this.LoadingUI();
                    }
                };
                Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObjects(_panelList[_uiIndex].ResPathList, callback);
            }
            else
            {
                AlertPup.Instance().Init();
                // If the 5-second tween is still running, cancel it and move the slider from its
                // current value to 1 in one second before opening; at 0.4 the bar fills the
                // remaining 0.6 in that second.
                if (_tweenid != 0)
                {
                    SuperTween.Instance.Remove(_tweenid);
                    _tweenid = 0;
                    SuperTween.Instance.To(m_slider.value, 1, 1, (value) =>
                    {
                        m_slider.value = value;
                    }, () =>
                    {
                        MainGamePool.Instance.InitHeroRotateScene();
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
                    });
                }
                else
                {
                    MainGamePool.Instance.InitHeroRotateScene();
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
                }
            }
        }

        /// <summary>
        /// 资源加载
        /// </summary>
        private void LoadingStart()
        {
            // The extra increment is undone by the LoadOk call below, leaving _loadNum at the list
            // size and _curLoad unchanged; 12 paths give 12, 13, then 12. An empty list drops it
            // to 0, so the UI stage starts at once.
            _maxLoadNum = _loadNum = _loadList.Count;
            _loadNum++;
            _curLoad++;
            if (_maxLoadNum > 0)
            {
                _startLoad = true;
            }
            LoadOk();
        }
        private void LaodResouce()
        {
            // Takes the path at the front of the list; clearing _startLoad on the last one stops
            // further Update calls.
            if (_curLoad <= MaxNum)
            {
                string url = _loadList[0];
                _loadList.RemoveAt(0);
                _curLoad++;
                if (_loadList.Count == 0)
                {
                    _startLoad = false;
                }
                // The loader is chosen by substring: .anim goes to the clip factory, .mp3 to the
                // audio factory, anything else to the object factory, and each callback ends in
                // LoadOk.
                if (url.IndexOf(".anim", StringComparison.Ordinal) != -1)
                {
                    AnimationClipFactory.Instance.GetAnimationClip(url, (clip) =>
                    {
                        LoadOk();
                    });
                }
                else if (url.IndexOf(".mp3", StringComparison.Ordinal) != -1)
                {
                    AudioFactory.Instance.GetClip(url, (sound) =>
                    {
                        LoadOk();
                    });
                }
                else
                {
                    Assets.Scripts.lib.gameObjectFactory.GameObjectFactory.Instance.GetGameObject(url, (go) =>
                    {
                        LoadOk();
                    },false,false);
                }
            }
        }
        private void LoadOk()
        {
            _loadNum--;
            _curLoad--;
            if (_loadNum == 0)
            {
                StartLoadingUI();
            }
        }

        /// <summary>
        /// Keeps paths unique, so an asset shared by several heroes or panels is requested once.
        /// </summary>
        private void AddPath(string path)
        {
            if (!_loadList.Contains(path))
                _loadList.Add(path);
        }
    }
}
