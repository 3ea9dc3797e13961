/*
 * Runs the HUD for a tap-and-drag punching mini-game. Opening the view starts loading the
 * manager's resources and two sets of digit materials, waits for all of them, then shows a trial
 * panel. A start event builds the score milestones and asks the server to begin. Server replies
 * and pushes then update gold, diamond, energy, score and the friendly-award count, while drag
 * gestures send kill requests. Two once-per-second invokes drain energy and count the clock down.
 * A game-over push leads to the result panel, and a confirmed quit or the exit event returns to
 * the main panel.
 */
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.ui;
using game.common.ui.events;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using utils;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.materialFactoty;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.game.common.ui;
using game.modules.operateactivity.oachampionpunch;
using EventBus = Assets.Scripts.lib.eventBus.EventBus;

namespace game.modules.operateactivity.oachampionpunch
{
    internal class UIOAChampionPunchView : ViewBase
    {
        #region UGUI Components

        //battle time and energy info
        [UIChildAttribute("Slider_energy")]
        UnityEngine.UI.Slider m_EnergySlider;
        /// <summary>
        /// Parent transform for the item view that shows the friendly award's icon. Its count is
        /// written separately into m_AwardNumText.
        /// </summary>
        [UIChildAttribute("Image_tx")]
        Transform m_AwardPos;
        [UIChildAttribute("Text_tx_num")]
        UnityEngine.UI.Text m_AwardNumText;
        [UIChildAttribute("Text_jb_num")]
        UnityEngine.UI.Text m_AwardGoldNumText;
        [UIChildAttribute("Text_zs_num")]
        UnityEngine.UI.Text m_AwardDiamondNumText;
        [UIChildAttribute("Panel_ljjl")]
        GameObject m_AwardPanel;
        /// <summary>
        /// Bound to the same child as m_EnergySlider, but as a GameObject so the whole energy area
        /// can be shown or hidden with the other HUD panels.
        /// </summary>
        [UIChildAttribute("Slider_energy")]
        GameObject m_EnergyPanel;
        [UIChildAttribute("eff_Slider_energy02")]
        GameObject m_FullEnergyEffect;
        /// <summary>
        /// Its fill amount is kept equal to the slider value whenever energy changes.
        /// </summary>
        [UIChildAttribute("Image_jdt")]
        Image m_SliderImg;

        //score progress info
        [UIChildAttribute("Panel_jf")]
        GameObject m_ScorePanel;
        [UIChildAttribute("Text_wdjf_num")]
        UnityEngine.UI.Text m_ScoreSelfText;
        [UIChildAttribute("Panel_jd")]
        UnityEngine.UI.Slider m_ScoreProgressBar;
        /// <summary>
        /// Awake and the milestone code index this list from 0 to m_MaxScoreAwardNum - 1, so it
        /// must hold at least three panels, in the same order as the milestone arrays.
        /// </summary>
        [UIListAttribute("Panel_ji", 1, 3, false)]
        List<GameObject> m_ScoreAwardPanelList;

        //touch detect
        [UIChildAttribute("Click_mask")]
        GameObject m_ClickMask;

        #endregion

        #region Private Fields

        /// <summary>
        /// Item view for the friendly award. It is created in Awake and recreated in
        /// ResponseStartMiniGame if it has become null.
        /// </summary>
        GameObject m_AwardPref;

        /// <summary>
        /// Set once InitMiniGameInfo has finished waiting on every resource; Back does nothing
        /// until then.
        /// </summary>
        bool m_IsInitialized;
        bool m_IsResourcesInitialized;
        bool m_IsInfoInitialized;

        /// <summary>
        /// Obtained from the manager after preloading. OnTouchDrag ignores drags while this is
        /// still null.
        /// </summary>
        OAChampionPunchPlayerController m_PlayerController;

        //minigame common info
        float m_MaxEnergy;
        /// <summary>
        /// Subtracted from m_CurrentEnergy on each UpdateEnergy tick. m_MaxEnergy is a float, so
        /// dividing an int energy by it gives a fraction: 30 / 100f = 0.3.
        /// </summary>
        int m_ReduceEnergyPerSecond;

        //mini game info received from server
        int m_CurrentEnergy;
        /// <summary>
        /// Seeded from the manager's award list on each start response, then increased by every
        /// friendly-arrival push.
        /// </summary>
        int m_CurrentFriendlyAwardNum;

        //flags
        readonly float m_AttackDragDistance = 5.0f;
        bool m_CanAttack = true;
        /// <summary>
        /// True while the quit confirmation panel is open. OnGameOver then closes that panel and
        /// opens the result panel one frame later.
        /// </summary>
        bool m_IsInTipsView;

        //result info after game over
        bool m_IsResultSuccess;
        /// <summary>
        /// Holds whether the most recent kill request targeted type 2, so that ResponseKillEnemy
        /// can tell which kind of reply it is handling.
        /// </summary>
        bool m_IsFriendly;

