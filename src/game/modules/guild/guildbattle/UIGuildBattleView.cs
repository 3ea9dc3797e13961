/*
 * Main guild battle screen. Open registers a per-tick handler and two widget events, then calls
 * Refresh. Refresh requests battle info from the server and, on success, fills in season, round,
 * guild names, scores and both sides' position panels, and activates the widget for the current
 * phase. Each tick updates the countdown text. When the phase read from the shared battle status
 * differs from the one last shown, the tick notifies the battle widget and refreshes again. Close
 * undoes the registrations made in Open.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.schedule;
using game.common.ui.events;
using Assets.Scripts.lib.gameObjectFactory;
using game.modules.ranking;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildbattle
{
    public class UIGuildBattleView : ViewBase
    {
        [UIChild("Image_banner")]
        private GameObject m_bg;

        [UIChild("Text_title_saiji")]
        private Text m_textSeason;
        [UIChild("Text_myself")]
        private Text m_selfGuildName;
        [UIChild("Text_rival")]
        private Text m_enemyGuildName;
        [UIChild("Panel_myself")]
        private UIGuildBattlePeopleStatus m_selfBattleData;
        [UIChild("Panel_rival")]
        private UIGuildBattlePeopleStatus m_enemyBattleData;
        [UIChild("Panel_rival_none")]
        private GameObject m_objEnemyEmpty;

        [UIChild("Panel_lock")]
        private WidgetGuildBattleRest m_widgetRestStatus;
        [UIChild("Panel_enroll")]
        private WidgetGuildSignUp m_widgetSignUp;
        [UIChild("Panel_ready")]
        private WidgetGuildBattlePrepare m_widgetPrepare;
        [UIChild("Panel_battle")]
        private WidgetGuildBattleFight m_widgetBattle;

        [UIChild("Image_myself_zjf")]
        private GameObject m_objSelfIntegral;
        [UIChild("Image_rival_zjf")]
        private GameObject m_objEnemyIntegral;
        [UIChild("Text_myself_zjf_num")]
        private Text m_textSlefIntegral;
        [UIChild("Text_rival_zjf_num")]
        private Text m_textEnemyIntegral;

        [UIChild("btn_ph")]
        private GameObject m_btnRank;
        [UIChild("btn_zb")]
        private GameObject m_btnBattleLog;
        [UIChild("btn_dz")]
        private GameObject m_btnBattleProgress;
        [UIChild("btn_sd")]
        private GameObject m_btnShop;
        [UIChild("btn_jl")]
        private GameObject m_btnAward;
        [UIChild("btn_gz")]
        private GameObject m_btnRule;

        [UIChild("Text_round")]
        private Text m_textRound;
        [UIChild("Text_cd")]
        private Text m_textCDTime;

        /// <summary>
        /// The phase last applied to the screen, compared on every tick to detect a phase change.
        /// </summary>
        private EGuildBattleType m_battleType;
        [UIChild("eff_node")]
        private Transform m_effectNode;
        [UIChild("Image_title_saiji")]
        private Transform m_effSeason = null;
        /// <summary>
        /// Banner effect kept while a rival exists; it stays null until its asynchronous load
        /// completes.
        /// </summary>
        private GameObject m_objBannerEffect = null;

        public UIGuildBattleView()
        {
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnRank).onClick = new System.Action<GameObject>(this.OnBtnRankClicked);
            UIEventListener.Get(m_btnBattleLog).onClick = new System.Action<GameObject>(this.OnBtnBattleLogClicked);
            UIEventListener.Get(m_btnBattleProgress).onClick = new System.Action<GameObject>(this.OnBtnBattleProgressClicked);
            UIEventListener.Get(m_btnShop).onClick = new System.Action<GameObject>(this.OnBtnShopClicked);
            UIEventListener.Get(m_btnAward).onClick = new System.Action<GameObject>(this.OnBtnAwardClicked);
            UIEventListener.Get(m_btnRule).onClick = new System.Action<GameObject>(this.OnBtnRuleClicked);
            // The static banner image stays hidden until Refresh finds there is no rival.
            m_bg.SetActive(false);
            // The season effect loads asynchronously and is attached under the season title, with
            // its transform reset to the title's origin.
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIGuildBattlePrefab_saiji.prefab", (go) =>
            {
                go.transform.SetParent(m_effSeason);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }, true);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The tick handler drives the countdown and phase-change detection; Close removes it.
            RealTimeSchedule.Instance.IfNotThenRegisterTickEvent(this.OnCurrentTimeChanged);
            // Both events are removed in Close, so each Open needs a matching Close to avoid
            // attaching handlers twice.
            m_widgetSignUp.SignUpSuccess += this.SignUpSuccessCallback;
            m_widgetBattle.ReqGuildBattleReport += this.BattleModelReqGuildBattleReport;
            this.Refresh();
        }

        /// <summary>
        /// 红点检测
        /// </summary>
        private void CheckRedDot()
        {
            //战报
            Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildBattleHaveNewReport, m_btnBattleLog, Assets.Scripts.utils.RedPosition.Top_Left, Assets.Scripts.utils.RedDotType.NormalRed);

            //奖励
            Assets.Scripts.utils.RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildBattleFeatsAward, m_btnAward, Assets.Scripts.utils.RedPosition.Top_Left, Assets.Scripts.utils.RedDotType.NormalRed);
        }

        public override void Close()
        {
			base.Close();
            RealTimeSchedule.Instance.UnRegisterTickEvent(this.OnCurrentTimeChanged);
            m_widgetSignUp.SignUpSuccess -= this.SignUpSuccessCallback;
            m_widgetBattle.ReqGuildBattleReport -= this.BattleModelReqGuildBattleReport;
        }

        private void OnCurrentTimeChanged(System.DateTime currentTime)
        {
            if (m_textCDTime == null)
            {
                return;
            }

            // Rebuilt the same way as in the battle status, so the countdown compares against the
            // same seconds-since-midnight thresholds.
            long time = TimeUtils.GetSecondsWithTime(currentTime.Second, currentTime.Minute, currentTime.Hour, 0, 0, 0);
            // The countdown uses the phase cached by the previous CurrentStatus read, which the
            // next line refreshes.
            m_textCDTime.text = TimeUtils.SecondsToHHMMSS(GuildManager.Instance.BattleStatus.GetCountDownTime(time));
            EGuildBattleType currentType = GuildManager.Instance.BattleStatus.CurrentStatus;
            // Only a phase change triggers a server refresh; ordinary ticks only update the
            // countdown text.
            if (currentType == m_battleType)
            {
                return;
            }
            else
            {
                m_battleType = currentType;
                // The battle widget is notified at once, while Refresh applies its result later in
                // the server callback.
                m_widgetBattle.ReportStatusChange();
                this.Refresh();
            }
        }

        private void SignUpSuccessCallback()
        {
            // Going through the property reformats the text, so the self panel shows the new
            // sign-up without waiting for a server refresh.
            m_selfBattleData.NormalCount ++;
        }

        private void Refresh()
        {
            GuildManager.Instance.ReqGuildBattleInfo(new ReqConsortiaBattleInfo(), (retCallback) =>
            {
                // Return code 1 shows an alert; any other failure code leaves the screen
                // unchanged.
                if (retCallback.retcode != 0)
                {
                    if (retCallback.retcode == 1)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.GuildManagerText1);
                    }
                }
                else
                {
                    CheckRedDot();
                    // The phase is read once and used for every decision below, so all widgets are
                    // set from the same phase.
                    EGuildBattleType currentType = GuildManager.Instance.BattleStatus.CurrentStatus;
                    m_textSeason.text = string.Format(GuildTextConst.BattleText2, GuildManager.Instance.BattleStatus.BattleSeason);
                    // The round line is visible only in the None, SignUp and Resting phases. On a
                    // rest day it shows a fixed text instead of the round number.
                    m_textRound.gameObject.SetActive(currentType == EGuildBattleType.None || 
                        currentType == EGuildBattleType.SignUp || 
                        currentType == EGuildBattleType.Resting);
                    // Storing the phase here stops the tick handler from starting another refresh
                    // for the same phase.
                    m_battleType = currentType;
                    m_textRound.text = currentType == EGuildBattleType.Resting ? GuildTextConst.BattleText18 : 
                        string.Format(GuildTextConst.BattleText3, GuildManager.Instance.BattleStatus.BattleRound);
                    m_selfBattleData.SetData(true, retCallback);
                    m_selfGuildName.text = GuildManager.Instance.Name;
                    
                    // A rival counts as present only when the message has rival position counts.
                    // That one test drives the rival panel, score, banner and empty-state objects.
                    m_enemyBattleData.gameObject.SetActive(retCallback.rival_battle_position_count.Count > 0);
                    m_objEnemyIntegral.SetActive(retCallback.rival_battle_position_count.Count > 0);
                    //Banner
                    if (retCallback.rival_battle_position_count.Count > 0)
                    {
                        // The banner effect is loaded once and kept across refreshes while a rival
                        // remains.
                        if (m_objBannerEffect == null)
                        {
                            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_UIGuildBattlePrefab_banner.prefab", (go) =>
                            {
                                m_objBannerEffect = go;
                                m_objBannerEffect.transform.SetParent(m_effectNode.transform);
                                m_objBannerEffect.transform.localScale = Vector3.one;
                                m_objBannerEffect.transform.localPosition = Vector3.zero;
                            }, true);
                        }
                    }
                    else
                    {
                        if (m_objBannerEffect != null)
                        {
                            // Without a rival the effect is destroyed and the static jpg banner is
                            // shown instead.
                            Destroy(m_objBannerEffect);
                        }
                        TextureUtil.SetImageWithJpg(m_bg, "banner_guild2", GameUIPath.Banner);
                    }
                    m_bg.SetActive(retCallback.rival_battle_position_count.Count <= 0);
                    m_objEnemyEmpty.SetActive(retCallback.rival_battle_position_count.Count <= 0);

                    m_textSlefIntegral.text = GuildManager.Instance.BattleIntegral.ToString();

                    // For None, SignUp and Prepare, exactly one of the rest, sign-up and prepare
                    // widgets is active. The battle widget is active for any phase ordered after
                    // Prepare in the enum.
                    m_widgetRestStatus.Active = m_battleType == EGuildBattleType.None;
                    m_widgetSignUp.Active = m_battleType == EGuildBattleType.SignUp;
                    m_widgetPrepare.Active = m_battleType == EGuildBattleType.Prepare;
                    m_widgetBattle.Active = m_battleType > EGuildBattleType.Prepare;

                    //第二天开始播放特效
                    if (m_battleType == EGuildBattleType.None)
                    {
                        // In the None phase the three per-battle effect flags are cleared, so each
                        // effect is treated as not yet played.
                        GuildManager.Instance.HasPlayNormalBattleEffect = false;
                        GuildManager.Instance.HasPlayEliteBattleEffect = false;
                        GuildManager.Instance.HasPlayCommanderBattleEffect = false;
                    }

                    // The battle widget receives the phase for every phase ordered after SignUp,
                    // including Prepare while that widget is inactive.
                    if (m_battleType > EGuildBattleType.SignUp)
                    {
                        m_widgetBattle.SetData(m_battleType);
                    }

                    if (m_battleType == EGuildBattleType.SignUp)
                    {
                        // The sign-up widget is told whether this guild has already joined.
                        m_widgetSignUp.SetData(retCallback.has_join);
                    }

                    if (retCallback.rival_battle_position_count.Count > 0)
                    {
                        m_enemyBattleData.SetData(false, retCallback);
                        m_enemyGuildName.text = retCallback.rival_consortia_name;
                        m_textEnemyIntegral.text = retCallback.rival_battle_score.ToString();
                    }
                    else
                    {
                        // Without a rival, only the rival name is cleared.
                        m_enemyGuildName.text = string.Empty;
                    }
                }
            });
        }

        /// <summary>
        /// Fetches the report list for the battle widget. On any failure code it passes null to the
        /// callback; on success it refreshes red dots and passes the message.
        /// </summary>
        private void GetBattleReport(System.Action<RetConsortiaBattleReportList> callback)
        {
            var msg = new ReqConsortiaBattleReportList();
            msg.is_last = false;
            GuildManager.Instance.ReqGuildBattleReportList(msg, (retCallback) =>
            {
                if (retCallback.retcode != 0)
                {
                    if (callback != null)
                    {
                        callback(null);
                    }
                }
                else
                {
                    CheckRedDot();
                    if (callback != null)
                    {
                        callback(retCallback);
                    }
                }
            });
        }

        private void OnBtnRankClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var model = new RankingListViewModel();
            // Opens the wrapped total ranking view with the guild page and its sub page
            // preselected.
            model.PageLabelType = RANKING_PAGE_LABEL_TYPE.ENUM_RANKING_PAGE_LABEL_TYPE_GH;
            model.SubPageLabelType = RANKING_SUB_PAGE_LABEL_TYPE.ENUM_RANKING_SUB_PAGE_LABEL_TYPE_GHZJF;
            WrapViewManager.Instance.WrapView(EFuncUnlockType.JTotalRank, model);
        }

        private void OnBtnBattleLogClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            var msg = new ReqConsortiaBattleReportList();
            msg.is_last = false;
            GuildManager.Instance.ReqGuildBattleReportList(msg, (retCallback) =>
            {
                // A null response and codes other than 0 and 1 are ignored, and code 1 shows an
                // alert.
                if (retCallback == null || (retCallback.retcode != 0 && retCallback.retcode != 1))
                {
                    return;
                }
                else if (retCallback.retcode == 1)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildNodeContributionCardText4);
                }
                else
                {
                    CheckRedDot();
                    // The report panel opens only when the current or the last report total is
                    // positive; otherwise an alert is shown instead.
                    if (retCallback.report_total <= 0 && retCallback.last_report_total <= 0)
                    {
                        AlertPup.Instance().Alert(GuildTextConst.BattleText4);
                    }
                    else
                    {
                        var model = new GuildBattleReportModel();
                        model.Data = retCallback;
                        // Red dots are checked again when the report panel closes.
                        model.CloseCallback = () =>
                        {
                            CheckRedDot();
                        };
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleReportView, model);
                    }
                }
            });
        }

        private void OnBtnBattleProgressClicked(GameObject obj)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleProgressView, null);
        }

        private void OnBtnShopClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            game.modules.Shop.ShopTool.OpenShop(ShopType.ShopType_ClubWar);
        }

        private void OnBtnAwardClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildSeasonAwardModel model = new GuildSeasonAwardModel();
            // Red dots are checked again when the award panel closes.
            model.CloseCallback = () =>
            {
                CheckRedDot(); 
            };
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleSeasonAwardView, model);
        }

        private void OnBtnRuleClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("规则按钮");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildBattleRuleView, null);
        }
        /// <summary>
        /// Handler for the battle widget's report request event; it only forwards to
        /// GetBattleReport.
        /// </summary>
        private void BattleModelReqGuildBattleReport(System.Action<RetConsortiaBattleReportList> callback)
        {
            this.GetBattleReport(callback);
        }
    }
}
