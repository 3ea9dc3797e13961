/*
 * Runs a timed swipe-gesture minigame on a sliding ride. Open loads the scene, the slide rig, the
 * effects and a sorted list of QTE entries, then chains three camera intro clips whose events load
 * the role and hand the camera over to the slide container. Once sliding starts, Update spawns
 * each QTE when the accumulated play time reaches its begin time. The QTE objects call back to
 * request a touch, add score or end the game. Pending touches wait in a queue and OnUp resolves
 * them head-first by comparing the press and release positions. GameOver stops play, counts stars,
 * reports the result to the server and, if the server accepts it, plays a victory or
 * fall-into-water camera before opening the settlement panel; Close tears all of it down.
 */
using System.Collections.Generic;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superTween;
using AssemblyCSharp;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.roleFactory;
using game.common.ui.events;
using game.modules.dailyactivity;
using UnityEngine;
using UnityEngine.UI;
using game.CsvObj;

namespace game.modules.DailyActivity
{
    /// <summary>
    /// 游船漂流游戏View
    /// </summary>
    public class DailyDriftView : DailyActivityBattleViewBase
    {
        /// <summary>
        /// 游泳池相机飞入动画名称(打开)
        /// </summary>
        public const string CameraAnimationNameOpen = "swimming_pool_opening_";

        /// <summary>
        /// 游泳池相机飞入动画名称(结束)
        /// </summary>
        public const string CameraAnimationNameEnd = "swimming_pool_settlement";

        /// <summary>
        /// 滑行动画状态
        /// </summary>
        public enum SliderType
        {
            /// <summary>
            /// 默认状态
            /// </summary>
            Default,

            /// <summary>
            /// 准备
            /// </summary>
            Start,

            /// <summary>
            /// 停止
            /// </summary>
            Stop
        }

        /// <summary>
        /// 剧情对应的时间段，每个时间段先隐藏上个剧情，显示当前剧情
        /// </summary>
        public static readonly float[] TimeQuantum = { .2f, .4f, .8f, 1f };

        /// <summary>
        /// 每个时间段的剧情对应的积分值
        /// </summary>
        public static readonly int[] IntegralList = {1000, 750, 500, 250};

        /// <summary>
        /// 触点响应偏移量
        /// </summary>
        private const int m_inputFaultTolerant = 10;

        /// <summary>
        /// 引导中标识
        /// </summary>
        public static readonly string Guide = "DAILY_DRIFT_GUIDE";

        /// <summary>
        /// True while the guide view is waiting on the player. It freezes m_playTime in Update and
        /// makes the pause button ignore clicks.
        /// </summary>
        private bool m_isGuiding;

        #region Property

        /// <summary>
        /// Gate for Update. Nothing is spawned or timed until CameraAnimationStop sets Start, and
        /// GameOver sets Stop so no further QTEs appear.
        /// </summary>
        private SliderType m_sliderType;

        /// <summary>
        /// 副本组表对象
        /// </summary>
        private DailyDriftObj DailyDriftObj;

        /// <summary>
        /// qte剧情数据，QTEData表
        /// </summary>
        private List<QTEData> m_listQTEData;

        /// <summary>
        /// 当前显示的qte剧情
        /// </summary>
        private List<DailyQTEShow> m_listShow;

        /// <summary>
        /// 鼠标按下时的坐标
        /// </summary>
        private Vector3 _mouseDown;

        /// <summary>
        /// 触点数据
        /// </summary>
        private List<TouchData> m_listTouchData;

        /// <summary>
        /// Time.time at the moment of a press, recorded by OnDown.
        /// </summary>
        private float m_startTime;

        /// <summary>
        /// 当前积分数据
        /// </summary>
        private int m_totalIntegral;

        /// <summary>
        /// 设置累计积分
        /// </summary>
        private int TotalIntegral
        {
            // The property has only a setter, so reads go through m_totalIntegral, and every write
            // also refreshes the on-screen score text.
            set
            {
                m_totalIntegral = value;
                Text_dqcj_num.text = m_totalIntegral.ToString();
            }
        }

        /// <summary>
        /// 触摸屏幕
        /// </summary>
        private bool m_hasPressed;

        /// <summary>
        /// 当前游戏时间
        /// </summary>
        private float m_playTime;

        /// <summary>
        /// Model passed to Open; its MaxSymtem and MaxMine values fill the two best-score texts.
        /// </summary>
        private DailyDriftViewModel m_dailyDriftViewModel;
        #endregion

        #region UI组件
        /// <summary>
        /// qte展示池
        /// </summary>
        [UIChild("Panel_qte_pool")]
        private DailyDriftQTEPool m_qtePool;
        /// <summary>
        /// 暂停点击放置of
        /// </summary>
        [UIChild("btn_pause")]
        private GameObject btn_pause;
        /// <summary>
        /// 屏幕点击区域of
        /// </summary>
        [UIChild("Image_click")]
        private GameObject Image_click;
        /// <summary>
        /// 当前积分显示text
        /// </summary>
        [UIChild("Text_dqcj_num")]
        private Text Text_dqcj_num;
        /// <summary>
        /// 我的最终显示text
        /// </summary>
        [UIChild("Text_wdzj_num")]
        private Text Text_wdzj_num;
        /// <summary>
        /// 系统最终显示text
        /// </summary>
        [UIChild("Text_xtzj_num")]
        private Text Text_xtzj_num;
        /// <summary>
        /// 总体特效of
        /// </summary>
        [UIChild("Panel_total_effect")]
        private GameObject Panel_total_effect;
        #endregion

