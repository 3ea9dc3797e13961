/*
 * Singleton pool for main-screen objects: blocks in separate locked and unlocked lists, one UIRole
 * per model id, the main scene prefab with its global light and shadow planes, and a hero rotate
 * scene. Get methods hand out an object through a callback, either straight from the cache or from
 * the GameObjectFactory or RoleFactory load callback. Push and Recircle methods move objects to a
 * distant position instead of destroying them. Clear drops every reference without destroying
 * anything.
 */
namespace game.modules.gamemain
{
    using UnityEngine;
    using Assets.Scripts.lib.gameObjectFactory;
    using game.common;
    using System.Collections.Generic;
    using game.common.roleFactory;
    public class MainGamePool
    {
        private static MainGamePool _instance;

        private Assets.Scripts.lib.scene.Scene _mainSceneInnerScene;
        private GameObject _globalLight;
        private GameObject _mainScene;
        private GameObject _heroRotateScene;
        private GameObject _heroRotateBg;
        private GameObject _heroRotatePlatform;
        /// <summary>
        /// Pooled blocks waiting for reuse; Get takes the element at index 0 and Push appends.
        /// </summary>
        private List<GameObject> _mainBlockUnlockList = new List<GameObject>();
        private List<GameObject> _mainBlockLockList = new List<GameObject>();
        /// <summary>
        /// One UIRole per model id. Heroes stay here through RecirlceHero and are dropped only by
        /// Clear.
        /// </summary>
        private Dictionary<int, UIRole> _mainHeroDic = new Dictionary<int, UIRole>();
        /// <summary>
        /// Shadow planes of the current main scene, rebuilt on each scene load. The private
        /// GetMainScene fills them by name, Hero_ShadowPlane_1 to _6 at indices 0 to 5. The public
        /// overload fills them by a depth-first search, so there the order follows the prefab
        /// hierarchy.
        /// </summary>
        public List<GameObject> shadowList = new List<GameObject>();
		
        /// <summary>
        /// Static, so Clear leaves it alone; -1 means no id is current, so the next scene request
        /// loads the prefab.
        /// </summary>
        private static int _currentMainSceneId = -1;

        public static MainGamePool Instance
        {
            get
            {
                return _instance ?? (_instance = new MainGamePool());
            }
        }

        public void Clear()
        {
            _mainBlockUnlockList.Clear();
            _mainBlockLockList.Clear();
            _mainHeroDic.Clear();
            _mainSceneInnerScene = null;
            _globalLight = null;
            shadowList.Clear();
            _mainScene = null;
            _heroRotateScene = null;
            _heroRotateBg = null;
            _heroRotatePlatform = null;
        }

        /// <summary>
        /// Hands out a pooled block at once when one exists. Otherwise it instantiates the prefab
        /// and adds MainBlock before calling back, so a reused block already carries its MainBlock.
        /// Only the load path checks callBack for null.
        /// </summary>
        public void GetMainBlockUnlock(System.Action<GameObject> callBack)
        {
            if (_mainBlockUnlockList.Count > 0)
            {
                callBack(_mainBlockUnlockList[0]);
                _mainBlockUnlockList.RemoveAt(0);
            }
            else
            {
                System.Action<GameObject> call = delegate(GameObject go)
                {
                    go.AddComponent<MainBlock>();
                    if (callBack != null)
                    {
                        callBack(go);
                    }
                };
				GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/kong.prefab", call, true);
            }
        }

        public void PushMainBlockUnlock(GameObject mainBlockUnlock)
        {
            _mainBlockUnlockList.Add(mainBlockUnlock);
            // Parks the block at y = -10000 rather than destroying it. Pushing the same object
            // twice lets two later Gets hand it out.
            mainBlockUnlock.transform.position = new Vector3(0, -10000, 0);
        }

