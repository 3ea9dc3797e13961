/*
 * Hub view for star stone tasks. Open hides the view, disables both raycasters and starts three
 * asynchronous steps: the scene load, the camera-in clip that follows it, and the GetInfo fetch
 * for the local player. A shared countdown starting at 3 turns raycasting back on once three
 * callbacks have reported. When the clip ends, the view is shown, music starts and the picture
 * guide may open. The fetched data fills the counters, the status panels and the action log; later
 * log entries arrive through the logger notification event. Buttons open the attack, revenge,
 * assist, task-list and defence-formation panels, and pressing or releasing three of them toggles
 * a matching object in the scene.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.animatorFactoty;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using AssemblyCSharp;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.ui;
using game.modules.fashion;
using game.modules.guide;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.publicTools;
using game.common.ui.events;

namespace game.modules.starstonetask
{
    public class StarStoneTaskMainView : jalvonia.game.common.ui.ViewBase
    {
        /// <summary>
        /// Field of view applied together with the fixed pose before the intro clip plays.
        /// </summary>
        private const float m_mainCameraFieldOfView = 38f;
        [UIChildAttribute("btn_dydn")]
        private GameObject m_btnDefense;
        [UIChildAttribute("btn_fqfj")]
        private GameObject m_btnRevenge;
        [UIChildAttribute("Panel_rxdn")]
        private GameObject m_btnAttack;
        /// <summary>
        /// Found by name in the loaded scene. It stays null if the scene failed to load and is
        /// cleared again in Close; Set3DGameObjectState skips null values.
        /// </summary>
        private GameObject m_lightDesk;
        [UIChildAttribute("Panel_hbhz")]
        private GameObject m_btnAssist;
        private GameObject m_lightTel;
        [UIChildAttribute("Panel_qsbt")]
        private GameObject m_btnASTaskList;
        private GameObject m_lightTask;
        [UIChildAttribute("Text_help_num")]
        private Text m_textHelpNum;
        [UIChildAttribute("Text_attack_num")]
        private Text m_textAttackNum;
        [UIChildAttribute("Panel_xdrw")]
        private GameObject m_panelNewTask;
        [UIChildAttribute("Panel_jldlq")]
        private GameObject m_panelHaveAwards;
        [UIChildAttribute("Btn_question")]
        private GameObject m_btnRule;

        [UIChildAttribute("Panel_qsbt_1")]
        private GameObject m_panelWorking;
        [UIChildAttribute("Text_report_nr")]
        private Text m_textReportModel;
        [UIChildAttribute("Image_xz")]
        private GameObject m_btnReport;
        [UIChildAttribute("Image_xy")]
        private GameObject m_btnRevertReport;
        [UIChildAttribute("Panel_chat")]
        private GameObject m_objReport;

        [UIChildAttribute("Image_ysj")]
        private GameObject m_objLogBg;
        [UIChildAttribute("Panel_chat_prefab_contener")]
        private Transform m_reportTrans;
        [UIChildAttribute("Button_jx")]
        private GameObject m_btnTeach;

        private GameObject m_scene;
        /// <summary>
        /// Log lines cloned by AddLogger. They are destroyed before each rebuild from fetched data
        /// and on Close.
        /// </summary>
        private List<Text> m_listTextReport = new List<Text>();
        /// <summary>
        /// Fixed camera pose set right before the intro clip plays.
        /// </summary>
        private readonly Vector3 m_mainCameraPos = new Vector3(3.451f, 2.342f, -6.061f);
        private readonly Vector3 m_mainCameraRot = new Vector3(8.5564f, -39.94f, 0.6192f);

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnReport).onClick = OnBtnReportClicked;
            UIEventListener.Get(m_btnRevertReport).onClick = OnBtnRevertReportClicked;
            UIEventListener.Get(m_btnTeach).onClick = OnBtnTeachClicked;
            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;
            UIEventListener.Get(m_btnDefense).onClick = OnBtnDefenceClicked;
            UIEventListener.Get(m_btnRevenge).onClick = OnBtnRevengeClicked;
            UIEventListener.Get(m_btnAttack).onClick = OnBtnAttackClicked;
            UIEventListener.Get(m_btnAttack).onDown = OnBtnAttackDown;
            UIEventListener.Get(m_btnAttack).onUp = OnBtnAttackUp;
            UIEventListener.Get(m_btnAssist).onClick = OnBtnAssistClicked;
            UIEventListener.Get(m_btnAssist).onDown = OnBtnAssistDown;
            UIEventListener.Get(m_btnAssist).onUp = OnBtnAssistUp;
            UIEventListener.Get(m_btnASTaskList).onClick = OnBtnASTaskListClicked;
            UIEventListener.Get(m_btnASTaskList).onDown = OnBtnASTaskListDown;
            UIEventListener.Get(m_btnASTaskList).onUp = OnBtnASTaskListUp;

            // The status panels and the log template start hidden. The fetch result decides which
            // panel to show, and the template is only ever cloned.
            m_panelWorking.SetActive(false);
            m_panelHaveAwards.SetActive(false);
            m_panelNewTask.SetActive(false);
            m_textReportModel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Hides the log panel and its background and swaps in the restore button;
        /// OnBtnRevertReportClicked undoes each of these changes.
        /// </summary>
        private void OnBtnReportClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_btnRevertReport.SetActive(true);
            m_objReport.SetActive(false);
            m_btnReport.SetActive(false);
            m_objLogBg.SetActive(false);
        }
        private void OnBtnRevertReportClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            m_btnRevertReport.SetActive(false);
            m_btnReport.SetActive(true);
            m_objReport.SetActive(true);
            m_objLogBg.SetActive(true);
        }

        private void OnBtnTeachClicked(GameObject obj)
        {
            UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_SSTASK);
        }

        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("starstone_tips_45");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Kept hidden until the intro clip finishes playing.
            this.gameObject.SetActive(false);
            EventBus.Instance.Add(SSTaskTypeConst.SS_TASK_NOTIFY_STAR_STONE_LOGGER, OnTaskNotifyCallback);
            #region 禁用摄像机的点击事件
            SuperRaycast.SetIsOpen(false, "StarStoneTaskMainView->Open");
            SuperGraphicRaycast.SetIsOpen(false, "StarStoneTaskMainView->Open");
            // Counts down three callbacks: the scene load, the end of the clip, and the info
            // fetch. For example, the load brings it to 2, the fetch to 1 and the clip end to 0,
            // which re-enables both raycasters.
            int index = 3;
            Action precessCallback = () =>
            {
                index -= 1;
                if (index.Equals(0))
                {
                    SuperRaycast.SetIsOpen(true, "StarStoneTaskMainView->Open");
                    SuperGraphicRaycast.SetIsOpen(true, "StarStoneTaskMainView->Open");
                }
            };
            #endregion
            if (m_scene == null)
            {
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Bar_01.prefab", (obj) =>
                {
                    // Counted before the null check, so a failed load still contributes to the
                    // countdown.
                    precessCallback();
                    m_scene = obj;
                    if (obj != null)
                    {
                        m_lightDesk = PublicTools.FindChild(obj, "S_Map_Main_Desk");
                        m_lightTask = PublicTools.FindChild(obj, "S_Map_Main_Poster");
                        m_lightTel = PublicTools.FindChild(obj, "S_Map_Main_Telephone");
                        Set3DGameObjectState(m_lightDesk, false);
                        Set3DGameObjectState(m_lightTask, false);
                        Set3DGameObjectState(m_lightTel, false);
                    }
                    // The camera is moved even when the load returned null, so the clip always
                    // starts from this pose.
                    Camera.main.transform.position = this.m_mainCameraPos;
                    Camera.main.transform.eulerAngles = this.m_mainCameraRot;
                    CameraTool.SetCameraFieldOfView(Camera.main, m_mainCameraFieldOfView);
                    AnimationClipFactory.Instance.GetAnimationClip("Assets/Prefabs/AnimationClip/Camera/A_P_Map_Main_Bar_cam_in_0.anim", (clip) =>
                    {
                        CameraTool.PlayCameraAnimation(clip, () =>
                        {
                            precessCallback();
                            this.gameObject.SetActive(true);
                            SoundPlay.Instance.PlayMusicByID(142);

                            // The guide opens automatically until the guide manager reports it as
                            // already shown.
                            if (!UIPictureGuideManager.Instance.IsShowed(6))
                            {
                                //没有引导过，要显示教程
                                UIPictureGuideManager.Instance.ShowPictureGuide(EnumPictureGuideType.ENUM_TYPE_SSTASK);
                            }

                        });
                    });
                }, true);
            }

            // Always fetches for the local character, whatever the model holds.
            StarStoneTaskManager.Instance.GetInfo(UserManager.Instance.UserInfo.charid, (msg) =>
            {
                precessCallback();
                StarStoneTaskManager taskManager = StarStoneTaskManager.Instance;
                // Each counter shows the remaining count out of the maximum. For example,
                // MaxAttackTimes 5 with AttackTimes 2 shows "3/5".
                m_textHelpNum.text = (taskManager.MaxAssitTimes - taskManager.AssitList.Count) + "/" + taskManager.MaxAssitTimes;
                m_textAttackNum.text = (taskManager.MaxAttackTimes - taskManager.AttackTimes) + "/" + taskManager.MaxAttackTimes;
                // Each panel matches one TaskListStatus value, so at most one of them is shown;
                // any other status hides all three.
                m_panelHaveAwards.SetActive(taskManager.TaskListStatus == ESSTaskListStatus.HaveAwards);
                m_panelNewTask.SetActive(taskManager.TaskListStatus == ESSTaskListStatus.HaveNewTask);
                m_panelWorking.SetActive(taskManager.TaskListStatus == ESSTaskListStatus.AllWorking);
                // Existing lines are removed before the list is rebuilt from ActLoggerList, so
                // repeated fetches do not duplicate log entries.
                for (int i = 0; i < m_listTextReport.Count; i++)
                {
                    GameObject.Destroy(m_listTextReport[i].gameObject);
                }
                m_listTextReport.Clear();
                for (int i = 0; i < StarStoneTaskManager.Instance.ActLoggerList.Count; i++)
                {
                    AddLogger(StarStoneTaskManager.Instance.ActLoggerList[i]);
                }
            });
        }

        private void OnTaskNotifyCallback(SimpleEvent obj)
        {
            // The new log entry is expected as the first data item; an event with no data is
            // ignored.
            if (obj.data.Length > 0)
            {
                MsgPb.StarStoneActLogger logger = obj.data[0] as MsgPb.StarStoneActLogger;
                AddLogger(logger);
            }
        }

        private void AddLogger(MsgPb.StarStoneActLogger logger)
        {
            // Clones the hidden template so that every entry gets its own Text object.
            Text loggerText = GameObject.Instantiate(m_textReportModel);
            loggerText.transform.SetParent(m_reportTrans);
            loggerText.transform.localScale = Vector3.one;
            // SetParent keeps the world transform by default, so scale, position and rotation are
            // reset to make the clone sit in the container's local space.
            loggerText.transform.localPosition = Vector3.zero;
            loggerText.transform.localEulerAngles = Vector3.zero;
            loggerText.gameObject.SetActive(true);
            // The line text is built from the log type and the other player's name.
            loggerText.text = SSTaskTools.GetLoggerText((StarStoneLogType)logger.type, logger.other_name);
            m_listTextReport.Add(loggerText);
        }

        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove(SSTaskTypeConst.SS_TASK_NOTIFY_STAR_STONE_LOGGER, OnTaskNotifyCallback);
            // The light references are cleared together with the scene because they point into it.
            // The camera pose is not restored here.
            if (m_scene != null)
            {
                GameObject.Destroy(m_scene);
                m_scene = null;
                m_lightDesk = null;
                m_lightTask = null;
                m_lightTel = null;
            }
            for (int i = 0; i < m_listTextReport.Count; i++)
            {
                GameObject.Destroy(m_listTextReport[i].gameObject);
            }
            m_listTextReport.Clear();
        }

        private void OnBtnDefenceClicked(GameObject obj)
        {
            EmbattleDataManager.Instance.GetActivityEmbattleInfo(EmbattleType.PVP_STAR_STONE_DEFENCE, delegate(List<formationitem> listFormt)
            {
                Assets.Scripts.game.modules.DailyActivity.DailyEmbattleModel model = new DailyEmbattleModel();
                model.EmbattleEnterType = EmbattleType.PVP_STAR_STONE_DEFENCE;
                // Formation positions are 1-based. Position 1 goes to index 0, and a position
                // outside 1 to 6 would index past this six-slot array.
                model.HeroDataList = new FashionData[6];
                for (int i = 0; i < listFormt.Count; i++)
                {
                    model.HeroDataList[listFormt[i].pos - 1] = HeroDataManager.Instance.HeroDataDic[listFormt[i].heroid].fashionData;
                    model.HeroDataList[listFormt[i].pos - 1].Quality = HeroDataManager.Instance.HeroDataDic[listFormt[i].heroid].GetQuality();
                    model.HeroDataList[listFormt[i].pos - 1].Power = HeroDataManager.Instance.HeroDataDic[listFormt[i].heroid].FightPower;
                }
                // Stored on the model to run when the embattle view closes. It sends the edited
                // formation with REQ_UP_PVEFORMATION and listens for RET_CODE_FORMATION.
                model.ClosAction = delegate(ReqPveFormation data)
                {
                    DOAService.Instance.CallRemote<ReqPveFormation>(Command.REQ_UP_PVEFORMATION, data, Command.RET_CODE_FORMATION, delegate(byte[] msg)
                    {
                        RetUpFormatCode resultMsg = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
                    });
                    // 玩家点关闭时发送编队请求
                };
                // The embattle view is opened through WrapViewManager under the JEmbattle unlock
                // type, with the prepared model.
                WrapViewManager.Instance.WrapView(game.common.EFuncUnlockType.JEmbattle, EmbattleType.PVP_STAR_STONE_DEFENCE, false, model);
            });
        }
        /// <summary>
        /// Revenge and Attack open the same attack view and differ only in the starting tab.
        /// </summary>
        private void OnBtnRevengeClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            SSAttackModel model = new SSAttackModel();
            model.TabType = ESSAttackTabType.Revenge;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskAttacklView, model);
        }
        private void OnBtnAttackClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            SSAttackModel model = new SSAttackModel();
            model.TabType = ESSAttackTabType.Attack;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskAttacklView, model);
        }
        /// <summary>
        /// While the button is held, its scene object is shown; if the scene has not loaded yet,
        /// nothing happens.
        /// </summary>
        private void OnBtnAttackDown(GameObject obj)
        {
            Set3DGameObjectState(m_lightDesk, true);
        }
        private void OnBtnAttackUp(GameObject obj)
        {
            Set3DGameObjectState(m_lightDesk, false);
        }

        private void OnBtnAssistClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskAssistView, null);
        }
        private void OnBtnAssistDown(GameObject obj)
        {
            Set3DGameObjectState(m_lightTel, true);
        }
        private void OnBtnAssistUp(GameObject obj)
        {
            Set3DGameObjectState(m_lightTel, false);
        }

        /// <summary>
        /// Opens the list for the local player with the camera animation requested, so
        /// SSMainListView plays its own clip and stays hidden until that clip ends.
        /// </summary>
        private void OnBtnASTaskListClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            SSMainListModel model = new SSMainListModel();
            model.PlayCameraAction = true;
            model.PlayerID = UserManager.Instance.UserInfo.charid;
            model.PlayerName = UserManager.Instance.UserInfo.charname;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SSTaskListView, model);
        }
        private void OnBtnASTaskListDown(GameObject obj)
        {
            Set3DGameObjectState(m_lightTask, true);
        }
        private void OnBtnASTaskListUp(GameObject obj)
        {
            Set3DGameObjectState(m_lightTask, false);
        }

        /// <summary>
        /// The null guard lets the press handlers run before the scene objects have been found.
        /// </summary>
        private void Set3DGameObjectState(GameObject obj, bool isShow)
        {
            if (obj == null)
            {
                return;
            }
            obj.SetActive(isShow);
        }
    }
}
