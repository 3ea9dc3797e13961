/*
 * Preloads the assets needed before the main scene opens and reports progress through the two
 * public callbacks. StartLoad builds a deduplicated path list only once, until Dispose resets the
 * static flag; later calls report completion right away. A coroutine requests one path per frame,
 * and each completion decrements a shared counter. When the counter hits zero, the listed UI
 * panels are loaded one after another and cached before LoadCompleteCallback fires.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.audio;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using jalvonia.game.common.manager;
using game.data;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;

namespace game.modules.gamelogin
{
    public class GameLoginLoading
    {
        static GameLoginLoading m_instance;
        public Action<float> LoadProgressCallback;
        public Action LoadCompleteCallback;
        /// <summary>
        /// m_maxLoadNum is the list size at start; m_loadNum counts requests still outstanding and
        /// drives progress.
        /// </summary>
        private int m_maxLoadNum, m_loadNum;

        List<string> m_loadList;

		int m_loadUIIndex;
        bool m_isNewPlayer = true;
		/// <summary>
		/// Static, so the full load happens once until Dispose clears it; the private constructor
		/// also clears it when the singleton is first created.
		/// </summary>
		static bool m_hasLoadMainView;

        /// <summary>
        /// Panels whose resources CheckLoadList queues and whose main prefabs LoadingUI
        /// instantiates, in this order.
        /// </summary>
        OpenPanelVO[] _panelList = new OpenPanelVO[]{
            ModuleVoAssemble.GameMain,
            ModuleVoAssemble.bagView,
            ModuleVoAssemble.heroMsgView,
            ModuleVoAssemble.Hero,
            ModuleVoAssemble.setNameView,
	        ModuleVoAssemble.TrianSkill,
            ModuleVoAssemble.drawCard,
            ModuleVoAssemble.equipView,
            ModuleVoAssemble.chapter,
	        ModuleVoAssemble.commonDialog
        };

        private GameLoginLoading()
        {
            m_hasLoadMainView = false;
        }

        public static GameLoginLoading Instance
        {
            get
            {
                if (m_instance == null)
                    m_instance = new GameLoginLoading();
                return m_instance;
            }
        }

        /// <summary>
        /// Clears the load flag, progress callback, counter and path list so a later StartLoad
        /// rebuilds and reloads everything; LoadCompleteCallback stays set.
        /// </summary>
        public void Dispose()
        {
            m_hasLoadMainView = false;
            LoadProgressCallback = null;
            m_loadNum = 0;
            if (m_loadList != null)
            {
                m_loadList.Clear();
                m_loadList = null;
            }
        }

		/// <summary>
		/// Registers a main-camera handler for play_hero_sound that plays data[0] as a sound ID;
		/// the handler is built once and kept in the static btr, so each call registers the same
		/// delegate.
		/// </summary>
		public int OpenListenCameraSoundEvent()
		{
		    if (btr == null)
		    {
		        btr = (superEvent) =>
		        {
		            var index = Convert.ToInt32(superEvent.data[0]);
		            SoundPlay.Instance.PlayEffectByID(index);
		        };
		    }
		    return SuperFunction.Instance.AddEventListener(Camera.main.gameObject, "play_hero_sound", btr);
		}

        /// <summary>
        /// Set LoadCompleteCallback before calling, since a repeat call invokes it synchronously.
        /// </summary>
        public void StartLoad(bool isNewPlayer)
        {
            m_isNewPlayer = isNewPlayer;
            m_loadUIIndex = 0;
			if (!m_hasLoadMainView)
            {
				m_hasLoadMainView = true;
                CheckLoadList();
            }
            else
            {
                if (LoadCompleteCallback != null)
                    LoadCompleteCallback();
            }
            
        }

		static Action<SuperEvent> btr;

        public string[] AllHeroNames
        {
            get
            {
                return StaticConfig.GetMainScenePasswayObj.passway_hero_names;
            }
        }
        public string[] AllHeroActions
        {
            get
            {
                return StaticConfig.GetMainScenePasswayObj.passway_hero_action;
            }
        }
        /// <summary>
        /// Follows the DefaultUserObj entry read with key 1 to its head entry and returns that
        /// head's hero ID.
        /// </summary>
        public static int DefaultHeroID
        {
            get
            {
                return StaticData.GetData<UserHeadObj>(StaticData.GetData<DefaultUserObj>(1).user_head_default).head_hero_id;
            }
        }

        /// <summary>
        /// Paths are gathered in this order: hero prefab and animation clips, the hero effect when
        /// its ID is nonzero, main map, camera entry animation, a second map, every panel resource,
        /// the caution prefab, and music only when music is playing. The default hero is used for
        /// new players or when HeroDataManager returns null.
        /// </summary>
        private void CheckLoadList()
        {
            m_loadList = new List<string>();
			HeroData _hero = null;
            int pid;
            if (!m_isNewPlayer)
            {
                pid = StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).head_hero_id;
				_hero = HeroDataManager.Instance.getHeroDataByConfigId(pid);
            }
			if (_hero == null)
				_hero = new HeroData(DefaultHeroID);
			ModelObj m = _hero.ModelObj;

            AddPath("Assets/Prefabs/Characters/" + m.name + ".prefab");
            for (int i = 0; i < m.main_anim.Length; i++)
            {
                AddPath("Assets/Prefabs/AnimationClip/" + m.action_folder_name + "/" + m.main_anim[i] + ".anim");
            }

			if (_hero.heroObj.myself_effect != 0)
			{
				EffectObj em = (EffectObj)StaticData.GetData<EffectObj>(_hero.heroObj.myself_effect);
				AddPath("Assets/Prefabs/Effect/" + em.name + ".prefab");
			}
		
			SceneObj ms = (SceneObj)StaticData.GetData<SceneObj>(StaticConfig.GetMainSceneObj.scene_id);
            AddPath("Assets/Prefabs/map/" + ms.scene_path + ".prefab");

            MainScenePasswayObj scene = StaticConfig.GetMainScenePasswayObj;

            AddPath(scene.camera_enter_main_scene_anim);

            SceneObj ss1 = (SceneObj)StaticData.GetData<SceneObj>(400100);
            AddPath("Assets/Prefabs/map/" + ss1.scene_path + ".prefab");

            
            foreach (OpenPanelVO mo in _panelList)
            {
                foreach (string fp in mo.ResPathList)
                {
                    AddPath(fp);
                }
            }
            AddPath("Assets/Prefabs/GUI/UICautionPrefab.prefab");

            if (AudioPlay.Instance.isMusicPlay)
            {
                AddPath(SoundPlay.Instance.GetSoundPathById(StaticConfig.GetMainSceneObj.bg_music));
            }

            LoadingStart();
        }

        /// <summary>
        /// Loads one panel's resources, then instantiates its main prefab: an uncached panel's
        /// instance is deactivated and cached, while an already cached panel's new instance is
        /// destroyed. Each callback advances m_loadUIIndex and recurses, so panels load strictly in
        /// sequence until LoadCompleteCallback fires.
        /// </summary>
        private void LoadingUI()
        {
            if (m_loadUIIndex < _panelList.Length)
            {
                Action<GameObject[]> action = (a) =>
                {
                    if (!DOAUIPanelManager.Instance.CachePrefabs.ContainsKey(_panelList[m_loadUIIndex]))
                    {
                        GameObject mg = GameObjectFactory.Instance.GetGameObject(_panelList[m_loadUIIndex].MainModuleResPath);
                        mg.SetActive(false);
                        DOAUIPanelManager.Instance.CachePrefabs.Add(_panelList[m_loadUIIndex], mg);
                        m_loadUIIndex++;
                        LoadingUI();
                    }
                    else
                    {
                        GameObject mg = GameObjectFactory.Instance.GetGameObject(_panelList[m_loadUIIndex].MainModuleResPath);
                        mg.SetActive(false);
                        UnityEngine.Object.Destroy(mg);
                        m_loadUIIndex++;
                        LoadingUI();
                    }
                };
                GameObjectFactory.Instance.GetGameObjects(_panelList[m_loadUIIndex].ResPathList, action, false);
            }
            else
            {
                if (LoadCompleteCallback != null)
                    LoadCompleteCallback();
            }
        }

        private void LoadingStart()
		{
            m_maxLoadNum = m_loadNum = m_loadList.Count;
            if (m_maxLoadNum > 0)
            {
                StartCoroutineManager.Start(LaodResouce());
            }
            else
            {
                LoadOk();
            }
        }

        /// <summary>
        /// Reads the list by index over the captured count, so it must not change meanwhile. Paths
        /// containing .anim go to the clip factory, .mp3 to the audio factory, everything else to
        /// the game object factory.
        /// </summary>
        private IEnumerator LaodResouce()
        {
            for (int i = 0; i < m_maxLoadNum; i++)
            {
                yield return null;
                var path = m_loadList[i];
                if (path.IndexOf(".anim", StringComparison.Ordinal) != -1)
                {
                    AnimationClipFactory.Instance.GetAnimationClip(path, (clip) => { LoadOk(); });
                }
                else if (path.IndexOf(".mp3", StringComparison.Ordinal) != -1)
                {
                    AudioFactory.Instance.GetClip(path, (sound) => { LoadOk(); });
                }
                else
                {
                    GameObjectFactory.Instance.GetGameObject(path, go => { LoadOk(); }, false, false);
                }
            }
        }

        /// <summary>
        /// Progress is the finished fraction: with 20 paths and 15 outstanding it reports 1 - 15/20
        /// = 0.25.
        /// </summary>
        private void LoadOk()
        {
            m_loadNum--;
            if (LoadProgressCallback != null)
                LoadProgressCallback(1 - 1f * m_loadNum / m_maxLoadNum);
            if (m_loadNum == 0)
            {
                LoadingUI();
            }
        }

        /// <summary>
        /// Skips duplicates so shared paths are requested and counted once.
        /// </summary>
        private void AddPath(string path)
        {
            if(!m_loadList.Contains(path))
                m_loadList.Add(path);
        }
    }
}