        public void GetMainBlockLock(System.Action<GameObject> callBack)
        {
            if (_mainBlockLockList.Count > 0)
            {
                callBack(_mainBlockLockList[0]);
                _mainBlockLockList.RemoveAt(0);
            }
            else
            {
                System.Action<GameObject> call = delegate(GameObject go)
                {
                    go.AddComponent<MainBlock>();
                    if (callBack != null)
                    {
                        callBack(go);
                    }
                };
				GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/kong_lock.prefab", call, true);
            }
        }

        public void PushMainBlockLock(GameObject mainBlockLock)
        {
            _mainBlockLockList.Add(mainBlockLock);
            // Locked blocks park at y = +10000, while unlocked ones park at -10000.
            mainBlockLock.transform.position = new Vector3(0, 10000, 0);
        }
		
		/// <summary>
		/// Returns the cached hero for modelId immediately; otherwise it loads one through
		/// RoleFactory and caches it when it arrives.
		/// </summary>
		public void GetHero(int modelId, System.Action<UIRole> callBack)
		{
            if (_mainHeroDic.ContainsKey(modelId))
			{
                callBack(_mainHeroDic[modelId]);
			}
			else
			{
                System.Action<UIRole> call = delegate(UIRole go)
				{
					// Two requests for the same model before the first load finishes both reach
					// here; the later copy is dropped and its caller gets the cached hero.
					if (_mainHeroDic.ContainsKey(modelId))
					{
						go.Dispose();
						go = _mainHeroDic[modelId];
					}
					else
					{
						_mainHeroDic.Add(modelId, go);
					}
					callBack(go);
				};
				
                ModelObj modelObj = StaticData.GetData<ModelObj>(modelId);
                RoleFactory.Instance.GetUIRole(modelObj, call, false);
			}
		}
		
        /// <summary>
        /// Heroes are parked and renamed but stay in _mainHeroDic, so the next GetHero for the same
        /// model returns the same instance.
        /// </summary>
        public void RecirlceHero()
        {
            UIRole uiRole;
            foreach (KeyValuePair<int, UIRole> kv in _mainHeroDic)
            {
                uiRole = kv.Value;
                uiRole.transform.position = new Vector3(0, -10000, 0);
                uiRole.name = "circle";
                uiRole.showMySelfEffect(false);
                uiRole.Recircle();
            }
        }

        public GameObject GlobalLight
        {
            get
            {
                return this._globalLight;
            }
        }
		
		/// <summary>
		/// Resets the static id so the next scene request reloads the prefab.
		/// </summary>
		public void InitCurSceneId()
		{
			_currentMainSceneId = -1;
		}

