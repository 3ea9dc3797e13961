/*
 * Shows the star stone task list for either the local player or another player. Open loads the bar
 * scene prefab asynchronously, saves the current camera pose, and then either plays a camera-in
 * clip or snaps the camera to the serialized pose. Close destroys the scene and puts the saved
 * pose back. Task data comes from StarStoneTaskManager.GetInfo, once on Open and again each time
 * the refresh event fires between Open and Close. Another player's list keeps only tasks whose
 * status is Working, wrapped as SSHelpData; the local player's list shows the raw tasks. The
 * assist, free-hero and speed-item counters are redrawn after each fetch and on ReTop.
 */
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using game.data;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.starstonetask
{
    public class SSMainListView : ViewBase
    {
        /// <summary>
        /// Set to the viewed player's ID on every Open and left unchanged by Close. Because it is
        /// static, it can be read without a reference to the view.
        /// </summary>
        public static ulong CurrentPlayerID = 0;
        [SerializeField]
        private Text m_textAssitTimes;
        [SerializeField]
        private Text m_textPlayerName;
        [UIChildAttribute("Panel_fanwei")]
        private Assets.Scripts.lib.superList.SuperList m_superList;
        /// <summary>
        /// Camera pose captured when the scene object arrives, just before the camera is moved.
        /// Close writes it back, but only if the scene was kept.
        /// </summary>
        private Vector3 m_lastCameraPos;
        private Vector3 m_lastCameraRot;
        private float m_lastCameraFieldView;
        private GameObject m_scene;
        /// <summary>
        /// Incremented by every Open and every Close. A scene-load callback compares this field
        /// with the value it captured, so a load that finishes after a later Open or a Close is
        /// thrown away.
        /// </summary>
        private int m_loadVersion;
        /// <summary>
        /// Pose and field of view applied when no camera animation is requested.
        /// </summary>
        [SerializeField]
        private Vector3 m_cameraPos = Vector3.zero;
        [SerializeField]
        private Vector3 m_cameraRot = Vector3.zero;
        [SerializeField]
        private float m_cameraField;

        private SSMainListModel m_model;
        public Text txtFreeHeroCount;
        public Text txtTaskScrollCount;
        private void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// Repeats Open's fetch-and-fill logic. Unlike Open, it also redraws the assist counter
        /// inside the callback, so the counter reflects the manager state after the fetch.
        /// </summary>
        private void OnTaskListNeedRefresh(SimpleEvent obj)
        {
            StarStoneTaskManager.Instance.GetInfo(m_model.PlayerID, (MsgPb.RetStarStoneInfo retCallback) =>
            {
                List<SSHelpData> infoList = new List<SSHelpData>();
                // Comparing against the local character ID decides the mode: another player's list
                // shows only running tasks, while the local player's list shows every task.
                if (m_model.PlayerID != UserManager.Instance.UserInfo.charid)
                {
                    for (int i = 0; i < retCallback.data.tasks.Count; i++)
                    {
                        MsgPb.StarStoneTask task = retCallback.data.tasks[i];
                        string timeInfo = string.Empty;
                        // Only the returned status is used; the time text written to timeInfo is
                        // discarded.
                        ESSTaskStatusType statusType = SSTaskTools.GetTaskStatus(task, out timeInfo);
                        if (statusType != ESSTaskStatusType.Working)
                        {
                            continue;
                        }
                        SSHelpData data = new SSHelpData();
                        data.StarStoneTask = task;
                        data.UserID = m_model.PlayerID;
                        infoList.Add(data);
                    }
                    m_superList.SetData<SSHelpData>(infoList);
                }
                else    //    自己的明细
                {
                    m_superList.SetData<MsgPb.StarStoneTask>(retCallback.data.tasks);
                }
                if (m_textAssitTimes != null)
                {
                    // Remaining assists are MaxAssitTimes minus the entries in AssitList. For
                    // example, a maximum of 5 with 2 entries shows "3/5".
                    m_textAssitTimes.text = (StarStoneTaskManager.Instance.MaxAssitTimes - StarStoneTaskManager.Instance.AssitList.Count) + "/" + StarStoneTaskManager.Instance.MaxAssitTimes;
                }
                //刷新所有英雄
                UpdateUIFreeHeroCount();
                UpdateUIScrollCount();

            });
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            m_model = model as SSMainListModel;
            // The view stays hidden while the camera clip plays and is shown again only when the
            // clip's completion callback runs.
            if (m_model.PlayCameraAction)
            {
                gameObject.SetActive(false);
            }
            CurrentPlayerID = m_model.PlayerID;
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, OnTaskListNeedRefresh);
            // Captured by the load callback below to detect that it has been superseded.
            int version = ++m_loadVersion;
            // The scene and camera setup run only when no scene is held. An Open while a scene is
            // still kept skips the camera move entirely.
            if (m_scene == null)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Bar_01.prefab", (obj) =>
                {
                    // A newer Open or a Close has run since this load began, so the loaded object
                    // is destroyed instead of becoming the scene.
                    if (version != m_loadVersion)
                    {
                        GameObject.Destroy(obj);
                        return;
                    }
                    m_scene = obj;
                    // The pose is saved before either branch changes the camera, so Close can
                    // restore the view that was active before this panel opened.
                    m_lastCameraPos = Camera.main.transform.position;
                    m_lastCameraRot = Camera.main.transform.eulerAngles;
                    m_lastCameraFieldView = Camera.main.fieldOfView;
                    if (m_model.PlayCameraAction)
                    {
                        // The flag is cleared on the shared model, so reusing the same model later
                        // snaps the camera instead of animating it.
                        m_model.PlayCameraAction = false;
                        AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/A_P_Map_Main_Bar_cam_in_1.anim", (clip) =>
                        {
                            CameraTool.PlayCameraAnimation(clip, () =>
                            {
                                gameObject.SetActive(true);
                            });
                        });
                    }
                    else
                    {
                        Camera.main.transform.position = m_cameraPos;
                        Camera.main.transform.eulerAngles = m_cameraRot;
                        CameraTool.SetCameraFieldOfView(Camera.main, m_cameraField);
                    }
                }, true);
            }
            // Same filtering as OnTaskListNeedRefresh. The assist counter is not redrawn in here;
            // it is set below, from the manager's values at the time Open runs.
            StarStoneTaskManager.Instance.GetInfo(m_model.PlayerID, (MsgPb.RetStarStoneInfo msg) =>
            {
                List<SSHelpData> infoList = new List<SSHelpData>();
                if (m_model.PlayerID != UserManager.Instance.UserInfo.charid)
                {
                    for (int i = 0; i < msg.data.tasks.Count; i++)
                    {
                        MsgPb.StarStoneTask task = msg.data.tasks[i];
                        string timeInfo = string.Empty;
                        ESSTaskStatusType statusType = SSTaskTools.GetTaskStatus(task, out timeInfo);
                        if (statusType != ESSTaskStatusType.Working)
                        {
                            continue;
                        }
                        SSHelpData data = new SSHelpData();
                        data.StarStoneTask = task;
                        data.UserID = m_model.PlayerID;
                        infoList.Add(data);
                    }
                    m_superList.SetData(infoList);
                }
                else    //    自己的明细
                {
                    m_superList.SetData(msg.data.tasks);
                }
                UpdateUIFreeHeroCount();
                
                UpdateUIScrollCount();


            });

            if (m_textAssitTimes != null)
            {
                m_textAssitTimes.text = (StarStoneTaskManager.Instance.MaxAssitTimes - StarStoneTaskManager.Instance.AssitList.Count) + "/" + StarStoneTaskManager.Instance.MaxAssitTimes;
            }
            if (m_textPlayerName != null)
            {
                m_textPlayerName.text = m_model.PlayerName;
            }
        }
        /// <summary>
        /// Counts the heroes for which CheckHeroHaveTask is false. For example, 10 heroes with 3 on
        /// tasks shows "7/10".
        /// </summary>
        void UpdateUIFreeHeroCount()
        {
            int freeHeroCount = 0;
            HeroDataManager.Instance.HeroDataList.ForEach((HeroData h) =>
            {
                if (!StarStoneTaskManager.Instance.CheckHeroHaveTask(h.ID))
                {
                    freeHeroCount++;
                }
            });
            txtFreeHeroCount.text = string.Format("{0}/{1}", freeHeroCount, HeroDataManager.Instance.HeroDataList.Count);
        }

        /// <summary>
        /// When the panel returns to the top, the hero and item counters are redrawn without
        /// fetching again.
        /// </summary>
        public override void ReTop()
        {
            UpdateUIFreeHeroCount();
            UpdateUIScrollCount();
        }

        void UpdateUIScrollCount()
        {
            // The speed-up item ID comes from row 1 of StarstaskCommonObj. When the bag has no
            // entry for that item, the label shows "X0".
            game.common.info.data.ItemData val = BagManager.Instance.GetItemDataByTid(StaticData.GetData<StarstaskCommonObj>(1).task_speed_item);
            txtTaskScrollCount.text = val == null ? "X0" : string.Format("X{0}", val.num);
        }

        /// <summary>
        /// When no assist text is bound, Back opens the star stone main view instead of calling the
        /// base Back.
        /// </summary>
        public override void Back()
        {
            if (null != m_textAssitTimes)
            {
                base.Back();
            }
            else
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.StarStoneTaskMainView, null, false);
            }
        }
        /// <summary>
        /// Restores the camera after destroying the scene, only when the scene callback has run and
        /// captured the camera.
        /// </summary>
        public override void Close()
        {
            base.Close();
            // The handler is unsubscribed so refresh events stop reaching a closed view.
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_LIST_NEED_REFRESH, OnTaskListNeedRefresh);
            // Any scene load still pending sees a changed version and destroys its object when it
            // arrives.
            m_loadVersion++;
            if (m_scene != null)
            {
                GameObject.Destroy(m_scene);
                m_scene = null;
                Camera.main.transform.position = m_lastCameraPos;
                Camera.main.transform.eulerAngles = m_lastCameraRot;
                Camera.main.fieldOfView = m_lastCameraFieldView;
            }
        }
    }
}
