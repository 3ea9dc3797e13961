/*
 * Main panel of the power-award activity. Opening it sends a request. The response fills the four
 * tab panels, the hero image, the countdown and the player's own power and rank texts. It then
 * selects the default tab. Tab clicks switch which of the four panels is active and which
 * description text is shown. All of these read the stored response. Closing disposes the refresh
 * timer. When the activity countdown ends, the panel goes back and destroys itself.
 */
using jalvonia.game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using game.modules.Shop;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oapoweraward
{
    /// <summary>
    /// 战力奖励活动主界面
    /// </summary>

    public class UIOAPowerAwardView : ViewBase
    {
        [UIChild("Btn_close")]
        private GameObject m_CloseBtn;

        [UIChild("Panel_yeqian")]
        private TabController m_TabCtrl;

        [UIChild("Panel_phjl")]
        private GameObject m_RankAwardObj;

        [UIChild("Panel_zljl")]
        private GameObject m_PowerAwardObj;

        [UIChild("Panel_zlph")]
        private GameObject m_PowerRankObj;

        [UIChild("Panel_rwjs")]
        private GameObject m_AwardCharaIntroObj;

        /// <summary>
        /// Binds the same child as m_RankAwardObj, as a component instead of a GameObject. The
        /// other three view fields below pair the same way.
        /// </summary>
        [UIChild("Panel_phjl")]
        private UIOAPowerAwardRankView m_RankAward;

        [UIChild("Panel_zljl")]
        private UIOAPowerAwardPowerView m_PowerAward;

        [UIChild("Panel_zlph")]
        private UIOAPowerAwardPowerRankView m_PowerRank;

        [UIChild("Panel_rwjs")]
        private UIOAPowerAwardInfoView m_AwardCharaIntro;

        [UIChild("Text_tips")]
        private Text m_DescText;

        [UIChild("Text_self_power")]
        private Text m_SelfPowerText;

        [UIChild("Text_self_power_rank")]
        private Text m_SelfRankText;

        [UIChild("Text_award_condition")]
        private Text m_RankAwardBasePower;

        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_Timer;

        [UIChild("Text_cd_time")]
        private Text m_LeftTimeText;

        [UIChild("Image_chara")]
        private GameObject m_AwardCharaImage;

        [UIChild("Btn_rule")]
        private UnityEngine.UI.Button m_RuleBtn;

        [UIChild("Panel_information")]
        private GameObject m_TipsPanel;

        [UIChild("Panel_hdsj")]
        private GameObject m_TimePanel;

        [UIChild("Text_hdyjs")]
        private GameObject m_TimeOverPanel;

        private MsgPb.RetDynamicActivityRankAward m_Data;

        private void Awake()
        {
            this.InitAllChildren();

            // Every tab press is allowed, because OnTabBtnClickedCheck always returns true.
            m_TabCtrl.OnButtonClicked += OnTabBtnClicked;
            m_TabCtrl.PreButtonClicked += OnTabBtnClickedCheck;
            UIEventListener.Get(m_CloseBtn).onClick = OnCloseBtnClicked;
            m_RuleBtn.onClick.AddListener(OnRuleBtnClicked);
            // All four panels start hidden until a tab is selected after the data arrives.
            m_PowerAwardObj.SetActive(false);
            m_RankAwardObj.SetActive(false);
            m_PowerRankObj.SetActive(false);
            m_AwardCharaIntroObj.SetActive(false);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            RequestOARankAwardInfo();
        }

        public override void Close()
        {
            // The timer is disposed before base.Close, so its callbacks stop with the panel.
            m_Timer.Dispose();
            base.Close();
        }

        #region PrivateMethod

        private void OnTabBtnClicked(int idx)
        {
            // Exactly one of the four panels is active for indices 0 to 3.
            m_RankAwardObj.SetActive(idx == 0);
            m_PowerAwardObj.SetActive(idx == 1);
            m_PowerRankObj.SetActive(idx == 2);
            m_AwardCharaIntroObj.SetActive(idx == 3);

            // Tab 0 shows the rank text and tab 1 the power text. Any other index also shows the
            // rank text.
            m_DescText.text = idx == 0
                                  ? m_Data.text_rank_ui
                                  : (idx == 1 ? m_Data.text_power_ui : m_Data.text_rank_ui);

            // The tips panel is hidden only on tab 3 and on any higher index.
            m_TipsPanel.SetActive(idx < 3);
        }

        private bool OnTabBtnClickedCheck(int idx)
        {
            return true;
        }

        private void OnRuleBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AssemblyCSharp.UIRuleModel uiRuleModel = new AssemblyCSharp.UIRuleModel();
            uiRuleModel.ruleStr = TextCsv.Load("rule_combat");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, uiRuleModel);
        }

        private void OnCloseBtnClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void SetAwardCharaImage(int charaId)
        {
            // The image name is built from the hero id. For example, id 12 gives
            // "Sendoutrewards_12".
            TextureUtil.SetImageWithPng(m_AwardCharaImage, "Sendoutrewards_" + charaId, GameUIPath.LoadBg);
        }

        /// <summary>
        /// 获取活动的数据
        /// </summary>
        private void RequestOARankAwardInfo()
        {
            var msg = new MsgPb.ReqDynamicActivityRankAward();
            // The response to this request is delivered to ResponseOARankAwardInfo.
            DOAService.Instance.CallRemote(game.common.Command.REQ_DYNAMIC_ACTIVITY_RANK_AWARD, msg, game.common.Command.RET_DYNAMIC_ACTIVITY_RANK_AWARD, ResponseOARankAwardInfo);
        }

        /// <summary>
        /// 获取活动的数据
        /// </summary>
        /// <param name="bytes"></param>
        private void ResponseOARankAwardInfo(byte[] bytes)
        {
            m_Data = ProtobufHelper.DeSerialize<MsgPb.RetDynamicActivityRankAward>(bytes);
            // On a nonzero code, an alert is chosen for code 1, code 2 or any other code. Nothing
            // is initialized and no tab is selected.
            if (m_Data.ret_code != 0)
            {
                SuperDebug.LogWarning(m_Data.ret_code);
                if (m_Data.ret_code == 1)
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_68"));
                }
                else if (m_Data.ret_code == 2)
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_77"));
                }
                else
                {
                    AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_78"));
                }
                return;
            }

            m_RankAward.InitInfo(m_Data.rank_awards);
            m_PowerAward.InitInfo(m_Data.power_awards);
            m_PowerRank.InitInfo(m_Data.rank_list);

            m_AwardCharaIntro.InitInfo(m_Data.hero_id, m_Data.text_skill);
            SetAwardCharaImage(m_Data.hero_id);

            // When count_down is at most sub_num, the ended state shows and the timer runs the
            // full count_down, then TimeEndCallBack closes the view. Otherwise the timer runs the
            // difference. For example, 100 and 30 give 70, after which only the ended panel is
            // swapped in.
            if (m_Data.count_down <= m_Data.sub_num)
            {
                m_LeftTimeText.text = TextCsv.Load("UI_Common_Text_150");
                m_Timer.InitTimer(m_Data.count_down, TimeEndCallBack, TimerShowFormot.DHHMMSS);
                m_TimePanel.SetActive(false);
                m_TimeOverPanel.SetActive(true);
            }
            else
            {
                m_TimePanel.SetActive(true);
                m_TimeOverPanel.SetActive(false);
                m_LeftTimeText.text = TextCsv.Load("UI_Common_Text_148");
                m_Timer.InitTimer(m_Data.count_down - m_Data.sub_num, () =>
                {
                    m_TimePanel.SetActive(false);
                    m_TimeOverPanel.SetActive(true);
                }, TimerShowFormot.DHHMMSS);
            }

            m_SelfPowerText.text = string.Format(m_Data.text_my_power, m_Data.my_power);
            // A rank of 1 or more is formatted into text_rank. A rank of zero or below uses the
            // not-in-rank text.
            m_SelfRankText.text = m_Data.my_rank >= 1 ? string.Format(m_Data.text_rank, m_Data.my_rank) : m_Data.text_not_in_rank;
            m_RankAwardBasePower.text = string.Format(m_Data.text_rank_award_power_min, m_Data.rank_power_min);

            // OnTabBtnClicked reads m_Data, so the tabs are set up only here, after a successful
            // response.
            m_TabCtrl.DefaultIndex = (int)UIOAPowerAwardManager.Instance.OASubType;
            m_TabCtrl.Reset();
        }

        private void TimeEndCallBack()
        {
            // Used only when the countdown ends while the activity has already ended. The panel
            // goes back and then destroys its own GameObject.
            Back();
            Destroy(this.gameObject);
        }

        #endregion
    }
}