        //score progress bar
        readonly int m_MaxScoreAwardNum = 3;
        /// <summary>
        /// Fixed positions on the 0..1 progress bar for the three milestone slots, used as the bar
        /// value at which each milestone is reached.
        /// </summary>
        readonly float[] m_ScoreProgressPosDefaultArray = { 0.2f, 0.57f, 0.92f };
        Transform[] m_ScoreAwardPosList;
        UnityEngine.UI.Text[] m_ScoreNumList;
        GameObject[] m_ScoreAwardPrefArray;      
        bool m_IsScoreAwardInitialized;
        /// <summary>
        /// Milestones fill the last slots: with 3 milestones this is 0, with 2 it is 1 (slots 1 and
        /// 2), and with 1 it is 2.
        /// </summary>
        int m_ScoreAwardStartIndex;
        /// <summary>
        /// Segment of the bar the score is currently in, meaning the slot of the next milestone not
        /// yet reached.
        /// </summary>
        int m_CurrentScoreAwardPosIndex;
        float[] m_ScoreProgressPosArray = new float[3];
        /// <summary>
        /// Bar progress per score point inside each segment, computed in
        /// OnReceiveEventStartMiniGame.
        /// </summary>
        float[] m_ScoreProgressRateArray = new float[3];
        /// <summary>
        /// Score needed for each milestone slot; slots before m_ScoreAwardStartIndex stay 0.
        /// </summary>
        int[] m_ScoreArray = new int[3];
        /// <summary>
        /// Bar value of the last milestone passed, from which progress inside the current segment
        /// is added.
        /// </summary>
        float m_CurrentAddedProgress;
        /// <summary>
        /// Score from the previous UpdateScoreProgress call, compared with the new score to detect
        /// a milestone being crossed.
        /// </summary>
        int m_LastScore;
        /// <summary>
        /// Latest flying copy of a milestone item. OnExitMiniGame destroys it if it is still alive.
        /// </summary>
        GameObject m_MoveItem;

        /// <summary>
        /// 0 means no tween is tracked. Both ids are reset to 0 when the tracked flying item is
        /// removed.
        /// </summary>
        int m_MoveTweenId;
        int m_MoveScaleTweenId;

        //skill effect
        GameObject m_SkillEffectObj;
        /// <summary>
        /// The effect object is switched off and on again in OnEnergySkill so it restarts even if
        /// it is still active.
        /// </summary>
        Animator m_SkillEffectAnim;

        //time info
        MeshRenderer[] m_TimeRender = new MeshRenderer[4];
        /// <summary>
        /// Four digit renderers each for the clock and the score, filled in InitMiniGameInfo. Each
        /// digit is drawn by swapping in the material for that digit.
        /// </summary>
        MeshRenderer[] m_ScoreRender = new MeshRenderer[4];

        /// <summary>
        /// Remaining time in whole seconds. The config value is in milliseconds and is truncated:
        /// 90500 ms becomes 90.
        /// </summary>
        int m_GameTime;

        /// <summary>
        /// Element i is the material for digit i; both arrays are replaced by the arrays returned
        /// from MaterialFactory in StoreUsingMaterials.
        /// </summary>
        Material[] m_TimeUseMat = new Material[10];
        Material[] m_ScoreUseMat = new Material[10];

        /// <summary>
        /// Set by the material load callbacks; InitMiniGameInfo waits until both are true.
        /// </summary>
        bool m_IsTimeUseMatPreloaded;
        bool m_IsScoreUseMatPreloaded;

        #endregion 

        /// <summary>
        /// One-time setup: binds UI children, hooks drag input, registers the four server push
        /// handlers, starts material loading and builds the hidden milestone item slots and the
        /// skill effect.
        /// </summary>
        void Awake()
        {
            // The attribute-marked fields are used immediately below, so binding has to happen
            // first.
            this.InitAllChildren();

            UIEventListener.Get(m_ClickMask).onDrag = OnTouchDrag;
            UIEventListener.Get(m_ClickMask).onDragEnd = OnTouchDragEnd;
            m_FullEnergyEffect.SetActive(false);
            
            m_ScorePanel.SetActive(false);

            NetService.Instance().RegisterFeedback(Command.RET_CHAMPIONBOXGENMONSTER, OnGenEnemies);
            NetService.Instance().RegisterFeedback(Command.RET_CHAMPIONBOXBIGSKILL, OnEnergySkill);            
            NetService.Instance().RegisterFeedback(Command.RET_CHAMPIONBOXFRIENDMONAWARD, OnFriendlyArrival);
            NetService.Instance().RegisterFeedback(Command.RET_AUTOCHAMPIONBOXOVER, OnGameOver);

            CreateAwardPrefab();
            // Loading starts here so that the wait in InitMiniGameInfo, which Open starts later,
            // can complete.
            StoreUsingMaterials();
            m_ScoreAwardPosList = new Transform[m_MaxScoreAwardNum];
            m_ScoreNumList = new UnityEngine.UI.Text[m_MaxScoreAwardNum];
            m_ScoreAwardPrefArray = new GameObject[m_MaxScoreAwardNum];
            for (int i = 0; i < m_MaxScoreAwardNum; i++)
            {
                // Each milestone panel contributes a holder for its item view and a text for its
                // required score.
                m_ScoreAwardPosList[i] = PublicTools.FindChild(m_ScoreAwardPanelList[i], "Panel_goods").GetComponent<Transform>();
                m_ScoreNumList[i] = PublicTools.FindChild(m_ScoreAwardPanelList[i], "Text_jf_num").GetComponent<UnityEngine.UI.Text>();
                m_ScoreAwardPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                m_ScoreAwardPrefArray[i].transform.SetParent(m_ScoreAwardPosList[i]);
                m_ScoreAwardPrefArray[i].transform.localPosition = Vector3.zero;
                m_ScoreAwardPrefArray[i].transform.localScale = Vector3.one;
                // The slot stays hidden until OnReceiveEventStartMiniGame assigns it a milestone.
                m_ScoreAwardPrefArray[i].SetActive(false);

                m_ScoreAwardPanelList[i].SetActive(false);
            }
            m_ScoreSelfText.text = "0";

            m_SkillEffectObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ui_UIChampionPunch.prefab", null, true);
            m_SkillEffectObj.transform.SetParent(this.gameObject.transform);
            m_SkillEffectObj.transform.localPosition = Vector3.zero;
            m_SkillEffectObj.transform.localScale = Vector3.one;
            m_SkillEffectObj.SetActive(false);
        }

