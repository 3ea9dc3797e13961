/*
 * Singleton that runs the main screen. Init stores the view and callback and starts the MainScene
 * load. SceneLoadOk then loads the hero chosen by the player's head icon and, while
 * CanPlaySlowAction is true, poses the camera and plays the entry clip before calling the callback
 * and opening touch. Update, driven by the owner each frame, shows or hides that hero for the
 * guide and plays a random special line after CV_DELTA_TIME idle seconds. AddRole and AddBlock
 * place objects at configured slots, and Dispose clears state and recycles pooled heroes, so Init
 * must run again afterwards.
 */
using game.common.roleFactory;
using game.modules.gamelogin;
namespace game.modules.gamemain
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using Assets.Scripts.lib.superGraphicRaycast;
    using Assets.Scripts.lib.superRaycast;
    using Assets.Scripts.lib.localData;
    using game.common;
    using jalvonia.game.common.manager;
    using Assets.Scripts.lib.gameObjectFactory;
    using Assets.Scripts.lib.animatorFactoty;
    using AssemblyCSharp;
    
    public class MainGameManager
    {
        public GameMainView     gameMainView;
        public MainScene        mainScene;
        public UIRole           uiRole;
        private float           CV_DELTA_TIME = 30;
        /// <summary>
        /// Idle seconds since the last key press or role animation; Update resets it to 0 on
        /// either.
        /// </summary>
        private float           _mainCvActDeltaTime;
        public bool             updateCvAct;
        private System.Action        initOverCallback;
        public bool              openTouch;
        /// <summary>
        /// Keyed by slot index; Dictionary.Add throws if a slot is added twice before Dispose
        /// clears the dictionaries.
        /// </summary>
        private Dictionary<int, UIRole> _mainRoleDic = new Dictionary<int, UIRole>();
        private Dictionary<int, MainBlock> _mainBlockDic = new Dictionary<int, MainBlock>();

        /// <summary>
        /// Reads the saved main scene id, default 1, and falls back to 1 when that id has no
        /// MainSceneObj entry or is not unlocked.
        /// </summary>
        public static int CurrentMainSceneId
        {
            get
            {
                int main_scene_id = LocalAccountServerData.GetInt("main_scene_id", 1);
                if (!StaticData.GetDic<MainSceneObj>().ContainsKey(main_scene_id) || StaticData.GetData<MainSceneObj>(main_scene_id).isUnlock == false)
                {
                    main_scene_id = 1;
                }
                return main_scene_id;
            }
        }


        private static MainGameManager _instance;
        public static MainGameManager Instance
        {
            get
            {
                return _instance ?? (_instance = new MainGameManager());
            }
        }

        private MainGameManager()
        {
        }
        public void Init(GameMainView view,System.Action overCallback)
        {
            gameMainView = view;
            initOverCallback = overCallback;
            openTouch = false;
            updateCvAct = true;
            _mainCvActDeltaTime = 0f;
            // When the entry animation will be skipped, the callback fires here, before the scene
            // even loads. Otherwise SceneLoadOk fires it when the camera clip ends, so it runs
            // once per Init either way.
            if (CanPlaySlowAction == false && overCallback != null)
            {
                overCallback();
            }
            mainScene = new MainScene();
            mainScene.Init(SceneLoadOk);
        }
        /// <summary>
        /// Starts true and is cleared after the first entry animation, so later Init calls skip
        /// that animation.
        /// </summary>
        public bool CanPlaySlowAction = true;
        public void Update(float deltaTime)
        {
            if (uiRole!=null)
            {
                if (global::Guide.IsNeedHideMainViewUIRole==true)
                {
                    uiRole.gameObject.SetActive(false);
                }else
                {
                    if (uiRole.gameObject.activeSelf==false)
                    {
                        uiRole.gameObject.SetActive(true);
                    }
                    if (updateCvAct == true)
                    {
                        if (Input.anyKey || uiRole.IsPlayingAnim == true)
                        {
                            _mainCvActDeltaTime = 0f;
                        }
                        else
                        {
                            _mainCvActDeltaTime += deltaTime;
                            if (_mainCvActDeltaTime >= CV_DELTA_TIME)
                            {
                                // Subtracting keeps any overshoot: 30.02 idle seconds leave 0.02
                                // toward the next line instead of 0.
                                _mainCvActDeltaTime -= CV_DELTA_TIME;
                                // One random index picks both the action and its voice, so
                                // HeroMainCv needs at least as many entries as
                                // HeroMainSpecialCvAct.
                                int random = UnityEngine.Random.Range(0, uiRole.DataRole.fashionData.HeroMainSpecialCvAct.Length);
                                uiRole.PlayAnimAndVoice(uiRole.DataRole.fashionData.HeroMainSpecialCvAct[random], uiRole.DataRole.fashionData.HeroMainCv[random]);
                            }
                        }
                    }
                }

            }
        }
        private void LoadUIRole(Action<UIRole> callback)
        {
            // Both raycasters stay closed from here until the load callback places the hero, so no
            // scene input is handled while uiRole is null.
            SuperGraphicRaycast.SetIsOpen(false, "MainGameManager->LoadUIRole");
            SuperRaycast.SetIsOpen(false, "MainGameManager->LoadUIRole");
            uiRole = null;
            // Pooled heroes are parked first. Because uiRole stays null until the callback, Update
            // skips its hero logic during the load.
            MainGamePool.Instance.RecirlceHero();

            // 由首页主角图标决定现在需要设置的神将
            int head_hero_id = StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).head_hero_id;
            game.data.HeroData data = HeroDataManager.Instance.getHeroDataByConfigId(head_hero_id);
            if (data == null)
            {
                data = new game.data.HeroData(GameLoginLoading.DefaultHeroID);
            }
            Action<UIRole> action = (UIRole go) =>
            {
                // The hero is loaded inactive; Update activates it on the next frame unless the
                // guide hides it.
                go.gameObject.SetActive(false);
                go.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
                // HeroMainPosition holds six values, position then Euler angles; an empty array
                // places the hero at the origin with rotation (0, 6, 0).
                if (data.fashionData.HeroMainPosition.Length > 0)
                {
                    go.transform.position = new Vector3(data.fashionData.HeroMainPosition[0], data.fashionData.HeroMainPosition[1], data.fashionData.HeroMainPosition[2]);
                    go.transform.eulerAngles = new Vector3(data.fashionData.HeroMainPosition[3], data.fashionData.HeroMainPosition[4], data.fashionData.HeroMainPosition[5]);
                }
                else
                {
                    go.transform.position = Vector3.zero;
                    go.transform.eulerAngles = new Vector3(0f, 6f, 0f);
                }
                go.transform.localScale = Vector3.one;
                go.name = "MainRole";
                go.setData(0, data);
                go.initMyselfEffect();
                go.showMySelfEffect(true);

                MainGamePool.Instance.SetShadowEnable(0, true);
                uiRole = go;

                SuperGraphicRaycast.SetIsOpen(true,"MainGameManager->LoadUIRole");
                SuperRaycast.SetIsOpen(true, "MainGameManager->LoadUIRole");
                if (callback != null)
                {
                    callback(go);
                }
            };
            MainGamePool.Instance.GetHero(data.ModelObj.ID, action);
        }
        public void AddRole(int source, UIRole role)
        {
            _mainRoleDic.Add(source, role);
            // Slot data is nine integers in thousandths, giving position, Euler angles and then
            // scale; for example, a value of 1500 becomes 1.5.
            int[] position = StaticData.GetData<CommonObj>(1).getHeroPositionByIndex(source);
            Vector3 pos = new Vector3(position[0] / 1000f, position[1] / 1000f, position[2] / 1000f);
            Vector3 angle = new Vector3(position[3] / 1000f, position[4] / 1000f, position[5] / 1000f);
            Vector3 scale = new Vector3(position[6] / 1000f, position[7] / 1000f, position[8] / 1000f);
            role.transform.position = pos;
            role.transform.eulerAngles = angle;
            role.transform.localScale = scale;
            role.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
            role.gameObject.SetActive(true);

            role.PlayAnim("idle");

            MainGamePool.Instance.SetShadowEnable(source - 1, true);
        }
        public void AddBlock(int source, MainBlock block)
        {
            _mainBlockDic.Add(source, block);
            int[] position = StaticData.GetData<CommonObj>(1).getHeroPositionByIndex(source);
            Vector3 pos = new Vector3(position[0] / 1000f, position[1] / 1000f, position[2] / 1000f);
            Vector3 angle = new Vector3(position[3] / 1000f, position[4] / 1000f, position[5] / 1000f);
            Vector3 scale = new Vector3(position[6] / 1000f, position[7] / 1000f, position[8] / 1000f);
            block.transform.position = pos;
            block.transform.eulerAngles = angle;
            block.transform.localScale = scale;
            block.gameObject.transform.SetParent(DOALayerManager.Instance.HeroLayer.transform, false);
            block.gameObject.SetActive(true);
            // A block turns off the shadow plane at source - 1, the plane that AddRole turns on
            // for a role in that slot.
            MainGamePool.Instance.SetShadowEnable(source - 1, false);
        }

        private void SceneLoadOk()
        {
            // All shadows start hidden; the main hero and AddRole re-enable them one plane at a
            // time.
            MainGamePool.Instance.HideAllShadow();
            LoadUIRole(RoleLoadOk);
            // The camera snaps to the configured entry pose. Only when the entry clip finishes
            // does the main camera setup run, the callback fire and touch open.
            if(CanPlaySlowAction)
            {
                MainScenePasswayObj mainScenePasswayObj = StaticConfig.GetMainScenePasswayObj;
            
                UnityEngine.Camera camera = UnityEngine.Camera.main;
                CameraTool.SetCameraFieldOfView(camera, mainScenePasswayObj.camera_enter_main_view);
                camera.transform.localPosition = new Vector3(mainScenePasswayObj.camera_enter_main_position[0],
                                                             mainScenePasswayObj.camera_enter_main_position[1],
                                                             mainScenePasswayObj.camera_enter_main_position[2]);
                camera.transform.localEulerAngles = new Vector3(mainScenePasswayObj.camera_enter_main_rotation[0],
                                                             mainScenePasswayObj.camera_enter_main_rotation[1],
                                                             mainScenePasswayObj.camera_enter_main_rotation[2]);
                camera.transform.localScale = new Vector3(mainScenePasswayObj.camera_enter_main_scale[0],
                                                           mainScenePasswayObj.camera_enter_main_scale[1],
                                                           mainScenePasswayObj.camera_enter_main_scale[2]);
                AnimationClipFactory.Instance.GetAnimationClip(mainScenePasswayObj.camera_enter_main_scene_anim,(clip)=>{
                    GameLoginLoading.Instance.OpenListenCameraSoundEvent();
                    CameraTool.PlayCameraAnimation(clip, () =>
                    {
                        mainScene.SetMainCamera();
                        if (initOverCallback != null)
                        {
                            initOverCallback();
                        }
                        CanPlaySlowAction = false;
                        openTouch = true;
                    });
                });
            }
            else
            {
                // On this path the callback already fired in Init, so only the camera and touch
                // are set.
                mainScene.SetMainCamera();
                openTouch = true;
            }
        }
        

        private void RoleLoadOk(UIRole role)
        {
        }

        private void UpdateUIRoleRotation()
        {
        }
        /// <summary>
        /// Clears both slot dictionaries so the same slots can be added again. mainScene is
        /// destroyed and set to null, so Dispose cannot run twice without an Init in between.
        /// </summary>
        public void Dispose()
        {
            updateCvAct = false;
            _mainCvActDeltaTime = 0f;
            uiRole = null;
            _mainRoleDic.Clear();
            _mainBlockDic.Clear();
            MainGamePool.Instance.RecirlceHero();
            mainScene.Destroy();
            mainScene = null;
        }
    }
}
