/*
 * Guild hub view that loads a 3D guild map, places twelve overlay buttons at fixed world points
 * projected onto the UI canvas, and lets a horizontal drag orbit the camera around a look-at
 * point. Open checks guild membership, resets the camera, holds input back briefly, starts the map
 * load and subscribes to guild events. LoadSceneOk then positions the buttons and plays the entry
 * camera clip, whose end callback sets each button's state. On release, ResetMap splits the
 * accumulated rotation into equal steps and ResetMove turns them back one per wait before snapping
 * the camera to its start pose. Red dots are set after the first "stop" event of the items
 * animation and again on the subscribed events.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;
using AssemblyCSharp;
using MsgPb;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.publicTools;

namespace game.modules.guild.guildScene
{
    public class GuildSceneView : ViewBase
    {
        /// <summary>
        /// Left and right bounds on MoveCount, which is the summed horizontal drag in screen
        /// pixels, not degrees. Update refuses further drag in a direction once MoveCount passes
        /// that side's bound, and ResetMap scales the return time by how far toward the bound the
        /// drag went.
        /// </summary>
        [UnityEngine.Header("地图左边最大值")]
        [UnityEngine.SerializeField]
        private float MapMaxLeft = -185f;
        [UnityEngine.Header("地图右边边最大值")]
        [UnityEngine.SerializeField]
        private float MapMaxRight = 185f;
        /// <summary>
        /// Degrees of orbit per pixel of drag: a 100 px drag turns the camera 100 × 0.05 = 5
        /// degrees about LookAtPos.
        /// </summary>
        [UnityEngine.Header("地图移动速度")]
        [UnityEngine.SerializeField]
        private float DragSpeed = 0.05f;
        /// <summary>
        /// Point the camera orbits around on the world Y axis and keeps facing during both drag and
        /// return.
        /// </summary>
        [UnityEngine.Header("注视旋转目标点")]
        [UnityEngine.SerializeField]
        private Vector3 LookAtPos = new Vector3(17.79668f, 20.17343f, 26.39843f);
        [UnityEngine.Header("转动响应时间")]
        [UnityEngine.SerializeField]
        private float ButtonLongPressTime = 0.5f;
        /// <summary>
        /// Number of equal steps that ResetMap splits the accumulated rotation into for the return.
        /// </summary>
        [UnityEngine.Header("恢复移动次数")]
        [UnityEngine.SerializeField]
        private int MoveTime = 40;
        /// <summary>
        /// Return duration in seconds for a drag that reached a bound; shorter drags scale it down.
        /// </summary>
        [UnityEngine.Header("恢复的时间")]
        [UnityEngine.SerializeField]
        private float RevertTime = 1f;
        private GuildScene m_sceneObj;
        private GameObject m_zkObj;
        [UIChild("btn_train")]
        private GuildSceneButton m_btnTrain;
        [UIChild("btn_wharf")]
        private GuildSceneButton m_btnWharf;
        [UIChild("btn_bar")]
        private GuildSceneButton m_btnBar;
        [UIChild("btn_rank")]
        private GuildSceneButton m_btnRank;
        [UIChild("btn_notice")]
        private GuildSceneButton m_btnNotice;
        [UIChild("btn_strc")]
        private GuildSceneButton m_btnSTRC;
        [UIChild("btn_shop")]
        private GuildSceneButton m_btnShop;
        [UIChild("btn_hall")]
        private GuildSceneButton m_btnHall;
        [UIChild("btn_battle")]
        private GuildSceneButton m_btnBattle;
        [UIChild("btn_pool")]
        private GuildSceneButton m_btnPool;
        [UIChild("btn_boss")]
        private GuildSceneButton m_btnBossLevel;
        [UIChild("btn_government_official")]
        private GuildSceneButton m_btnGovernment;
        [UIChild("items")]
        private Animation m_animation;
        /// <summary>
        /// Last pointer position that was applied; each accepted move measures its distance from
        /// here.
        /// </summary>
        private Vector3 m_touchPosition;
        private bool m_canMove;
        /// <summary>
        /// World positions of the buttons, matched by index to m_btns.
        /// </summary>
        private List<Vector3> m_points = new List<Vector3>();
        private List<GuildSceneButton> m_btns = new List<GuildSceneButton>();
        /// <summary>
        /// Set on the first horizontal move of a drag, so the reverse items animation plays once
        /// per drag.
        /// </summary>
        private bool m_playAction;
        /// <summary>
        /// True during the opening wait and the return rotation; it blocks drag, Back and the
        /// red-dot refresh.
        /// </summary>
        private bool m_isPlaying;
        /// <summary>
        /// Pending return steps in degrees; ResetMove consumes them from the end.
        /// </summary>
        private List<float> m_moveContainer = new List<float>();
        private float MoveCount;
        /// <summary>
        /// Degrees rotated since the last return, which ResetMap undoes.
        /// </summary>
        private float m_offset;
        private float WaitForTime;
        /// <summary>
        /// False until LoadSceneOk has placed the buttons.
        /// </summary>
        private bool m_canDrag;
        /// <summary>
        /// Makes the items animation's stop event set red dots only once per Open, which resets it.
        /// </summary>
        private bool m_haveShowRedDot;

        private void Awake()
        {
            this.InitAllChildren();
            this.GetButtonPos();
            this.AddAllBtns();
            this.m_animation.gameObject.SetActive(false);
            // Each "stop" event on the items animation object calls OnForwardActionCallback.
            SuperFunction.Instance.AddEventListener(this.m_animation.gameObject, "stop", new Action<SuperEvent>(this.OnForwardActionCallback));
        }

        private void onGuildDissolveCallback(SimpleEvent obj)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildListView, null);
        }

        /// <summary>
        /// Index i here is the spot for m_btns[i] as AddAllBtns fills it, so reordering either list
        /// moves buttons to other spots.
        /// </summary>
        private void GetButtonPos()
        {
            this.m_points.Add(new Vector3(-33f, 1f, 22f));
            this.m_points.Add(new Vector3(-16f, 35f, 131f));
            this.m_points.Add(new Vector3(6f, 28f, -7f));
            this.m_points.Add(new Vector3(113f, 30f, 2f));
            this.m_points.Add(new Vector3(-11f, 57f, 15f));
            this.m_points.Add(new Vector3(-11f, 36f, 23f));
            this.m_points.Add(new Vector3(35f, 7f, -20f));
            this.m_points.Add(new Vector3(14f, 54f, 12f));
            this.m_points.Add(new Vector3(-16f, 39f, 24f));
            this.m_points.Add(new Vector3(210f, 22f, 6f));
            this.m_points.Add(new Vector3(280f, -18f, 36f));
            this.m_points.Add(new Vector3(-21f, 5f, 10f));
        }

        private void AddAllBtns()
        {
            this.m_btns.Add(this.m_btnTrain);
            this.m_btns.Add(this.m_btnWharf);
            this.m_btns.Add(this.m_btnBar);
            this.m_btns.Add(this.m_btnRank);
            this.m_btns.Add(this.m_btnNotice);
            this.m_btns.Add(this.m_btnGovernment);
            this.m_btns.Add(this.m_btnSTRC);
            this.m_btns.Add(this.m_btnShop);
            this.m_btns.Add(this.m_btnHall);
            this.m_btns.Add(this.m_btnBattle);
            this.m_btns.Add(this.m_btnPool);
            this.m_btns.Add(this.m_btnBossLevel);
        }

        private void Init()
        {
            SceneObj data = StaticData.GetData<SceneObj>(1);
            if (this.m_sceneObj != null)
            {
                UnityEngine.Object.Destroy(this.m_sceneObj);
            }
            // Loads the map prefab asynchronously; setup continues in LoadSceneOk.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Sociaty.prefab", new Action<GameObject>(this.LoadSceneOk), true);
        }

        private void LoadSceneOk(GameObject obj)
        {
            // The view may have closed while the prefab loaded; the object is then destroyed and
            // nothing is set up.
            if (ModuleVoAssemble.guildSceneView.State != ViewState.Open)
            {
                UnityEngine.Object.Destroy(obj);
                return;
            }
            this.m_sceneObj = obj.GetComponent<GuildScene>();
            this.m_sceneObj.SetMainSceneLight();
            this.m_zkObj = PublicTools.FindChild(this.m_sceneObj.gameObject, "H_zackgold_01");
            EGuildMBRPositionType type = (EGuildMBRPositionType) GuildManager.Instance.OldPosition;
            // Elite, ViceChairman and Leader count as management, which shows the H_zackgold_01
            // object in the map.
            bool isManagement = (type == EGuildMBRPositionType.Elite) || ((type == EGuildMBRPositionType.ViceChairman) || (type == EGuildMBRPositionType.Leader));
            this.m_zkObj.SetActive(isManagement);
            for (int i = 0; i < this.m_btns.Count; i++)
            {
                // Projects each world point through the main camera onto the UI canvas, using the
                // fixed pose InitMap set in Open; the buttons keep these positions while the
                // camera later orbits.
                Vector2 vector = PublicTools.WorldPositionToCanvasPosition(Camera.main, DOALayerManager.Instance.CanvasUi1.GetComponent<RectTransform>(), this.m_points[i]);
                this.m_btns[i].transform.localPosition = vector;
                // Close removes this handler from every button, so each Open adds it once.
                this.m_btns[i].OnGuildSceneBtnClicked += new GuildSceneButton.DOnGuildSceneBtnClicked(this.OnGuildSceneBtnClickedCallback);
            }
            // When the entry camera clip ends, every button is reset to normal. A button whose
            // unlock level is above the guild level goes to the pending state: unlock 5 at guild
            // level 3 is pending, at level 5 it stays normal. Otherwise the government button is
            // hidden for roles outside management.
            this.PlayCameraAction("guildhall_camera_in", delegate {
                this.m_animation.gameObject.SetActive(true);
                this.m_animation.Play("guild_scene_item_foward");
                for (int j = 0; j < this.m_btns.Count; j++)
                {
                    this.m_btns[j].InitBtn();
                    if (StaticConfig.DictGuildFuncUnlock.ContainsKey(this.m_btns[j].GuildBtnType) && (StaticConfig.DictGuildFuncUnlock[this.m_btns[j].GuildBtnType] > GuildManager.Instance.Level))
                    {
                        this.m_btns[j].WillOpen();
                    }
                    else if (((this.m_btns[j].GuildBtnType == EGuildFuncType.GovernmentOfficial) && ((type != EGuildMBRPositionType.Elite) && ((type != EGuildMBRPositionType.ViceChairman) && (type != EGuildMBRPositionType.Leader)))) && !isManagement)
                    {
                        this.m_btns[j].Lock();
                    }
                }
            });
            // Drag is enabled as soon as the clip is requested, but m_isPlaying still holds it
            // back until Open's 0.5 s wait ends.
            this.m_canDrag = true;
        }

        private void PlayCameraAction(string clipName, System.Action stopCallback = null)
        {
            // The clip plays only if the view is still open when loading finishes, so stopCallback
            // does not run if the view closed during the load.
            AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/" + clipName + ".anim", delegate (AnimationClip go) {
                if (ModuleVoAssemble.guildSceneView.State == ViewState.Open)
                {
                    CameraTool.PlayCameraAnimation(go, stopCallback);
                }
            });
        }

        /// <summary>
        /// Sets red dots on the first stop event after each Open; later stop events do nothing.
        /// </summary>
        private void OnForwardActionCallback(SuperEvent obj)
        {
            if (!this.m_haveShowRedDot)
            {
                this.m_haveShowRedDot = true;
                this.CheckRedDot();
            }
        }

        /// <summary>
        /// Pairs each GuildRedDot check with the normal icon of its button.
        /// </summary>
        private void CheckRedDot()
        {
            this.SetRedDot(GuildRedDot.CheckGuildInfo, this.m_btnHall.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildTrainingCenter, this.m_btnTrain.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildTreasure, this.m_btnWharf.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildEntertainment, this.m_btnBar.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildRank, this.m_btnRank.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildNotice, this.m_btnNotice.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildSTRC, this.m_btnSTRC.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildShop, this.m_btnShop.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildBattle, this.m_btnBattle.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckSwimingPoolParty, this.m_btnPool.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildBossLevel, this.m_btnBossLevel.m_normalIcon);
            this.SetRedDot(GuildRedDot.CheckGuildPositionAward, this.m_btnGovernment.m_normalIcon);
        }

        private void SetRedDot(bool condition, GameObject obj)
        {
            // Buttons without a normal icon are skipped.
            if (obj != null)
            {
                RedDotCreater.Instance.SetRedDotState(condition, obj, RedPosition.Top_Right, RedToCenterOffset.mainViewBottomBtn, RedDotType.NormalRed);
            }
        }

        /// <summary>
        /// Fixed camera pose and a field of view of 50, used on Open and as the final snap after a
        /// return rotation.
        /// </summary>
        private void InitMap()
        {
            Camera.main.transform.position = new Vector3(-56.79f, 44.02f, -51.14f);
            Camera.main.transform.eulerAngles = new Vector3(12.4973f, 43.8884f, 0f);
            CameraTool.SetCameraFieldOfView(Camera.main, 50f);
        }

        /// <summary>
        /// Queues MoveTime equal steps that add up to m_offset, and sets the delay between them.
        /// Example: a 200 px right drag gives MoveCount 200 and m_offset 10. Then step = 10 / 40 =
        /// 0.25, and ratio = 200 / 185 is clamped to 1, so movetime is 40 and revertTime is 1.
        /// WaitForTime = (1 / 40) / |0.25 × 200| = 0.0005 s. The queue always gets MoveTime steps;
        /// ratio only changes the delay. Update calls this only when MoveCount is nonzero.
        /// </summary>
        private void ResetMap()
        {
            // Blocks drag and Back until the return ends.
            this.m_isPlaying = true;
            float movetime = this.MoveTime;
            float revertTime = this.RevertTime;
            float step = this.m_offset / ((float) this.MoveTime);
            for (int i = 0; i < this.MoveTime; i++)
            {
                this.m_moveContainer.Add(step);
            }
            float ratio = (step < 0f) ? ((Mathf.Abs(this.MoveCount) / Mathf.Abs(this.MapMaxLeft))) : ((Mathf.Abs(this.MoveCount) / Mathf.Abs(this.MapMaxRight)));
            ratio = (ratio > 1f) ? 1f : ratio;
            movetime = Mathf.Ceil((float) (movetime * ratio));
            revertTime = revertTime * ratio;
            this.WaitForTime = (revertTime / movetime) / Mathf.Abs((float) (step * this.MoveCount));
            // Cleared so that the next drag starts counting from zero.
            this.m_offset = 0f;
            StartCoroutineManager.Start(this.ResetMove());
        }

        /// <summary>
        /// Each run waits WaitForTime, undoes the last queued step with a negated rotation, removes
        /// it and starts a new run. Once the queue is empty, it zeroes MoveCount, replays the
        /// forward items animation, clears m_isPlaying after 0.3 s and snaps the camera back to the
        /// InitMap pose.
        /// </summary>
        private IEnumerator ResetMove()
        {
            if (this.m_moveContainer.Count <= 0)
            {
                this.MoveCount = 0f;
                this.m_animation.Play("guild_scene_item_foward");
                StartCoroutineManager.Start(this.WaitMinutes(0.3f));
                this.InitMap();
            }
            else
            {
                yield return Yielders.WaitForSeconds(this.WaitForTime);
                Camera.main.transform.RotateAround(this.LookAtPos, Vector3.up, -this.m_moveContainer[this.m_moveContainer.Count - 1]);
                Camera.main.transform.forward = (this.LookAtPos - Camera.main.transform.position).normalized;
                this.m_moveContainer.RemoveAt(this.m_moveContainer.Count - 1);
                StartCoroutineManager.Start(this.ResetMove());
            }
            yield break;
        }

        private void Update()
        {
            // Drag input is read only when raycasting is open, the panel manager passes 3D input
            // to this view, the pointer is not over UI, the scene is loaded and no animation is
            // playing.
            if (SuperRaycast.Instance.IsOpen > 0)
            {
                if (!DOAUIPanelManager.Instance.Recieve3DMouseEvent(ModuleVoAssemble.guildSceneView))
                {
                    return;
                }
                if (!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
                {
                    if (this.m_canDrag)
                    {
                        if (!this.m_isPlaying)
                        {
                            if (Input.touchCount > 0)
                            {
                                Touch touch = Input.GetTouch(0);
                                // A new touch starts a drag and records its start position.
                                if ((touch.phase == TouchPhase.Began) && !this.m_canMove)
                                {
                                    this.m_canMove = true;
                                    this.m_touchPosition = Input.GetTouch(0).position;
                                }
                            }
                            // Lifting the finger, or every touch vanishing during a drag, starts
                            // the return if the camera moved, then ends the drag.
                            if ((Input.touchCount > 0) && (Input.GetTouch(0).phase == TouchPhase.Ended))
                            {
                                if (this.m_canMove && (this.MoveCount != 0f))
                                {
                                    this.ResetMap();
                                }
                                this.m_canMove = false;
                                this.m_playAction = false;
                            }
                            if ((Input.touchCount <= 0) && this.m_canMove)
                            {
                                if (this.m_canMove && (this.MoveCount != 0f))
                                {
                                    this.ResetMap();
                                }
                                this.m_canMove = false;
                                this.m_playAction = false;
                            }
                            if (this.m_canMove)
                            {
                                Vector3 mousePosition = Input.mousePosition;
                                // Movement is measured on Input.mousePosition.x against the last
                                // applied position; vertical movement is ignored.
                                if (mousePosition.x != this.m_touchPosition.x)
                                {
                                    if (!this.m_playAction)
                                    {
                                        this.m_playAction = true;
                                        this.m_animation.Play("guild_scene_item_reverse");
                                    }
                                    float distance = Input.mousePosition.x - this.m_touchPosition.x;
                                    // A move is applied only while MoveCount is still inside the
                                    // bound on its side. The check happens before adding, so one
                                    // move can overshoot: at MoveCount 180, a +20 move gives 200,
                                    // then further right moves are refused while left moves still
                                    // apply. A refused move keeps m_touchPosition, so the next
                                    // accepted move is measured from the last applied point.
                                    if (((this.MoveCount > this.MapMaxLeft) && (distance < 0f)) || ((this.MoveCount < this.MapMaxRight) && (distance > 0f)))
                                    {
                                        this.m_touchPosition = Input.mousePosition;
                                        this.MoveMap(distance);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void MoveMap(float distance)
        {
            // Keeps the pixel distance in MoveCount for the bounds and the degrees in m_offset for
            // ResetMap. It then orbits the camera about the world Y axis through LookAtPos and
            // turns it to face that point.
            this.MoveCount += distance;
            float angle = distance * this.DragSpeed;
            this.m_offset += angle;
            Camera.main.transform.RotateAround(this.LookAtPos, Vector3.up, angle);
            Camera.main.transform.forward = (this.LookAtPos - Camera.main.transform.position).normalized;
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Without a guild, the main panel opens instead and no scene is set up.
            if (!GuildManager.Instance.HasGuild)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
            }
            else
            {
                this.m_haveShowRedDot = false;
                this.InitMap();
                // Drag stays off until LoadSceneOk, and m_isPlaying blocks drag and Back for the
                // first 0.5 s.
                this.m_canDrag = false;
                this.m_isPlaying = true;
                this.m_animation.gameObject.SetActive(false);
                StartCoroutineManager.Start(this.WaitMinutes(0.5f));
                this.Init();
                // These four events refresh red dots and button states. Close removes each one
                // with a new delegate, which matches because delegates compare by target and
                // method.
                EventBus.Instance.Add("GUILD_EVERYDAY_RESET", new Action<SimpleEvent>(this.refreshGuildRedDot));
                EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", new Action<SimpleEvent>(this.refreshGuildRedDot));
                EventBus.Instance.Add("GUILD_TREASURE_BOSS_KILL", new Action<SimpleEvent>(this.refreshGuildRedDot));
                EventBus.Instance.Add("GUILD_POSITION_AWARD_GET_SUCCEED", new Action<SimpleEvent>(this.refreshGuildRedDot));
                // After guild data arrives, an unread, non-empty notice opens after 0.2 s. The
                // impeachment view opens after 0.2 s when Position is not 3, an impeachment id is
                // set and differs from the player's own char id, and HasImpeachment is false.
                GuildManager.Instance.SetData((retCallback) => {
                    CommonUITool.ShowFlower(false);
                    GuildManager.Instance.ShowUpgradeEffect();
                    if (!GuildManager.Instance.HasReadNotice && !string.IsNullOrEmpty(GuildManager.Instance.Notice))
                    {
                        StartCoroutineManager.Start(this.OpenNotice());
                    }
                    if ((GuildManager.Instance.Position != 3) && (((GuildManager.Instance.ImpeachmentId != 0L) && (GuildManager.Instance.ImpeachmentId != UserManager.Instance.UserInfo.charid)) && !GuildManager.Instance.HasImpeachment))
                    {
                        StartCoroutineManager.Start(this.OpenImpeachment());
                    }
                });
            }
        }

        public override void Close()
        {
            // Unsubscribes the Open events, destroys the loaded map and detaches the click
            // handlers LoadSceneOk added, all before the base close.
            EventBus.Instance.Remove("GUILD_EVERYDAY_RESET", new Action<SimpleEvent>(this.refreshGuildRedDot));
            EventBus.Instance.Remove("GUILD_CONTRIBUTE_CHANGE", new Action<SimpleEvent>(this.refreshGuildRedDot));
            EventBus.Instance.Remove("GUILD_TREASURE_BOSS_KILL", new Action<SimpleEvent>(this.refreshGuildRedDot));
            EventBus.Instance.Remove("GUILD_POSITION_AWARD_GET_SUCCEED", new Action<SimpleEvent>(this.refreshGuildRedDot));
            if (this.m_sceneObj != null)
            {
                UnityEngine.Object.Destroy(this.m_sceneObj.gameObject);
            }
            for (int i = 0; i < this.m_btns.Count; i++)
            {
                this.m_btns[i].OnGuildSceneBtnClicked -= new GuildSceneButton.DOnGuildSceneBtnClicked(this.OnGuildSceneBtnClickedCallback);
            }
            base.Close();
        }

        public override void Back()
        {
            // Ignored while the opening wait or a return rotation runs.
            if (!this.m_isPlaying)
            {
                this.m_animation.gameObject.SetActive(true);
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
            }
        }

        /// <summary>
        /// Clears m_isPlaying after the given number of seconds.
        /// </summary>
        private IEnumerator WaitMinutes(float times)
        {
            yield return Yielders.WaitForSeconds(times);
            this.m_isPlaying = false;
        }

        private void refreshGuildRedDot(SimpleEvent obj)
        {
            // Runs only once the scene is loaded, the view is not destroyed and nothing is
            // playing; an event that arrives during an animation is dropped, not queued.
            if (this.m_canDrag && (ModuleVoAssemble.guildSceneView.State != ViewState.Destroy))
            {
                if (this.m_btns != null)
                {
                    if (!this.m_isPlaying)
                    {
                        int i;
                        this.CheckRedDot();
                        EGuildMBRPositionType type = (EGuildMBRPositionType) GuildManager.Instance.OldPosition;
                        bool isManagement = (type == EGuildMBRPositionType.Elite) || ((type == EGuildMBRPositionType.ViceChairman) || (type == EGuildMBRPositionType.Leader));
                        this.m_zkObj.SetActive(isManagement);
                        // Same button state rules as the entry camera callback in LoadSceneOk.
                        for (i = 0; i < this.m_btns.Count; i++)
                        {
                            this.m_btns[i].InitBtn();
                            if (StaticConfig.DictGuildFuncUnlock.ContainsKey(this.m_btns[i].GuildBtnType) && (StaticConfig.DictGuildFuncUnlock[this.m_btns[i].GuildBtnType] > GuildManager.Instance.Level))
                            {
                                this.m_btns[i].WillOpen();
                            }
                            else if (((this.m_btns[i].GuildBtnType == EGuildFuncType.GovernmentOfficial) && ((type != EGuildMBRPositionType.Elite) && ((type != EGuildMBRPositionType.ViceChairman) && (type != EGuildMBRPositionType.Leader)))) && !isManagement)
                            {
                                this.m_btns[i].Lock();
                            }
                        }
                    }
                }
            }
        }

        private void OnGuildSceneBtnClickedCallback(EGuildFuncType type)
        {
            // Plays a click sound, then opens the view that GuildCommonUse.FuncTypeTrans maps the
            // button's function type to.
            SoundPlay.Instance.PlayEffectByID(0x33);
            WrapViewManager.Instance.WrapView(GuildCommonUse.FuncTypeTrans(type), new object[0]);
        }

        private IEnumerator OpenNotice()
        {
            yield return Yielders.WaitForSeconds(0.2f);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildNotice, null);
        }

        private IEnumerator OpenImpeachment()
        {
            yield return Yielders.WaitForSeconds(0.2f);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildImpeachmentView, null);
        }
    }
}
