/*
 * Shows the entry screen of a mini game. It displays the attempts available against the maximum, a
 * start button that is greyed out and disabled when none are left, and a countdown to the next
 * regained attempt. On Open it asks the server for the current state. The reply fills the shared
 * manager's scores and rewards, and it starts a once-per-second timer when attempts are below the
 * maximum. Starting, exiting and closing go through EventBus events rather than direct calls.
 */
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.timer;
using game.common.ui.events;
using MsgPb;
using System;
using UnityEngine;
using UnityEngine.UI;
using utils;
using jalvonia.game.common.ui;

namespace game.modules.operateactivity.oachampionpunch
{
    internal class UIOAChampionPunchTrialView : jalvonia.game.common.ui.ViewBase
    {
        [UIChild("Panel_hint")]
        private GameObject m_HintPanel;
        [UIChild("Text_hint_time")]
        private Text m_HintTime;
        [UIChild("Text_tzcs_num")]
        private Text m_TzcsText;
        [UIChild("Panel_question")]
        private GameObject m_RuleBtn;
        [UIChild("Button_ksxl")]
        private Button m_StartBtn;

        private GameObject m_StartBtnObj;

        /// <summary>
        /// Seconds left until the next attempt is regained; counted down by UpdateStartCdTime.
        /// </summary>
        private long m_StartCdTimeForView;

        private int m_CanStartCnt;

        private long m_RefreshInterval;

        /// <summary>
        /// Set only by the CloseTrialView handler, so Back closes the view itself instead of
        /// dispatching ExitMiniGame.
        /// </summary>
        private bool m_CloseSelf = false;

        private int m_MaxStartCnt;


        public UIOAChampionPunchTrialView()
        {

        }

        private void Awake()
        {
            this.InitAllChildren();

            UIEventListener.Get(m_RuleBtn).onClick = OnRuleClicked;
            m_StartBtn.onClick.AddListener(OnStartBtnClicked);

            m_HintPanel.SetActive(false);
            m_StartBtnObj = m_StartBtn.gameObject;
            UiUtils.SetGaryMaskMaterial(m_StartBtnObj, false);
            UiUtils.SetGaryMask(m_StartBtnObj, 0);
        }

        public override void Open(PanelModelBase model)
        {
            // Read before the request is sent, because the reply handler compares the attempt
            // count against it.
            m_MaxStartCnt = UIOAChampionPunchManager.Instance.ChampionBoxCommon.max_cnt;

            RequestMiniGameInfo();

            m_CloseSelf = false;

            // Subscribed on every Open and removed in both Back and Close, so reopening does not
            // stack handlers.
            EventBus.Instance.Add(UIOAChampionPunchEvent.CloseTrialView, OnReceiveEventCloseTrialView);
            EventBus.Instance.Dispatch(UIOAChampionPunchEvent.HideGameInfoView);

            base.Open(model);
        }

        public override void Back()
        {
            EventBus.Instance.Remove(UIOAChampionPunchEvent.CloseTrialView, OnReceiveEventCloseTrialView);

            if (m_CloseSelf)
            {
                m_CloseSelf = false;
                base.Back();
            }
            else
            {
                EventBus.Instance.Dispatch(UIOAChampionPunchEvent.ExitMiniGame);
            }
            // Stops the countdown started by the server reply, whichever branch above ran.
            this.CancelInvoke();
        }

        public override void Close()
        {
            EventBus.Instance.Remove(UIOAChampionPunchEvent.CloseTrialView, OnReceiveEventCloseTrialView);

            this.CancelInvoke();
            base.Close();
        }

        private void OnStartBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            EventBus.Instance.Dispatch(UIOAChampionPunchEvent.StartMiniGame);
        }

        public void OnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchRule);
        }

        public void OnReceiveEventCloseTrialView(SimpleEvent se)
        {
            m_CloseSelf = true;
            // Goes through Back so the subscription is removed and the countdown stopped before
            // base.Back runs.
            Back();
        }

        private void RequestMiniGameInfo()
        {
            ReqChampionBoxInfo req = new ReqChampionBoxInfo();
            DOAService.Instance.CallRemote<ReqChampionBoxInfo>(Command.REQ_CHAMPIONBOXINFO, req, Command.RET_CHAMPIONBOXINFO, ResponseMiniGameInfo);
        }

        private void ResponseMiniGameInfo(byte[] data)
        {
            var result = ProtobufHelper.DeSerialize<RetChampionBoxInfo>(data);
            // On a failed reply neither the view nor the manager is updated and no countdown
            // starts.
            if (result.retcode != 0)
            {
                SuperDebug.LogError("=== REQ_CHAMPIONBOXINFO failed. ===");
                return;
            }

            UIOAChampionPunchManager.Instance.HideAllEnemy();
            UIOAChampionPunchManager.Instance.LastScore = result.score;
            UIOAChampionPunchManager.Instance.CurrentScore = result.score;

            UIOAChampionPunchManager.Instance.GoldAward = result.gold;
            UIOAChampionPunchManager.Instance.DiamondAward = result.diamond;
            UIOAChampionPunchManager.Instance.AwardItemList = result.friendAward;
            UIOAChampionPunchManager.Instance.SetScoreAwardList(result.awardInfo);

            EventBus.Instance.Dispatch(UIOAChampionPunchEvent.RefreshScoreFromTrialView);

            m_RefreshInterval = result.refreshCd;

            m_CanStartCnt = result.curCanBattleCnt;
            UpdateStartBtnInfos();

            if (m_CanStartCnt < m_MaxStartCnt)
            {
                // Example: refreshed at 1000 with a 600 second cd and server time 1300 gives 300
                // seconds left. If the result is not positive, no timer starts and the hint panel
                // keeps its current state.
                m_StartCdTimeForView = result.refreshTimeStamp + result.refreshCd - ServerTime.Instance.GetTime();
                if (m_StartCdTimeForView > 0)
                {
                    // Unity calls the method by its name string, at once and then every second, so
                    // the string must match the method name.
                    this.InvokeRepeating("UpdateStartCdTime", 0, 1);
                    m_HintPanel.SetActive(true);
                }
            }
            else
            {
                m_HintPanel.SetActive(false);
            }
        }

        // Logic stuffs.
        private void UpdateStartBtnInfos()
        {
            m_TzcsText.text = String.Format("{0}/{1}", m_CanStartCnt, m_MaxStartCnt);
            // Grey mask and disabled button both follow the same rule: zero attempts left.
            UiUtils.SetGaryMask(m_StartBtnObj, m_CanStartCnt > 0 ? 0 : 1);
            m_StartBtn.interactable = (m_CanStartCnt > 0 ? true : false);
        }

        private void UpdateStartCdTime()
        {
            m_HintTime.text = TimeUtils.SecondsToHHMMSS(m_StartCdTimeForView);

            // At zero an attempt is regained locally without asking the server, and the countdown
            // restarts from the full interval. Example: with an interval of 600, the value becomes
            // 600 and then 599 after the decrement below.
            if (m_StartCdTimeForView <= 0)
            {
                m_StartCdTimeForView = m_RefreshInterval;
                m_CanStartCnt++;
                UpdateStartBtnInfos();
            }
            m_StartCdTimeForView--;

            // Once the maximum is reached there is nothing left to count down, so the hint is
            // hidden and the repeating call stopped.
            if (m_CanStartCnt >= m_MaxStartCnt)
            {
                m_HintPanel.SetActive(false);
                CancelInvoke();
            }
        }



    }
}