        #region View Management

        /// <summary>
        /// Runs on every open. It subscribes to the mini-game bus events, reads energy and time
        /// settings from config, starts preloading with the HUD hidden, and launches the
        /// initialization coroutine.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            m_SkillEffectObj.SetActive(false);
            //event bus registration
            EventBus.Instance.Add(UIOAChampionPunchEvent.StartMiniGame, OnReceiveEventStartMiniGame);
            EventBus.Instance.Add(UIOAChampionPunchEvent.ExitMiniGame, OnExitMiniGame);
            EventBus.Instance.Add(UIOAChampionPunchEvent.HideGameInfoView, OnHideGameInfoView);
            EventBus.Instance.Add(UIOAChampionPunchEvent.RefreshScoreFromTrialView, OnRefreshScore);

            m_MaxEnergy = UIOAChampionPunchManager.Instance.ChampionBoxCommon.max_energy_val;
            m_ReduceEnergyPerSecond = UIOAChampionPunchManager.Instance.ChampionBoxCommon.sub_energy_per;
            // Milliseconds to whole seconds, truncated toward zero by the int cast.
            m_GameTime = (int)(UIOAChampionPunchManager.Instance.ChampionBoxCommon.game_time * 0.001f);

            Preload();
            ShowOrHideBaseInfoPanels(false);
            StartCoroutineManager.Start(InitMiniGameInfo());
            OAViewManager.Instance.SetTabBtnRedDotData(UIOAChampionPunchManager.Instance.OAId, false);
            // Forces the milestones to be rebuilt from manager data on the next start event after
            // each open.
            m_IsScoreAwardInitialized = false;

            base.Open(model);
        }

