/*
 * Drives the guild boss level map. Open points the main camera and loads a scene prefab; when it
 * arrives, Open fetches mission info and opens the hero choice panel. RefreshUI turns the reply
 * into one GuildBossLevelData per reachable level, reusing existing entries and rebinding the
 * SuperList only when entries were appended. After a first load, or when new levels appear, Update
 * auto-scrolls the list to its right end while raycasts are blocked, then unblocks them. Update
 * also scrolls while an arrow is held and, once every level is finished, warns when the list is
 * dragged past its right edge.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.ui.events;
using game.data;
using game.modules.card;
using game.modules.hero;
using MsgPb;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace game.modules.guild.guildbosslevel
{
    public class GuildBossMainView : ViewBase
    {
        /// <summary>
        /// Maps the reply's retcode: 0 is success, 1 gets the not-in-guild alert, and any other
        /// value falls to the generic error alert in RefreshUI.
        /// </summary>
        enum ERetType
        {
            Success,
            Nonentity
        }

        /// <summary>
        /// Level entries in display order, used as the SuperList data source; RefreshUI overwrites
        /// them in place and only appends, so items already bound keep their data objects.
        /// </summary>
        private List<GuildBossLevelData> m_listLevelData = new List<GuildBossLevelData>();

        [UnityEngine.SerializeField]
        private float MoveScale = 0.0018f;

        [UIChildAttribute("Panel_fpjl")]
        GameObject m_btnAllocation;

        [UIChildAttribute("Panel_gz")]
        GameObject m_btnRule;

        [UIChildAttribute("Panel_cyjl")]
        GameObject m_btnMemberProgress;

        [UIChildAttribute("arrow_left")]
        GameObject m_btnTurnLeft;

        [UIChildAttribute("arrow_right")]
        GameObject m_btnTurnRight;

        private GuildBossMainScene m_scene;

        [UIChildAttribute("super_list")]
        private SuperList m_superList;

        [UIChildAttribute("Panel_up")]
        private WidgetBossGuildPKInfo m_currentInfo;

        [UIChildAttribute("Text_tips_0")]
        private Text m_textTips;

        [UIChildAttribute("Panel_hero_choice")]
        private WidgetHeroChoose m_chooseHeroPanel;

        /// <summary>
        /// Set while an arrow button is held; Update then shifts the list 15 units per frame,
        /// toward positive x for the left arrow.
        /// </summary>
        private bool m_isPlay = false;
        private bool m_isLeft = false;
        /// <summary>
        /// Last horizontal position reported by the SuperList scroll callback.
        /// </summary>
        private float m_lastScrollX = 0f;
        private float m_moveDistance = 150;

        /// <summary>
        /// Set when a level is opened for battle. The next successful RefreshUI then skips the
        /// auto-scroll unless it appends levels, and that refresh clears the flag.
        /// </summary>
        private bool m_isViewReturn;

        /// <summary>
        /// True while the entry auto-scroll runs; raycasts stay blocked under the
        /// "GuildBoss_Init_View" key until Update clears it.
        /// </summary>
        private bool m_initAction;

        /// <summary>
        /// Spaces out boundary alerts: after each alert it restarts at zero and must reach
        /// tipsWaitTime (1.5 s) before the next check runs.
        /// </summary>
        private float currentTime = 0f;
        private float tipsWaitTime = 1.5f;

        protected void Awake()
        {
            // Children must be bound before the listeners below are attached to them.
            MonBehaviourExtension.InitAllChildren(this);
            m_textTips.gameObject.SetActive(false);
            UIEventListener.Get(m_btnAllocation).onClick = OnBtnAllocationClicked;
            UIEventListener.Get(m_btnRule).onClick = OnBtnRuleClicked;
            UIEventListener.Get(m_btnMemberProgress).onClick = OnBtnMemberProgressClicked;
            UIEventListener.Get(m_btnTurnLeft).onDown = OnBtnTurnLeftDown;
            UIEventListener.Get(m_btnTurnRight).onDown = OnBtnTurnRightDown;
            UIEventListener.Get(m_btnTurnLeft).onUp = OnBtnStop;
            UIEventListener.Get(m_btnTurnRight).onUp = OnBtnStop;
            m_superList.ScrollRectOnScroll = OnSuperListOnScroll;
            // The daily guild reset refetches mission info through RefreshUI.
            EventBus.Instance.Add("GUILD_EVERYDAY_RESET", (evt) => { RefreshUI(); });
        }

        private void OnSuperListOnScroll(Vector2 vec)
        {
            m_lastScrollX = vec.x;
        }

        private void Update()
        {
            // Arrow scrolling moves the container 15 units per frame while held; like every block
            // here it needs the scene to be loaded.
            if (m_isPlay && m_scene != null)
            {
                Vector2 vector2 = m_superList.Container.transform.localPosition;
                m_superList.Container.transform.localPosition = new Vector2(vector2.x + (m_isLeft ? 15 : -15), vector2.y);
            }

            // Entry auto-scroll moves the container 150 units left per frame until x reaches the
            // limit that puts the list's right end at mid-screen. Example: width 3000 and screen
            // 1920 give -3000 + 960 = -2040, reached from 0 after 14 frames (-2100).
            if (m_initAction && m_scene != null)
            {
                Vector2 vector2 = m_superList.Container.transform.localPosition;
                int limitx = -(int)m_superList.Container.transform.GetComponent<RectTransform>().rect.width + Screen.width / 2;
                bool isMoveOk = false;
                if (vector2.x <= limitx)
                {
                    isMoveOk = true;
                }

                if (isMoveOk)
                {
                    // Ends the auto-scroll and unblocks raycasts under the key RefreshUI used to
                    // block them; the return skips the boundary check for this frame.
                    m_initAction = false;
                    SuperGraphicRaycast.SetIsOpen(true, "GuildBoss_Init_View");
                    return;
                }
                else
                {
                    m_superList.Container.transform.localPosition =
                        new Vector3(vector2.x - m_moveDistance, vector2.y);
                    m_lastX = vector2.x - m_moveDistance;
                }
            }
            // Boundary alert, only after the auto-scroll has ended. It waits out the timer and
            // requires every configured level to be loaded with the last one finished; then it
            // measures how far the right end sits past mid-screen.
            if (!m_initAction && m_scene != null)
            {
                if (currentTime < tipsWaitTime)
                {
                    currentTime += Time.deltaTime;
                    return;
                }
                if (m_listLevelData.Count < StaticData.GetList<SocietyBossLevelObj>().Count)
                {
                    return;
                }
                if (m_listLevelData[m_listLevelData.Count - 1].LevelStatus != EGuildBossLevelStatus.Finish)
                {
                    return;
                }
                // Room left to scroll right is width minus scrolled distance minus half the
                // screen. Example: width 3000, x -2100 and screen 1920 give 3000 - 2100 - 960 =
                // -60, below -3, so the alert fires; -3 and above count as within the edge.
                int rightMoveValue = Mathf.RoundToInt(m_superList.Container.transform.GetComponent<RectTransform>().sizeDelta.x - Mathf.Abs(m_superList.Container.transform.localPosition.x) - (Screen.width/2));
                if (rightMoveValue >= -3)
                {
                    return;
                }
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_193");//您已经到达边界了！
                // Restarts the wait, so the alert repeats at most once per tipsWaitTime while the
                // list stays past the edge.
                currentTime = 0f;
            }
        }

        /// <summary>
        /// Sends the request and applies the reply later in the callback. isOpen is read now and
        /// stamped onto every entry. The auto-scroll is armed only if the scene has already loaded.
        /// </summary>
        public void RefreshUI()
        {
            bool isOpen = GuildRedDot.CheckBossLevelIsOpen;
            m_textTips.gameObject.SetActive(!isOpen);
            MsgPb.ReqConsortiaBossMissionInfo msg = new MsgPb.ReqConsortiaBossMissionInfo();
            GuildManager.Instance.ReqGuildBossMissionInfo(msg, (retCallback) =>
            {
                switch ((ERetType)retCallback.retcode)
                {
                    case ERetType.Success:
                        {
                            GuildDebug.LogWarning((EGuildBossPKStatus)retCallback.match_state);
                            m_currentInfo.SetData(retCallback);
                            List<SocietyBossLevelObj> levelList = StaticData.GetList<SocietyBossLevelObj>();
                            // Shows the passed levels, the current one and one locked level ahead,
                            // capped at the last configured ID. Example with IDs 1 to 10 in list
                            // order: last_pass_mission_id 3 gives 5 entries (1-3 finished, 4
                            // current, 5 locked); 9 gives 11, capped to 10.
                            int currentIndex = retCallback.last_pass_mission_id + 2;
                            if (currentIndex > levelList[levelList.Count-1].ID)
                            {
                                currentIndex = levelList[levelList.Count - 1].ID;
                            }
                            bool isAdd = false;
                            // Indexes levelList by position while comparing IDs, so entry i
                            // mirrors the i-th configured level.
                            for (int i = 0; i < currentIndex; i++)
                            {
                                EGuildBossLevelStatus levelStatus = EGuildBossLevelStatus.Lock;
                                int hp = 0;
                                int refrshTimes = 0;
                                if (levelList[i].ID <= retCallback.last_pass_mission_id)
                                {
                                    levelStatus = EGuildBossLevelStatus.Finish;
                                    hp = 0;
                                }
                                else if (levelList[i].ID == retCallback.last_pass_mission_id + 1)
                                {
                                    // Only the current level takes the player's remaining HP and
                                    // reset count from the reply.
                                    levelStatus = EGuildBossLevelStatus.IsWorking;
                                    hp = retCallback.self_left_hp;
                                    refrshTimes = retCallback.reset_times;
                                }
                                else
                                {
                                    levelStatus = EGuildBossLevelStatus.Lock;
                                    // Locked levels show the boss's full HP from its monster
                                    // config.
                                    MonsterObj monsterObj = StaticData.GetData<MonsterObj>(levelList[i].society_boss_id);
                                    hp = (int)monsterObj.hp;
                                }
                                // The list grows only past its current length; earlier entries are
                                // overwritten in place.
                                if (i >= m_listLevelData.Count)
                                {
                                    isAdd = true;
                                    m_listLevelData.Add(new GuildBossLevelData());
                                }
                                m_listLevelData[i].LevelID = levelList[i].ID;
                                m_listLevelData[i].LeftHP = hp;
                                m_listLevelData[i].LevelStatus = levelStatus;
                                m_listLevelData[i].ResetTimes = refrshTimes;
                                m_listLevelData[i].IsOpen = isOpen;
                                // Entries that have a RefreshUI callback set are redrawn at once
                                // with the new values.
                                if (m_listLevelData[i].RefreshUI != null)
                                {
                                    m_listLevelData[i].RefreshUI();
                                }
                            }
                            // Rebinding happens only when entries were appended; in-place changes
                            // already went out through the callbacks.
                            if (isAdd)
                            {
                                m_superList.SetData(m_listLevelData);
                            }

                            // Arms the auto-scroll on a first load or when new levels appear, but
                            // not on a return from a fight with the same level count; with no
                            // scene loaded it is never armed.
                            m_initAction = m_scene != null && (isAdd || !m_isViewReturn);
                            m_lastX = m_superList.Container.transform.localPosition.x;
                            if (m_initAction)
                            {
                                if (m_isViewReturn)
                                {
                                    // On a return that added levels, the recorded position
                                    // restarts at 0.
                                    m_lastX = 0;
                                }
                                // Blocks raycasts during the auto-scroll; Update unblocks them
                                // with the same key.
                                SuperGraphicRaycast.SetIsOpen(false, "GuildBoss_Init_View");
                            }
                            m_isViewReturn = false;
                        }
                        break;
                    case ERetType.Nonentity://加入也就是有军团但不在军团中
                        AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);//不在军团中，无法获取数据
                        break;
                    default:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);//未知错误
                        break;
                }
            });
        }

        /// <summary>
        /// Registers the level-click handler, places the main camera and loads the scene prefab.
        /// RefreshUI and the hero panel wait for the prefab callback, so m_scene stays null until
        /// then.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            EventBus.Instance.Add("GUILD_BOSS_MAIN_ITEM_CLICKED", OnItemBeClicked);
            Camera.main.transform.position = new Vector3(0, 1.02f, -3.49f);
            Camera.main.transform.eulerAngles = new Vector3(-0.2341f, 0f, 0f);
            CameraTool.SetCameraFieldOfView(Camera.main, 40);
            Camera.main.nearClipPlane = 0.1f;
            Camera.main.farClipPlane = 1000;

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/map/P_Map_Main_Conference_BOSS.prefab", go =>
            {
                m_scene = go.AddComponent<GuildBossMainScene>();
                RefreshUI();
                m_chooseHeroPanel.Open();
            }, true);
        }

        /// <summary>
        /// Undoes Open: removes the click handler and destroys the loaded scene. Clearing m_scene
        /// also halts every Update block.
        /// </summary>
        public override void Close()
        {
            base.Close();
            EventBus.Instance.Remove("GUILD_BOSS_MAIN_ITEM_CLICKED", OnItemBeClicked);
            if (m_scene != null)
            {
                Destroy(m_scene.gameObject);
                m_scene = null;
            }
        }

        /// <summary>
        /// Expects the clicked GuildBossLevelData as the event's first data item and hands it to
        /// the fight panel. It marks the view as returning, so the next refresh keeps the scroll
        /// position.
        /// </summary>
        private void OnItemBeClicked(SimpleEvent obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildBossLevelData data = obj.data[0] as GuildBossLevelData;
            GuidBossFightModel model = new GuidBossFightModel();
            model.Data = data;
            m_isViewReturn = true;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossFightView, model);
        }

        private void OnBtnAllocationClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossAllocationLogView, null);
        }

        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossRuleView, null);
        }

        private void OnBtnMemberProgressClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBossMemberProgressView, null);
        }

        /// <summary>
        /// Arrows scroll only while held: pressing one sets the direction and starts, and releasing
        /// either arrow stops.
        /// </summary>
        private void OnBtnTurnLeftDown(GameObject obj)
        {
            m_isPlay = true;
            m_isLeft = true;
        }

        private void OnBtnTurnRightDown(GameObject obj)
        {
            m_isPlay = true;
            m_isLeft = false;
        }

        private void OnBtnStop(GameObject obj)
        {
            m_isPlay = false;
        }

        /// <summary>
        /// X position written by the auto-scroll and by RefreshUI.
        /// </summary>
        private float m_lastX;
    }
}
