/*
 * Drives the world boss screen. On open it binds click handlers and event-bus listeners, takes the
 * shared config from WorldBossManager and requests the boss info. The reply goes to RefreshUI,
 * which sets each panel's visibility and contents from one WorldBossState value. Later updates
 * come from event-bus callbacks and from the fight and trusteeship replies; each one re-runs only
 * the setters it affects, mostly SetFightBtn, SetFightCD and SetFlushFightCD with the manager's
 * current values. Boss visuals load asynchronously as effects, guarded by m_nowLoadingEffId and
 * m_isWaitingSwitch, and Close undoes the bindings and releases the tween, timers and boss effect.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.lib;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using game.common.effect;
using jalvonia.game.common.manager;
using game.common.timer;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using WorldBoss;
using game.modules.share;
using game.modules.Shop;
using game.modules.vip;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;
using AssemblyCSharp;
using game.modules.chat;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace game.modules.WorldBoss
{
    /// <summary>
    /// 世界BossView
    /// </summary>
    public class WorldBossView : ViewBase
    {
        #region ComponentValiable

        #region 本类字段

        /// <summary>
        /// 世界Boss配表内容
        /// </summary>
        private WorldbossObj m_config;
        /// <summary>
        /// 当前世界BOSS配表内容
        /// </summary>
        private WorldbossMonsterObj m_wbMonsterObj;
        /// <summary>
        /// 当前Boss特效
        /// </summary>
        private EffectUnit m_effNowBoss;
        /// <summary>
        /// 现在正在加载动画Id
        /// </summary>
        private int m_nowLoadingEffId;

        #endregion

        #region 可视区域换装部分

        /// <summary>
        /// 奖励按钮
        /// </summary>
        [UIChild("Image_jl")]
        private GameObject m_goAward;
        /// <summary>
        /// 排行按钮
        /// </summary>
        [UIChild("Image_ph")]
        private GameObject m_goRank;
        /// <summary>
        /// 活动简介
        /// </summary>
        [UIChild("Image_question_bg")]
        private GameObject m_goRule;
        /// <summary>
        /// 底部聊天框
        /// </summary>
        [UIChild("Panel_chat")]
        private ChatMainViewPart m_chatFloatView;

        #endregion

        #region 小Tips界面区域换装部分

        /// <summary>
        /// 离开按钮倒计时
        /// </summary>
        [UIChild("Text_djs_timer")]
        private ShopRefreshTimer m_countDownTimer;
        /// <summary>
        /// 打击报告开关条状按钮
        /// </summary>
        [UIChild("Slider_antialias")]
        private Slider m_sliderReportOnOff;
        /// <summary>
        /// 打击报告开关文字
        /// </summary>
        [UIChild("text_antialias_select")]
        private Text m_textReportOnOff;
        /// <summary>
        /// 气场文字
        /// </summary>
        [UIChild("Image_BubbleTips")]
        private WBBubble m_textBubbleTips;

        #endregion

        #region BOSS界面区域换装部分

        /// <summary>
        /// BOSS图片
        /// </summary>
        [UIChild("Image_texture")]
        private Image m_imgBoss;
        /// <summary>
        /// BOSS特效容器
        /// </summary>
        [UIChild("Panel_boss_eff_contener")]
        private GameObject m_effContener;
        /// <summary>
        /// BOSS名字
        /// </summary>
        [UIChild("Text_bossName_normal")]
        private GameObject m_imgBossNameNormal;
        /// <summary>
        /// 暴走BOSS名字
        /// </summary>
        [UIChild("Text_bossName_rage")]
        private GameObject m_imgBossNameRage;
        /// <summary>
        /// BOSS血量
        /// </summary>
        [UIChild("Slider_bossHp")]
        private Slider m_sliderBossHp;
        /// <summary>
        /// BOSS血量值
        /// </summary>
        [UIChild("Text_bossHp")]
        private Text m_textBossHp;
        /// <summary>
        /// 暴走血量特效
        /// </summary>
        [UIChild("eff_UIWorldBossPrefab_kuangbao")]
        private GameObject m_goBossRageHpEff;

        #endregion

        #region 战斗界面区域换装部分

        /// <summary>
        /// 战斗CD
        /// </summary>
        [UIChild("Text_cd_timer")]
        private ShopRefreshTimer m_timerFightCD;
        /// <summary>
        /// 刷新CD
        /// </summary>
        [UIChild("Slider_js")]
        private Slider m_sliderFlushCD;
        /// <summary>
        /// 刷新CD清零按钮
        /// </summary>
        [UIChild("btn_js")]
        private Button m_btnFlushCD;
        /// <summary>
        /// 刷新CD特效
        /// </summary>
        [UIChild("eff_UIWorldBossPrefab_jiasu")]
        private GameObject m_goFlushCdEff;
        /// <summary>
        /// 开始战斗按钮
        /// </summary>
        [UIChild("Btn_kszd")]
        private GameObject m_goFight;
        /// <summary>
        /// 战斗按钮特效
        /// </summary>
        [UIChild("eff_Button")]
        private GameObject m_goFightBtnEffect;
        /// <summary>
        /// 托管开关
        /// </summary>
        [UIChild("Toggle_gj")]
        private Toggle m_toggleTrusteeship;

        #endregion

        #region 信息界面区域换装部分

        /// <summary>
        /// 信息界面
        /// </summary>
        [UIChild("Image_bg_ltxx")]
        private GameObject m_goInfoBg;

        #region 打击报告

        /// <summary>
        /// 打击报告界面
        /// </summary>
        [UIChild("Panel_report")]
        private WBFightReport m_wBFightReport;

        #endregion

        #region 战斗结果

        /// <summary>
        /// 战斗胜利描述
        /// </summary>
        [UIChild("Image_yjb")]
        private Image m_imgVictory;
        /// <summary>
        /// 战斗失败描述
        /// </summary>
        [UIChild("Image_jssb")]
        private Image m_imgDefeated;
        /// <summary>
        /// 战斗用时
        /// </summary>
        [UIChild("Text_useTime")]
        private Text m_textUseTime;
        /// <summary>
        /// 最终击杀者
        /// </summary>
        [UIChild("Text_killerName")]
        private Text m_textKillerName;
        /// <summary>
        /// 玩家未击杀描述
        /// </summary>
        [UIChild("Text_notKill")]
        private Text m_textNotKillDesc;

        #endregion
        
        #region 战斗伤害数值

        /// <summary>
        /// 战斗伤害数值动画
        /// </summary>
        [UIChild("Animator_zcsh1")]
        private Animator m_animatorDamageNum;
        /// <summary>
        /// 战斗伤害数值
        /// </summary>
        [UIChild("Text_zcsh")]
        private Text m_textDamageNum;

        #endregion


        #region 排行

        /// <summary>
        /// 排行界面父节点
        /// </summary>
        [UIChild("Panel_ButtomRight")]
        private GameObject m_goRankPageParent;
        /// <summary>
        /// 公会排行界面
        /// </summary>
        [UIChild("Panel_rank_guild")]
        private WBRankPage m_guildRankPage;
        /// <summary>
        /// 个人排行界面
        /// </summary>
        [UIChild("Panel_rank_personal")]
        private WBRankPage m_personalRankPage;

        #endregion

        #endregion

        #region 界面位置自适应

        /// <summary>
        /// 信息自适应
        /// </summary>
        [SerializeField]
        [Header("ui动态位置")]
        private List<WBUIPositionFixed> m_wBUIPositionFixedList;
        /// <summary>
        /// 血量节点
        /// </summary>
        [UIChild("Layout_hp")]
        private GameObject m_goLayoutHp;
        /// <summary>
        /// CD节点
        /// </summary>
        [UIChild("Layout_cd")]
        private GameObject m_goLayoutCD;

        #endregion
        
        #endregion

        /// <summary>
        /// Empty parameterless constructor. Child lookup and hiding happen in Awake, and bindings
        /// and data requests happen in Open.
        /// </summary>
        public WorldBossView() {}

        /// <summary>
        /// Binds the UIChild fields, then starts every boss, fight, result and rank element hidden.
        /// Nothing shows before the first info reply reaches RefreshUI, which switches on only what
        /// the current state needs.
        /// </summary>
        private void Awake()
        {
            // Runs before the hide calls below, because those calls dereference the UIChild
            // fields.
            this.InitAllChildren();

            // Installs the grey mask material on the fight button. SetFightBtn later sets it to 0
            // or 1 through SetGaryMask to show the button as usable or dimmed.
            UiUtils.SetGaryMaskMaterial(m_goFight);

            //隐藏具体Boss和战斗相关内容
            m_imgBoss.gameObject.SetActive(false);
            m_imgBossNameNormal.SetActive(false);
            m_imgBossNameRage.SetActive(false);
            m_sliderBossHp.gameObject.SetActive(false);
            m_textBossHp.gameObject.SetActive(false);
            m_goBossRageHpEff.SetActive(false);
            // The fight cooldown timer is hidden through its parent object, the same object that
            // SetFightCD toggles.
            m_timerFightCD.transform.parent.gameObject.SetActive(false);
            m_sliderFlushCD.gameObject.SetActive(false);
            m_goFlushCdEff.SetActive(false);
            m_goFight.SetActive(false);
            m_goFightBtnEffect.SetActive(false);
            m_toggleTrusteeship.gameObject.SetActive(false);

            //隐藏战斗结束显示状态
            m_goInfoBg.SetActive(false);
            m_imgVictory.gameObject.SetActive(false);
            m_textUseTime.gameObject.SetActive(false);
            m_textKillerName.gameObject.SetActive(false);
            m_imgDefeated.gameObject.SetActive(false);
            m_textNotKillDesc.gameObject.SetActive(false);
            //隐藏伤害自动隐藏效果
            m_animatorDamageNum.gameObject.SetActive(false);
            //隐藏浮动排行
            m_goRankPageParent.SetActive(false);
            //隐藏血量CD节点
            m_goLayoutHp.SetActive(false);
            // The HP and CD layout nodes are switched back on only by SetUIPosition: HP in the
            // fighting and defeated states, CD in the fighting states.
            m_goLayoutCD.SetActive(false);
            //隐藏打击报告开关
            m_sliderReportOnOff.gameObject.SetActive(false);
        }

        #region 按钮事件

        /// <summary>
        /// 点击规则按钮
        /// </summary>
        /// <param name="go"></param>
        private void ClickRule(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Loads the rule text into a UIRuleModel and opens the shared rule panel with that
            // model.
            UIRuleModel model = new UIRuleModel();
            model.ruleStr = TextCsv.Load("rule_worldboss");
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        }

        /// <summary>
        /// 点击奖励按钮回调
        /// </summary>
        /// <param name="obj"></param>
        private void ClickAward(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The award and rank buttons are active only for a non-Null state (see RefreshUI), so
            // these panels can only be opened while a boss state exists.
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossAward);
        }

        /// <summary>
        /// 点击排名按钮回调
        /// </summary>
        /// <param name="obj"></param>
        private void ClickRank(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossRank);
        }

        /// <summary>
        /// 点击CD清零按钮回调
        /// </summary>
        private void ClickFlushCD()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // While the refresh cooldown is still positive, an alert is shown and the
            // clear-cooldown panel is not opened. The panel opens only when NowFlushCd is 0 or
            // below.
            if (WorldBossManager.Instance.NowFlushCd > 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_23");
                return;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.WorldBossFlushCDView);
        }

        /// <summary>
        /// 点击战斗按钮回调
        /// </summary>
        /// <param name="obj"></param>
        private void ClickFight(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // The reply is handled by ReqFightCallback. This handler can only fire while
            // SetFightBtn has left the button's PointerClickComponent enabled.
            WorldBossManager.Instance.ReqBattle(new ReqBattle(), ReqFightCallback);
        }

        /// <summary>
        /// 请求战斗回调
        /// </summary>
        /// <param name="_ret"></param>
        private void ReqFightCallback(RespBattle _ret)
        {
            // res_code 0 means the fight went ahead. The simulated fight starts, flagged by
            // whether the success user id equals this player's charid. A local report line with
            // the damage is added under this player's name, and then the cooldown widgets are
            // rebuilt.
            if (_ret.res_code == 0)
            {
                WorldBossTools.StartWBSimulationFight(_ret.damage, _ret.abs.sucess_userid == UserManager.Instance.UserInfo.charid);
                m_wBFightReport.ClientAddNewReport(_ret.damage, UserManager.Instance.UserInfo.charname);
                // NowFightCd is read once so all three setters below work from the same cooldown
                // value.
                int fightCd = WorldBossManager.Instance.NowFightCd;
                SetFightBtn(WorldBossManager.Instance.State, fightCd);
                SetFightCD(WorldBossManager.Instance.State, fightCd);
                SetFlushFightCD(WorldBossManager.Instance.State, fightCd, WorldBossManager.Instance.NowFlushCd);
            }
            else if (_ret.res_code == 1)
            {
                // res_code 1 carries a remaining fight_cd. The alert quotes that value, and the
                // button and CD timer are redrawn from the server's number rather than the
                // manager's. The refresh slider is left as it is.
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_24", _ret.fight_cd);
                SetFightBtn(WorldBossManager.Instance.State, _ret.fight_cd);
                SetFightCD(WorldBossManager.Instance.State, _ret.fight_cd);
            }
            else
            {
                // Any other code only alerts and logs; no widget is changed.
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_26", _ret.res_code);
                SuperDebug.LogErrorFormat("WorldBoss.RespBattle，请求世界Boss战斗错误，错误码:{0}", _ret.res_code);
            }
        }

        /// <summary>
        /// 点击托管按钮回调
        /// </summary>
        /// <param name="go"></param>
        private void ClickTrusteeship(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            // Trusteeship requires a VIP level of at least the config's afk_vip. Below that, an
            // alert quoting the required level is shown and no request is sent. m_config is set in
            // Open, which also binds this handler.
            if (VipDataManager.Instance.VipLevel < m_config.afk_vip)
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_19", m_config.afk_vip);
                return;
            }

            ReqTrusteeship req = new ReqTrusteeship();
            // The requested state is the opposite of the toggle's current isOn. The toggle is set
            // to req.state only in the success branch below.
            req.state = !m_toggleTrusteeship.isOn;
            WorldBossManager.Instance.ReqTrusteeship(req, _ret =>
            {
                if (_ret.res_code == 0)
                {
                    if (req.state)
                        AlertPup.Instance().AlertOfTextID("UI_daily_boss_31");
                    else
                        AlertPup.Instance().AlertOfTextID("UI_daily_boss_32");

                    // The fight button must be redrawn because SetFightBtn's isCanFight reads
                    // WorldBossManager.Instance.Trusteeship: turning trusteeship on greys the
                    // button, and turning it off can enable it.
                    m_toggleTrusteeship.isOn = req.state;
                    //托管状态切换可能会导致战斗按钮状态变化
                    SetFightBtn(WorldBossManager.Instance.State, WorldBossManager.Instance.NowFightCd);
                }
                else
                {
                    // On failure, both the error code and the requested state are passed to the
                    // alert and written to the error log.
                    AlertPup.Instance().AlertOfTextID("UI_daily_boss_14", _ret.res_code, req.state);
                    SuperDebug.LogErrorFormat("WorldBoss.RespTrusteeship，请求世界Boss挂机状态切换失败，错误码:{0},请求状态，是否托管:{1}", _ret.res_code, req.state);
                }
            });
        }

        /// <summary>
        /// 点击打击报告开关按钮回调
        /// </summary>
        /// <param name="go"></param>
        private void ClickReportOnOff(GameObject go)
        {
            // The slider works as a two-position switch: 0 becomes 1, and any other value becomes
            // 0. The stored value defaults to -1 when the key is absent, so the first click always
            // writes. Example: slider at 1 with no key gives newValue 0 and oldValue -1, so 0 is
            // stored and the view is redrawn.
            int newValue = m_sliderReportOnOff.value == 0 ? 1 : 0;
            int oldValue = -1;
            if (LocalAccountServerData.HasKey("ReportOnOffKey"))
                oldValue = LocalAccountServerData.GetInt("ReportOnOffKey");
            // The value is saved and SetReportOnOff re-run only when it differs from the stored
            // one. SetReportOnOff reads the value back into the slider and shows or hides the
            // report with the matching label.
            if (oldValue != newValue)
            {
                LocalAccountServerData.SetInt("ReportOnOffKey", newValue);
                SetReportOnOff(WorldBossManager.Instance.State);
            }
        }

        #endregion

        #region 事件回调

        /// <summary>
        /// 当状态改变回调
        /// </summary>
        private void StateChange(SimpleEvent obj)
        {
            // data[0] is unboxed as an int and then cast to the enum, so the publisher must send a
            // boxed int. Every state change re-requests the full info, and InfoCallback then
            // redraws all widgets.
            WorldBossState state = (WorldBossState)(int)obj.data[0];
            if (state == WorldBossState.FightingRage)
            {
                // Starts the normal-to-rage transition and sets m_isWaitingSwitch. The SetBoss
                // inside the RefreshUI that follows then returns early, and the rage boss is drawn
                // when the transition effect completes.
                BeginSwitchBossEffect();
            }
            WorldBossManager.Instance.ReqInfo(new ReqInfo(), InfoCallback);
        }

        /// <summary>
        /// 战斗CD转好了回调
        /// </summary>
        /// <param name="obj"></param>
        private void FightCdOk(SimpleEvent obj)
        {
            // The cooldown is over, so all three setters get a fight cooldown of 0. This hides the
            // CD timer and the refresh slider, and enables the button if the state is fighting and
            // trusteeship is off.
            SetFightBtn(WorldBossManager.Instance.State, 0);
            SetFightCD(WorldBossManager.Instance.State, 0);
            SetFlushFightCD(WorldBossManager.Instance.State, 0, WorldBossManager.Instance.NowFlushCd);
        }

        private void SetFlushFightCd(SimpleEvent obj)
        {
            // data[0] is the new refresh cooldown and must be a boxed int. The fight cooldown
            // comes from the manager, because SetFlushFightCD hides the slider when that value is
            // 0.
            int flushCd = (int)obj.data[0];
            SetFlushFightCD(WorldBossManager.Instance.State, WorldBossManager.Instance.NowFightCd, flushCd);
        }

        /// <summary>
        /// 自动战斗
        /// </summary>
        /// <param name="obj"></param>
        private void AutoFight(SimpleEvent obj)
        {
            // data[0] must be an NtfAutoBattle. Its damage drives the damage text and hurt sound.
            // HP and the three cooldown widgets are then redrawn from manager values, and a report
            // line is added under this player's name.
            NtfAutoBattle ntf = (NtfAutoBattle)obj.data[0];
            SetFightResultDesc(ntf.damage);
            SetBossHp(WorldBossManager.Instance.State);
            int fightCd = WorldBossManager.Instance.NowFightCd;
            SetFightBtn(WorldBossManager.Instance.State, fightCd);
            SetFightCD(WorldBossManager.Instance.State, fightCd);
            SetFlushFightCD(WorldBossManager.Instance.State, fightCd, WorldBossManager.Instance.NowFlushCd);
            m_wBFightReport.ClientAddNewReport(ntf.damage, UserManager.Instance.UserInfo.charname);
            // The hit effect is parented to this view. Once it has loaded, it is moved to the
            // position WorldBossTools derives from the current monster config.
            EffectManager.Instance.PlayEffect(5000105, this.gameObject, null, null, e =>
            {
                e.EffectObj.transform.localPosition = WorldBossTools.GetHitPosition(m_wbMonsterObj);
            });
            // Handheld.Vibrate asks the device to vibrate after each auto-battle hit.
            Handheld.Vibrate();
        }

        private void RespHP(SimpleEvent obj)
        {
            // The event payload is not read; the bar and text are redrawn from the manager's
            // BossLeftHP and BossMaxHP.
            SetBossHp(WorldBossManager.Instance.State);
        }

        private void RespRank(SimpleEvent obj)
        {
            // data[0] is the rank type as a boxed int and data[1] is the RespRankInfo. Only the
            // two fighting states accept these pushes; in the end states the pages keep whatever
            // ReqRankInfoCallback last filled in.
            WorldBossRankType type = (WorldBossRankType)(int)obj.data[0];
            if (WorldBossManager.Instance.State != WorldBossState.FightingNormal && WorldBossManager.Instance.State != WorldBossState.FightingRage)
                return;
            RespRankInfo ret = (RespRankInfo)obj.data[1];
            if (ret.res_code == 0)
            {
                // All refreshes both pages; PersonalRank and GuildRank refresh only their own
                // page. Any other value leaves both pages unchanged.
                switch (type)
                {
                    case WorldBossRankType.All:
                        m_guildRankPage.RefreshUI(WorldBossRankType.GuildRank, ret.consortia_rank_info_self, ret.consortia_rank_info);
                        m_personalRankPage.RefreshUI(WorldBossRankType.PersonalRank, ret.personal_rank_info_self, ret.personal_rank_info);
                        break;
                    case WorldBossRankType.PersonalRank:
                        m_personalRankPage.RefreshUI(WorldBossRankType.PersonalRank, ret.personal_rank_info_self, ret.personal_rank_info);
                        break;
                    case WorldBossRankType.GuildRank:
                        m_guildRankPage.RefreshUI(WorldBossRankType.GuildRank, ret.consortia_rank_info_self, ret.consortia_rank_info);
                        break;
                }
            }
            else
            {
                // The alert and the log both pass WorldBossRankType.All as the type argument
                // alongside the error code.
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_17", ret.res_code, WorldBossRankType.All);
                SuperDebug.LogErrorFormat("WorldBoss.RespRankInfo,请求世界Boss排行列表失败，错误码:{0}，WorldBossRankType:{1}", ret.res_code, WorldBossRankType.All);
            }
        }

        /// <summary>
        /// 红点刷新消息回调
        /// </summary>
        /// <param name="obj"></param>
        private void RefreshRedPoint(SimpleEvent obj)
        {
            // The award button's top-right red dot follows WorldBossTools.CheckRedDot. The
            // argument is not read, which lets RefreshUI call this with null.
            RedDotCreater.Instance.SetRedDotState(WorldBossTools.CheckRedDot(), m_goAward, RedPosition.Top_Right);
        }

        #endregion
        #region View核心方法

        public override void Open(PanelModelBase model)
        {
            // base.Open runs first, and then the bottom chat part is opened.
            base.Open(model);

            m_chatFloatView.Open();

            #region 注册按钮事件

            // Click handlers are assigned, not added, so opening again replaces them. The flush CD
            // Button uses AddListener instead, and relies on Close's RemoveAllListeners to keep
            // listeners from stacking.
            PointerClickComponent.Get(m_goRule).OnClick = ClickRule;
            PointerClickComponent.Get(m_goAward).OnClick = ClickAward;
            PointerClickComponent.Get(m_goRank).OnClick = ClickRank;
            PointerClickComponent.Get(m_goFight).OnClick = ClickFight;
            PointerClickComponent.Get(m_toggleTrusteeship.gameObject).OnClick = ClickTrusteeship;
            PointerClickComponent.Get(m_sliderReportOnOff.gameObject).OnClick = ClickReportOnOff;
            m_btnFlushCD.onClick.AddListener(ClickFlushCD);
            #endregion

            #region 注册事件回调
            // Each listener added here has a matching Remove in Close for the same method, so the
            // two lists must change together.
            EventBus.Instance.Add("WORLD_BOSS_STATE_CHANGE", StateChange);
            EventBus.Instance.Add("WORLD_BOSS_FIGHT_CD_OK", FightCdOk);
            EventBus.Instance.Add("WORLD_BOSS_SET_FLUSH_CD", SetFlushFightCd);
            EventBus.Instance.Add("WORLD_BOSS_AUTO_FIGHT_NOTIFY", AutoFight);
            EventBus.Instance.Add("WORLD_BOSS_S2C_RESP_BOSS_HP", RespHP);
            EventBus.Instance.Add("WORLD_BOSS_S2C_RESP_RANK", RespRank);
            EventBus.Instance.Add("WORLD_BOSS_REFRESH_RED_POINT", RefreshRedPoint);
            #endregion
            // m_config must be set before InfoCallback runs, because SetTimer, SetFlushFightCD and
            // SetInfo read fight_time, flush_cd and fight_limit_time from it. It is therefore
            // assigned before the info request is sent.
            m_config = WorldBossManager.Instance.Config;

            SoundPlay.Instance.PlayMusicByID(m_config.bgm_id);

            // The reply draws the whole screen through InfoCallback and RefreshUI.
            WorldBossManager.Instance.ReqInfo(new ReqInfo(), InfoCallback);
        }

        /// <summary>
        /// 获取世界Boss界面信息回调
        /// </summary>
        /// <param name="_ret"></param>
        private void InfoCallback(RespInfo _ret)
        {
            // Only res_code 0 redraws; the state arrives as an int and is cast to WorldBossState.
            // On any other code the previous UI stays as it was, and an alert and log are written.
            if (_ret.res_code == 0)
            {
                RefreshUI((WorldBossState)(_ret.state), _ret);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_15", _ret.res_code);
                SuperDebug.LogErrorFormat("WorldBoss.RespInfo，请求世界Boss界面信息失败，错误码:{0}", _ret.res_code);
            }
        }

        /// <summary>
        /// 刷新世界Boss界面信息
        /// </summary>
        private void RefreshUI(WorldBossState _state, RespInfo _ret)
        {
            //获取Boss配置信息
            if (_state != WorldBossState.Null)
                m_wbMonsterObj = StaticData.GetData<WorldbossMonsterObj>(_ret.boss_id);
            // m_wbMonsterObj is reloaded only for non-Null states, so in Null it keeps the
            // previous monster, or null on first open. The setters below read it only for non-Null
            // states, except SetInfo, which null-checks it.
            m_goAward.SetActive(_state != WorldBossState.Null);
            m_goRank.SetActive(_state != WorldBossState.Null);
            // null is passed because RefreshRedPoint ignores its event argument.
            RefreshRedPoint(null);
            //设置倒计时
            SetTimer(_state);
            //设置暴走描述开关
            SetReportOnOff(_state);
            //设置Boss
            SetBoss(_state);
            //设置气场文字
            SetBubbleTextSound(_state);
            //设置血量
            SetBossHp(_state);
            //设置战斗CD
            SetFightCD(_state, _ret.fight_cd);
            //设置刷新CD
            SetFlushFightCD(_state, _ret.fight_cd, _ret.flush_cd);
            //设置战斗按钮
            SetFightBtn(_state, _ret.fight_cd);
            //设置托管开关
            SetTrusteeship(_state, _ret.trusteeship);
            //设置信息简介
            SetInfo(_state);
            //设置浮动排行
            SetRankFloatPage(_state);
            //设置UI位置
            SetUIPosition(_state);
            //请求战斗信息
            TimerManager.Instance.UnRegister(ReqBattleInfo);
            // The previous registration is dropped first, so repeated RefreshUI calls never stack
            // timers. ReqBattleInfo is registered again only while the state is one of the two
            // fighting states.
            if (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage)
            {
                TimerManager.Instance.Register(ReqBattleInfo, 5, false);
            }
        }

        private void ReqBattleInfo()
        {
            // The type is written with global::WorldBoss because this class has a method named
            // ReqBattleInfo, and the enclosing namespace game.modules.WorldBoss would capture a
            // bare WorldBoss prefix.
            global::WorldBoss.ReqBattleInfo req = new global::WorldBoss.ReqBattleInfo();
            req.type = 0;
            // No callback is passed, so nothing in this view receives a direct reply to this
            // request.
            WorldBossManager.Instance.ReqBattleInfo(req, null);
        }

        /// <summary>
        /// 设置倒计时
        /// </summary>
        /// <param name="_state"></param>
        private void SetTimer(WorldBossState _state)
        {
            // The leave countdown shows only in WaitingFight and the two fighting states; in every
            // other state its parent is hidden.
            bool isShowTimer = _state == WorldBossState.WaitingFight || _state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage;
            m_countDownTimer.transform.parent.gameObject.SetActive(isShowTimer);
            if (isShowTimer)
            {
                int second = 0;
                if (_state == WorldBossState.WaitingFight)
                {
                    // In WaitingFight the target is today's fight_time hour and minute if that
                    // time has not passed, otherwise tomorrow's. Example: at 21:30 with fight_time
                    // {20, 0}, IsToday is false, the target is 20:00 the next day, and the
                    // countdown is 22.5 hours, or 81000 seconds.
                    DateTime now = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                    //当前时间和战斗时间相比，确认是否为当天内
                    DateTime result;
                    //还没到战斗时间
                    if (IsToday(now.Hour, now.Minute, m_config.fight_time[0], m_config.fight_time[1]))
                    {
                        result = new DateTime(now.Year, now.Month, now.Day, m_config.fight_time[0], m_config.fight_time[1], 0);
                    }
                    //已错过战斗时间，是下一天
                    else
                    {
                        result = new DateTime(now.Year, now.Month, now.Day, m_config.fight_time[0], m_config.fight_time[1], 0) + new TimeSpan(1, 0, 0, 0);
                    }
                    TimeSpan span = result - now;
                    second = (int)span.TotalSeconds;
                }
                else if (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage)
                {
                    DateTime now = TimeUtils.GetTime(ServerTime.Instance.GetTime());
                    // While fighting, the remaining time is the fight start plus fight_limit_time
                    // minutes, minus the current time of day. TimeSpan normalises minutes above
                    // 59. Example: fight_time {20, 0}, limit 30, now 20:12:15 gives 20:30:00 −
                    // 20:12:15 = 1065 seconds.
                    TimeSpan span = new TimeSpan(m_config.fight_time[0], m_config.fight_time[1] + m_config.fight_limit_time, 0) - new TimeSpan(now.Hour, now.Minute, now.Second);
                    second = (int)span.TotalSeconds;
                }
                // The countdown runs in HH:MM:SS format and has no completion callback.
                m_countDownTimer.InitTimer(second, null, TimerShowFormot.HHMMSS);
            }
        }
        /// <summary>
        /// time为x小时y分，在当天或第二天
        /// </summary>
        /// <param name="nowHour"></param>
        /// <param name="nowMinute"></param>
        /// <param name="fightHour"></param>
        /// <returns></returns>
        private bool IsToday(int nowHour, int nowMinute, int fightHour, int fightMinute)
        {
            // Returns true only when the current hour and minute are strictly before the fight's.
            // Seconds are ignored, and an equal minute counts as passed: at exactly 20:00 with
            // fight_time {20, 0}, SetTimer targets the next day.
            if (nowHour < fightHour ||
                (nowHour == fightHour && nowMinute < fightMinute))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 设置打击报告开关
        /// </summary>
        /// <param name="_state"></param>
        private void SetReportOnOff(WorldBossState _state)
        {
            // The switch is visible only while fighting. A missing key defaults to 1 (report on).
            // The slider is set to the stored value, and the report is shown or hidden with the
            // matching label.
            bool isShowSlider = (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage);
            m_sliderReportOnOff.gameObject.SetActive(isShowSlider);
            if (isShowSlider)
            {
                int value = 1;
                if (LocalAccountServerData.HasKey("ReportOnOffKey"))
                    value = LocalAccountServerData.GetInt("ReportOnOffKey");
                m_sliderReportOnOff.value = value;
                if (value == 1)
                {
                    m_wBFightReport.Show();
                    m_textReportOnOff.text = TextCsv.Load("UI_daily_boss_46");
                }
                else
                {
                    m_wBFightReport.Hide();
                    m_textReportOnOff.text = TextCsv.Load("UI_daily_boss_47");
                }
            }
            // SetReport runs in every state. Outside fighting it hides the report object even
            // though the block above was skipped.
            SetReport(_state);
        }
        private void SetReport(WorldBossState _state)
        {
            // The report is visible only when the state is fighting and the slider value is
            // exactly 1.
            bool isShowReport = (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage) && m_sliderReportOnOff.value == 1;
            m_wBFightReport.gameObject.SetActive(isShowReport);
        }

        /// <summary>
        /// 设置BOSS
        /// </summary>
        private void SetBoss(WorldBossState _state)
        {
            //跳过本次刷新，播放特效过程中屏蔽刷新
            if (m_isWaitingSwitch)
            {
                // BeginSwitchBossEffect clears the flag and calls SetBoss again when its
                // transition effect completes, so the skipped refresh is applied then.
                return;
            }
            // For Null, both names and the image are hidden. Setting m_nowLoadingEffId to -1
            // cancels any pending load, whose callback then deletes what it loaded, and the
            // current boss effect is deleted.
            if (_state == WorldBossState.Null)
            {
                //隐藏BOSS名称
                m_imgBossNameNormal.SetActive(false);
                m_imgBossNameRage.SetActive(false);
                //隐藏BOSS图片
                m_imgBoss.gameObject.SetActive(false);
                //隐藏BOSS
                m_nowLoadingEffId = -1;
                if (m_effNowBoss != null)
                {
                    EffectManager.Instance.DeleteEffect(m_effNowBoss);
                    m_effNowBoss = null;
                }
                return;
            }
            else 
            {
                //设置BOSS
                int towEffId = -1;
                // Normal effect for waiting, normal fighting and normal defeat; rage effect for
                // rage fighting and rage defeat. EndVictory and any other state keep -1, which
                // removes the effect and leaves only the static picture below.
                if (_state == WorldBossState.WaitingFight || _state == WorldBossState.FightingNormal || _state == WorldBossState.EndDefeatedNormal)
                {
                    towEffId = m_wbMonsterObj.normal_effect;
                }
                else if (_state == WorldBossState.FightingRage || _state == WorldBossState.EndDefeatedRage)
                {
                    towEffId = m_wbMonsterObj.rage_effect;
                }
                //如果当前Boss和原来相同，直接显示
                m_nowLoadingEffId = -1;
                // Resetting m_nowLoadingEffId first invalidates any earlier pending load. If the
                // shown effect already has the wanted id, it is simply re-activated and no load
                // starts.
                if (m_effNowBoss != null)
                {
                    if(towEffId == -1)
                    {
                        m_effNowBoss.EffectObj.SetActive(false);
                        EffectManager.Instance.DeleteEffect(m_effNowBoss);
                        m_effNowBoss = null;
                    }
                    else if(m_effNowBoss.EffectConfig.ID == towEffId)
                    {
                        m_effNowBoss.EffectObj.SetActive(true);
                    }
                }
                //如果当前Boss和原来不同，重新加载新的Boss
                if(towEffId != -1 && (m_effNowBoss == null || m_effNowBoss.EffectConfig.ID != towEffId))
                {
                    // A different id starts a load tagged in m_nowLoadingEffId. When it arrives, a
                    // result whose id no longer matches the latest request is deleted; otherwise
                    // it replaces the previously shown effect. Example: a normal load is pending
                    // when the state turns rage, so the normal effect is discarded when it
                    // arrives.
                    m_nowLoadingEffId = towEffId;
                    EffectManager.Instance.PlayEffect(towEffId, m_effContener, null, null, e =>
                    {
                        if(m_nowLoadingEffId != e.EffectConfig.ID)
                        {
                            EffectManager.Instance.DeleteEffect(e);
                            return;
                        }
                        if (m_effNowBoss != null)
                        {
                            EffectManager.Instance.DeleteEffect(m_effNowBoss);
                            m_effNowBoss = null;
                        }
                        m_effNowBoss = e;
                    });
                }
            }
            //设置BOSS图片
            bool isShowImgBoss = _state == WorldBossState.EndVictory;
            // isRage includes EndVictory, so a victory shows the rage fashion picture and the rage
            // name icon. The picture itself is shown only in EndVictory.
            bool isRage = _state == WorldBossState.FightingRage || _state == WorldBossState.EndDefeatedRage || _state == WorldBossState.EndVictory;
            m_imgBoss.gameObject.SetActive(isShowImgBoss);
            if (isShowImgBoss)
            {
                int fashionId = isRage ? m_wbMonsterObj.rage_fashion : m_wbMonsterObj.normal_fashion;
                HeroFashionObj fashion = StaticData.GetData<HeroFashionObj>(fashionId);
                // The picture path is the fashion's fight_boss_pic with the suffix "_1", loaded
                // from the CardHero folder. The image is resized to its native size once the
                // texture is set.
                string bossImgPath = fashion.fight_boss_pic + "_1";
                TextureUtil.SetImageWithPng(m_imgBoss.gameObject, bossImgPath, GameUIPath.CardHero, () =>
                {
                    m_imgBoss.SetNativeSize();
                });
            }
            //设置boss名字
            m_imgBossNameNormal.SetActive(!isRage);
            // Exactly one of the two name images is active, and only that one has its icon loaded
            // from the WorldBoss folder.
            m_imgBossNameRage.SetActive(isRage);
            if (isRage)
            {
                TextureUtil.SetImageWithPng(m_imgBossNameRage, m_wbMonsterObj.rage_name_icon, GameUIPath.WorldBoss);
            }
            else
            {
                TextureUtil.SetImageWithPng(m_imgBossNameNormal, m_wbMonsterObj.normal_name_icon, GameUIPath.WorldBoss);
            }
        }

        /// <summary>
        /// True from the start of the normal-to-rage transition until its completion callback runs.
        /// While it is set, SetBoss returns immediately.
        /// </summary>
        private bool m_isWaitingSwitch = false;
        /// <summary>
        /// 开始切换BOSS特效
        /// </summary>
        private void BeginSwitchBossEffect()
        {
            m_isWaitingSwitch = true;

            // The transition plays in the boss container while the current boss effect stays as it
            // is. On completion, SetBoss redraws from the manager's state at that moment, not from
            // the state when the transition began.
            EffectManager.Instance.PlayEffect(m_wbMonsterObj.normal_to_rage_effect, m_effContener, i =>
            {
                //特效播放完毕、显示Boss
                m_isWaitingSwitch = false;
                SetBoss(WorldBossManager.Instance.State);
            });
        }

        /// <summary>
        /// 设置气泡文字和语音
        /// </summary>
        private void SetBubbleTextSound(WorldBossState _state)
        {
            // Null hides the bubble; any other state restarts it with the current monster config.
            if (_state == WorldBossState.Null)
                m_textBubbleTips.Hide();
            else
                m_textBubbleTips.StartShowBubble(m_wbMonsterObj);
        }

        /// <summary>
        /// 设置血量
        /// </summary>
        /// <param name="_state"></param>
        private void SetBossHp(WorldBossState _state)
        {
            bool isShowHpUI = _state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage || _state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage;
            m_sliderBossHp.gameObject.SetActive(isShowHpUI);
            if (isShowHpUI)
            {
                // The bar shows in the fighting and defeated states. Multiplying by 1f forces
                // floating-point division, so 300 left of 1200 gives 0.25 rather than truncating.
                m_sliderBossHp.value = 1f * WorldBossManager.Instance.BossLeftHP / WorldBossManager.Instance.BossMaxHP;
            }
            // The numeric percentage shows in normal fighting and both defeated states but not in
            // rage fighting. Rage fighting and rage defeat show the rage HP effect instead.
            bool isShowHpValue = _state == WorldBossState.FightingNormal || _state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage;
            m_textBossHp.gameObject.SetActive(isShowHpValue);
            if (isShowHpValue)
            {
                m_textBossHp.text = WorldBossTools.GetValueString(ValueShowType.Percent_TwoDecimalPlace, WorldBossManager.Instance.BossLeftHP, WorldBossManager.Instance.BossMaxHP);
            }
            bool isShowRageEffect = _state == WorldBossState.FightingRage || _state == WorldBossState.EndDefeatedRage;
            m_goBossRageHpEff.SetActive(isShowRageEffect);
        }

        /// <summary>
        /// 设置战斗CD
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_fightCd"></param>
        private void SetFightCD(WorldBossState _state, int _fightCd)
        {
            // The timer shows only while fighting with a positive cooldown; otherwise it is
            // disposed. When it runs out, the button, timer and slider are redrawn with a cooldown
            // of 0, the same calls FightCdOk makes.
            bool isShowTimer = (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage) && _fightCd > 0;
            m_timerFightCD.transform.parent.gameObject.SetActive(isShowTimer);
            if (isShowTimer)
            {
                m_timerFightCD.InitTimer(_fightCd, () =>
                {
                    SetFightBtn(WorldBossManager.Instance.State, 0);
                    SetFightCD(WorldBossManager.Instance.State, 0);
                    SetFlushFightCD(WorldBossManager.Instance.State, 0, WorldBossManager.Instance.NowFlushCd);
                }, TimerShowFormot.MMSS);
            }
            else
            {
                m_timerFightCD.Dispose();
            }
        }

        /// <summary>
        /// Id of the running SuperTween that animates the refresh slider, or -1 when none is
        /// running. SetFlushFightCD and Close remove the tween before clearing the id.
        /// </summary>
        private int m_sliderFightCDEventId = -1;
        /// <summary>
        /// 设置刷新CD
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_flushCd"></param>
        private void SetFlushFightCD(WorldBossState _state, int _fightCd, int _flushCd)
        {
            //刷新刷新CD前移除老timer
            if (m_sliderFightCDEventId != -1)
            {
                // Any previous tween is removed first, so only one slider animation runs even when
                // several events call this in a row.
                SuperTween.Instance.Remove(m_sliderFightCDEventId);
                m_sliderFightCDEventId = -1;
            }
            // The slider needs a fighting state and a positive fight cooldown. A refresh cooldown
            // of 0 means the refresh is available: the slider is emptied and its effect shown.
            bool isShowSlider = (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage) && _fightCd > 0;
            m_sliderFlushCD.gameObject.SetActive(isShowSlider);
            if (isShowSlider)
            {
                //已经刷新，滑条清零，播放特效
                if (_flushCd == 0)
                {
                    m_goFlushCdEff.SetActive(true);
                    m_sliderFlushCD.value = 0;
                }
                //战斗中未刷新，开始跑滑条，隐藏特效
                else
                {
                    m_goFlushCdEff.SetActive(false);
                    m_sliderFlushCD.gameObject.SetActive(_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage);
                    // Animates the slider from the fraction _flushCd / flush_cd down to 0.
                    // Example: flush_cd 60 and _flushCd 30 start the slider at 0.5. On completion,
                    // the widgets are redrawn with a refresh cooldown of 0, which shows the empty
                    // slider with its effect while the fight cooldown lasts.
                    m_sliderFightCDEventId = SuperTween.Instance.To(1f * _flushCd / m_config.flush_cd, 0, _flushCd,
                        v => { m_sliderFlushCD.value = v; }, () => 
                        {
                            int fightCd = WorldBossManager.Instance.NowFightCd;
                            SetFightBtn(WorldBossManager.Instance.State, fightCd);
                            SetFightCD(WorldBossManager.Instance.State, fightCd);
                            SetFlushFightCD(WorldBossManager.Instance.State, fightCd, 0);
                            // The nested SetFlushFightCD call with 0 starts no new tween, so the
                            // field is left at -1 once the completed tween is done.
                            m_sliderFightCDEventId = -1;
                        });
                }
            }
        }

        /// <summary>
        /// 设置战斗按钮
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_fightCd"></param>
        private void SetFightBtn(WorldBossState _state, int _fightCd)
        {
            SuperDebug.LogWarningFormat("设置战斗按钮，{0}",_fightCd);
            bool isShowBtn = _state != WorldBossState.Null;
            m_goFight.SetActive(isShowBtn);
            m_goFightBtnEffect.SetActive(isShowBtn);
            if (isShowBtn)
            {
                // The button is clickable only while fighting, with a fight cooldown at or below 0
                // and trusteeship off. Otherwise it gets grey mask value 1, a disabled click
                // component and no effect, but it stays visible in every non-Null state.
                bool isCanFight = (_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage) && _fightCd <= 0 && !WorldBossManager.Instance.Trusteeship;
                UiUtils.SetGaryMask(m_goFight, isCanFight ? 0 : 1);
                PointerClickComponent.Get(m_goFight).enabled = isCanFight;
                m_goFightBtnEffect.SetActive(isCanFight);
            }
        }

        /// <summary>
        /// 设置托管开关
        /// </summary>
        /// <param name="_state"></param>
        /// <param name="_isTrusteeship"></param>
        private void SetTrusteeship(WorldBossState _state, bool _isTrusteeship)
        {
            bool isShowTrusteeship = _state != WorldBossState.Null;
            m_toggleTrusteeship.gameObject.SetActive(isShowTrusteeship);
            if (isShowTrusteeship)
            {
                // In every non-Null state the toggle mirrors the trusteeship flag from the info
                // reply.
                m_toggleTrusteeship.isOn = _isTrusteeship;
            }
        }

        /// <summary>
        /// 设置信息简介
        /// </summary>
        /// <param name="_state"></param>
        private void SetInfo(WorldBossState _state)
        {
            // The info background appears only in the three end states. bossName always uses
            // normal_name, and is empty when no monster config has been loaded yet.
            m_goInfoBg.SetActive(_state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage || _state == WorldBossState.EndVictory);
            string bossName = m_wbMonsterObj != null ? TextCsv.Load(m_wbMonsterObj.normal_name) : string.Empty;
            m_imgVictory.gameObject.SetActive(_state == WorldBossState.EndVictory);
            m_textUseTime.gameObject.SetActive(_state == WorldBossState.EndVictory);
            m_textKillerName.gameObject.SetActive(_state == WorldBossState.EndVictory);
            if (_state == WorldBossState.EndVictory)
            {
                // KillSecound is split with TotalMinutes cast to int, so the minutes are not
                // capped at 59. Example: 3725 seconds gives 62 minutes and 5 seconds.
                TimeSpan time = new TimeSpan(0, 0, WorldBossManager.Instance.KillSecound);
                m_textUseTime.text = TextCsv.Load("UI_daily_boss_3", (int)time.TotalMinutes, time.Seconds, bossName);
                m_textKillerName.text = TextCsv.Load("UI_daily_boss_5", WorldBossManager.Instance.KillerName, bossName);
            }
            m_imgDefeated.gameObject.SetActive(_state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage);
            m_textNotKillDesc.gameObject.SetActive(_state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage);
            if (_state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage)
            {
                // The defeat text receives fight_limit_time and the boss name twice.
                m_textNotKillDesc.text = TextCsv.Load("UI_daily_boss_4", m_config.fight_limit_time, bossName, bossName);
            }
        }
        /// <summary>
        /// 设置排行浮动框
        /// </summary>
        /// <param name="_state"></param>
        private void SetRankFloatPage(WorldBossState _state)
        {
            // The pages show in the fighting states and all three end states. Every such draw
            // sends a new type 0 rank request, whose reply fills both pages.
            bool isShowRankPage = _state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage || _state == WorldBossState.EndVictory || _state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage;
            m_goRankPageParent.SetActive(isShowRankPage); 
            if (isShowRankPage)
            {
                ReqRankInfo req = new ReqRankInfo();
                req.type = 0;
                WorldBossManager.Instance.ReqRankInfo(req, ReqRankInfoCallback);
            }
        }

        /// <summary>
        /// 请求排行信息回调
        /// </summary>
        /// <param name="_resp"></param>
        private void ReqRankInfoCallback(RespRankInfo _resp)
        {
            if (_resp.res_code == 0)
            {
                // Unlike RespRank, this reply is applied without checking the current state.
                m_guildRankPage.RefreshUI(WorldBossRankType.GuildRank, _resp.consortia_rank_info_self, _resp.consortia_rank_info);
                m_personalRankPage.RefreshUI(WorldBossRankType.PersonalRank, _resp.personal_rank_info_self, _resp.personal_rank_info);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("UI_daily_boss_17", _resp.res_code, WorldBossRankType.All);
                SuperDebug.LogErrorFormat("WorldBoss.RespRankInfo,请求世界Boss排行列表失败，错误码:{0}，WorldBossRankType:{1}", _resp.res_code, WorldBossRankType.All);
            }
        }

        /// <summary>
        /// 设置UI位置
        /// </summary>
        /// <param name="_state"></param>
        private void SetUIPosition(WorldBossState _state)
        {
            // Each WBUIPositionFixed in the serialized list repositions itself for the state. The
            // list is assigned through the inspector and is iterated without a null check.
            for(int i = 0; i < m_wBUIPositionFixedList.Count; i++)
            {
                m_wBUIPositionFixedList[i].SetPosition(_state);
            }
            // These conditions match SetBossHp's bar (fighting and defeated) and SetFightCD's
            // states (fighting only).
            m_goLayoutHp.SetActive(_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage || _state == WorldBossState.EndDefeatedNormal || _state == WorldBossState.EndDefeatedRage);
            m_goLayoutCD.SetActive(_state == WorldBossState.FightingNormal || _state == WorldBossState.FightingRage);
        }

        /// <summary>
        /// 设置战斗结果描述
        /// </summary>
        /// <param name="_damage"></param>
        private void SetFightResultDesc(int _damage)
        {
            // The boss name key depends on whether the manager is in FightingRage, and is then
            // resolved through TextCsv into the damage line.
            string bossName = WorldBossManager.Instance.State == WorldBossState.FightingRage ? m_wbMonsterObj.rage_name : m_wbMonsterObj.normal_name;
            m_textDamageNum.text = TextCsv.Load("UI_daily_boss_1", TextCsv.Load(bossName), _damage);
            // Activating the damage object, which Awake hid, makes its animator play the floating
            // damage number.
            m_animatorDamageNum.gameObject.SetActive(true);
            // The int Random.Range has an exclusive upper bound, so index stays within 0 to Length
            // − 1. sound_hurt needs at least one entry for the lookup to succeed.
            int index = UnityEngine.Random.Range(0, m_wbMonsterObj.sound_hurt.Length);
            int soundId = m_wbMonsterObj.sound_hurt[index];
            SoundPlay.Instance.PlayEffectByID(soundId);
        }
        #endregion

        public override void Close()
        {
            // base.Close runs first, then the chat part closes. The rest reverses Open: click
            // handlers cleared, the flush button's listeners removed, and every event-bus listener
            // removed.
            base.Close();
            
            m_chatFloatView.Close();

            #region 取消按钮事件
            PointerClickComponent.Get(m_goAward).OnClick = null;
            PointerClickComponent.Get(m_goRank).OnClick = null;
            PointerClickComponent.Get(m_goFight).OnClick = null;
            PointerClickComponent.Get(m_toggleTrusteeship.gameObject).OnClick = null;
            PointerClickComponent.Get(m_goRule).OnClick = null;
            PointerClickComponent.Get(m_sliderReportOnOff.gameObject).OnClick = null;
            m_btnFlushCD.onClick.RemoveAllListeners();
            #endregion

            #region 取消事件回调
            EventBus.Instance.Remove("WORLD_BOSS_STATE_CHANGE", StateChange);
            EventBus.Instance.Remove("WORLD_BOSS_FIGHT_CD_OK", FightCdOk);
            EventBus.Instance.Remove("WORLD_BOSS_SET_FLUSH_CD", SetFlushFightCd);
            EventBus.Instance.Remove("WORLD_BOSS_AUTO_FIGHT_NOTIFY", AutoFight);
            EventBus.Instance.Remove("WORLD_BOSS_S2C_RESP_BOSS_HP", RespHP);
            EventBus.Instance.Remove("WORLD_BOSS_S2C_RESP_RANK", RespRank);
            EventBus.Instance.Remove("WORLD_BOSS_REFRESH_RED_POINT", RefreshRedPoint);
            //移除CD回调
            if (m_sliderFightCDEventId != -1)
            {
                // Removing the tween keeps its completion callback from redrawing widgets after
                // the view has closed.
                SuperTween.Instance.Remove(m_sliderFightCDEventId);
                m_sliderFightCDEventId = -1;
            }
            //移除正在播入的特效
            if (m_effNowBoss != null)
            {
                // The current boss effect is deleted and the field cleared, so the next Open
                // starts without a shown boss.
                EffectManager.Instance.DeleteEffect(m_effNowBoss);
                m_effNowBoss = null;
            }
            //移除战斗信息请求定时器
            TimerManager.Instance.UnRegister(ReqBattleInfo);
            //移除boss特效
            if (m_effNowBoss != null)
            {
                EffectManager.Instance.DeleteEffect(m_effNowBoss);
                m_effNowBoss = null;
            }
            #endregion

            // Both countdown timers are disposed, m_timerFightCD as in SetFightCD's hidden branch,
            // and the bubble is hidden as the last closing steps.
            m_countDownTimer.Dispose();
            m_timerFightCD.Dispose();
            m_textBubbleTips.Hide();
        }
    }
}