        /// <summary>
        /// 角色根容器
        /// </summary>
        private GameObject m_roleContainer;

        /// <summary>
        /// 角色屁股
        /// </summary>
        private GameObject m_roleArse;

        /// <summary>
        /// 动物go
        /// </summary>
        private GameObject _roleGameObject;

        /// <summary>
        /// 场景go
        /// </summary>
        private GameObject m_sceneGameObject;

        /// <summary>
        /// 滑行动画
        /// </summary>
        private Animation m_slideAnimation;

        /// <summary>
        /// 滑行容器
        /// </summary>
        private GameObject m_slideGameObject;

        /// <summary>
        /// 相机容器
        /// </summary>
        private GameObject m_cameraContainer;

        /// <summary>
        /// 水面跳跃特效go
        /// </summary>
        private GameObject eff_pool_splash_left;

        /// <summary>
        /// 水面跳跃特效go
        /// </summary>
        private GameObject eff_pool_splash_right;

        /// <summary>
        /// 水面跳跃特效go
        /// </summary>
        private GameObject eff_pool_splash_behind;

        /// <summary>
        /// 水花左特效对象
        /// </summary>
        private GameObject eff_pool_spray_left;

        /// <summary>
        /// 水花右特效对象
        /// </summary>
        private GameObject eff_pool_spray_right;

        /// <summary>
        /// 角色入水特效
        /// </summary>
        private GameObject fullInWaterEffect;

        /// <summary>
        /// Camera-space spray, parented under Panel_total_effect. ShowSplash turns it on together
        /// with the splashes and MoveOver turns it off.
        /// </summary>
        private GameObject eff_pool_camera_spray;
        /// <summary>
        /// Speed-line effect shown when a QTE raises the slide speed. ShowSpeedlineStop swaps it
        /// for the end variant.
        /// </summary>
        private GameObject eff_pool_camera_speedline_start;
        /// <summary>
        /// Closing speed-line effect. Its "effect_stop" event routes to HideEffect, which
        /// deactivates it again.
        /// </summary>
        private GameObject eff_pool_camera_speedline_end;
        /// <summary>
        /// ready-go 动画
        /// </summary>
        private GameObject eff_ui_ycpd_readygo;

        /// <summary>
        /// 角色
        /// </summary>
        private GameObject m_role;

        /// <summary>
        /// 角色模型表的一条数据,游泳是6003
        /// </summary>
        private ModelObj m_modelObj;

        /// <summary>
        /// 角色Animator，用于播放庆祝、战败动画
        /// </summary>
        private Animator m_roleAnim;

        /// <summary>
        /// 当前连击数
        /// </summary>
        private int m_starNum;

        /// <summary>
        /// 成功完成的qte个数，用做游戏是否成功完成的依据
        /// </summary>
        private int m_finishQteNum;

        /// <summary>
        /// 是否已结束
        /// </summary>
        private bool m_isEnd;

        /// <summary>
        /// Id of the pending delayed call that ends the speed lines; 0 means none is pending. Any
        /// old call is removed before a new one is scheduled, and again in GameOver and Close.
        /// </summary>
        private int m_speedTweenId;

        /// <summary>
        /// 退出按钮标记
        /// </summary>
        private bool m_isExit;

        /// <summary>
        /// 引导
        /// </summary>
        private DailyDriftGuideView m_guideView;

        /// <summary>
        /// 结算相机根节点
        /// </summary>
        private GameObject m_settlementCameraRoot;

        /// <summary>
        /// 结算角色根节点
        /// </summary>
        private GameObject m_settlementRoleRoot;

        /// <summary>
        /// Binds press, release and pause input once and creates the three lists. Open only clears
        /// the lists, so it relies on Awake having run first.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(Image_click).onDown = OnDown;
            UIEventListener.Get(Image_click).onUp = OnUp;
            UIEventListener.Get(btn_pause).onClick = OnPauseClick;