        /// <summary>
        /// Reads the saved id. If it differs from the current one, the id is recorded, the old
        /// scene is destroyed and the new prefab is loaded. If the id matches and a scene is held,
        /// that scene is reset and reused. If the id matches but no scene is held, an error is
        /// logged and the prefab is loaded again. Every path returns 1.
        /// </summary>
        private int GetMainScene(System.Action<GameObject> callBack)
        {
            int mainSceneId = Assets.Scripts.lib.localData.LocalAccountData.GetInt("main_scene_id", 1);

            if (_currentMainSceneId != mainSceneId)
            {
                _currentMainSceneId = mainSceneId;
                if (this._mainScene != null)
                {
                    GameObject.Destroy(this._mainScene);
                    this._mainScene = null;
                }

                System.Action<GameObject> call = delegate(GameObject go)
                {
                    this._mainScene = go;
                    this._mainSceneInnerScene = this._mainScene.GetComponent<Assets.Scripts.lib.scene.Scene>();
                    this._globalLight = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this._mainScene, "GlobalLight");

                    shadowList.Clear();
                    for (int i = 1; i <= 6; ++i)
                    {
                        shadowList.Add(Assets.Scripts.lib.publicTools.PublicTools.FindChild(this._mainScene, "Hero_ShadowPlane_" + i));
                    }
                    callBack(go);
                };
                MainSceneObj mainScene = StaticData.GetData<MainSceneObj>(mainSceneId);
                SceneObj data = StaticData.GetData<SceneObj>(mainScene.scene_id);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + data.scene_path + ".prefab", call, true);

            }
            else if (this._mainScene != null)
            {
                this._mainSceneInnerScene.ResetSceneSetting();
                this._globalLight.SetActive(true);
                callBack(this._mainScene);
            }
            else
            {
                SuperDebug.LogError("场景切换报错了");
                System.Action<GameObject> call = delegate(GameObject go)
                {
                    this._mainScene = go;
                    this._mainSceneInnerScene = this._mainScene.GetComponent<Assets.Scripts.lib.scene.Scene>();
                    this._globalLight = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this._mainScene, "GlobalLight");

                    shadowList.Clear();
                    for (int i = 1; i <= 6; ++i)
                    {
                        shadowList.Add(Assets.Scripts.lib.publicTools.PublicTools.FindChild(this._mainScene, "Hero_ShadowPlane_" + i));
                    }
                    callBack(go);
                };
                MainSceneObj mainScene = StaticData.GetData<MainSceneObj>(mainSceneId);
                SceneObj data = StaticData.GetData<SceneObj>(mainScene.scene_id);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + data.scene_path + ".prefab", call, true);
            }

            return 1;
        }

        /// <summary>
        /// Depth-first walk that adds every descendant whose name starts with Hero_ShadowPlane,
        /// each parent before its own children; it appends to the list without clearing it.
        /// </summary>
        private void FindShadows(List<GameObject> shadowList, Transform parent)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                if (child.name.StartsWith("Hero_ShadowPlane"))
                {
                    shadowList.Add(child.gameObject);
                }
                if (child.childCount > 0)
                {
                    FindShadows(shadowList, child);
                }
            }
        }

        /// <summary>
        /// Reuses the held scene when there is one and the id matches, resetting its settings and
        /// turning its light back on. Otherwise it deactivates and destroys the held scene and
        /// loads the prefab for mainSceneId. Unlike the private overload, the id is recorded only
        /// when the load completes.
        /// </summary>
        public void GetMainScene(int mainSceneId, System.Action<GameObject> callBack)
        {
            System.Action<GameObject> call = delegate(GameObject go)
            {
                _currentMainSceneId = mainSceneId;
                // The held scene was set to null before the load, so a non-null one here came from
                // another load that finished in the meantime; it is destroyed in favor of go.
                if (this._mainScene != null && this._mainScene != go)
                {
                    this._mainScene.SetActive(false);
                    GameObject.Destroy(this._mainScene);
                }
                this._mainScene = go;
                this._mainSceneInnerScene = this._mainScene.GetComponent<Assets.Scripts.lib.scene.Scene>();
                this._globalLight = Assets.Scripts.lib.publicTools.PublicTools.FindChild(this._mainScene, "GlobalLight");

                shadowList.Clear();
                FindShadows(shadowList, go.transform);
                callBack(go);
            };
            if (this._mainScene != null && _currentMainSceneId == mainSceneId)
            {
                this._mainSceneInnerScene.ResetSceneSetting();
                this._globalLight.SetActive(true);
                callBack(this._mainScene);
            }
            else
            {
                if (this._mainScene != null)
                {
                    // GameObject.Destroy takes effect only at the end of the frame, so the scene
                    // is deactivated first to hide it at once.
                    this._mainScene.gameObject.SetActive(false);
                    GameObject.Destroy(this._mainScene);
                    this._mainScene = null;
                }
                MainSceneObj mainScene = StaticData.GetData<MainSceneObj>(mainSceneId);
                SceneObj data = StaticData.GetData<SceneObj>(mainScene.scene_id);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + data.scene_path + ".prefab", call, true);
            }
        }

        /// <summary>
        /// Parks the scene at y = -10000, turns off its global light and disables fog, keeping the
        /// instance. GetMainScene's reuse path then calls ResetSceneSetting and turns the light
        /// back on.
        /// </summary>
        public void RecircleScene()
        {
            if (this._mainScene != null)
            {
                this._mainScene.transform.position = new Vector3(0, -10000, 0);
                this._globalLight.SetActive(false);
                RenderSettings.fog = false;
            }
        }

        public void SetShadowEnable(int index, bool enable)
        {
            // Only the upper bound is checked: an index at or past Count is ignored, while a
            // negative index reaches the list indexer.
            if (shadowList.Count > index)
            {
                shadowList[index].SetActive(enable);
            }
        }

        public void HideAllShadow()
        {
            for (int i = 0; i < shadowList.Count; ++i)
            {
                shadowList[i].SetActive(false);
            }
        }

        /// <summary>
        /// Does nothing, and never calls callBack, until InitHeroRotateScene's load has set
        /// _heroRotateScene. pos and bg each hold nine values: position, Euler angles and scale. A
        /// type not listed here leaves all nine values at zero, scale included.
        /// </summary>
        public void GetHeroRotateScene(RotateSceneType rotateSceneType, System.Action<GameObject> callBack)
        {
            if (this._heroRotateScene != null)
            {
                this._heroRotateScene.SetActive(true);
                float[] pos = new float[9];
                float[] bg = new float[9];

                if (rotateSceneType == RotateSceneType.Info || rotateSceneType == RotateSceneType.Rebirth)
                {
                    pos = StaticData.GetData<CommonObj>(1).heroMsgView_rotate_pos;
                    bg = StaticData.GetData<CommonObj>(1).heroMsgView_bg_pos;
                }
                else if (rotateSceneType == RotateSceneType.Equip)
                {
                    pos = StaticData.GetData<CommonObj>(1).cultivate_rotate_pos;
                    bg = StaticData.GetData<CommonObj>(1).HeroEquipView_bg_pos;
                }
                else if (rotateSceneType == RotateSceneType.Fashion || rotateSceneType == RotateSceneType.Cultivate)
                {
                    pos = StaticData.GetData<CommonObj>(1).cultivate_rotate_pos;
                    bg = StaticData.GetData<CommonObj>(1).cultivate_bg_pos;
                }

                this._heroRotatePlatform.transform.position = new Vector3(pos[0], pos[1], pos[2]);
                this._heroRotatePlatform.transform.eulerAngles = new Vector3(pos[3], pos[4], pos[5]);
                this._heroRotatePlatform.transform.localScale = new Vector3(pos[6], pos[7], pos[8]);
                this._heroRotateBg.transform.position = new Vector3(bg[0], bg[1], bg[2]);
                this._heroRotateBg.transform.eulerAngles = new Vector3(bg[3], bg[4], bg[5]);
                this._heroRotateBg.transform.localScale = new Vector3(bg[6], bg[7], bg[8]);
                callBack(this._heroRotateScene);
            }
        }

        public void RecicleRotateScene()
        {
            if (this._heroRotateScene != null)
            {
                this._heroRotateScene.SetActive(false);
            }
        }

        /// <summary>
        /// Loads the rotate scene once and keeps it inactive; it must finish before
        /// GetHeroRotateScene does anything.
        /// </summary>
        public void InitHeroRotateScene()
        {
            if (this._heroRotateScene == null)
            {
                System.Action<GameObject> call = delegate(GameObject go)
                {
                    this._heroRotateScene = go;
                    this._heroRotatePlatform = Assets.Scripts.lib.publicTools.PublicTools.FindChild(_heroRotateScene, "P_Map_Main_Platform");
                    this._heroRotateBg = Assets.Scripts.lib.publicTools.PublicTools.FindChild(_heroRotateScene, "HeroCultivate_bg");
                    this._heroRotateScene.SetActive(false);
                };

                SceneObj data = StaticData.GetData<SceneObj>(400100);
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + data.scene_path + ".prefab", call, true);
            }
        }
    }
}