        /// <summary>
        /// Before initialization finishes, back input is ignored. Afterwards it opens a
        /// confirmation panel, and confirming it sends the quit request.
        /// </summary>
        public override void Back()
        {
            if (!m_IsInitialized)
            {
                return;
            }

            OAChampionPunchTipsModel model = new OAChampionPunchTipsModel();
            // The confirm handler detaches both handlers before quitting.
            model.OnConfirmClicked += ClickTipsViewConfirm;
            model.OnCancelClicked += ClickTipsViewCancel;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchTips, model);
            m_IsInTipsView = true;
        }
        /// <summary>
        /// Empties the energy bar and restores the full game time from config. Called after
        /// initialization and again on every start response.
        /// </summary>
        void ResetInfo()
        {
            SetEnergy(0);

            m_GameTime = (int)(UIOAChampionPunchManager.Instance.ChampionBoxCommon.game_time * 0.001f);
        }

        /// <summary>
        /// The award, energy and score panels are always toggled together: hidden on open and on
        /// HideGameInfoView, shown on a successful start response.
        /// </summary>
        void ShowOrHideBaseInfoPanels(bool isActive)
        {
            m_AwardPanel.SetActive(isActive);
            m_EnergyPanel.SetActive(isActive);
            m_ScorePanel.SetActive(isActive);
        }

        void ClickTipsViewConfirm(OAChampionPunchTipsModel model)
        {
            model.OnConfirmClicked -= ClickTipsViewConfirm;
            model.OnCancelClicked -= ClickTipsViewCancel;
            m_IsInTipsView = false;
            RequestQuitMiniGame();
        }

        void ClickTipsViewCancel(OAChampionPunchTipsModel model)
        {
            m_IsInTipsView = false;
        }
        #endregion

        #region Initialization

        //start loading mini game resources
        void Preload()
        {
            UIOAChampionPunchManager.Instance.Enter();
        }

        /// <summary>
        /// Waits frame by frame for the manager preload and both digit material sets, in that
        /// order, with no timeout. Only after all three does it mark the view initialized, open the
        /// trial panel, initialize the player controller and look up the digit renderers.
        /// </summary>
        IEnumerator InitMiniGameInfo()
        {
            while (!UIOAChampionPunchManager.Instance.IsPreLoadEnd())
            {
                yield return null;
            }

            while (!m_IsTimeUseMatPreloaded)
            {
                yield return null;
            }

            while (!m_IsScoreUseMatPreloaded)
            {
                yield return null;
            }

            m_IsInitialized = true;

            //open mini game Trial View
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchTrial, null);

            m_PlayerController = UIOAChampionPunchManager.Instance.GetPlayerController();
            m_PlayerController.Init();
            ResetInfo();

            // Slot order fixes which digit each renderer shows: UpdateGameTime writes tens of
            // minutes to slot 0 and ones of seconds to slot 3.
            m_TimeRender[0] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("Time4");
            m_TimeRender[1] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("Time3");
            m_TimeRender[2] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("Time2");
            m_TimeRender[3] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("Time1");

            // UpdateScore writes the thousands digit to slot 0 and the ones digit to slot 3.
            m_ScoreRender[0] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("ScreenBoard_score_01");
            m_ScoreRender[1] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("ScreenBoard_score_02");
            m_ScoreRender[2] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("ScreenBoard_score_03");
            m_ScoreRender[3] = UIOAChampionPunchManager.Instance.GetMeshRendererForMap("ScreenBoard_score_04");
        }
        #endregion

        #region Event Receivers

        //Touch Events
        public void OnTouchDrag(GameObject obj, PointerEventData data)
        {
            // Compares the squared length of this event's drag delta with 5, so the real threshold
            // is a move of about 2.24 units. Every drag event above that starts an attack, passing
            // the delta and the kill-request method as the callback.
            if (data.delta.sqrMagnitude > m_AttackDragDistance && m_PlayerController != null)
            {
                m_CanAttack = false;
                m_PlayerController.StartAttack(data.delta, RequestKillEnmey);
            }
        }

        public void OnTouchDragEnd(GameObject obj)
        {
            //do nothing
        }

        //Event Callbacks
        public void OnReceiveEventStartMiniGame(SimpleEvent se)
        {
            // Milestones are built only once per open. Dictionary keys become milestone scores in
            // enumeration order, and the rate formulas treat them as rising scores.
            UIOAChampionPunchManager.Instance.ResetInfo();

            if (!m_IsScoreAwardInitialized)
            {
                Dictionary<int, List<RetAward>> itemsList = UIOAChampionPunchManager.Instance.GetScoreAwardList();
                m_ScoreAwardStartIndex = m_MaxScoreAwardNum - itemsList.Count;
                m_CurrentScoreAwardPosIndex = m_ScoreAwardStartIndex;
                int prefIndex = m_ScoreAwardStartIndex;
                foreach (var item in itemsList)
                {
                    m_ScoreArray[prefIndex] = item.Key;
                    m_ScoreNumList[prefIndex].text = m_ScoreArray[prefIndex].ToString();
                    // Only the first award of each milestone is displayed.
                    RetAward award = item.Value[0];
                    ItemData data = new ItemData(award.itemid, award.num);
                    UIItem itemComp = m_ScoreAwardPrefArray[prefIndex].GetComponent<UIItem>();
                    itemComp.SetItemInfo(data);
                    m_ScoreAwardPanelList[prefIndex].SetActive(true);
                    m_ScoreAwardPrefArray[prefIndex].SetActive(true);
                    m_ScoreProgressPosArray[prefIndex] = m_ScoreProgressPosDefaultArray[prefIndex];
                    // Example with scores 100, 300 and 600 starting at slot 0: the rates are
                    // 0.2/100 = 0.002, then 0.37/200 = 0.00185, then 0.35/300 ≈ 0.00117.
                    if (prefIndex == 0)
                    {
                        m_ScoreProgressRateArray[prefIndex] = m_ScoreProgressPosArray[prefIndex] / m_ScoreArray[prefIndex];
                    }
                    else
                    {
                        // When the first used slot is above 0, the previous slot still holds
                        // position 0 and score 0. So with milestones 200 and 500 in slots 1 and 2,
                        // slot 1's rate is 0.57/200.
                        m_ScoreProgressRateArray[prefIndex] = (m_ScoreProgressPosArray[prefIndex] - m_ScoreProgressPosArray[prefIndex - 1]) / (m_ScoreArray[prefIndex] - m_ScoreArray[prefIndex - 1]);
                    }
                    prefIndex++;
                }

                m_IsScoreAwardInitialized = true;
            }

            // Each round restarts bar tracking from the first milestone, whether or not the
            // milestones were rebuilt.
            m_CurrentScoreAwardPosIndex = m_ScoreAwardStartIndex;
            m_CurrentAddedProgress = 0.0f;

            RequestStartMiniGame();
        }

        //close all info when exiting the main view
        public void OnExitMiniGame(SimpleEvent se)
        {
            // Stops the repeating UpdateEnergy and UpdateGameTime invokes before undoing the bus
            // subscriptions made in Open.
            CancelInvoke();
            EventBus.Instance.Remove(UIOAChampionPunchEvent.StartMiniGame, OnReceiveEventStartMiniGame);
            EventBus.Instance.Remove(UIOAChampionPunchEvent.ExitMiniGame, OnExitMiniGame);
            EventBus.Instance.Remove(UIOAChampionPunchEvent.HideGameInfoView, OnHideGameInfoView);
            EventBus.Instance.Remove(UIOAChampionPunchEvent.RefreshScoreFromTrialView, OnRefreshScore);
            UIOAChampionPunchManager.Instance.Exit();
            // Any tween or flying item still running is torn down before returning to the main
            // panel.
            if (m_MoveTweenId != 0)
            {
                SuperTween.Instance.Remove(m_MoveTweenId);
            }
            if (m_MoveScaleTweenId != 0)
            {
                SuperTween.Instance.Remove(m_MoveScaleTweenId);
            }
            if (m_MoveItem != null)
            {
                Destroy(m_MoveItem);
                m_MoveItem = null;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain, null);
        }

        public void OnHideGameInfoView(SimpleEvent se)
        {
            ShowOrHideBaseInfoPanels(false);
        }

        public void OnRefreshScore(SimpleEvent se)
        {
            // Passes false so a refresh redraws the score and bar without launching a milestone
            // flight.
            SetScore(UIOAChampionPunchManager.Instance.CurrentScore, false);
        }

        #endregion

        //set reward num and energy remained info
        void SetGoldInfo(int num)
        {
            m_AwardGoldNumText.text = num.ToString();
        }

        void SetDiamondInfo(int num)
        {
            m_AwardDiamondNumText.text = num.ToString();
        }

        void SetAwardNum(int num)
        {
            m_AwardNumText.text = num.ToString();
        }

        /// <summary>
        /// Sets energy absolutely, for example from a server reply. Energy 50 with a maximum of 100
        /// gives slider and fill 0.5.
        /// </summary>
        void SetEnergy(int num)
        {
            m_CurrentEnergy = num;
            m_EnergySlider.value = num / m_MaxEnergy;
            m_SliderImg.fillAmount = m_EnergySlider.value;
        }

        void SetScore(int score, bool needCheckAnim = true)
        {
            // Stores the score in the manager first, then redraws the 3D digits, the progress bar
            // and the text label.
            UIOAChampionPunchManager.Instance.CurrentScore = score;
            UpdateScore(score);
            UpdateScoreProgress(score, needCheckAnim);
            m_ScoreSelfText.text = score.ToString();
        }

        //energy slider updated every second
        public void UpdateEnergy()
        {
            // Clamped at zero: energy 3 with a drain of 5 becomes 0, not -2.
            m_CurrentEnergy -= m_ReduceEnergyPerSecond;
            if (m_CurrentEnergy < 0)
            {
                m_CurrentEnergy = 0;
            }
            m_EnergySlider.value = m_CurrentEnergy / m_MaxEnergy;
            m_SliderImg.fillAmount = m_EnergySlider.value;
        }

        //time updater, time unit: second
        public void UpdateGameTime()
        {
            // Decrements before drawing, so the first tick after a start already shows one second
            // less. At 0 the clock holds at 00:00; the round itself is ended by the game-over
            // push.
            m_GameTime--;
            if (m_GameTime < 0)
            {
                m_GameTime = 0;
            }

            if (m_GameTime > 0)
            {
                // Example: 125 seconds gives min 2 and sec 5, so the digits are 0, 2, 0, 5, shown
                // as 02:05.
                int min, sec, min1, min2, sec1, sec2;
                sec = m_GameTime % 60;
                min = m_GameTime / 60;
                min1 = min / 10;
                min2 = min - min1 * 10;
                sec1 = sec / 10;
                sec2 = sec - sec1 * 10;

                m_TimeRender[0].material = m_TimeUseMat[min1];
                m_TimeRender[1].material = m_TimeUseMat[min2];
                m_TimeRender[2].material = m_TimeUseMat[sec1];
                m_TimeRender[3].material = m_TimeUseMat[sec2];
            }
            else
            {
                m_TimeRender[0].material = m_TimeUseMat[0];
                m_TimeRender[1].material = m_TimeUseMat[0];
                m_TimeRender[2].material = m_TimeUseMat[0];
                m_TimeRender[3].material = m_TimeUseMat[0];
            }
        }

        void UpdateScore(int score)
        {
            // Example: 4725 draws 4, 7, 2 and 5. Scores of 10000 or more draw 9999.
            if (score < 10000)
            {
                m_ScoreRender[0].material = m_ScoreUseMat[score / 1000];
                m_ScoreRender[1].material = m_ScoreUseMat[(score % 1000) / 100];
                m_ScoreRender[2].material = m_ScoreUseMat[(score % 100) / 10];
                m_ScoreRender[3].material = m_ScoreUseMat[score % 10];
            }
            else
            {
                m_ScoreRender[0].material = m_ScoreUseMat[9];
                m_ScoreRender[1].material = m_ScoreUseMat[9];
                m_ScoreRender[2].material = m_ScoreUseMat[9];
                m_ScoreRender[3].material = m_ScoreUseMat[9];
            }            
        }

        /// <summary>
        /// Moves the segment index forward past every milestone the score has reached, adds
        /// in-segment progress to the bar value of the last milestone passed, and clamps the result
        /// to 1. Once the index reaches slot 2, the search is skipped.
        /// </summary>
        void UpdateScoreProgress(int score, bool needCheckAnim = true)
        {
            float percent = 0.0f;

            int lastScorePosIndex = m_CurrentScoreAwardPosIndex;
            if (m_CurrentScoreAwardPosIndex < 2)
            {
                int index = m_ScoreAwardStartIndex;
                for (; index < m_MaxScoreAwardNum; index++)
                {
                    if (index < m_CurrentScoreAwardPosIndex)
                    {
                        continue;
                    }

                    // With milestones 100, 300 and 600, a score of 350 passes slots 0 and 1, which
                    // sets added progress to 0.57, and stops at slot 2. The bar is then 0.57 + 50
                    // × 0.00117 ≈ 0.63.
                    if (score >= m_ScoreArray[index])
                    {
                        m_CurrentAddedProgress = m_ScoreProgressPosArray[index];
                    }
                    else
                    {
                        m_CurrentScoreAwardPosIndex = index;
                        break;
                    }
                }
                // If every milestone was passed, the index stays on the last slot. A score of 700
                // then computes 0.92 + 400 × 0.00117, which the clamp below limits to 1.0.
                if (index >= m_MaxScoreAwardNum)
                {
                    m_CurrentScoreAwardPosIndex = m_MaxScoreAwardNum - 1;
                }
            }

            percent = m_CurrentAddedProgress;
            if (m_CurrentScoreAwardPosIndex == 0)
            {
                percent += score * m_ScoreProgressRateArray[m_CurrentScoreAwardPosIndex];
            }
            else
            {
                percent += (score - m_ScoreArray[m_CurrentScoreAwardPosIndex - 1]) * m_ScoreProgressRateArray[m_CurrentScoreAwardPosIndex];
            }

            if (percent > 1.0f)
            {
                percent = 1.0f;
            }

            m_ScoreProgressBar.value = percent;
            // Only the milestone of the segment the score was in before this call is checked, so
            // one update launches at most one flying item even if it passes several milestones.
            if (needCheckAnim && m_LastScore < m_ScoreArray[lastScorePosIndex] && score >= m_ScoreArray[lastScorePosIndex])
            {
                GameObject moveItem = Instantiate(m_ScoreAwardPrefArray[lastScorePosIndex]);
                m_MoveItem = moveItem;
                m_MoveItem.transform.SetParent(m_ScoreAwardPosList[lastScorePosIndex]);
                m_MoveItem.transform.localPosition = m_ScoreAwardPrefArray[lastScorePosIndex].transform.localPosition;
                m_MoveItem.transform.localScale = m_ScoreAwardPrefArray[lastScorePosIndex].transform.localScale;
                // Target x moves 200 further left per slot: slot 0 flies to -1120, slot 2 to
                // -1520, in the local space of the slot's item holder.
                Vector3 targetPos = new Vector3(-1120, -22, 0);
                targetPos.x -= 200 * lastScorePosIndex;
                // Position and scale tweens run together with duration 1. The item shrinks to 0.2
                // while it moves.
                m_MoveTweenId = SuperTween.Instance.To(m_MoveItem.transform.localPosition, targetPos, 1, (pos) => {
                    moveItem.transform.localPosition = pos;
                }, () =>
                {
                    moveItem.transform.localPosition = targetPos;
                });
                m_MoveScaleTweenId = SuperTween.Instance.To(m_MoveItem.transform.localScale, new Vector3(0.2f, 0.2f, 0.2f), 1.0f, (scale) =>
                {
                    moveItem.transform.localScale = scale;
                }, () =>
                {
                    // The copy is destroyed after a short delay rather than in the callback
                    // itself. Only the latest flying item is tracked for exit; each copy removes
                    // only itself.
                    StartCoroutineManager.Start(RemoveMoveItem(moveItem));
                });
            }
            // Updated even when no animation is checked, so a refreshed score cannot trigger a
            // late flight.
            m_LastScore = score;
        }

        /// <summary>
        /// Waits 0.1 seconds, destroys the given copy, and clears the tracked item and tween ids
        /// only if no newer flight has replaced it.
        /// </summary>
        public IEnumerator RemoveMoveItem(GameObject item)
        {
            yield return Yielders.WaitForSeconds(0.1f);
            if (item != null)
            {
                Destroy(item);
            }

            if (m_MoveItem == item)
            {
                m_MoveItem = null;
                m_MoveTweenId = 0;
                m_MoveScaleTweenId = 0;
            }
        }

        #region Requests

        void RequestStartMiniGame()
        {
            ReqChampionBoxStart req = new ReqChampionBoxStart();
            DOAService.Instance.CallRemote<ReqChampionBoxStart>(Command.REQ_CHAMPIONBOXSTART, req, Command.RET_CHAMPIONBOXSTART, ResponseStartMiniGame);
        }

        /// <summary>
        /// On a nonzero retcode it only logs, leaving the trial panel open and the HUD hidden. On
        /// success it closes the trial panel, redraws the whole HUD and starts the per-second
        /// timers.
        /// </summary>
        void ResponseStartMiniGame(byte[] data)
        {
            RetChampionBoxStart ret = ProtobufHelper.DeSerialize<RetChampionBoxStart>(data);

            if (ret.retcode != 0)
            {
                SuperDebug.LogError("=== RET_CHAMPIONBOXSTART failed. ===");
                return;
            }

            EventBus.Instance.Dispatch(UIOAChampionPunchEvent.CloseTrialView);

            ShowOrHideBaseInfoPanels(true);
            ResetInfo();
            SetScore(UIOAChampionPunchManager.Instance.CurrentScore, false);
            SetGoldInfo(UIOAChampionPunchManager.Instance.GoldAward);
            SetDiamondInfo(UIOAChampionPunchManager.Instance.DiamondAward);
            if (m_AwardPref == null)
            {
                CreateAwardPrefab();
            }

            // The award icon defaults to the first configured friendly award. If the manager's
            // award list is not empty, its first entry supplies both the id and the count;
            // otherwise the count keeps its current value.
            int awardId = UIOAChampionPunchManager.Instance.ChampionBoxCommon.friend_monster_award[0];
            if (UIOAChampionPunchManager.Instance.AwardItemList.Count > 0)
            {
                awardId = UIOAChampionPunchManager.Instance.AwardItemList[0].itemid;
                m_CurrentFriendlyAwardNum = UIOAChampionPunchManager.Instance.AwardItemList[0].num;
            }
            // The item view gets count 0 because the count is drawn in m_AwardNumText instead.
            ItemData data1 = new ItemData(awardId, 0);
            UIItem itemComp = m_AwardPref.GetComponent<UIItem>();
            itemComp.SetItemInfo(data1);
            m_AwardPref.SetActive(true);
            SetAwardNum(m_CurrentFriendlyAwardNum);

            // Both invokes run by method name, starting after 1 and repeating every 1;
            // CancelInvoke in OnGameOver and OnExitMiniGame stops them.
            InvokeRepeating("UpdateEnergy", 1, 1);
            InvokeRepeating("UpdateGameTime", 1, 1);
        }

        void RequestKillEnmey(EnemyModelInfo info)
        {
            // Type 2 marks a friendly target; this flag decides how the reply is handled.
            m_IsFriendly = info.Info.type == 2;
            ReqChampionBoxKillMonster req = new ReqChampionBoxKillMonster();
            req.bornPos = info.Info.bornPos;
            req.type = info.Info.type;
            req.id = info.Info.id;
            DOAService.Instance.CallRemote<ReqChampionBoxKillMonster>(Command.REQ_CHAMPIONBOXKILLMONSTER, req, Command.RET_CHAMPIONBOXKILLMONSTER, ResponseKillEnemy);
        }

        void ResponseKillEnemy(byte[] data)
        {
            RetChampionBoxKillMonster ret = ProtobufHelper.DeSerialize<RetChampionBoxKillMonster>(data);
            if (ret.retcode != 0)
            {
                SuperDebug.LogError("=== Kill enemy failed. ===");
                return;
            }
            // A reply for a normal target updates gold, diamond, energy and score. A reply for a
            // friendly target applies none of its values and only clears the flag.
            if (!m_IsFriendly)
            {
                SetGoldInfo(ret.gold);
                SetDiamondInfo(ret.diamond);
                SetEnergy(ret.energy);
                SetScore(ret.score);
            }
            else
            {
                m_IsFriendly = false;
            }
        }

        #endregion

        #region Push

        void OnGenEnemies(byte[] data)
        {
            // Pushed by the server. The monster info is validated and then handed to the manager
            // to spawn.
            RetChampionBoxGenMonster ret = ProtobufHelper.DeSerialize<RetChampionBoxGenMonster>(data);
            if (ret.retcode != 0)
            {
                SuperDebug.LogError("=== Generate enemy failed. ===");
                return;
            }
            if (ret.monsterInfo == null)
            {
                SuperDebug.LogError("=== Generate enemy failed: enemy info is null. ===");
                return;
            }

            UIOAChampionPunchManager.Instance.GenerateEnemy(ret.monsterInfo);
        }

        void OnEnergySkill(byte[] data)
        {
            RetChampionBoxBigSkill ret = ProtobufHelper.DeSerialize<RetChampionBoxBigSkill>(data);
            if (ret.retcode != 0)
            {
                SuperDebug.LogError("=== Energy skill failed. ===");
                return;
            }
            // Switching the effect off and then on restarts it even if it is still playing.
            m_SkillEffectObj.SetActive(false);
            m_SkillEffectObj.SetActive(true);

            UIOAChampionPunchManager.Instance.KillAllEnemy(false);

            SetGoldInfo(ret.gold);
            SetDiamondInfo(ret.diamond);
            // Energy is emptied locally rather than taken from the reply.
            SetEnergy(0);
            SetScore(ret.score);
        }

        void OnFriendlyArrival(byte[] data)
        {
            RetChampionBoxKillMonster ret = ProtobufHelper.DeSerialize<RetChampionBoxKillMonster>(data);
            if (ret.retcode != 0)
            {
                // A failed push is dropped without logging.
                return;
            }

            SetGoldInfo(ret.gold);
            SetDiamondInfo(ret.diamond);
            SetEnergy(ret.energy);

            // Only the first award entry of the push is added to the running count.
            m_CurrentFriendlyAwardNum += ret.retAward[0].num;
            SetAwardNum(m_CurrentFriendlyAwardNum);
            SetScore(ret.score);
        }

        /// <summary>
        /// On success it freezes every enemy and records overFlag 0 as a win. It then opens the
        /// result panel, after first closing the quit confirmation if that is open, and stops the
        /// per-second timers.
        /// </summary>
        void OnGameOver(byte[] data)
        {
            RetChampionBoxOver ret = ProtobufHelper.DeSerialize<RetChampionBoxOver>(data);
            if (ret.retcode != 0)
            {
                SuperDebug.LogError("=== Game over failed. ===");
                return;
            }
            UIOAChampionPunchManager.Instance.StopAllEnemy();
            m_IsResultSuccess = ret.overFlag == 0;
            if (m_IsInTipsView)
            {
                EventBus.Instance.Dispatch(UIOAChampionPunchEvent.CloseTipsView);
                // The result panel opens at the end of the frame, after the close event has been
                // dispatched.
                StartCoroutineManager.Start(GotoResultViewCoroutine());
            }
            else
            {
                GotoResultView();
            }
            CancelInvoke();
        }

        #endregion

        void RequestQuitMiniGame()
        {
            DOAService.Instance.CallRemote<ReqChampionBoxOver>(Command.REQ_CHAMPIONBOXOVER, new ReqChampionBoxOver(), Command.RET_CHAMPIONBOXOVER, ResponseQuitMiniGame);
        }

        /// <summary>
        /// OnExitMiniGame runs on any reply, with a null event, so quitting always returns to the
        /// main panel.
        /// </summary>
        void ResponseQuitMiniGame(byte[] data)
        {
            RetChampionBoxOver ret = ProtobufHelper.DeSerialize<RetChampionBoxOver>(data);

            OnExitMiniGame(null);            
        }

        IEnumerator GotoResultViewCoroutine()
        {
            yield return Yielders.EndOfFrame;
            GotoResultView();
        }

        void GotoResultView()
        {
            OAChampionPunchResultModel model = new OAChampionPunchResultModel(m_IsResultSuccess);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchResult, model);
        }

        /// <summary>
        /// The award item is parented at the award anchor with zero offset and unit scale, and
        /// stays hidden until a start response fills it.
        /// </summary>
        void CreateAwardPrefab()
        {
            m_AwardPref = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null,true);
            m_AwardPref.transform.SetParent(m_AwardPos);
            m_AwardPref.transform.localPosition = Vector3.zero;
            m_AwardPref.transform.localScale = Vector3.one;
            m_AwardPref.SetActive(false);
        }

        void StoreUsingMaterials()
        {
            // Path i loads into array index i, which UpdateGameTime and UpdateScore use as the
            // digit value i.
            string[] paths1 = new string[]
            {
                "Assets/Prefabs/Material/M_Arena_time_0.mat",
                "Assets/Prefabs/Material/M_Arena_time_1.mat",
                "Assets/Prefabs/Material/M_Arena_time_2.mat",
                "Assets/Prefabs/Material/M_Arena_time_3.mat",
                "Assets/Prefabs/Material/M_Arena_time_4.mat",
                "Assets/Prefabs/Material/M_Arena_time_5.mat",
                "Assets/Prefabs/Material/M_Arena_time_6.mat",
                "Assets/Prefabs/Material/M_Arena_time_7.mat",
                "Assets/Prefabs/Material/M_Arena_time_8.mat",
                "Assets/Prefabs/Material/M_Arena_time_9.mat"
            };
            // The returned array replaces m_TimeUseMat. The callback only raises the flag that
            // InitMiniGameInfo waits on.
            m_TimeUseMat = MaterialFactory.Instance.GetMaterials(paths1, (mats) =>
            {
                m_IsTimeUseMatPreloaded = true;
            });

            string[] paths2 = new string[]
            {
                "Assets/Prefabs/Material/M_Arena_score_0.mat",
                "Assets/Prefabs/Material/M_Arena_score_1.mat",
                "Assets/Prefabs/Material/M_Arena_score_2.mat",
                "Assets/Prefabs/Material/M_Arena_score_3.mat",
                "Assets/Prefabs/Material/M_Arena_score_4.mat",
                "Assets/Prefabs/Material/M_Arena_score_5.mat",
                "Assets/Prefabs/Material/M_Arena_score_6.mat",
                "Assets/Prefabs/Material/M_Arena_score_7.mat",
                "Assets/Prefabs/Material/M_Arena_score_8.mat",
                "Assets/Prefabs/Material/M_Arena_score_9.mat"
            };
            m_ScoreUseMat = MaterialFactory.Instance.GetMaterials(paths2, (mats) =>
            {
                m_IsScoreUseMatPreloaded = true;
            });
        }
    }
}