            m_listShow = new List<DailyQTEShow>();
            m_listTouchData = new List<TouchData>();
            m_listQTEData = new List<QTEData>();
        }
        /// <summary>
        /// Pause is refused while a guide is showing or after the game has ended. Confirming in the
        /// pause panel goes to ConfrimCall, which ends the game as an exit.
        /// </summary>
        private void OnPauseClick(GameObject gameObject)
        {
            if (m_isGuiding)
            {
                return;
            }
            if (m_isEnd)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DailyDriftPauseViewModel viewModel = new DailyDriftPauseViewModel();
            viewModel.confrim = ConfrimCall;
            TouchEffectController.Instance.HideTouchEffect();
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.DailyDriftPause, viewModel);
        }

        /// <summary>
        /// Replaces the start speed lines with the end variant. It is scheduled by the speed
        /// delayed call, and its event argument is unused.
        /// </summary>
        private void ShowSpeedlineStop(SuperEvent obj)
        {
            eff_pool_camera_speedline_start.SetActive(false);
            eff_pool_camera_speedline_end.SetActive(true);
        }

        /// <summary>
        /// Shows the start speed lines. Both call sites pass null because the event argument is not
        /// read.
        /// </summary>
        private void ShowSpeedlineStart(SuperEvent obj)
        {
            eff_pool_camera_speedline_start.SetActive(true);
        }

        /// <summary>
        /// Shared "effect_stop" handler that hides whichever object raised the event, here the left
        /// spray and the end speed lines.
        /// </summary>
        private void HideEffect(SuperEvent obj)
        {
            obj.target.SetActive(false);
        }

        /// <summary>
        /// Handles the slide's "DriftMoveOver" event. Both settlement cameras also call it with
        /// null so the splashes are gone before the settlement panel opens.
        /// </summary>
        private void MoveOver(SuperEvent obj)
        {
            eff_pool_splash_left.SetActive(false);
            eff_pool_splash_right.SetActive(false);
            eff_pool_splash_behind.SetActive(false);
            eff_pool_camera_spray.SetActive(false);
        }

        /// <summary>
        /// Raised by the slide animation's "eff_pool_spray_right" event. The object is activated
        /// only if it is currently inactive.
        /// </summary>
        private void ShowSprayRight(SuperEvent obj)
        {
            if (!eff_pool_spray_right.activeSelf)
            {
                eff_pool_spray_right.SetActive(true);
            }
        }

        /// <summary>
        /// Raised by the slide animation's "eff_pool_spray_left" event. Once shown, it is hidden
        /// again through its own "effect_stop" event.
        /// </summary>
        private void ShowSprayLeft(SuperEvent obj)
        {
            if (!eff_pool_spray_left.activeSelf)
            {
                eff_pool_spray_left.SetActive(true);
            }
        }

        /// <summary>
        /// Handler for the slide's "splash" event. It turns on the three water splashes and the
        /// camera spray together, and MoveOver turns the same four off.
        /// </summary>
        private void ShowSplash(SuperEvent obj)
        {
            eff_pool_splash_left.SetActive(true);
            eff_pool_splash_right.SetActive(true);
            eff_pool_splash_behind.SetActive(true);
            eff_pool_camera_spray.SetActive(true);
        }

        private void QteCallBack(SuperEvent superEvent)
        {
            
        }

        /// <summary>
        /// Sets m_isExit before GameOver. DriftSettlement therefore takes the failure branch even
        /// when every QTE had been finished.
        /// </summary>
        private void ConfrimCall()
        {
            //标记首先退出
            m_isExit = true;
            GameOver();
        }

        /// <summary>
        /// Resets all per-run state, loads the stage data, scene, slide rig and effects, registers
        /// the animation event handlers and starts the first camera intro clip. The order matters:
        /// the QTE list must be built before sliding starts, and m_roleContainer must exist before
        /// effects and listeners attach to it.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_isEnd = false;
            // UI raycasts stay off during the camera intro; CameraAnimationStop turns them back on
            // when sliding begins.
            SuperGraphicRaycast.SetIsOpen(false, "DailyDriftView->Open");
            SoundPlay.Instance.PlayMusicByID(98);
            // The cast assumes a DailyDriftViewModel; any other model type gives null and the next
            // line throws.
            m_dailyDriftViewModel = model as DailyDriftViewModel;
            Text_xtzj_num.text = m_dailyDriftViewModel.MaxSymtem.ToString();
            Text_wdzj_num.text = m_dailyDriftViewModel.MaxMine.ToString();

            m_isGuiding = false;

            m_isExit = false;

            m_playTime = 0;

            m_sliderType = SliderType.Default;

            m_finishQteNum = 0;
            m_starNum = 0;
            TotalIntegral = 0;
            m_speedTweenId = 0;

            m_listQTEData.Clear();
            m_listShow.Clear();
            m_listTouchData.Clear();

            //初始化动画事件对象池
            m_qtePool.Open();

            //增加漂流副本组表数据
            DailyDriftObj = StaticData.GetData<DailyDriftObj>(DailyActivityManager.Instance.CurDiffcultId);

            // The guide prefab arrives through a callback, so m_guideView can still be null when
            // the first QTE asks for a touch. NeedBeginTouch then falls back to the normal touch
            // queue.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIDailyDriftGuidePrefab.prefab",
                (go) =>
                {
                    go.transform.SetParent(this.transform);
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = Vector3.zero;

                    m_guideView = go.GetComponent<DailyDriftGuideView>();
                });

            // Builds one QTE entry per group id of the current difficulty.
            for (var i = 0; i < DailyDriftObj.group.Length; i++)
            {
                var groupObj = StaticData.GetData<DailyDriftNewGroupObj>(DailyDriftObj.group[i]);
                var needGuide = false;
                // A guide is needed only when the group has a positive guide_id, the stage ID is 1
                // and the account has no stored flag under Guide plus that id. For example, with
                // guide_id 3, needGuide is true until the key for id 3 is saved in NeedBeginTouch.
                if (groupObj.guide_id>0)
                {
                    if (DailyDriftObj.ID==1)
                    {
                        needGuide = !LocalAccountData.HasKey(Guide + groupObj.guide_id);   
                    }
                }

                m_listQTEData.Add(new QTEData(groupObj, needGuide));
            }
            // Sort uses QTEData's own ordering. Update only ever compares the head entry with
            // m_playTime, so that ordering decides which QTE fires next.
            m_listQTEData.Sort();

            //场景对象
            m_sceneGameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/" + DailyDriftObj.scene_name + ".prefab");
            // Passing false as the second argument keeps the prefab's local transform under
            // MainLayer.
            m_sceneGameObject.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);

            m_slideGameObject = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Characters/SlideContainerPrefab.prefab");
            m_slideGameObject.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);

            // The camera is parented to this node while sliding, so it follows the slide
            // animation.
            m_cameraContainer = PublicTools.FindChild(m_slideGameObject, "Dummy014");

            //滑行容器、动画
            m_roleContainer = PublicTools.FindChild(m_slideGameObject, "S_ToBox_01");
            // The "slide" clip on this Animation drives the ride. Its per-state speed is rewritten
            // by each QTE and by each touch result.
            m_slideAnimation = m_roleContainer.GetComponent<Animation>();



            //左边水花
            eff_pool_splash_left = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_pool_splash_left.prefab");
            eff_pool_splash_left.SetActive(false);
            // The splashes hang on the moving container so they follow the ride.
            eff_pool_splash_left.transform.SetParent(m_roleContainer.transform, false);
            
            //右边水花
            eff_pool_splash_right = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_pool_splash_right.prefab");
            eff_pool_splash_right.SetActive(false);
            eff_pool_splash_right.transform.SetParent(m_roleContainer.transform, false);
            //尾部水花
            eff_pool_splash_behind = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_pool_splash_behind.prefab");
            eff_pool_splash_behind.SetActive(false);
            eff_pool_splash_behind.transform.SetParent(m_roleContainer.transform, false);

            //左侧喷花
            eff_pool_spray_left = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_pool_spray_left.prefab");
            eff_pool_spray_left.SetActive(false);
            // AddRoleToScene moves both sprays from the container onto the role's Bip001 bone.
            eff_pool_spray_left.transform.SetParent(m_roleContainer.transform, false);//添加挂点
            //右侧喷花
            eff_pool_spray_right = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/map/eff_pool_spray_right.prefab");
            eff_pool_spray_right.SetActive(false);
            eff_pool_spray_right.transform.SetParent(m_roleContainer.transform, false);//添加挂点


            //相机喷溅
            eff_pool_camera_spray = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_pool_camera_spray.prefab");
            eff_pool_camera_spray.SetActive(false);
            // Screen-space effects go under the UI effect panel rather than the 3D scene.
            eff_pool_camera_spray.transform.SetParent(Panel_total_effect.transform, false);

            //速度线start
            eff_pool_camera_speedline_start = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_pool_camera_speedline_start.prefab");
            eff_pool_camera_speedline_start.SetActive(false);
            eff_pool_camera_speedline_start.transform.SetParent(Panel_total_effect.transform, false);
            //速度线end
            eff_pool_camera_speedline_end = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_pool_camera_speedline_end.prefab");
            
            //角色入水特效
            fullInWaterEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/sence/eff_pool_water.prefab");
            fullInWaterEffect.SetActive(false);

            eff_pool_camera_speedline_end.SetActive(false);
            eff_pool_camera_speedline_end.transform.SetParent(Panel_total_effect.transform, false);

            // All ride events come from the slide container's animation. Close removes every
            // listener on this object in one call.
            SuperFunction.Instance.AddEventListener(m_roleContainer, "daily_drift_event", QteCallBack);
            SuperFunction.Instance.AddEventListener(m_roleContainer, "DriftMoveOver", MoveOver);
            SuperFunction.Instance.AddEventListener(m_roleContainer, "splash", ShowSplash);
            SuperFunction.Instance.AddEventListener(m_roleContainer, "eff_pool_spray_left", ShowSprayLeft);

            SuperFunction.Instance.AddEventListener(m_roleContainer, "eff_pool_spray_right", ShowSprayRight);

            // The end of the slide animation raises "stop", which finishes the game the same way a
            // QTE game-over does.
            SuperFunction.Instance.AddEventListener(m_roleContainer, "stop", (go) => GameOver());

            SuperFunction.Instance.AddEventListener(eff_pool_spray_left, "effect_stop", HideEffect);
            SuperFunction.Instance.AddEventListener(eff_pool_camera_speedline_end, "effect_stop", HideEffect);
            //播放相机动画
            PlayCameraBeginAnim(1);

        }

        /// <summary>
        /// 播放相机起始动画
        /// </summary>
        /// <param name="index"></param>
        private void PlayCameraBeginAnim(int index)
        {
            // Index 3 is the last intro clip, so the call that arrives with 4 returns and the
            // chain ends.
            if (index > 3) return;

            var aniClip = AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + CameraAnimationNameOpen + index + ".anim");
            // The lambda captures the variable index itself. The increment at the end of this
            // method is therefore what the completion callback sees, as long as the callback runs
            // after this method returns. For example, clip 1 plays, index becomes 2, and on
            // completion clip 2 plays.
            CameraTool.PlayCameraAnimation(aniClip, (() => { PlayCameraBeginAnim(index); }));

            // The third intro clip's "hit" event loads the role, and its "stop" event hands the
            // camera to the slide.
            if (index == 3)
            {
                //加载角色
                SuperFunction.Instance.AddEventListener(Camera.main.gameObject, "hit", AddRoleToScene);
                SuperFunction.Instance.AddEventListener(Camera.main.gameObject, "stop", CameraAnimationStop);
            }

            // This increment is only seen through the closure above and drives the next clip.
            index = index + 1;
        }

        /// <summary>
        /// Stops QTEs and tweens, removes event listeners before destroying their objects, destroys
        /// every spawned scene object and nulls its field. It then releases the clip use counts and
        /// restores the main scene music.
        /// </summary>
        public override void Close()
        {
            base.Close();

            //回收动画事件对象池
            m_qtePool.Close();
            // Setting m_isEnd here makes any later GameOver return before the server report and
            // settlement.
            m_isEnd = true; 
            m_isGuiding = false;
            //回收当前已显示的qte
            if (m_listShow.Count > 0)
            {
                for (var i = 0; i < m_listShow.Count; i++)
                {
                    m_listShow[i].Stop();
                }
                m_listShow.Clear();
            }

            // A pending speed-line delayed call would otherwise touch effects that are destroyed
            // just below.
            if (m_speedTweenId != 0)
            {
                SuperTween.Instance.Remove(m_speedTweenId);
                m_speedTweenId = 0;
            }

            //回收触点数据
            m_listTouchData.Clear();

            //回收飞入动画特效
            SuperFunction.Instance.RemoveEventListener(eff_ui_ycpd_readygo);
            Destroy(eff_ui_ycpd_readygo);
            eff_ui_ycpd_readygo = null;

            // Removes every handler registered on these objects in Open, before they are
            // destroyed.
            SuperFunction.Instance.RemoveEventListener(m_roleContainer);
            SuperFunction.Instance.RemoveEventListener(eff_pool_spray_left);
            SuperFunction.Instance.RemoveEventListener(eff_pool_camera_speedline_end);

            //游戏相关
            Destroy(m_sceneGameObject);
            Destroy(_roleGameObject);
            Destroy(m_slideGameObject);
            Destroy(eff_pool_splash_left);
            Destroy(eff_pool_splash_right);
            Destroy(eff_pool_splash_behind);
            eff_pool_splash_left = null;
            eff_pool_splash_right = null;
            eff_pool_splash_behind = null;
            Destroy(eff_pool_spray_left);
            Destroy(eff_pool_spray_right);
            eff_pool_spray_left = null;
            eff_pool_spray_right = null;
            Destroy(eff_pool_camera_spray);
            Destroy(eff_pool_camera_speedline_start);
            Destroy(eff_pool_camera_speedline_end);
            Destroy(fullInWaterEffect);
            
            fullInWaterEffect = null;
            
            if (m_role != null)
            {
                Destroy(m_role);
                AnimationClipFactory.Instance.DelUseNum("Assets/Prefabs/AnimationClip/Camera/" +
                                                        CameraAnimationNameEnd +
                                                        ".anim");
            }
            eff_pool_camera_spray = null;
            eff_pool_camera_speedline_start = null;
            eff_pool_camera_speedline_end = null;
            m_sceneGameObject = null;
            _roleGameObject = null;
            m_slideGameObject = null;
            m_roleContainer = null;
            m_slideAnimation = null;
            // Releases one use count for each intro clip loaded in PlayCameraBeginAnim, numbered 1
            // to 3.
            for (var i = 1; i <= 3; i++)
            {
                AnimationClipFactory.Instance.DelUseNum("Assets/Prefabs/AnimationClip/Camera/" +
                                                        CameraAnimationNameOpen + i +
                                                        ".anim");
            }
            AnimationClipFactory.Instance.DelUseNum("Assets/Prefabs/AnimationClip/Camera/" +
                                                        CameraAnimationNameEnd + 
                                                        ".anim");

            if (m_guideView != null)
            {
                Destroy(m_guideView.gameObject);
                m_guideView = null;
            }

            // The main camera can be gone during teardown, so the "hit" and "stop" listeners are
            // removed only when it still exists.
            if (Camera.main != null)
            {
                SuperFunction.Instance.RemoveEventListener(Camera.main.gameObject, "hit", AddRoleToScene);
                SuperFunction.Instance.RemoveEventListener(Camera.main.gameObject, "stop", CameraAnimationStop);
            }

            if (m_settlementCameraRoot != null)
            {
                Destroy(m_settlementCameraRoot);
                m_settlementCameraRoot = null;
            }
            if (m_settlementRoleRoot != null)
            {
                Destroy(m_settlementRoleRoot);
                m_settlementRoleRoot = null;
            }

            // Hands the music back from the minigame track, started in Open, to the main scene
            // background music.
            SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
        }

        /// <summary>
        /// Raised by the third intro clip's "hit" event. It loads the ride role asynchronously and
        /// plays the ready-go effect with its sound.
        /// </summary>
        private void AddRoleToScene(SuperEvent obj)
        {
            //角色模型表数据
            m_modelObj = StaticData.GetData<ModelObj>(6003);

            // The role arrives through this callback, so _roleGameObject and m_roleAnim stay null
            // until it runs.
            RoleFactory.Instance.GetRole(m_modelObj, AnimatorCtrlType.attack, (go) =>
            {
                _roleGameObject = go;
                _roleGameObject.transform.SetParent(DOALayerManager.Instance.MainLayer.transform, false);
                _roleGameObject.transform.localPosition = new Vector3(0, -0.1f, 0);
                // Reparenting with false keeps the local position set above, so the role sits 0.1
                // below the container's origin.
                _roleGameObject.transform.SetParent(m_roleContainer.transform, false);

                m_roleAnim = _roleGameObject.GetComponent<Animator>();

                m_roleArse = PublicTools.FindChild(_roleGameObject, "Bip001");
                // Moves the sprays from the container onto the role's Bip001 bone so they follow
                // the body.
                eff_pool_spray_left.transform.SetParent(m_roleArse.transform, false);
                eff_pool_spray_right.transform.SetParent(m_roleArse.transform, false);
            });
            //角色场景动画
            eff_ui_ycpd_readygo = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_ycpd_readygo.prefab");
            eff_ui_ycpd_readygo.transform.SetParent(gameObject.transform, false);

            var animator = eff_ui_ycpd_readygo.GetComponent<Animator>();
            animator.SetTrigger("show");

            SoundPlay.Instance.PlayEffectByID(100); //冲
            // The "Ready" listener removes every listener on the effect the first time it fires,
            // so it runs only once.
            SuperFunction.Instance.AddEventListener(eff_ui_ycpd_readygo, "Ready", see => { SuperFunction.Instance.RemoveEventListener(see.target); });
        }

        /// <summary>
        /// Handler for the third intro clip's "stop" event. It works out the world pose the camera
        /// will have once it is parented to m_cameraContainer, tweens the camera there from where
        /// it is now, and only then attaches it and starts sliding.
        /// </summary>
        private void CameraAnimationStop(SuperEvent se)
        {
            var worldPosition = Camera.main.transform.transform.position;
            var eulerAngles = Camera.main.transform.transform.eulerAngles;
            // SetParent with false keeps these local values, so they become the camera's offset
            // inside m_cameraContainer.
            Camera.main.transform.localPosition = new Vector3(-0.751f, 0.548f, 0.562f);
            Camera.main.transform.eulerAngles = new Vector3(13.1297f, 104.1405f, 359.9757f);
            Camera.main.transform.SetParent(m_cameraContainer.transform, false);

            // Captures the target world pose while the camera is attached to the container.
            var worldPosition1 = Camera.main.transform.position;
            var eulerAngles2 = Camera.main.transform.eulerAngles;

            // Detaches again and restores the recorded world pose, so the tween starts from the
            // camera's current view without a jump.
            Camera.main.transform.SetParent(DOALayerManager.Instance.RootContainerLayer.transform, false); //设置父物体
                                                                                                           //更改相机父物体后需要重新给相机赋值成初始值
            Camera.main.transform.transform.position = worldPosition;
            Camera.main.transform.eulerAngles = eulerAngles;

            // One-second move to the target pose with a field of view of 60.
            CameraTool.CameraMove(Camera.main, 1f, worldPosition1, eulerAngles2, 60, delegate ()
            {
                Camera.main.transform.localPosition = new Vector3(-0.751f, 0.548f, 0.562f);
                Camera.main.transform.eulerAngles = new Vector3(13.1297f, 104.1405f, 359.9757f);
                CameraTool.SetCameraFieldOfView(Camera.main, 60);
                Camera.main.transform.SetParent(m_cameraContainer.transform, false);
                // Sliding starts only after the camera is attached, so the camera rides with the
                // container from the first frame.
                m_slideAnimation.Play("slide");
                //开始滑行
                m_sliderType = SliderType.Start;
                // Input is re-enabled only now, matching the disable in Open.
                SuperGraphicRaycast.SetIsOpen(true, "DailyDriftView->Open");
            });
        }

        /// <summary>
        /// Spawns at most one QTE per frame, taking the head of the list once the accumulated play
        /// time reaches its BeginTime.
        /// </summary>
        private void Update()
        {
            if (m_sliderType != SliderType.Start)
            {
                return;
            }

            // Play time is frozen while a guide is showing, so later QTEs keep their spacing.
            if (!m_isGuiding)
            {
                m_playTime += Time.deltaTime; //累加
            }

            if (m_listQTEData.Count == 0)
            {
                return;
            }

            // For example, with BeginTime 2.5 and m_playTime 2.4, nothing happens this frame.
            if (m_playTime < m_listQTEData[0].BeginTime)
            {
                //播放时长未达到下一项qte积累时间
                return;
            }

            //创建qte展示对象
            DailyQTEShow qteShow = new DailyQTEShow(m_qtePool, m_listQTEData[0]);
            qteShow.BeginTouch += NeedBeginTouch;
            qteShow.IsGameOverEvent += GameOverEventCallback;
            qteShow.IntegralEvent += IntegralCallback;
            // Each QTE sets the slide speed as it starts; the touch result later replaces it with
            // DriftSpeedEnd.
            m_slideAnimation["slide"].speed = m_listQTEData[0].DriftSpeedBegin;
            qteShow.Show();
            m_listShow.Add(qteShow);
            m_listQTEData.RemoveAt(0);
        }

        /// <summary>
        /// 需要开始触点，创建临时数据存储
        /// </summary>
        /// <param name="qteData"></param>
        /// <param name="touchCallback"></param>
        private void NeedBeginTouch(QTEData qteData, System.Action<bool, float> touchCallback)
        {
            // DisplayTime is used in OnUp to measure how long the player took to respond.
            var data = new TouchData();
            data.DisplayTime = Time.time;
            data.QTEData = qteData;

            // A guided QTE is resolved by the guide view and is never queued. An unguided one
            // waits in the touch queue for OnUp.
            if (data.QTEData.NeedGuide && m_guideView != null)
            {
                var guideObj = StaticData.GetData<GuideActivityObj>(data.QTEData.GuideID);

                // Freezes the ride while the guide is shown.
                m_slideAnimation["slide"].speed = 0f;
                m_isGuiding = true;
                m_guideView.SetData(guideObj, qteData, (isOk, delayTime) =>
                {
                    m_slideAnimation["slide"].speed = data.QTEData.DriftSpeedEnd;
                    // Stores the guide flag so Open does not mark this guide_id as needed again
                    // for this account.
                    LocalAccountData.SetInt(Guide+qteData.GuideID,1);
                    // Applies the same speed-up and speed-line handling as OnUp when DriftSpeedEnd
                    // is higher than DriftSpeedBegin.
                    if (data.QTEData.DriftSpeedEnd > data.QTEData.DriftSpeedBegin)
                    {
                        if (m_speedTweenId != 0)
                        {
                            SuperTween.Instance.Remove(m_speedTweenId);
                            m_speedTweenId = 0;
                        }
                        m_speedTweenId = SuperTween.Instance.DelayCall(data.QTEData.SpeedDuration, () =>
                         {
                             ShowSpeedlineStop(null);
                         });
                        ShowSpeedlineStart(null);
                    }
                    // The guide's result and delay go straight to the QTE's callback, and guiding
                    // ends after it returns.
                    touchCallback?.Invoke(isOk, delayTime);
                    m_isGuiding = false;
                });
            }
            else
            {
                // Touches are resolved strictly first-in, first-out by OnUp.
                data.TouchCallback = touchCallback;
                m_listTouchData.Add(data);
            }
        }

        /// <summary>
        /// 游戏结束事件回调（QTE剧情）
        /// </summary>
        private void GameOverEventCallback()
        {
            // Raised by a QTE; it ends the game exactly like the slide's "stop" event.
            GameOver();
        }

        /// <summary>
        /// 剧情结束事件      增加积分(Integral)
        /// </summary>
        /// <param name="integral"></param>
        private void IntegralCallback(int integral)
        {
            // Each awarded QTE counts toward m_finishQteNum. DriftSettlement compares that count
            // with the group count to choose victory.
            TotalIntegral = m_totalIntegral + integral;

            m_finishQteNum++;
        }

        /// <summary>
        /// A press counts only while a touch is pending, so presses between QTEs cannot start a
        /// swipe.
        /// </summary>
        private void OnDown(GameObject gameObject)
        {
            if (m_listTouchData.Count == 0)
            {
                return;
            }

            m_hasPressed = true;
            m_startTime = Time.time;
            _mouseDown = Input.mousePosition;
        }

        /// <summary>
        /// Resolves the head of the touch queue by comparing the release position with the press
        /// position. A failed gesture leaves the entry at the head, so the next release judges the
        /// same QTE again.
        /// </summary>
        private void OnUp(GameObject gameObject)
        {
            if (m_listTouchData.Count == 0)
            {
                return;
            }

            if (m_hasPressed == false)
            {
                return;
            }

            // Movement of up to the tolerance on both axes is treated as no movement; see
            // InputPosition.
            var inputPosition = InputPosition;

            var touch = false;
            // Only the expected direction's axis is checked. For example, with Up, a press at
            // (100,200) and a release at (130,215), the x move of 30 exceeds the tolerance, the
            // real position is used, and 215 > 200 passes.
            switch (m_listTouchData[0].QTEData.TouchType)
            {
                case QTEType.Click:
                    // A click passes only when InputPosition returned the press point, meaning the
                    // pointer moved at most 10 pixels on each axis.
                    touch = _mouseDown == inputPosition;
                    break;

                case QTEType.Up:
                    // Screen y grows upward in Unity's mouse coordinates, so a larger y means an
                    // upward swipe.
                    touch = inputPosition.y > _mouseDown.y;
                    break;

                case QTEType.Down:
                    touch = inputPosition.y < _mouseDown.y;
                    break;

                case QTEType.Left:
                    touch = inputPosition.x < _mouseDown.x;
                    break;

                case QTEType.Right:
                    touch = inputPosition.x > _mouseDown.x;
                    break;
            }
            // The speed changes on every release, whether the gesture was right or wrong.
            m_slideAnimation["slide"].speed = m_listTouchData[0].QTEData.DriftSpeedEnd;
            // Speed lines appear only when the QTE speeds the ride up. They stop after
            // SpeedDuration seconds through the delayed call, and any earlier call is replaced.
            if (m_listTouchData[0].QTEData.DriftSpeedEnd > m_listTouchData[0].QTEData.DriftSpeedBegin)
            {
                if (m_speedTweenId != 0)
                {
                    SuperTween.Instance.Remove(m_speedTweenId);
                    m_speedTweenId = 0;
                }
                m_speedTweenId = SuperTween.Instance.DelayCall(m_listTouchData[0].QTEData.SpeedDuration, () =>
                {
                    ShowSpeedlineStop(null);
                });
                ShowSpeedlineStart(null);
            }
            if (m_listTouchData[0].TouchCallback != null)
            {
                // Reaction time in seconds, from when the QTE asked for a touch to this release.
                var key = Time.time - m_listTouchData[0].DisplayTime;
                m_listTouchData[0].TouchCallback(touch, key);
            }

            _mouseDown = Vector3.zero;

            // Only a correct gesture consumes the entry.
            if (touch)
            {
                m_listTouchData.RemoveAt(0);
            }

            m_hasPressed = false;
        }

        /// <summary>
        /// Returns the current mouse position once it has moved more than m_inputFaultTolerant
        /// pixels from the press on either axis, and otherwise the press point itself. For example,
        /// with a press at (100,200), a release at (105,195) returns (100,200), while a release at
        /// (100,215) returns (100,215).
        /// </summary>
        private Vector3 InputPosition
        {
            get
            {
                var mousePosition = Input.mousePosition;
                if (Mathf.Abs(mousePosition.x - _mouseDown.x) > m_inputFaultTolerant)
                {
                    return mousePosition;
                }

                if (Mathf.Abs(mousePosition.y - _mouseDown.y) > m_inputFaultTolerant)
                {
                    return mousePosition;
                }

                return _mouseDown;
            }
        }

        /// <summary>
        /// 游戏最终结束，显示积分及星级
        /// </summary>
        private void GameOver()
        {
            // The steps before the m_isEnd check run on every call, so a repeated call still stops
            // spawning, QTEs and pending touches.
            m_sliderType = SliderType.Stop;

            // The shown QTEs are stopped but the list is kept; Close clears it.
            if (m_listShow.Count > 0)
            {
                for (var i = 0; i < m_listShow.Count; i++)
                {
                    m_listShow[i].Stop();
                }
            }

            //回收触点数据
            m_listTouchData.Clear();

            #region 计算星级
            // Guards against a second settlement when the exit, a QTE game-over and the slide's
            // "stop" event arrive in any order.
            if (m_isEnd)
            {
                return;
            }

            m_isEnd = true;

            if (m_speedTweenId != 0)
            {
                SuperTween.Instance.Remove(m_speedTweenId);
                m_speedTweenId = 0;
            }

            // One star for each award threshold reached. For example, with thresholds 500, 1500
            // and 3000 and a score of 1600, the result is 2 stars.
            m_starNum = 0;
            for (var i = 0; i < DailyDriftObj.award_id.Length; i++)
            {
                var obj = StaticData.GetData<DailyDriftAwardObj>(DailyDriftObj.award_id[i]);
                if (m_totalIntegral >= obj.active_point)
                {
                    m_starNum++;
                }
            }
            #endregion

            //end
            MsgPb.slide_end en = new MsgPb.slide_end();
            // Reports the difficulty id, the score as code, and the star count.
            en.actid = DailyActivityManager.Instance.CurDiffcultId;
            en.code = m_totalIntegral;
            en.star = m_starNum;
            DOAService.Instance.CallRemote(Command.REQ_SLIDE_END, en, Command.RET_SLIDE_END, (obj) =>
            {
                MsgPb.ret_slide_end ret = ProtobufHelper.DeSerialize<MsgPb.ret_slide_end>(obj);
                // On a failed result only an alert is shown; no events are dispatched and no
                // settlement plays.
                if (ret.result != (int)MsgPb.Result.SUCCESS)
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_30"));
                    return;
                }

                // Other views receive the new star count and refresh the difficulty before the
                // settlement animation plays.
                var evt = new SimpleEvent("UpdateStar");
                evt.data = new object[] { m_starNum };
                EventBus.Instance.Dispatch(evt);
                EventBus.Instance.Dispatch("UpdateDifficultId");
                DriftSettlement();
            });
        }

        /// <summary>
        /// 结算动画
        /// </summary>
        private void DriftSettlement()
        {
            // Anchor for the settlement camera, placed at the world origin; Close destroys it
            // through m_settlementCameraRoot.
            var roleRoot = new GameObject("cameraRoot");
            m_settlementCameraRoot = roleRoot;
            roleRoot.transform.position = Vector3.zero;
      

            var model = new DailyDriftSettlementModel();
            model.Integral = m_totalIntegral;
            var list = new List<DailyDriftAwardObj>();
            for (var i = 0; i < DailyDriftObj.award_id.Length; i++)
            {
               list.Add(StaticData.GetData<DailyDriftAwardObj>(DailyDriftObj.award_id[i]));
            }
            model.DriftAwardDatas = list;

            // Victory requires every group's QTE to have added score and the game not to have been
            // left through the pause panel.
            var count = DailyDriftObj.group.Length;
            if (count == m_finishQteNum && !m_isExit)
            {
                SoundPlay.Instance.PlayEffectByID(99);
                //胜利动画
                m_roleAnim.SetTrigger("victory");
                // The first callback moves this view far off-screen by its anchored position. The
                // second clears the splashes and opens the settlement panel with the score and
                // award data.
                CameraTool.CommonFinishHeroCamera(roleRoot.transform, "swimming_pool_fallwatervictory",
                   () => {
                       
                       ((RectTransform)this.transform).anchoredPosition = new Vector2(0f, 10000f);
                   },
                   () => {
                       MoveOver(null);
                       DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.driftSettlement, model);
                   });
            }
            else
            {
                // The slide stops where it is, so the fall plays from the role's current spot on
                // the ride.
                m_slideAnimation.Stop();
                SuperDebug.LogWarning("失败");
                var roleRoot1 = new GameObject("roleRoot");
                m_settlementRoleRoot = roleRoot1;
                roleRoot1.transform.position = Vector3.zero;
    
                // The failure role root faces a fixed yaw of 85.27 degrees at the world origin;
                // Close destroys it through m_settlementRoleRoot.
                roleRoot1.transform.rotation = Quaternion.Euler(0, 85.27f, 0);
                m_slideAnimation.Stop();
                //失败动画
                _roleGameObject.transform.SetParent(roleRoot1.transform, false);
                // The "fallinwater" event raised during this animation turns on the water entry
                // effect.
                m_roleAnim.SetTrigger("fallWater");
                SuperFunction.Instance.AddEventListener(_roleGameObject, "fallinwater", evt => { fullInWaterEffect.SetActive(true); });

                SoundPlay.Instance.PlayEffectByID(101);
                // The second sound is timed 1.15 seconds after the first.
                SuperTween.Instance.DelayCall(1.15f, () =>  SoundPlay.Instance.PlayEffectByID(102) );

                // Same flow as the victory branch, but with the fall-into-water camera clip.
                CameraTool.CommonFinishHeroCamera(roleRoot.transform, "swimming_pool_fallwater",
                   () => {
                       ((RectTransform)this.transform).anchoredPosition = new Vector2(0f, 10000f);
                   },
                () => {
                    MoveOver(null);
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.driftSettlement, model);
                });
            }
        }

        /// <summary>
        /// 滑动触点数据
        /// </summary>
        private struct TouchData
        {
            /// <summary>
            /// 展示时间
            /// </summary>
            public float DisplayTime;

            /// <summary>
            /// QTE数据
            /// </summary>
            public QTEData QTEData;

            /// <summary>
            /// 触点结果回调
            /// </summary>
            public System.Action<bool, float> TouchCallback;
        }
    }
}
