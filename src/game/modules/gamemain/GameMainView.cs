/*
 * Runs the main lobby screen. Awake binds the child objects, builds ButtonData groups for the
 * paged upper-right strip, the paged lower-right strip and the grayable function buttons, and
 * wires each click to a panel opener. Open runs on every show: only the first call registers the
 * bus handlers and the daily midnight event, and the rest of the setup runs inside the
 * MainGameManager.Init callback. Event-bus handlers keep button visibility and red dots in step
 * with activity, guild, bag and user changes. Paging, auto-paging and the change-button red dots
 * all read the CanShow flag on each ButtonData and the head and tail index fields.
 */
using game.CsvObj;
namespace game.modules.gamemain {
  using System;
  using System.Collections.Generic;
  using System.Collections;
  using System.Linq;
  using System.Text;
  using Assets.Scripts.lib.eventBus;
  using Assets.Scripts.lib.localData;
  using lib.PerformanceAnalysis;
  using Assets.Scripts.lib.publicTools;
  using Assets.Scripts.lib.superGraphicRaycast;
  using Assets.Scripts.lib.superTween;
  using Assets.Scripts.utils;
  using UnityEngine;
  using UnityEngine.UI;
  using AssemblyCSharp;
  using game.modules.starstone.rollstarstone;
  using game.common.manager;
  using jalvonia.game.common.manager;
  using game.common;
  using game.common.config;
  using game.common.info.data;
  using jalvonia.game.common.network;
  using game.common.schedule;
  using game.common.timer;
  using game.common.ui;
  using game.common.ui.events;
  using jalvonia.game.common.ui;
  using jalvonia.game.common.ui.model;
  using game.modules;
  using game.modules.arena;
  using game.modules.battle.tournament.view;
  using game.modules.bianqiang;
  using game.modules.chat;
  using game.modules.guild;
  using game.modules.hero;
  using game.modules.ladder;
  using game.modules.loading;
  using game.modules.operateActivity.OAArrow;
  using game.modules.operateactivity;
  using game.modules.operateactivity.oadoubledrop;
  using game.modules.operateactivity.oaviptimelimitgift;
  using game.modules.operateactivity.oalogintime;
  using game.modules.operateactivity.oasevendaysfestival;
  using game.modules.operateactivity.oadrawcard;
  using game.modules.operateactivity.oabeachestival;
  using game.modules.bag;
  using game.modules.Shop;
  using game.modules.task;
  using game.modules.Skill;
  using game.modules.album;
  using Assets.Scripts.game.modules.DailyActivity;
  using game.modules.user;
  using game.modules.vip;
  using game.modules.materialArtStudy;
  using game.modules.littlegame2048;
  using game.modules.noobtask;
  using game.modules.friend;
  using MsgPb;
  using utils;
    using Assets.Scripts.game.common.ui;
    using game.modules.WorldBoss;
    using game.modules.email;

    /// <summary>
    /// Awake runs once and builds everything that Open later reads. Open and Close run on each show
    /// and hide. Open registers the bus handlers only once, and OnDestroy removes them.
    /// </summary>
    public class GameMainView : ViewBase {
    /// <summary>
    /// Each field tagged with UIChildAttribute carries the child name it is bound by.
    /// InitAllChildren in Awake has to run before any of these fields is read.
    /// </summary>
    [UIChildAttribute("Image_information_hero")]
    GameObject m_heroIcon;
    [UIChildAttribute("Text_information_vip1_num")]
    Text textVipLevel;
    [UIChildAttribute("Image_information_vip")]
    GameObject m_vipIconObj;
    [UIChildAttribute("Text_information_lv")]
    Text Text_information_lv;
    [UIChildAttribute("Text_information_name")]
    Text Text_information_name;
    [UIChildAttribute("Text_information_zdl1_mun")]
    Text textFightPowerNum;
    [UIChildAttribute("btn_target")]
    GameObject btn_target;
    [UIChildAttribute("Panel_target")]
    GameObject panel_target;
    [UIChildAttribute("btn_jryg")]
    GameObject btn_jryg;
    [UIChildAttribute("Panel_btn_jryg")]
    GameObject Panel_btn_jryg;
    [UIChildAttribute("btn_lt_310100")]
    GameObject btn_lt;
    [UIChildAttribute("Panel_btn_lt_310100")]
    GameObject Panel_btn_lt;
    [UIChildAttribute("btn_yj_310200")]
    GameObject btn_yj;
    [UIChildAttribute("Panel_btn_yj_310200")]
    GameObject Panel_btn_yj;
    [UIChildAttribute("btn_hy_310300")]
    GameObject btn_hy;
    [UIChildAttribute("Panel_btn_hy_310300")]
    GameObject Panel_btn_hy;
    /// <summary>
    /// Opened in Open and closed in Close, in step with the lobby itself.
    /// </summary>
    [UIChildAttribute("Panel_chat")]
    ChatMainViewPart m_chatFloatView;
    [UIChildAttribute("btn_wybq")]
    wybqEntry btn_wybq;
    /// <summary>
    /// Both notice views are hidden in Awake and refreshed near the end of the Open callback.
    /// </summary>
    [UIChildAttribute("Panel_notice_function")]
    game.modules.gamemain.notice.RightFunctionView NoticeFunction = null;
    [UIChildAttribute("Panel_notice_activity")]
    game.modules.gamemain.notice.RightActivityView NoticeActivity = null;
    /// <summary>
    /// Bound to the root object itself. Awake sets its alpha to 0, and Open sets it to 1 unless
    /// this is the first open, when the entry animation reveals the view.
    /// </summary>
    [UIChildAttribute("this")]
    CanvasGroup m_canvasGroup;
    /// <summary>
    /// Shown by RefershWeekGuideEffect only while no guide is running and the player level is at or
    /// below weak_guide_level.
    /// </summary>
    [UIChildAttribute("UIMainWeekGuideHand")]
    GameObject _weekGuideEffect;
    /// <summary>
    /// Blocks clicks while an ad banner is pending. CheckAutoShowFunction turns it on, and
    /// CheckAutoSignIn or a running guide turns it off.
    /// </summary>
    [UIChildAttribute("Image_main_view_mask")] GameObject m_MainViewMask;
    [UIChildAttribute("Panel_effect")] GameObject m_effectPanel;
    /// <summary>
    /// The same root Animator plays the first-entry animation. It stays disabled except during that
    /// one animation, so it can't override the canvas state afterwards.
    /// </summary>
    [UIChildAttribute("this")] Animator m_firstEnterAnim;
    [UIChildAttribute("Panel_btn_middleRight")] Animator m_panelMiddleRightAnim;
    /// <summary>
    /// Visible only while OADoubleDropManager reports double drop as open; SetLevelDoubleDropBtn
    /// sets it.
    /// </summary>
    [UIChildAttribute("Image_double_drop")] GameObject mgoDoubleDrop;
    /// <summary>
    /// Lives on the shared PanelLayer, not on this view. Awake reuses an existing component or adds
    /// one, and its hide/show callbacks call ShowMainView.
    /// </summary>
    ScrollAndHideUI m_widgetScrollAndHideUI;
    /// <summary>
    /// These panels are found by name in Awake. The middle-right and upper-right panels stay hidden
    /// until the first-open path of Open turns them on.
    /// </summary>
    GameObject panel_btn_upperright;
    GameObject panel_btn_rightlower;
    GameObject panel_btn_left;
    GameObject Panel_frame_information;
    GameObject Panel_btn_middleRight;
    /// <summary>
    /// The input field and button are visible only when NetType is 0 and isShowGM is 1. desc_bg is
    /// shown only while the field has focus.
    /// </summary>
    InputField tfGM;
    GameObject btnGM;
    Text desc_txt;
    GameObject desc_bg;

    /// <summary>
    /// Awake collects the Animation components under these two roots. EnableDownBtnAnimations plays
    /// them when the lower-right page changes.
    /// </summary>
    [UIChildAttribute("btn_leftlow_collect")] GameObject m_DownBtnRoot;
    [UIChildAttribute("Anim_use_reddot_low")] GameObject m_DownBtnRedDotAnimRoot;
    /// <summary>
    /// Clicking this pages the lower-right group. m_reddot_btn_rightdown_change gets a dot when a
    /// hidden button in that group has one.
    /// </summary>
    [UIChildAttribute("btn_rightdown_change")] GameObject m_RightDownChangeBtn;
    [UIChildAttribute("reddot_btn_rightdown_change")] GameObject m_reddot_btn_rightdown_change;
    /// <summary>
    /// Each sub_btn_* object pairs with a Panel_btn_* red-dot root. Awake wraps each pair in a
    /// ButtonData, and the number after the last underscore in the object name selects the unlock
    /// row that gives its FunctionID.
    /// </summary>
    [UIChildAttribute("sub_btn_js_110200")] GameObject btn_js;//技
    [UIChildAttribute("Panel_btn_js_110200")] GameObject Panel_btn_js;
    [UIChildAttribute("sub_btn_bz_110300")] GameObject btn_bz;//布
    [UIChildAttribute("Panel_btn_bz_110300")] GameObject Panel_btn_bz;
    [UIChildAttribute("sub_btn_lx_110401")] GameObject btn_lx;//抽卡
    [UIChildAttribute("Panel_btn_lx_110401")] GameObject Panel_btn_lx;
    [UIChildAttribute("sub_btn_bj_110400")] GameObject btn_bj;//百济
    [UIChildAttribute("Panel_btn_bj_110400")] GameObject Panel_btn_bj;
    [UIChildAttribute("sub_btn_zd_110100")] GameObject btn_zd;//制敌
    [UIChildAttribute("Panel_btn_zd_110100")] GameObject Panel_btn_zd;
    [UIChildAttribute("sub_btn_sd_110500")] GameObject btn_sd;//商店
    [UIChildAttribute("Panel_btn_sd_110500")] GameObject Panel_btn_sd;
    [UIChildAttribute("sub_btn_bb_110600")] GameObject btn_bb;//背包
    [UIChildAttribute("Panel_btn_bb_110600")] GameObject Panel_btn_bb;
    [UIChildAttribute("sub_btn_gh_110700")] GameObject btn_gh;//公会
    [UIChildAttribute("Panel_btn_gh_110700")] GameObject Panel_btn_gh;
    [UIChildAttribute("sub_btn_rw_210100")] GameObject btn_rw;//任务
    [UIChildAttribute("Panel_btn_rw_210100")] GameObject Panel_btn_rw;
    [UIChildAttribute("sub_btn_qd_210200")] GameObject btn_qd;//签到
    [UIChildAttribute("Panel_btn_qd_210200")] GameObject Panel_btn_qd;
    /// <summary>
    /// These three are wrapped with themselves as red-dot root. They only take part in graying and
    /// are never paged.
    /// </summary>
    [UIChildAttribute("btn_jj_110800")] GameObject btn_jj;//竞技
    [UIChildAttribute("btn_sl_110900")] GameObject btn_sl;//试炼
    [UIChildAttribute("btn_rchd_110901")] GameObject btn_rchd;//日常活动
    /// <summary>
    /// Opens the level panel. Its red dot reflects CampaignDataManager's unclaimed box awards.
    /// </summary>
    [UIChildAttribute("btn_fight")] GameObject btn_fight;//战斗
    [UIChildAttribute("Panel_btn_fight")] GameObject Panel_btn_fight;
    WidgetBanner m_widgetBanner;

    /// <summary>
    /// Awake reads the button animations from the button panel and the dot animations from the
    /// red-dot panel, matching them by index.
    /// </summary>
    [UIChildAttribute("AnimUsedPanel")] GameObject m_UpperRightBtnPanel;
    [UIChildAttribute("Anim_use_reddot_panel")] GameObject m_UpperRightRDPanel;
    /// <summary>
    /// Clicking pages the upper-right group. Panel_btn_upright_change shows the dot raised when a
    /// hidden page has one.
    /// </summary>
    [UIChildAttribute("sub_btn_upright_change")] GameObject btn_upright_change;
    [UIChildAttribute("Panel_btn_upright_change")] GameObject Panel_btn_upright_change;
    /// <summary>
    /// For the upper-right buttons, the Panel_rd_* object is the root that ButtonData pages and
    /// searches for RedDot components. The Panel_btn_* object is the one passed to RedDotCreater.
    /// </summary>
    [UIChildAttribute("btn_cz_212100")] GameObject btn_cz;//充值
    [UIChildAttribute("Panel_btn_cz_212100")] GameObject Panel_btn_cz;
    [UIChildAttribute("Panel_rd_cz_212100")] GameObject Panel_rd_cz;
    [UIChildAttribute("btn_ph_210400")] GameObject btn_ph;//排行
    [UIChildAttribute("Panel_btn_ph_210400")] GameObject Panel_btn_ph;
    [UIChildAttribute("Panel_rd_ph_210400")] GameObject Panel_rd_ph;
    [UIChildAttribute("btn_mb_220302")] GameObject btn_mb;//每日目标
    [UIChildAttribute("Panel_rd_mb_220302")] GameObject Panel_rd_mb;
    [UIChildAttribute("Panel_btn_mb_220302")] GameObject Panel_btn_mb;
    [UIChildAttribute("btn_xsjf")] GameObject btn_xsjf;//限时积分
    [UIChildAttribute("Panel_rd_xsjf")] GameObject Panel_rd_xsjf;
    [UIChildAttribute("Panel_btn_xsjf")] GameObject Panel_btn_xsjf;
    [UIChildAttribute("btn_hd_220300")] GameObject btn_hd;//活动
    [UIChildAttribute("Panel_rd_hd_220300")] GameObject Panel_rd_hd;
    [UIChildAttribute("Panel_btn_hd_220300")] GameObject Panel_btn_hd;
    [UIChildAttribute("btn_qlg")] GameObject btn_qlg;
    [UIChildAttribute("Panel_rd_qlg")] GameObject Panel_rd_qlg;
    [UIChildAttribute("Panel_btn_qlg")] GameObject Panel_btn_qlg;
    [UIChildAttribute("btn_zjd")] GameObject btn_zjd;//砸金蛋
    [UIChildAttribute("Panel_btn_zjd")] GameObject Panel_btn_zjd;
    [UIChildAttribute("Panel_rd_zjd")] GameObject Panel_rd_zjd;
    [UIChildAttribute("btn_qr")] GameObject btn_qr;//7日签到
    [UIChildAttribute("Panel_btn_qr")] GameObject Panel_btn_qr;
    [UIChildAttribute("Panel_rd_qr")] GameObject Panel_rd_qr;
    [UIChildAttribute("btn_xs")] GameObject btn_xs;//7日目标
    [UIChildAttribute("Panel_btn_xs")] GameObject Panel_btn_xs;
    [UIChildAttribute("Panel_rd_xs")] GameObject Panel_rd_xs;
    [UIChildAttribute("btn_sc_220108")] GameObject btn_sc_220108;//首充
    [UIChildAttribute("Panel_rd_sc_220108")] GameObject Panel_rd_sc_220108;
    [UIChildAttribute("Panel_btn_sc")] GameObject Panel_btn_sc;
    [UIChildAttribute("btn_phjl")] GameObject btn_phjl;//排行奖励
    [UIChildAttribute("Panel_btn_phjl")] GameObject Panel_btn_phjl;
    [UIChildAttribute("Panel_rd_phjl")] GameObject Panel_rd_phjl;
    [UIChildAttribute("btn_zxjl")] GameObject btn_zxjl;//在线奖励
    [UIChildAttribute("Panel_btn_zxjl")] GameObject Panel_btn_zxjl;
    /// <summary>
    /// Shown only while the online-award button is allowed; UpdateOAOnlineAwardBtn sets it.
    /// </summary>
    [UIChildAttribute("Panel_rt_zxjl")] GameObject Panel_rt_zxjl;
    [UIChildAttribute("Panel_rd_zxjl")] GameObject Panel_rd_zxjl;
    [UIChildAttribute("Text_rt_zxjl_klq")] GameObject Text_rt_zxjl_klq;
    /// <summary>
    /// Found by name under Panel_rt_zxjl in Awake. Its ShopRefreshTimer component is cached in
    /// m_ZxjlTimer.
    /// </summary>
    GameObject Text_rt_zxjl;
    ShopRefreshTimer m_ZxjlTimer;
    [UIChildAttribute("btn_tzzz_220107")] GameObject btn_tzzz;//招财猫
    [UIChildAttribute("Panel_rd_tzzz_220107")] GameObject Panel_rd_tzzz;
    [UIChildAttribute("Panel_btn_tzzz_220107")] GameObject Panel_btn_tzzz;
    [UIChildAttribute("btn_sj")] GameObject btn_sj;//射箭
    [UIChildAttribute("Panel_rd_sj")] GameObject Panel_rd_sj;
    [UIChildAttribute("Panel_btn_sj")] GameObject Panel_btn_sj;
    [UIChildAttribute("btn_xslb")] GameObject btn_xslb;//VIP限时礼包
    [UIChildAttribute("Panel_rd_xslb")] GameObject Panel_rd_xslb;
    [UIChildAttribute("Panel_btn_xslb")] GameObject Panel_btn_xslb;
    [UIChildAttribute("btn_qtl")] GameObject btn_qtl;//7日活动
    [UIChildAttribute("Panel_rd_qtl")] GameObject Panel_rd_qtl;
    [UIChildAttribute("Panel_btn_qtl")] GameObject Panel_btn_qtl;
    [UIChildAttribute("btn_2048")] GameObject btn_2048;
    [UIChildAttribute("Panel_rd_2048")] GameObject Panel_rd_2048;
    [UIChildAttribute("Panel_btn_2048")] GameObject Panel_btn_2048;
    [UIChildAttribute("btn_dfw")] GameObject btn_dfw;//海滩季节
    [UIChildAttribute("Panel_rd_dfw")] GameObject Panel_rd_dfw;
    [UIChildAttribute("Panel_btn_dfw")] GameObject Panel_btn_dfw;
    [UIChildAttribute("btn_mrfl")] GameObject btn_mrfl;
    [UIChildAttribute("Panel_rd_mrfl")] GameObject Panel_rd_mrfl;
    [UIChildAttribute("Panel_btn_mrfl")] GameObject Panel_btn_mrfl;
    [UIChildAttribute("btn_mrcz")] GameObject btn_mrcz;//4611-每日充值
    [UIChildAttribute("Panel_rd_mrcz")] GameObject Panel_rd_mrcz;
    [UIChildAttribute("Panel_btn_mrcz")] GameObject Panel_btn_mrcz;
    [UIChildAttribute("btn_czhk")] GameObject btn_czhk;//1603-充值回馈
    [UIChildAttribute("Panel_rd_czhk")] GameObject Panel_rd_czhk;
    [UIChildAttribute("Panel_btn_czhk")] GameObject Panel_btn_czhk;
    [UIChildAttribute("btn_gjzq")] GameObject btn_gjzq;//-冠军之拳
    [UIChildAttribute("Panel_rd_gjzq")] GameObject Panel_rd_gjzq;
    [UIChildAttribute("Panel_btn_gjzq")] GameObject Panel_btn_gjzq;
    /// <summary>
    /// The two arrays are gathered from parallel panels, including inactive children. Index i in
    /// one array is treated as the partner of index i in the other, so both panels must hold their
    /// animations in the same order and count.
    /// </summary>
    Animation[] m_RightBtnsAnims;//上游动画列表
    Animation[] m_RightBtnsRedDotAnims;//上游动画列表
    Animation[] m_DownBtnAnims;
    Animation[] m_DownBtnRedDotAnims;
    /// <summary>
    /// Holds the ten lower-right entries (the same objects) plus btn_jj, btn_sl and btn_rchd.
    /// UpdateMenuBtnsState grays out and disables whichever of them are locked.
    /// </summary>
    List<ButtonData> m_GrayableBtnList;
    /// <summary>
    /// Holds btn_ph, btn_cz, btn_yj and btn_hy, which are shown only when their function is both
    /// shown and unlocked. The btn_ph and btn_cz entries are the same objects as in
    /// m_UpRightBtnList.
    /// </summary>
    List<ButtonData> m_UnlockToShowBtnList;
    /// <summary>
    /// Ordered by sibling index in Awake, so list order follows the on-screen layout. Paging walks
    /// it in that order.
    /// </summary>
    List<ButtonData> m_UpRightBtnList;
    /// <summary>
    /// Maps each upper-right button object to its entry. The state setters use it to find the entry
    /// whose CanShow they change.
    /// </summary>
    Dictionary<GameObject, ButtonData> m_UpRightBtnDic;
    List<ButtonData> m_RightDownBtnList;//右下侧和左下侧的button列表
    /// <summary>
    /// Set on the first Open so that handler registration, the midnight event and the initial
    /// requests happen once per view instance.
    /// </summary>
    bool m_hasRegistResetZero;
    /// <summary>
    /// Seconds since the last key or mouse input. AutoChangeUprightBtn resets it, and Open and
    /// Close zero it.
    /// </summary>
    float timer_uprightBtnAutoChange;

    /// <summary>
    /// Indices into m_UpRightBtnList and m_RightDownBtnList that bound the page currently shown; -1
    /// means nothing has been paged yet. UpdateRedDotOnUpRightChangeBtn treats every can-show entry
    /// outside head..tail as hidden.
    /// </summary>
    private int m_uprightBtn_current_show_head_index = -1;
    private int m_uprightBtn_current_show_tail_index = -1;
    private int m_rightDownBtn_current_show_head_index = -1;
    private int m_rightDownBtn_current_show_tail_index = -1;

    /// <summary>
    /// The setters are write-only. TodayActivityBtnState toggles btn_jryg directly. All the others
    /// go through SetActiveForUpRightBtn, so a change of visibility re-pages the upper-right strip.
    /// </summary>
    private bool TodayActivityBtnState { set { btn_jryg.SetActive(value); } }
    private bool DailyTargetBtnState { set { SetActiveForUpRightBtn(btn_mb, value); } }
    private bool OADrawCardState { set { SetActiveForUpRightBtn(btn_xsjf, value); } }
    private bool OAListBtnState { set { SetActiveForUpRightBtn(btn_hd, value); } }
    private bool QLGBtnState { set { SetActiveForUpRightBtn(btn_qlg, value); } }
    private bool ZJDBtnState { set { SetActiveForUpRightBtn(btn_zjd, value); } }
    private bool QRBtnState { set { SetActiveForUpRightBtn(btn_qr, value); } }
    private bool XSBtnState { set { SetActiveForUpRightBtn(btn_xs, value); } }
    private bool SCBtnState { set { SetActiveForUpRightBtn(btn_sc_220108, value); } }
    private bool PHJLBtnState { set { SetActiveForUpRightBtn(btn_phjl, value); } }
    private bool ZXJLBtnState { set { SetActiveForUpRightBtn(btn_zxjl, value); } }
    private bool FortuneCatBtnState { set { SetActiveForUpRightBtn(btn_tzzz, value); } }
    private bool OAArrowBtnState { set { SetActiveForUpRightBtn(btn_sj, value); } }
    private bool OAVipTimeLimitGiftBtnState { set { SetActiveForUpRightBtn(btn_xslb, value); } }
    private bool OASevenDaysFesBtnState { set { SetActiveForUpRightBtn(btn_qtl, value); } }
    private bool OA2048BtnState { set { SetActiveForUpRightBtn(btn_2048, value); } }
    private bool OABeachFestivalBtnState { set { SetActiveForUpRightBtn(btn_dfw, value); } }
    private bool OAMRFLBtnState { set { SetActiveForUpRightBtn(btn_mrfl, value); } }
    private bool OAMRCZBtnState { set { SetActiveForUpRightBtn(btn_mrcz, value); } }
    private bool OASecondRechargeBtnState { set { SetActiveForUpRightBtn(btn_czhk, value); } }
    private bool OAChampionBoxBtnState { set { SetActiveForUpRightBtn(btn_gjzq, value); } }

    protected void Awake() {
      // The UIChildAttribute fields are read from here on, so this call comes first.
      this.InitAllChildren();
      // Must come after InitAllChildren, because Panel_rt_zxjl is one of the bound fields.
      Text_rt_zxjl = PublicTools.FindChild(Panel_rt_zxjl, "Text_refresh_time");
      m_ZxjlTimer = Text_rt_zxjl.GetComponent<ShopRefreshTimer>();
      panel_target.GetComponent<NoobTaskBtn>().OnAwake();
      panel_btn_upperright = PublicTools.FindChild(gameObject, "panel_btn_upperright");
      panel_btn_rightlower = PublicTools.FindChild(gameObject, "panel_btn_rightlower");
      panel_btn_left = PublicTools.FindChild(gameObject, "panel_btn_left");
      Panel_frame_information = PublicTools.FindChild(gameObject, "Panel_frame_information");
      Panel_btn_middleRight = PublicTools.FindChild(gameObject, "Panel_btn_middleRight");
      // The banner component is added at runtime. Its click callback is set before OnAwake, and
      // Update, Open and Close drive it by hand.
      m_widgetBanner = PublicTools.FindChild(gameObject, "btn_banner").AddComponent<WidgetBanner>();
      m_widgetBanner.onClick = OnWidgetBannerClick;
      m_widgetBanner.OnAwake();
      // The ScrollAndHideUI component is shared on the panel layer, so a second call to Awake
      // reuses the existing instance instead of stacking another one.
      m_widgetScrollAndHideUI = (DOALayerManager.Instance.PanelLayer.GetComponent<ScrollAndHideUI>()) ?
      DOALayerManager.Instance.PanelLayer.GetComponent<ScrollAndHideUI>() : DOALayerManager.Instance.PanelLayer.AddComponent<ScrollAndHideUI>();
      // Scrolling the panel layer hides or shows this view through ShowMainView, which acts only
      // while the lobby is the top panel.
      m_widgetScrollAndHideUI.OnHideUICallBack = () => ShowMainView(false);
      m_widgetScrollAndHideUI.OnShowUICallBack = () => ShowMainView(true);

      // The upper-right animations are collected here and kept disabled until the first-open path
      // of Open enables and plays them.
      m_RightBtnsAnims = m_UpperRightBtnPanel.GetComponentsInChildren<Animation>(true);
      m_RightBtnsRedDotAnims = m_UpperRightRDPanel.GetComponentsInChildren<Animation>(true);
      EnalbeBtnsAnimation(false);

      m_DownBtnAnims = m_DownBtnRoot.GetComponentsInChildren<Animation>(true);
      m_DownBtnRedDotAnims = m_DownBtnRedDotAnimRoot.GetComponentsInChildren<Animation>(true);

      // The unlock table is read once and captured by the lambda below. Each FunctionID is
      // resolved against this snapshot.
      List<SystemUnlockObj> unlockList = StaticData.GetList<SystemUnlockObj>();
      // Resolves a FunctionID from the object name. For "sub_btn_js_110200" the last piece
      // "110200" parses as a system_order, and the ID of the first unlock row with that order is
      // returned. A missing underscore, a non-numeric last piece or no matching row all give 0,
      // which later means "no unlock check".
      Func<string, int> funcGetIdByObjName = (nameStr) => {
        string[] split = nameStr.Split('_');
        if (split.Length < 2) {
          return 0;
        }

        int systemOrder;
        if (!int.TryParse(split[split.Length - 1], out systemOrder)) {   // 以“_”分割字符串后，最后一个为number（系统顺序id）
          return 0;
        }

        for (int k = 0; k < unlockList.Count; k++) {
          if (unlockList[k].system_order == systemOrder) {
            return unlockList[k].ID;
          }
        }

        return 0;
      };
      // These four start hidden, and InitMenuFunctionBtns reveals them once unlock state is known.
      // yj and hy are lower-left buttons, and ph and cz join the upper-right paging.
      m_UnlockToShowBtnList = new List<ButtonData>();
      m_UnlockToShowBtnList.Add(new ButtonData(btn_ph, Panel_rd_ph));
      m_UnlockToShowBtnList.Add(new ButtonData(btn_cz, Panel_rd_cz));
      m_UnlockToShowBtnList.Add(new ButtonData(btn_yj, Panel_btn_yj));//左下选项
      m_UnlockToShowBtnList.Add(new ButtonData(btn_hy, Panel_btn_hy));//左下选项
      for (var i = 0; i < m_UnlockToShowBtnList.Count; i++) {
        m_UnlockToShowBtnList[i].SetActive(false);
        m_UnlockToShowBtnList[i].FunctionID = funcGetIdByObjName(m_UnlockToShowBtnList[i].BtnObj.name);
      }

      // List order, not sibling order, is the paging order for the lower-right strip. The first
      // six added here form page one.
      m_RightDownBtnList = new List<ButtonData>();
      m_RightDownBtnList.Add(new ButtonData(btn_js, Panel_btn_js));
      m_RightDownBtnList.Add(new ButtonData(btn_bz, Panel_btn_bz));
      m_RightDownBtnList.Add(new ButtonData(btn_lx, Panel_btn_lx));
      m_RightDownBtnList.Add(new ButtonData(btn_bb, Panel_btn_bb));
      m_RightDownBtnList.Add(new ButtonData(btn_zd, Panel_btn_zd));
      m_RightDownBtnList.Add(new ButtonData(btn_rw, Panel_btn_rw));
      m_RightDownBtnList.Add(new ButtonData(btn_bj, Panel_btn_bj));
      m_RightDownBtnList.Add(new ButtonData(btn_sd, Panel_btn_sd));
      m_RightDownBtnList.Add(new ButtonData(btn_qd, Panel_btn_qd));
      m_RightDownBtnList.Add(new ButtonData(btn_gh, Panel_btn_gh));
      // AddRange shares the same ButtonData objects, so the FunctionID, BtnComponent and effect
      // set in the loop below also apply to the lower-right entries.
      m_GrayableBtnList = new List<ButtonData>();
      m_GrayableBtnList.AddRange(m_RightDownBtnList);
      // These entries use the button itself as red-dot root because they have no separate dot
      // panel.
      m_GrayableBtnList.Add(new ButtonData(btn_jj, btn_jj));
      m_GrayableBtnList.Add(new ButtonData(btn_sl, btn_sl));
      m_GrayableBtnList.Add(new ButtonData(btn_rchd, btn_rchd));
      for (var i = 0; i < m_GrayableBtnList.Count; i++) {
        var data = m_GrayableBtnList[i];
        data.FunctionID = funcGetIdByObjName(data.BtnObj.name);
        // Every grayable button must carry a Button component, because UpdateMenuBtnsState writes
        // to interactable without a null check.
        data.BtnComponent = data.BtnObj.GetComponent<Button>();
        // UpdateMenuBtnsState null-checks this effect object before toggling it.
        data.NormalEffectObj = PublicTools.FindChildForce(data.BtnObj, "eff_image_bg_normal");
      }

      // btn_ph and btn_cz reuse their m_UnlockToShowBtnList entries, so the CanShow written by
      // InitMenuFunctionBtns is the one that paging reads.
      m_UpRightBtnList = new List<ButtonData>();
      m_UpRightBtnList.Add(m_UnlockToShowBtnList.Find(d => d.BtnObj == btn_ph));
      if (m_UpRightBtnList[0] == null) {
        m_UpRightBtnList[0] = new ButtonData(btn_ph, Panel_rd_ph);
      }
      m_UpRightBtnList.Add(m_UnlockToShowBtnList.Find(d => d.BtnObj == btn_cz));
      if (m_UpRightBtnList[1] == null) {
        m_UpRightBtnList[1] = new ButtonData(btn_cz, Panel_rd_cz);
      }
      m_UpRightBtnList.Add(new ButtonData(btn_hd, Panel_rd_hd));
      m_UpRightBtnList.Add(new ButtonData(btn_xs, Panel_rd_xs));
      m_UpRightBtnList.Add(new ButtonData(btn_qr, Panel_rd_qr));
      m_UpRightBtnList.Add(new ButtonData(btn_mb, Panel_rd_mb));
      m_UpRightBtnList.Add(new ButtonData(btn_phjl, Panel_rd_phjl));
      m_UpRightBtnList.Add(new ButtonData(btn_zxjl, Panel_rd_zxjl));
      m_UpRightBtnList.Add(new ButtonData(btn_tzzz, Panel_rd_tzzz));
      m_UpRightBtnList.Add(new ButtonData(btn_sc_220108, Panel_rd_sc_220108));
      m_UpRightBtnList.Add(new ButtonData(btn_czhk, Panel_rd_czhk));
      m_UpRightBtnList.Add(new ButtonData(btn_zjd, Panel_rd_zjd));
      m_UpRightBtnList.Add(new ButtonData(btn_xsjf, Panel_rd_xsjf));
      m_UpRightBtnList.Add(new ButtonData(btn_sj, Panel_rd_sj));
      m_UpRightBtnList.Add(new ButtonData(btn_xslb, Panel_rd_xslb));
      m_UpRightBtnList.Add(new ButtonData(btn_qtl, Panel_rd_qtl));
      m_UpRightBtnList.Add(new ButtonData(btn_2048, Panel_rd_2048));
      m_UpRightBtnList.Add(new ButtonData(btn_dfw, Panel_rd_dfw));
      m_UpRightBtnList.Add(new ButtonData(btn_mrfl, Panel_rd_mrfl));
      m_UpRightBtnList.Add(new ButtonData(btn_mrcz, Panel_rd_mrcz));
      m_UpRightBtnList.Add(new ButtonData(btn_qlg, Panel_rd_qlg));
      m_UpRightBtnList.Add(new ButtonData(btn_gjzq, Panel_rd_gjzq));
      // Sorting by sibling index keeps list order equal to layout order. For example, a button
      // placed third under its parent pages before one placed fifth, whatever order they were
      // added in above.
      m_UpRightBtnList.Sort((a, b) => a.BtnObj.transform.GetSiblingIndex() - b.BtnObj.transform.GetSiblingIndex());
      // Dictionary.Add throws on a repeated key, so each button object may appear only once in
      // m_UpRightBtnList.
      m_UpRightBtnDic = new Dictionary<GameObject, ButtonData>();
      for (var i = 0; i < m_UpRightBtnList.Count; i++) {
        m_UpRightBtnDic.Add(m_UpRightBtnList[i].BtnObj, m_UpRightBtnList[i]);
      }

      // Clicking anywhere on the information frame opens the user info dialog, and the VIP icon
      // opens the VIP panel.
      UIEventListener.Get(Panel_frame_information).onClick = OnPlayerIconClicked;
      UIEventListener.Get(m_vipIconObj).onClick = OpenGZPanel;

      UIEventListener.Get(btn_jj).onClick = OpenJjPanel;
      UIEventListener.Get(btn_sl).onClick = OpenTrialFBPanel;
      UIEventListener.Get(btn_rchd).onClick = OpenActivityPanel;
      UIEventListener.Get(btn_fight).onClick = OpenLevelPanel;
      UIEventListener.Get(m_RightDownChangeBtn).onClick = OnClickRightDownChangeBtn;

      UIEventListener.Get(btn_zd).onClick = OpenZdPanel;
      UIEventListener.Get(btn_js).onClick = OpenHeroPanel;
      UIEventListener.Get(btn_bz).onClick = OpenEmbattlePanel;
      UIEventListener.Get(btn_lx).onClick = OpenDrawCard;
      UIEventListener.Get(btn_bj).onClick = OpenSupplyMenuPanel;
      UIEventListener.Get(btn_sd).onClick = OpenShopPanel;
      UIEventListener.Get(btn_bb).onClick = OpenBagView;
      UIEventListener.Get(btn_gh).onClick = OpenUnionPanel;
      UIEventListener.Get(btn_rw).onClick = OpenTaskPanel;
      UIEventListener.Get(btn_qd).onClick = OpenSignInPanel;
      UIEventListener.Get(btn_jryg).onClick = OpenTodayActivityPanel;

      UIEventListener.Get(btn_lt).onClick = OpenBattleNumberEditorPanel;
      UIEventListener.Get(btn_yj).onClick = OpenMailPanel;
      UIEventListener.Get(btn_hy).onClick = OpenFriendPanel;
      UIEventListener.Get(btn_target).onClick = OpenNewPlayerTargetAchievedPanel;
      // Manual paging passes true to play the click sound. Auto-paging from AutoChangeUprightBtn
      // passes false.
      UIEventListener.Get(btn_upright_change).onClick = (go) => OnClickUpRightChangeBtn(true);
      // Upper-right clicks are attached to the first Button found inside each container, including
      // inactive ones, not to the container object.
      UIEventListener.Get(btn_mb.GetComponentInChildren<Button>(true).gameObject).onClick = OpenGoalsPanel;//每日目标
      UIEventListener.Get(btn_hd.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAPanel;//活动入口
      UIEventListener.Get(btn_ph.GetComponentInChildren<Button>(true).gameObject).onClick = OpenRankListPanel;
      UIEventListener.Get(btn_cz.GetComponentInChildren<Button>(true).gameObject).onClick = OpenChargePanel;
      UIEventListener.Get(btn_xsjf.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOADrawCardView;
      UIEventListener.Get(btn_qr.GetComponentInChildren<Button>(true).gameObject).onClick = OpenSevenDaysPanel;
      UIEventListener.Get(btn_xs.GetComponentInChildren<Button>(true).gameObject).onClick = OpenNewPlayerPanel;
      UIEventListener.Get(btn_phjl.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAPowerRankAwardPanel;
      UIEventListener.Get(btn_zxjl.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAOnlineAwardPanel;
      UIEventListener.Get(btn_tzzz.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAFortuneCatPanel;
      UIEventListener.Get(btn_zjd.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAZJDPanel;
      UIEventListener.Get(btn_sj.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAArrowPanel;
      UIEventListener.Get(btn_xslb.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAVipTimeLimitGiftPanel;
      UIEventListener.Get(btn_qtl.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOASevenDaysFesPanel;
      UIEventListener.Get(btn_2048.GetComponentInChildren<Button>(true).gameObject).onClick = OpenGame2048Panel;
      UIEventListener.Get(btn_dfw.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOABeachFestivalPanel;
      UIEventListener.Get(btn_mrfl.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAMRFLPanel;
      UIEventListener.Get(btn_mrcz.GetComponentInChildren<Button>(true).gameObject).onClick = OpenOAMRCZPanel;
      UIEventListener.Get(btn_czhk.GetComponentInChildren<Button>(true).gameObject).onClick = OpenSecondRechargePanel;
      UIEventListener.Get(btn_gjzq.GetComponentInChildren<Button>(true).gameObject).onClick = OpenChampionBoxPanel;
      UIEventListener.Get(btn_sc_220108.GetComponentInChildren<Button>(true).gameObject).onClick = OnFirstRecharge;
      UIEventListener.Get(btn_qlg.GetComponentInChildren<Button>(true).gameObject).onClick = OpenClickHappyShop;

      // The GM widgets and the description text are found by name anywhere under this view.
      desc_bg = PublicTools.FindChild(gameObject, "Bg");
      tfGM = PublicTools.FindChild(gameObject, "InputField").GetComponent<InputField>();
      btnGM = PublicTools.FindChild(gameObject, "Button");
      UIEventListener.Get(tfGM.gameObject).onSelect = onSelectTfGM;
      UIEventListener.Get(tfGM.gameObject).onDeSelect = onDeSelectTfGM;
      UIEventListener.Get(btnGM).onClick = clickBtnGM;
      desc_txt = PublicTools.FindChild(gameObject, "desc_txt").GetComponent<Text>();
      desc_txt.text = "GM指令(需要输入//):\n" +
          "增加道具 //fetch itemid=xxx num=xxx\n" +
          "改变钻石 //addticket num=xxxx\n" +
          "改变金币 //addgold num=xxx\n" +
          "增加角色经验 //addexp num=xxx\n" +
          "增加天赋点 //addtlpt num=xx\n" +
          "公会经验\n //addguildexp id=xxx num=xxx\n" +
          "击杀寻宝BOSS\n //killguildboss cid=xxx aid=xxx\n" +
          "完成寻宝 //finishguildtreasure cid=xxx aid=xxx";
      // Builds a device summary from Unity's SystemInfo: model, name, type, unique identifier,
      // graphics device, graphics memory and system memory.
      string str = "\tTitle:" + "当前系统基础信息：" + "\n设备模型：" + SystemInfo.deviceModel + "\n" + "设备名称：" + SystemInfo.deviceName + "\n" + "设备类型：" + SystemInfo.deviceType +
          "\n设备唯一标识符：" + SystemInfo.deviceUniqueIdentifier + "\n显卡设备名称：" + SystemInfo.graphicsDeviceName + "\n显存（M）：" + SystemInfo.graphicsMemorySize +
          "\n内存大小：" + SystemInfo.systemMemorySize;
      // This assignment replaces the command list set just above, so the focused-field panel shows
      // the device summary.
      desc_txt.text = str;

      desc_bg.SetActive(false);
      // The input field and its button share one condition, so they are always shown or hidden
      // together.
      tfGM.gameObject.SetActive(ConfigurationData.Instance.NetType == 0 && ConfigurationData.Instance.isShowGM == 1);
      btnGM.SetActive(ConfigurationData.Instance.NetType == 0 && ConfigurationData.Instance.isShowGM == 1);

      // The view stays invisible and the animator stays off until Open chooses between the
      // first-open and the plain reveal.
      m_canvasGroup.alpha = 0;
      m_firstEnterAnim.enabled = false;

      EmojiDataManager.Instance.Eanble();
      // Turns on the gyroscope that UpdateGravity reads.
      Input.gyro.enabled = true;

      m_effectPanel.SetActive(false);
      Text_rt_zxjl.SetActive(false);
      Text_rt_zxjl_klq.SetActive(false);
      // Every entry starts with CanShow false, so these false setters change nothing and trigger
      // no re-paging. They must stay after m_UpRightBtnDic is built, because
      // SetActiveForUpRightBtn looks the button up there.
      FortuneCatBtnState = false;
      OAArrowBtnState = false;
      ZJDBtnState = false;
      OADrawCardState = false;
      OAListBtnState = false;
      DailyTargetBtnState = false;
      OAVipTimeLimitGiftBtnState = false;
      OASevenDaysFesBtnState = false;
      OA2048BtnState = false;
      OABeachFestivalBtnState = false;
      TodayActivityBtnState = false;

      OASecondRechargeBtnState = false;
      OAChampionBoxBtnState = false;
      // The weak-guide hand starts hidden; RefershWeekGuideEffect decides it in the Open callback.
      _weekGuideEffect.SetActive(false);

      mgoDoubleDrop.SetActive(false);
      NoticeFunction.gameObject.SetActive(false);
      NoticeActivity.gameObject.SetActive(false);

      // The first-open path of Open turns these panels back on right before the entry animation
      // plays.
      Panel_btn_middleRight.SetActive(false);
      panel_btn_upperright.SetActive(false);
      panel_target.SetActive(false);
    }

    void Update() {
      // Ticks the main game manager, the banner carousel and the idle auto-paging timer with the
      // frame delta.
      MainGameManager.Instance.Update(Time.deltaTime);
      m_widgetBanner.OnUpdate(Time.deltaTime);
      AutoChangeUprightBtn(Time.deltaTime);
      // The 7-day sign-in and 7-day target buttons are polled every frame. Their setters re-page
      // only when the value actually changes.
      QRBtnState = UIEvent7DaysSignManager.Instance.IsNeedShow();
      XSBtnState = UIEvent7DaysTargetManager.Instance.IsNeedShow();
    }

    void OnDestroy() {
      // Removes the handlers added on the first Open. Close leaves them registered, so they stay
      // live across close and reopen.
      KeyboardEvent.Instance.Dispose();
      UnRegisteEventHandler();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public override void Open(PanelModelBase model) {
      // The CanPlaySlowAction value read below decides the first-open path: alpha 0, MainResource
      // hidden until the init callback, then the entry animation. Otherwise the view appears at
      // once.
      base.Open(model);
      PerformanceAnalyze.Instance.Init();

      bool isFirstOpen = MainGameManager.Instance.CanPlaySlowAction;

      m_canvasGroup.alpha = isFirstOpen ? 0 : 1;
      m_firstEnterAnim.enabled = false;
      if (isFirstOpen) DOAUIPanelManager.Instance.HideConst(ModuleVoAssemble.MainResource);

      // Resets the gyro camera baseline, so UpdateGravity measures the next tilt from zero and
      // MoveCount restarts inside the ±240 range.
      MoveCount = 0;
      m_touchPosition = Vector3.zero;

      SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);

      // Records that this device has logged in; the key is written only if it is missing.
      if (!LocalSettingData.HasKey("login_already")) {
        LocalSettingData.SetInt("login_already", 1);
      }

      m_chatFloatView.Open();

      // Fight power is read here, shown in the init callback, and on the first open also written
      // to CurrentFightPower.
      int fightPower = UserManager.Instance.GetPlayerFightPower();

      if (!m_hasRegistResetZero) {
        m_hasRegistResetZero = true;

        // The first reset time is the next server midnight. For a server time of 14:30,
        // subtracting TimeOfDay gives 00:00 of that day and adding a day gives the following
        // 00:00. At exactly 00:00 it also schedules the following midnight, not the current
        // instant.
        DateTime lastResetTime = TimeUtils.GetTime(ServerTime.Instance.GetTime());
        DateTime firstResetTime = lastResetTime - lastResetTime.TimeOfDay + new TimeSpan(1, 0, 0, 0);
        // Each midnight dispatches EVERYDAY_DATA_RESET_ZERO. RegistPreDayEvent re-arms itself for
        // the next day.
        RegistPreDayEvent(firstResetTime, (long t) => {
          EventBus.Instance.Dispatch("EVERYDAY_DATA_RESET_ZERO");
        });
        // Registration runs only under this first-open guard, so handlers are never added twice.
        // OnDestroy is their only removal point.
        RegisteEventHandler();

        UserManager.Instance.CurrentFightPower = fightPower;
        // One-time requests for diamond box info, the enabled activity list (answered via
        // C_SZ_SERVER_RET_OA_OPEN_LIST), world boss info, red-dot events, daily activities and the
        // guild happy-shop state.
        UIRollItemManager.Instance.RequestDiamondBoxInfo();
        OperateActivityManager.Instance.ReqEnableOAList();
        WorldBossManager.Instance.ReqInfo(new global::WorldBoss.ReqInfo(), null);
        DOAUIPanelManager.Instance.AddRedHotEvent();
        DailyActivityManager.Instance.StartActivity(null);
        GuildHappyShopProxy.Instance.StateChange();
      }

      // Copies the guide flag from configuration, and Close copies it again.
      Guide.IsNeedHideMainViewUIRole = ConfigurationData.Instance.IsGuide;

      CheckUnlockNewScene();

      // Raycasts are switched off during init. Both re-enable paths below pass the same tag
      // string.
      SuperGraphicRaycast.SetIsOpen(false, "GameMainView -> Initializing");
      // Everything below runs only after MainGameManager finishes init, so header text and button
      // states depend on that init completing.
      MainGameManager.Instance.Init(this, () => {
        DOAUIPanelManager.Instance.ShowConst(ModuleVoAssemble.MainResource);

        Text_information_name.text = UserManager.Instance.UserInfo.charname;
        Text_information_lv.text = UserManager.Instance.UserInfo.level.ToString();
        textVipLevel.text = VipDataManager.Instance.VipLevel.ToString();
        textFightPowerNum.text = fightPower.ToString();
        // Handlers that take a SimpleEvent are called with null here to apply current state
        // without waiting for an event.
        playerIconChage(null);

        m_effectPanel.SetActive(true);

        // Graying runs first, then the unlock-to-show buttons set CanShow and re-page, and then
        // SetBtnState applies the activity buttons.
        UpdateMenuBtnsState();
        InitMenuFunctionBtns();

        timer_uprightBtnAutoChange = 0;
        SetBtnState();
        NoobTaskProxy.Instance.RequestGetNoobTask();
        m_widgetBanner.OnOpen();
        m_widgetScrollAndHideUI.OnOpen();

        // First-recharge and happy-shop visibility are applied once here. Later changes arrive
        // through their bus events.
        FirstRechargeHandler(null);
        RefreshHappyShopShow(null);

        SetMRCZBtn();
        UpdateOAPowerRankAwardBtn();
        UpdateOAOnlineAwardBtn();
        UpdateOA7DaysFesBtn();
        btn_wybq.MainOpen(null);

        // Red dots are computed after button visibility is settled. The change-button dot checks
        // are also delayed 0.1 s, so they see the final paging.
        CheckRedDot();
        UpdateRedDotOnUpRightChangeBtn();

        // Refreshes the guild red dot through the DateTime overload. Close unregisters it with the
        // same handler and the same 0.
        RealTimeSchedule.Instance.RegisterRealTimeEvent(refreshGuildRedDot, 0);

        Guide.Start(0, null);
        RefershWeekGuideEffect();

        NoticeFunction.Refresh();
        NoticeActivity.Refresh();

        // While a guide runs, the lower-right strip returns to its first page. Otherwise it keeps
        // the page of the first currently active button.
        if (Guide.isStart) {
          RefreshRightDownBtnShowList(0);
        } else {
          RefreshRightDownBtnShowList(1);
        }

        // Only the first open reveals the hidden panels, plays the entry animation and later
        // starts the auto-show chain (ad banner or auto sign-in).
        if (isFirstOpen) {
          Panel_btn_middleRight.SetActive(true);
          panel_btn_upperright.SetActive(true);

          EnalbeBtnsAnimation(true);
          m_firstEnterAnim.enabled = true;
          m_firstEnterAnim.SetTrigger("play");
          // The wait is the current animator state length plus 0.3 s. After that, the animator is
          // turned off, raycasts come back and CheckAutoShowFunction starts.
          SuperTween.Instance.DelayCall(m_firstEnterAnim.GetCurrentAnimatorStateInfo(0).length + 0.3f, () => {
            m_firstEnterAnim.enabled = false;
            SuperGraphicRaycast.SetIsOpen(true, "GameMainView -> Initializing");
            StartCoroutineManager.Start(CheckAutoShowFunction());
          });
          // The first open always starts the upper-right strip on its first page.
          RefreshUprightBtnShowList(0);
        } else {
          // Reopens skip the animation and restore raycasts immediately.
          SuperGraphicRaycast.SetIsOpen(true, "GameMainView -> Initializing");
        }
        m_panelMiddleRightAnim.SetTrigger("play");

        HeroBodyTrigger.SetEnable(true);
        // Listeners receive MAIN_OPEN, then MAIN_VIEW_STATE_CHANGE with data[0] true. Close sends
        // the matching pair with false.
        EventBus.Instance.Dispatch(GameMainViewEvent.MAIN_OPEN);
        var eventData = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE);
        eventData.data = new object[] { true };
        EventBus.Instance.Dispatch(eventData);
      });
    }

    IEnumerator CloseAnim() {
      yield return Yielders.WaitForSeconds(0.5f);
      m_firstEnterAnim.enabled = false;
    }

    public override void Close() {
      // Undoes the per-open state, but leaves the bus handlers registered (only OnDestroy removes
      // them).
      HeroBodyTrigger.SetEnable(false);
      Guide.IsNeedHideMainViewUIRole = ConfigurationData.Instance.IsGuide;
      // Clears the scene skybox while the lobby is closed.
      RenderSettings.skybox = null;

      m_chatFloatView.Close();
      m_widgetBanner.OnClose();
      m_widgetScrollAndHideUI.OnClose();
      btn_wybq.MainClose(null);
      timer_uprightBtnAutoChange = 0;

      CameraTool.PlayCameraStop();
      EventBus.Instance.Dispatch(GameMainViewEvent.MAIN_CLOSE);
      var eventData = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_STATE_CHANGE);
      eventData.data = new object[] { false };
      EventBus.Instance.Dispatch(eventData);

      // Disposes MainGameManager. The next Open calls Init again, and its callback rebuilds the
      // view state.
      MainGameManager.Instance.Dispose();
      RealTimeSchedule.Instance.UnRegisterTimeEventWithTime(refreshGuildRedDot, 0);
    }

    private void RegisteEventHandler() {
      // Every Add here has a matching Remove in UnRegisteEventHandler with the identical name
      // string and handler. Add or change them in pairs, or a handler outlives the view.
      EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
      EventBus.Instance.Add("GUILD_CONTRIBUTE_CHANGE", refreshGuildRedDot);
      EventBus.Instance.Add("GUILD_TREASURE_BOSS_KILL", refreshGuildRedDot);
      EventBus.Instance.Add("GUILD_RED_PACKET_HAVE_NEW", refreshGuildRedDot);
      EventBus.Instance.Add("GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO", RefreshHappyShopShow);
      EventBus.Instance.Add("AWARD_RED_POINT", RefreshHappyShopShowRedIcon);
      EventBus.Instance.Add("first_recharge", FirstRechargeHandler);
      EventBus.Instance.Add("USER_LV_CHANGE", mainLevelChange);
      EventBus.Instance.Add("PLAYER_NACK_NAME_CHANGE ", playerNameChange);
      EventBus.Instance.Add(ResourceEventName.PLAYER_HEADICON_CHANGE, playerIconChage);
      EventBus.Instance.Add("TASK_RED_DOT_NOTIFY", ShowTaskDot);//首页主面板红点通知
      EventBus.Instance.Add("REFRESH_BAG_RED_DOT", RefreshBagRedDot);
      EventBus.Instance.Add(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE, UpdateRedDotState);
      EventBus.Instance.Add(UIEvent7DaysAdvertiseEventManager.EventAdvertiseViewClosed, OnAdvertiseViewClosed);
      EventBus.Instance.Add("C_SZ_SERVER_RET_OA_OPEN_LIST", ServerRetOpenOAList);
      EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", SerNtfOAStateChange);
      EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", SerNtfOARedStateChange);
      EventBus.Instance.Add(GameMainViewEvent.UPDATE_MAIN_POWER, UpdateMainPower);
      // Two handlers share GOLD_RESOURCE_CHANGE, so a gold change refreshes both skill and album
      // red-dot data.
      EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", UpdateSkillRedDot);
      EventBus.Instance.Add("GOLD_RESOURCE_CHANGE", UpdateAlbumRedDot);
      EventBus.Instance.Add(OASecondRechargeManager.UIOASecondRechargeManager.UpdateSecondRechargeState, OnUpdateSecondRechargeState);
    }


    private void UnRegisteEventHandler() {
      // Mirrors RegisteEventHandler line for line.
      EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EveryDayReset);
      EventBus.Instance.Remove("GUILD_CONTRIBUTE_CHANGE", refreshGuildRedDot);
      EventBus.Instance.Remove("GUILD_TREASURE_BOSS_KILL", refreshGuildRedDot);
      EventBus.Instance.Remove("GUILD_RED_PACKET_HAVE_NEW", refreshGuildRedDot);
      EventBus.Instance.Remove("GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO", RefreshHappyShopShow);
      EventBus.Instance.Remove("AWARD_RED_POINT", RefreshHappyShopShowRedIcon);
      EventBus.Instance.Remove("first_recharge", FirstRechargeHandler);
      EventBus.Instance.Remove("USER_LV_CHANGE", mainLevelChange);
      EventBus.Instance.Remove("PLAYER_NACK_NAME_CHANGE ", playerNameChange);
      EventBus.Instance.Remove(ResourceEventName.PLAYER_HEADICON_CHANGE, playerIconChage);
      EventBus.Instance.Remove("TASK_RED_DOT_NOTIFY", ShowTaskDot);
      EventBus.Instance.Remove("REFRESH_BAG_RED_DOT", RefreshBagRedDot);
      EventBus.Instance.Remove(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE, UpdateRedDotState);
      EventBus.Instance.Remove(UIEvent7DaysAdvertiseEventManager.EventAdvertiseViewClosed, OnAdvertiseViewClosed);
      EventBus.Instance.Remove("C_SZ_SERVER_RET_OA_OPEN_LIST", ServerRetOpenOAList);
      EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", SerNtfOAStateChange);
      EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_RED_STATE_CHANGE", SerNtfOARedStateChange);
      EventBus.Instance.Remove(GameMainViewEvent.UPDATE_MAIN_POWER, UpdateMainPower);
      EventBus.Instance.Remove("GOLD_RESOURCE_CHANGE", UpdateSkillRedDot);
      EventBus.Instance.Remove("GOLD_RESOURCE_CHANGE", UpdateAlbumRedDot);
      EventBus.Instance.Remove(OASecondRechargeManager.UIOASecondRechargeManager.UpdateSecondRechargeState, OnUpdateSecondRechargeState);
    }

    private void RegistPreDayEvent(DateTime registTime, TimestampEvent.DOnTimestampCallback callback) {
      SuperDebug.LogWarningFormat("注册时间{0}", registTime.ToString());
      // Registers a one-shot callback at the timestamp form of registTime. On firing it runs the
      // caller's callback and then re-registers itself, so it repeats daily without recursion on
      // the stack.
      TimestampEvent.Instance.Register(TimeUtils.ConvertDateTimeInt(registTime), (lastRegistTime) => {
        callback(lastRegistTime);

        DateTime lastRegist = TimeUtils.GetTime(lastRegistTime);
        SuperDebug.LogWarningFormat("0点重置，上次注册时间{0}", lastRegist.ToString());

        SuperDebug.LogWarningFormat("服务器当前时间{0}", TimeUtils.GetTime(ServerTime.Instance.GetTime()).ToString());

        // The next run is based on the timestamp handed to the callback, not on the current time.
        // A midnight event that fires a few seconds late still schedules exactly 24 hours after
        // the scheduled midnight.
        DateTime registTime2 = lastRegist + new TimeSpan(1, 0, 0, 0);
        RegistPreDayEvent(registTime2, callback);
      });
    }

    /// <summary>
    /// 检查右上角按钮数量限制
    /// </summary>
    private void CheckNumLimitOfUpRightBtns() {
      int maxNum = 15;
      int nowNum = 0;
      for (int i = 1; i < m_UpperRightBtnPanel.transform.childCount; ++i) {
        bool isActive = m_UpperRightBtnPanel.transform.GetChild(i).gameObject.activeSelf;

        if (isActive) {
          nowNum++;
          if (nowNum > maxNum) {
            m_UpperRightBtnPanel.transform.GetChild(i).gameObject.SetActive(false);
            m_UpperRightRDPanel.transform.GetChild(i).gameObject.SetActive(false);
          }
        }
      }
    }

    private void CheckUnlockNewScene() {
      // Finds the newest unlocked main scene and alerts the player once per newly reached scene,
      // using a comma-separated ID list saved per account and server.
      List<MainSceneObj> unlocked = new List<MainSceneObj>();
      List<MainSceneObj> main_scene_list = StaticData.GetList<MainSceneObj>().FindAll((o) => {
        return o.IsNeedUnlockLevel;
      });
      // Collects only the leading run of unlocked scenes in table order and stops at the first
      // locked one. For rows A (unlocked), B (unlocked), C (locked), D (unlocked), the result is
      // [A, B].
      for (var i = 0; i < main_scene_list.Count; i++) {
        if (main_scene_list[i].isUnlock) {
          unlocked.Add(main_scene_list[i]);
        } else {
          break;
        }
      }

      // 每次进入游戏保存最新解锁列表
      Action setLocalUnlock = () => {
        // Joins the IDs with commas, for example "3,7,9". It runs only under the Count > 0 check
        // below, so unlocked[0] exists.
        StringBuilder b = new StringBuilder();
        b.Append(unlocked[0].ID.ToString());
        for (var i = 1; i < unlocked.Count; i++) {
          b.Append(",");
          b.Append(unlocked[i].ID.ToString());
        }
        LocalAccountServerData.SetString("unlocked_main_scene_ids", b.ToString());
      };

      if (unlocked.Count > 0) {
        MainSceneObj new_added = unlocked[unlocked.Count - 1];
        if (LocalAccountServerData.HasKey("unlocked_main_scene_ids")) {
          string alreadyUnlock = LocalAccountServerData.GetString("unlocked_main_scene_ids");
          string[] unlockedIdList = alreadyUnlock.Split(',');
          // For a stored "3,7" and a newest ID of 9, "9" is not in the split list, so the alert
          // shows and the list is rewritten as the full current run.
          if (!unlockedIdList.Contains(new_added.ID.ToString())) {
            // after local data check, find new scene unlock
            SuperTween.Instance.DelayCall(0.5f, () => {
              if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {
                AlertPup.Instance().Alert(new_added.sceneUnlockedTip);
              }
            });
            setLocalUnlock();
          }
        } else {
          // With no stored list, the first run also alerts for the newest scene and records it as
          // main_scene_id.
          SuperTween.Instance.DelayCall(0.5f, () => {
            if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {
              AlertPup.Instance().Alert(new_added.sceneUnlockedTip);
            }
          });
          LocalAccountServerData.SetInt("main_scene_id", new_added.ID);
          setLocalUnlock();
        }
      }
    }

    private bool CheckNeedShowAdBanner() {
      // Returns true at most once per game day on the local clock, where a day starts at 05:00. At
      // 03:00 on day-of-year 100 it uses 99, and at 06:00 it uses 100. The day is stored as it is
      // returned, so a second call on the same day gives false.
      DateTime time = System.DateTime.Now;
      string key = "main_view_ad_banner_date";
      int num = time.Hour < 5 ? time.DayOfYear - 1 : time.DayOfYear;
      if (LocalAccountServerData.HasKey(key)) {
        int day = LocalAccountServerData.GetInt(key);
        if (day != num) {
          LocalAccountServerData.SetInt(key, num);
          return true;
        } else {
          return false;
        }
      } else {
        LocalAccountServerData.SetInt(key, num);
        return true;
      }
    }

    private void SetActiveForUpRightBtn(GameObject btnObj, bool active) {
      // Buttons not in m_UpRightBtnDic are ignored. For the rest, this records whether the button
      // is allowed to show; the paging decides whether it is actually visible.
      ButtonData btnData;
      if (!m_UpRightBtnDic.TryGetValue(btnObj, out btnData)) {
        return;
      }

      // Re-pages with showType 1 only when CanShow really changes, so repeated calls with the same
      // value are cheap and keep the current page.
      bool needRefreshUpRightBtns = btnData.CanShow != active;
      btnData.CanShow = active;
      if (needRefreshUpRightBtns) {
        RefreshUprightBtnShowList(1);
      }
    }

    /// <summary>
    /// 刷新右侧上游按钮的显示分组。（显示分组内【可以显示】的按钮，最多不超过6个）
    /// </summary>
    /// <param name="showType">0：重头显示； 1：显示current~current+5； 2：换组</param>
    private void RefreshUprightBtnShowList(int showType) {
      // Shows at most six can-show buttons at once. Type 0 starts from the first can-show button,
      // type 1 keeps the current head, and type 2 moves to the next group or wraps to the start.
      // Buttons that can't show are always hidden and never counted.
      int uprightBtnCount = 6;

      // Example: with CanShow at indices 0,1,3,4,5,6,7,8, head becomes 0 and indices 0,1,3,4,5,6
      // are shown. Tail becomes 6, and 7 and 8 stay hidden.
      if (showType == 0) {
        m_uprightBtn_current_show_head_index = -1;
        m_uprightBtn_current_show_tail_index = -1;

        for (int i = 0, canShowCount = 0; i < m_UpRightBtnList.Count; i++) {
          ButtonData d = m_UpRightBtnList[i];
          if (d.CanShow) {
            canShowCount++;
          }

          if (d.CanShow && canShowCount == 1) {
            m_uprightBtn_current_show_head_index = i;
          }

          d.SetActive(d.CanShow && canShowCount <= uprightBtnCount);

          if (d.BtnObj.activeSelf) {
            m_uprightBtn_current_show_tail_index = i;
          }
        }
      } else if (showType == 1) {
        // With six or fewer can-show buttons there is only one page, so type 1 falls back to the
        // first page.
        int numCanShow = m_UpRightBtnList.Count(d => d.CanShow);
        if (numCanShow <= uprightBtnCount) {
          RefreshUprightBtnShowList(0);
          return;
        }

        // If every can-show button lies before the current head, the current page would be empty,
        // so the first page is shown instead.
        int lastIndex = m_UpRightBtnList.FindLastIndex(d => d.CanShow);
        if (lastIndex < m_uprightBtn_current_show_head_index) {
          RefreshUprightBtnShowList(0);
          return;
        }

        // Indices before head never count. Head moves to the first can-show index at or after the
        // old head, up to six from there are shown, and tail ends at the last active one.
        for (int i = 0, canShowCount = 0; i < m_UpRightBtnList.Count; ++i) {
          ButtonData d = m_UpRightBtnList[i];
          bool isToShow = d.CanShow && !(i < m_uprightBtn_current_show_head_index);
          if (isToShow) {
            canShowCount++;
          }

          if (d.CanShow && canShowCount == 1) {
            m_uprightBtn_current_show_head_index = i;
          }

          d.SetActive(isToShow && canShowCount <= uprightBtnCount);
          if (d.BtnObj.activeSelf) {
            m_uprightBtn_current_show_tail_index = i;
          }
        }
      } else if (showType == 2) {  // Show next group of btns if there are
        // Continuing the type 0 example, the last can-show index 8 is past tail 6, so head becomes
        // 7 and type 1 shows 7 and 8 with tail 8. On the next click 8 is not past 8, so it wraps
        // to type 0.
        int numCanShow = m_UpRightBtnList.Count(d => d.CanShow);
        if (numCanShow <= uprightBtnCount) {
          RefreshUprightBtnShowList(0);
          return;
        }

        int lastCanShow = m_UpRightBtnList.FindLastIndex(d => d.CanShow);
        if (lastCanShow > m_uprightBtn_current_show_tail_index) {
          m_uprightBtn_current_show_head_index = m_uprightBtn_current_show_tail_index + 1;
          RefreshUprightBtnShowList(1);
        } else {
          RefreshUprightBtnShowList(0);
        }
      }
    }

    /// <summary>
    /// 右上角按钮自动切换到其它有红点的组
    /// </summary>
    /// <param name="deltaTime"></param>
    private void AutoChangeUprightBtn(float deltaTime) {
      // Any key or mouse button held resets the idle timer, so auto-paging never runs while the
      // player is interacting.
      if (Input.anyKey) {
        timer_uprightBtnAutoChange = 0;
        return;
      }

      timer_uprightBtnAutoChange += deltaTime;

      // After more than 10 idle seconds it checks once and restarts the count, so a hidden dot
      // triggers at most one page change per 10 seconds.
      if (timer_uprightBtnAutoChange > 10f) {
        timer_uprightBtnAutoChange = 0;

        // check is there has any hide btn has red dot
        for (int i = 0; i < m_UpRightBtnList.Count; i++) {
          if (!m_UpRightBtnList[i].CanShow) {
            continue;
          }

          // Moves one group forward, without sound, when a hidden can-show button has a red dot.
          // If the dot is still hidden afterwards, it moves again on a later check.
          if (!m_UpRightBtnList[i].BtnObj.activeSelf && m_UpRightBtnList[i].HasRedDot()) {
            OnClickUpRightChangeBtn(false);
            break;
          }
        }
      }
    }

    private void RefreshRightDownBtnShowList(int showType) {
      // Pages the lower-right strip six at a time by list order. Unlike the upper-right strip it
      // has no CanShow filter, so every entry takes a slot.
      int rightDownBtnCount = 6;

      // Type 0 shows indices 0 to 5 and hides the rest.
      if (showType == 0) {
        m_rightDownBtn_current_show_head_index = -1;
        m_rightDownBtn_current_show_tail_index = -1;

        for (int i = 0; i < m_RightDownBtnList.Count; ++i) {
          m_RightDownBtnList[i].SetActive(i < rightDownBtnCount);

          m_rightDownBtn_current_show_head_index = 0;
          if (i < rightDownBtnCount) {
            m_rightDownBtn_current_show_tail_index = i;
          }
        }
      } else if (showType == 1) {
        // Type 1 keeps the page that starts at the first active button. With ten entries and the
        // first active at 6, tail is min(6 + 5, 10) = 10 and indices 6 to 9 are shown. If none is
        // active it falls back to type 0.
        int firstActiveIndex = m_RightDownBtnList.FindIndex(d => d.BtnObj.activeSelf);
        if (firstActiveIndex == -1) {
          RefreshRightDownBtnShowList(0);
        } else {
          m_rightDownBtn_current_show_head_index = firstActiveIndex;
          m_rightDownBtn_current_show_tail_index = Mathf.Min(firstActiveIndex + rightDownBtnCount - 1, m_RightDownBtnList.Count);
          for (var i = 0; i < m_RightDownBtnList.Count; i++) {
            bool toActive = i >= m_rightDownBtn_current_show_head_index && i <= m_rightDownBtn_current_show_tail_index;
            m_RightDownBtnList[i].SetActive(toActive);
          }
        }
      } else if (showType == 2) {
        // Type 2 shows what follows the last active button. With ten entries and 0 to 5 active,
        // head is 0 and tail is min(5 + 7, 10) = 10, so 0 to 5 hide and 6 to 9 show. Once 9 is
        // active, 9 + 1 < 10 fails and it wraps to type 0.
        int activeIndex = m_RightDownBtnList.FindLastIndex(d => d.BtnObj.activeSelf);
        if (activeIndex + 1 < m_RightDownBtnList.Count) {
          int head = Mathf.Max(0, activeIndex - rightDownBtnCount + 1);
          int tail = Mathf.Min(activeIndex + rightDownBtnCount + 1, m_RightDownBtnList.Count);
          m_rightDownBtn_current_show_head_index = activeIndex + 1;
          m_rightDownBtn_current_show_tail_index = tail;
          for (int i = head; i < tail; ++i) {
            m_RightDownBtnList[i].SetActive(i > activeIndex);
          }
        } else {
          RefreshRightDownBtnShowList(0);
        }
      }
    }

    /// <summary>
    /// m_touchPosition holds the previous gyro Euler angles, not a touch. MoveCount sums the
    /// applied tilt distance and is clamped to MapMaxLeft..MapMaxRight. DragSpeed converts distance
    /// into camera rotation degrees around LookAtPos.
    /// </summary>
    Vector3 m_touchPosition;
    bool m_canMove;
    float MapMaxLeft = -240;
    float MapMaxRight = 240;
    float MoveCount;
    float DragSpeed = 0.03f;
    float m_offset = 0;
    Vector3 LookAtPos = new Vector3(7.41252f, 1.891169f, -3.148977f);

    public void UpdateGravity() {
      float m_attitude_x = 0;
      // Maps the 0..360 attitude angle to -180..180, so 350 becomes -10 and tilting across zero
      // doesn't jump by 360.
      m_attitude_x = Input.gyro.attitude.eulerAngles.x > 180 ? Input.gyro.attitude.eulerAngles.x - 360 : Input.gyro.attitude.eulerAngles.x;

      float m_preAttitude_x = 0;
      m_preAttitude_x = m_touchPosition.x > 180 ? m_touchPosition.x - 360 : m_touchPosition.x;

      // The change since the last call is doubled. A previous angle of 5 and a current one of 8
      // give a distance of 6.
      float distanceX = (m_attitude_x - m_preAttitude_x) * 2;
      // Trims the step so MoveCount stays in range. With MoveCount -230 and a step of -20, the
      // step becomes -240 - (-250) + (-20) = -10, so MoveCount ends at -240.
      if (MoveCount + distanceX < MapMaxLeft) {
        distanceX = (MapMaxLeft) - (MoveCount + distanceX) + distanceX;
      }
      if (MoveCount + distanceX > MapMaxRight) {
        // Example for the right edge: MoveCount 230 with a step of 20 overshoots 240 by 10, so the
        // step becomes 10.
        distanceX = distanceX - (MoveCount + distanceX - MapMaxRight);
      }
      // Stores the raw angles as the baseline for the next call.
      m_touchPosition = Input.gyro.attitude.eulerAngles;
      MoveMap(distanceX);
    }

    void MoveMap(float distance) {
      MoveCount += distance;
      float dis = distance * DragSpeed;
      m_offset += dis;
      // A distance of 6 rotates the main camera 0.18 degrees around LookAtPos about the world up
      // axis. Forward is then reset to face LookAtPos exactly.
      Camera.main.transform.RotateAround(LookAtPos, Vector3.up, dis);
      Camera.main.transform.forward = (LookAtPos - Camera.main.transform.position).normalized;
    }

    void OnFirstRecharge(GameObject obj) {
      // Plays the click sound and opens the first-recharge panel with no model.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.firstRecharge, null);
    }

    void OnMartialArtBtnClick(GameObject go) {
      CommonObj common_d = StaticData.GetData<CommonObj>(1);
      if (UserManager.Instance.UserInfo.level >= common_d.corps_unlock_lv) {
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MaterilArtSutdy, null);
      } else {
        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_28") + common_d.corps_unlock_lv);
      }
    }

    void OpenBagView(GameObject obj) {
      // Some openers route through WrapViewManager with a J* type, while others call
      // DOAUIPanelManager.OpenPanel directly. Each opener plays the normal click sound unless
      // noted.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JBag);
    }

    void OnPlayerIconClicked(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.userInfoDialog, null);
    }

    void onSelectTfGM(GameObject go) {
      // The device summary panel is visible only while the GM field has focus.
      desc_bg.SetActive(true);
    }

    void onDeSelectTfGM(GameObject go) {
      desc_bg.SetActive(false);
    }

    void clickBtnGM(GameObject go) {
      // Non-empty text other than "-testEffect" is sent as a chat message. The reply's ret_str is
      // logged only when retcode is 0, and nothing is shown on failure.
      string str = tfGM.text;
      if (str != String.Empty && !str.Equals("-testEffect")) {
        ChatMsg head = new ChatMsg();
        head.strChat = str;
        DOAService.Instance.CallRemote(Command.REQ_CHAT_MSG, head, Command.RET_CHAT_MSG, (byte[] msg) => {
          RetChatMsg ret = ProtobufHelper.DeSerialize<RetChatMsg>(msg);
          if (ret.retcode == 0) {
            SuperDebug.LogWarning(ret.ret_str, GuildDebugColor.GuildServiceLogColor);
          }
        });
      }
    }

    void OpenShopPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JGeneralShop);
    }

    void OpenHeroPanel(GameObject go) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JFighterList);
    }

    void OpenDrawCard(GameObject go) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JDrawCard);
    }

    void OpenTaskPanel(GameObject go) {
      // The click sound plays only when the function is unlocked. Otherwise the unlock tip text
      // from CheckFuncUnlock is shown instead.
      string tipMessage = string.Empty;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTask, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyTaskView, null);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    /// <summary>
    /// 打开公会
    /// </summary>
    /// <param name="go"></param>
    void OpenUnionPanel(GameObject go) {
      // The sound plays before the level check. Below GuildManager.OpenLevel an alert is shown.
      // Otherwise players without a guild get the guild list and members get the guild main view.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      if (UserManager.Instance.UserInfo.level < GuildManager.Instance.OpenLevel) {
        AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_44"));
      } else {
        if (!GuildManager.Instance.HasGuild) {
          WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildList);
        } else {
          WrapViewManager.Instance.WrapView(EFuncUnlockType.JGuildMain);
        }
      }
    }

    /// <summary>
    /// 打开公会战
    /// </summary>
    /// <param name="obj"></param>
    void OpenGuildBattlePanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_43"));
    }

    /// <summary>
    /// 进入战斗
    /// </summary>
    void StartAttackClick(GameObject obj) {
      BattleLoadingViewModel model = new BattleLoadingViewModel();
      model.levelObj = StaticData.GetData<CustomeLevelObj>(2210101);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.Loading, model);
    }

    void OpenBattleNumberEditorPanel(GameObject obj) {
      // This button opens the world chat channel.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      ChatInterface.OpenChatView(ChatChannelType.CHAT_CHANNEL_WORLD);
    }

    void OpenMailPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JMail);
    }

    void OpenFriendPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JFriend);
    }

    void OpenChargePanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
    }

    void OpenOADrawCardView(GameObject go) {
      // Opens without the click sound.
      OADrawCardManager.Instance.OpenOADrawCardView(true);
    }

    void OpenGoalsPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      // When the daily-target activity is closed, the click does nothing beyond the sound.
      bool isOpen = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_DailyTarget);
      if (isOpen) {
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.DailyGoalsView, null);
      }
    }

    void OpenGZPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      // The VIP panel opens on its VIP menu tab.
      VipDataModel data = new VipDataModel();
      data.MenuType = VipViewMenuType.VIP_VIEW_MENU_TYPE_VIP;
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.vip, data);
    }

    void OpenChargeView(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView);
    }

    void OpenOAPanel(GameObject obj) {
      // Opens the activity list view at DynamicActivity_min.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      OAViewManager.Instance.OpenOAView(DynamicActivityId.DynamicActivity_min);
    }

    void OpenTrialFBPanel(GameObject obj) {
      string tipMessage = string.Empty;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncActivity, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The trial and daily activity buttons open the same dailyActivityMain panel. Only the
        // model type differs, and each is gated by its own unlock type.
        ActivityMainModel model = new ActivityMainModel();
        model.type = DailyMainType.TrialFB;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, model);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    void OpenActivityPanel(GameObject obj) {
      string tipMessage = string.Empty;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncActivityLevel, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        ActivityMainModel model = new ActivityMainModel();
        model.type = DailyMainType.ActivityFB;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityMain, model);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    void OpenZdPanel(GameObject obj) {
      string tipMessage = string.Empty;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeam, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ZdSubMenu, null);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    void OpenJjPanel(GameObject obj) {
      string tipMessage = string.Empty;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAthletics, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CompetitiveGameView, null);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    void OpenSignInPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JSignIn);
    }

    void OpenRankListPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JTotalRank);
    }

    void OpenSupplyMenuPanel(GameObject obj) {
      // CheckFuncUnlock always assigns the out tip, so no initial value is needed here.
      string tipMessage;
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDrawCards, out tipMessage)) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SupplyMenuView, null);
      } else {
        AlertPup.Instance().Alert(tipMessage);
      }
    }

    void OpenEmbattlePanel(GameObject obj) {
      // Opens the lineup view in PVE mode.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JEmbattle, EmbattleType.PVEEMBATTLE, true);
    }

    void OpenLevelPanel(GameObject go) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JNormalCustomMain);
    }

    void OpenSevenDaysPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JSevenDaySignIn);
    }

    void OpenNewPlayerPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JSevenDayTarget);
    }

    void OpenOAPowerRankAwardPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      WrapViewManager.Instance.WrapView(EFuncUnlockType.JForceRankToAwardOfRank);
    }

    void OpenOAOnlineAwardPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAOnlineAward, null);
    }

    void OpenOAZJDPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAZJD, null);
    }

    void OpenOAFortuneCatPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.FortuneCat, null);
    }

    void OpenOAArrowPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      OAArrowManager.Instance.OpenArrowView();
    }

    void OpenGame2048Panel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      Game2048Manager.Instance.OpenMainView();
    }

    void OpenOABeachFestivalPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      BeachFestivalManager.Instance.OpenBeachView(true);
    }

    void OpenOAMRFLPanel(GameObject go) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UIOADailyWelfareView, null);
    }
    void OpenOAMRCZPanel(GameObject go) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.UIOARecharge2, null);
    }

    void OpenTodayActivityPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.TodayActivity, null);
    }

    void OpenOAVipTimeLimitGiftPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.OAVIPTimeLimitGift, null);
    }

    void OpenOASevenDaysFesPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SevenDaysFestival, null);
    }

    void OpenSecondRechargePanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SecondRecharge, null);
    }

    void OpenChampionBoxPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChampionPunchView, null);
    }

    private void OnClickRightArrowBtn(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
      SetUpperRightBtnPanelOpenState(false);
      UpdateRedDotOnUpRightChangeBtn();
      EnalbeBtnsAnimation(false);
    }

    private void OnClickLeftArrowBtn(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      SetUpperRightBtnPanelOpenState(true);
      EnalbeBtnsAnimation(true);
    }

    private void SetUpperRightBtnPanelOpenState(bool isOpen) {
      m_UpperRightBtnPanel.SetActive(isOpen);
      m_UpperRightRDPanel.SetActive(isOpen);
    }

    private void EnalbeBtnsAnimation(bool enable) {
      // Only animations whose parent object is active are enabled and played. The matching red-dot
      // animation at the same index follows the button's state.
      for (var i = 0; i < m_RightBtnsAnims.Length; ++i) {
        bool toEnable = enable && m_RightBtnsAnims[i].transform.parent.gameObject.activeSelf;
        m_RightBtnsAnims[i].enabled = toEnable;
        m_RightBtnsRedDotAnims[i].enabled = toEnable;

        if (toEnable) {
          m_RightBtnsAnims[i].Play();
          m_RightBtnsRedDotAnims[i].Play();
        }
      }
    }

    /// <summary>
    /// Shared by the manual change button (with sound) and auto-paging (without). It moves to the
    /// next group, recomputes the change-button dot and restarts the button animations.
    /// </summary>
    private void OnClickUpRightChangeBtn(bool playBtnVoice) {
      if (playBtnVoice) {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
      }
      RefreshUprightBtnShowList(2);
      UpdateRedDotOnUpRightChangeBtn();
      EnalbeBtnsAnimation(true);
    }

    private void OnClickDownBtnArrowLeft(GameObject go) {

    }
    private void OnClickDownBtnArrowRight(GameObject go) {

    }

    private void EnableDownBtnAnimations(bool enable) {
      // Plays every lower-right and red-dot animation, indexed in step like the upper-right pairs.
      for (int i = 0; i < m_DownBtnAnims.Length; ++i) {
        m_DownBtnAnims[i].Play();
        m_DownBtnRedDotAnims[i].Play();
      }
    }

    private void OnClickRightDownChangeBtn(GameObject go) {
      // Moves to the next lower-right group, recomputes its change-button dot and replays the
      // animations.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      RefreshRightDownBtnShowList(2);
      UpdateRedDotOnRightDownChangeBtn();
      EnableDownBtnAnimations(true);
    }
    //activity
    public void OpenClickHappyShop(GameObject obj) {
      // Opens the guild happy-shop panel.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SocietyHappyShop, null);
    }
    public void OpenNewPlayerTargetAchievedPanel(GameObject obj) {
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.NoobTaskPanel, null);
    }

    public void OnBtnDownAndSetAsLastSibling(GameObject go) {
      // Draws the object above its siblings. m_UpRightBtnList was sorted by sibling index only in
      // Awake, so this doesn't change paging order.
      go.transform.SetAsLastSibling();
    }

    public void OnWidgetBannerClick(string bannerName) {
      // The clicked banner's name is passed into AdvertiseViewModel, so the ad view opens on that
      // banner.
      SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.AdvertiseView, new AdvertiseViewModel(bannerName));
    }

    /// <summary>
    /// Handles the full activity-list reply requested in the first Open. It applies open state and
    /// initial red dots for every upper-right activity button, then refreshes the change-button dot
    /// once at the end.
    /// </summary>
    void ServerRetOpenOAList(SimpleEvent obj) {
      SuperDebug.Log("大厅收到运营活动列表");
      SetOAViewBtn();

      // Online-award timing data is requested only when that activity is open.
      if (OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_online_award)) {
        UIOALoginTimeManager.Instance.RequestOALoginTimeData();
      }

      ZJDBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_GoldEgg);
      // Each activity button follows InquireOAIsOpen for visibility and InquireOARedInitState for
      // its dot.
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_GoldEgg), Panel_btn_zjd, RedPosition.Top_Right, RedDotType.NormalRed);

      FortuneCatBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_FortuneCat);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_FortuneCat), Panel_btn_tzzz, RedPosition.Top_Right, RedDotType.NormalRed);

      bool oaStatus = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_Arrow);
      OAArrowBtnState = oaStatus;
      if (oaStatus == true) { // UI should update
        // The arrow activity's dot is set in the ReqArrowStart callback, so it appears only after
        // that reply arrives.
        OAArrowManager.Instance.ReqArrowStart(() => {
          RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.CheckRedDot(), Panel_btn_sj, RedPosition.Top_Right, RedDotType.NormalRed);
        });
      }

      OAVipTimeLimitGiftBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_VipAward);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_VipAward), Panel_btn_xslb, RedPosition.Top_Right, RedDotType.NormalRed);

      UpdateOA7DaysFesBtn();

      OADrawCardState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_kp);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_kp), Panel_btn_xsjf, RedPosition.Top_Right, RedDotType.NormalRed);

      SetLevelDoubleDropBtn();
      SetDailyTargetBtn();
      SetMRFLBtn();
      SetMRCZBtn();
      SetOADailyDrawCardTip();
      UpdateOAPowerRankAwardBtn();
      UpdateOAOnlineAwardBtn();

      OA2048BtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_2048);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_2048), Panel_btn_2048, RedPosition.Top_Right, RedDotType.NormalRed);

      OABeachFestivalBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_BeachLife);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_BeachLife), Panel_btn_dfw, RedPosition.Top_Right, RedDotType.NormalRed);

      // Second-recharge info is requested only when that activity is open. The dot is updated
      // right away from the current manager state.
      if (OperateActivityManager.Instance.InquireOAIsOpen(OASecondRechargeManager.UIOASecondRechargeManager.Instance.OAId) == true) {
        OASecondRechargeManager.UIOASecondRechargeManager.Instance.RequestOAInfo();
      }
      UpdateSecondRechargeRedDotInfo();
      UpdateChampionPunchBtn();
      UIEvent7DaysAdvertiseMananger.Instance.SetData();
      UpdateRedDotOnUpRightChangeBtn();
    }

    void SerNtfOAStateChange(SimpleEvent e) {
      // data[0] carries the activity ID and data[1] whether it is now open. The activity list
      // button is re-evaluated for every notification, whatever the ID.
      DynamicActivityId oaID = (DynamicActivityId)e.data[0];
      bool isOpen = (bool)e.data[1];
      SetOAViewBtn();

      switch (oaID) {
        case DynamicActivityId.DynamicActivity_DailyTarget:
          SetDailyTargetBtn();
          break;
        case DynamicActivityId.DynamicActivity_VipAward:
          OAVipTimeLimitGiftBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_VipAward);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_VipAward), Panel_btn_xslb, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_online_award:
          // Only the online award uses the open flag directly, to request its timing data when it
          // opens.
          if(isOpen == true) {
            UIOALoginTimeManager.Instance.RequestOALoginTimeData();
          }
          UpdateOAOnlineAwardBtn();
          break;
        case DynamicActivityId.DynamicActivity_miss:
        SetLevelDoubleDropBtn();
          break;
        case DynamicActivityId.DynamicActivity_7DayHappy:
          UpdateOA7DaysFesBtn();
          break;
        case DynamicActivityId.DynamicActivity_FortuneCat:
          FortuneCatBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_FortuneCat);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_FortuneCat), Panel_btn_tzzz, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_Arrow:
          bool oaStatus = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_Arrow);
          OAArrowBtnState = oaStatus;
          if (oaStatus == true) { // The UI should update

            OAArrowManager.Instance.ReqArrowStart(() => {
              RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.CheckRedDot(), Panel_btn_sj, RedPosition.Top_Right, RedDotType.NormalRed);
            });
          }
          break;
        case DynamicActivityId.DynamicActivity_GoldEgg:
          ZJDBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_GoldEgg);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_GoldEgg), Panel_btn_zjd, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_kp:
          OADrawCardState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_kp);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_kp), Panel_btn_xsjf, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_2048:
          OA2048BtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_2048);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_2048), Panel_btn_2048, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_rank_award:
          UpdateOAPowerRankAwardBtn();
          break;
        case DynamicActivityId.DynamicActivity_BeachLife:
          OABeachFestivalBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_BeachLife);
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_BeachLife), Panel_btn_dfw, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_EverydayWelfare:
          SetMRFLBtn();
          break;
        case DynamicActivityId.DynamicActivity_RechargeAward:
          SetMRCZBtn();
          break;
        case DynamicActivityId.DynamicActivity_RechargeFeedback:
          if (OperateActivityManager.Instance.InquireOAIsOpen(OASecondRechargeManager.UIOASecondRechargeManager.Instance.OAId) == true) {
            OASecondRechargeManager.UIOASecondRechargeManager.Instance.RequestOAInfo();
          }
          UpdateSecondRechargeRedDotInfo();
          break;
        case DynamicActivityId.DynamicActivity_ChampionBox:
          UpdateChampionPunchBtn();
          break;
        // The guild happy-shop state change is handed to its proxy. Visibility then follows
        // through GuildHappyShopProxy.GUILD_HAPPY_BUY_INFO.
        case DynamicActivityId.DynamicActivity_ConsortiaBuy:
          GuildHappyShopProxy.Instance.StateChange();
          break;
        default:
          break;
      }
      // Advertise data is refreshed and the change-button dot recomputed after any activity state
      // change, including IDs not listed above.
      UIEvent7DaysAdvertiseMananger.Instance.RefreshAdvertiseData();
      UpdateRedDotOnUpRightChangeBtn();
    }

    void SerNtfOARedStateChange(SimpleEvent e) {
      // data[0] holds the activity ID. Each case reads the dot state back from its manager, not
      // from data[1], so a dot always matches the manager's current state.
      DynamicActivityId oaID = (DynamicActivityId)e.data[0];
      bool hasRed = (bool)e.data[1];

      switch (oaID) {
        case DynamicActivityId.DynamicActivity_DailyTarget:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_DailyTarget), Panel_btn_mb, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_VipAward:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_VipAward), Panel_btn_xslb, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_online_award:
          bool oaOdsOpen = OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_online_award);
          RedDotCreater.Instance.SetRedDotState(oaOdsOpen, Panel_btn_zxjl, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_7DayHappy:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_7DayHappy), Panel_btn_qtl, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_FortuneCat:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_FortuneCat), Panel_btn_tzzz, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_Arrow:
          RedDotCreater.Instance.SetRedDotState(OAArrowManager.Instance.CheckRedDot(), Panel_btn_sj, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_GoldEgg:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_GoldEgg), Panel_btn_zjd, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_kp:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_kp), Panel_btn_xsjf, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_2048:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_2048), Panel_btn_2048, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_BeachLife:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_BeachLife), Panel_btn_dfw, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_EverydayWelfare:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_EverydayWelfare), Panel_btn_mrfl, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_RechargeAward:
          RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_RechargeAward), Panel_btn_mrcz, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case DynamicActivityId.DynamicActivity_RechargeFeedback:
          UpdateSecondRechargeRedDotInfo();
          break;
        case DynamicActivityId.DynamicActivity_ChampionBox:
          UpdateChampionPunchBtn();
          break;
        default:
          break;
      }
      UpdateRedDotOnUpRightChangeBtn();
    }

    void OnUpdateSecondRechargeState(SimpleEvent se) {
      // Visibility and dot both come from the second-recharge manager, followed by the
      // change-button dot refresh.
      OASecondRechargeBtnState = OASecondRechargeManager.UIOASecondRechargeManager.Instance.IsNeedShow();
      RedDotCreater.Instance.SetRedDotState(OASecondRechargeManager.UIOASecondRechargeManager.Instance.IsNeedShowRedDot(),
        Panel_btn_czhk, RedPosition.Top_Right, RedDotType.NormalRed);

      UpdateRedDotOnUpRightChangeBtn();
    }

    void playerNameChange(SimpleEvent obj) {
      // Only the name text changes. Level and icon have their own handlers.
      Text_information_name.text = UserManager.Instance.UserInfo.charname;
    }
    void playerIconChage(SimpleEvent obj) {
      // Looks up the UserHeadObj row for the player's icon ID and loads its PNG into the hero
      // icon.
      TextureUtil.SetImageWithPng(m_heroIcon, StaticData.GetData<UserHeadObj>(UserManager.Instance.UserInfo.icon).user_head_icon, GameUIPath.GoodsIcon, null);
    }
    void ShowTaskDot(SimpleEvent obj) {
      // This handler only ever turns the task dot on. CheckRedDot sets it from
      // TaskRedDot.IsTaskActive on each open.
      RedDotCreater.Instance.ShowRedDot(Panel_btn_rw, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnRightDownChangeBtn();
    }

    private void refreshMainHero(SimpleEvent e) {
    }

    void mainLevelChange(SimpleEvent e) {
      // A level change updates the level text and also re-evaluates the fortune cat button, whose
      // visibility can depend on level.
      Text_information_lv.text = UserManager.Instance.UserInfo.level.ToString();
      FortuneCatBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_FortuneCat);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_FortuneCat), Panel_btn_tzzz, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    void FirstRechargeHandler(SimpleEvent se) {
      // The button shows when the player has never paid or hasn't claimed the award, and the
      // function is unlocked. The dot needs at least one payment and an unclaimed award. Never
      // paid: shown without a dot. Paid and unclaimed: shown with a dot. Paid and claimed: hidden.
      SCBtnState = (UserManager.Instance.UserInfo.paytimes.Count <= 0 || UserManager.Instance.UserInfo.first_charge_award_state == false) && UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFirstCharge);
      RedDotCreater.Instance.SetRedDotState(UserManager.Instance.UserInfo.paytimes.Count > 0 && UserManager.Instance.UserInfo.first_charge_award_state == false && UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFirstCharge), Panel_btn_sc, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    void RefreshBagRedDot(SimpleEvent obj) {
      //物品有变化立马更新后再判断
      if (ModuleVoAssemble.GameMain.State != ViewState.Opened) {
        return;
      }

      // Supply dots are recomputed only when either draw token from the CommonObj row 1 is held.
      // The bag dot is always recomputed.
      CommonObj co = StaticData.GetData<CommonObj>(1);
      ItemData goldCanUseTicket = BagManager.Instance.GetItemDataByTid(co.gold_token_id);
      ItemData starCanUseTicket = BagManager.Instance.GetItemDataByTid(co.gem_token_id);
      if (goldCanUseTicket.num > 0 || starCanUseTicket.num > 0) {
        UpdateSupplyRedDot();
      }

      RedDotCreater.Instance.SetRedDotState(BagRedDot.CheckBagRedDot, Panel_btn_bb, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnRightDownChangeBtn();
    }

    void EveryDayReset(SimpleEvent obj) {
      // At the daily reset the activity, daily-target, double-drop, guild and today-activity
      // buttons are re-evaluated.
      SetBtnState();
    }

    void UpdateMainPower(SimpleEvent se) {
      // Reads the current fight power again and doesn't touch CurrentFightPower.
      int power = UserManager.Instance.GetPlayerFightPower();
      textFightPowerNum.text = power.ToString();
    }

    void UpdateSkillRedDot(SimpleEvent se) {
      SkillDataManager.Instance.InitSkillRedDotData();
    }

    void UpdateAlbumRedDot(SimpleEvent se) {
      if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {   // check view opening. otherwise will lead to add redkey when mainview is not initilized
        UpdateBattleTeamRedDot();
      }
    }

    void OnAdvertiseViewClosed(SimpleEvent se) {
      // Closing the ad view continues the auto-show chain: after 0.5 s, auto sign-in runs and the
      // click mask is removed.
      StartCoroutineManager.Start(CheckAutoSignIn());
    }

    private void refreshGuildRedDot(SimpleEvent obj) {
      // The event and timer overloads do the same work. The guild dot is set only once the guild
      // function is unlocked, and the lower-right change-button dot is refreshed.
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild)) {
        RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildRedDot, Panel_btn_gh, RedPosition.Top_Right, RedDotType.NormalRed);
        UpdateRedDotOnRightDownChangeBtn();
      }
    }

    private void refreshGuildRedDot(DateTime currentTime) {
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncGuild)) {
        RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildRedDot, Panel_btn_gh, RedPosition.Top_Right, RedDotType.NormalRed);
        UpdateRedDotOnRightDownChangeBtn();
      }
    }

    void UpdateOnlineAwardRemainTime(SimpleEvent se) {
      if (UIOALoginTimeManager.Instance.OALoginTimeInfoData == null) {
        return;
      }

      List<AwardUnit> timerList = UIOALoginTimeManager.Instance.OALoginTimeInfoData.units;

      int i = 0;
      for (; i < timerList.Count; i++) {
        if (timerList[i].award_state < 2) {
          if (timerList[i].award_state == 0) {
            Text_rt_zxjl_klq.SetActive(false);
            Text_rt_zxjl.SetActive(true);
            m_ZxjlTimer.InitTimer(timerList[i].right - timerList[i].left, () => {
              Text_rt_zxjl_klq.SetActive(true);
              Text_rt_zxjl.SetActive(false);
              RedDotCreater.Instance.SetRedDotState(true, Panel_btn_zxjl, RedPosition.Top_Right, RedDotType.NormalRed);
            }, TimerShowFormot.MMSS);
          } else if (timerList[i].award_state == 1) {
            Text_rt_zxjl_klq.SetActive(true);
            Text_rt_zxjl.SetActive(false);
            RedDotCreater.Instance.SetRedDotState(true, Panel_btn_zxjl, RedPosition.Top_Right, RedDotType.NormalRed);
          }
          return;
        }
      }

      if (i >= timerList.Count) {
        Text_rt_zxjl.SetActive(false);
        Text_rt_zxjl_klq.SetActive(false);
        RedDotCreater.Instance.SetRedDotState(false, Panel_btn_zxjl, RedPosition.Top_Right, RedDotType.NormalRed);
      }
      UpdateRedDotOnUpRightChangeBtn();
    }

    public void RefreshHappyShopShow(SimpleEvent obj) {
      // The happy-shop button follows InSocietyHappy through the upper-right paging.
      QLGBtnState = GuildHappyShopProxy.Instance.InSocietyHappy;
    }

    public void RefreshHappyShopShowRedIcon(SimpleEvent obj) {
      RedDotCreater.Instance.SetRedDotState(GuildHappyShopProxy.Instance.HasRedIcon(), Panel_btn_qlg, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    void UpdateRedDotState(SimpleEvent obj) {
      // data[0] is an int cast to MainViewRedDotType. data[1] is the dot state and defaults to
      // false when the event carries only the type.
      MainViewRedDotType type = (MainViewRedDotType)(int)obj.data[0];
      bool state = (obj.data.Length >= 2) ? (bool)obj.data[1] : false;
      switch (type) {
        case MainViewRedDotType.FriendRedDot:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_hy, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.EmailRedDot:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_yj, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        // Battle team, arena and supply ignore the passed state and recompute from their own
        // sources. Unlisted types change nothing here apart from the final change-button refresh.
        case MainViewRedDotType.BattleTeamRedDot:
          UpdateBattleTeamRedDot();
          break;
        case MainViewRedDotType.ChatlRedDot:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_lt, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.JingJiRedDot:
          UpdateJingJiRedDot();
          break;
        case MainViewRedDotType.TrialRedDot:
          UpdateTrialRedDot(state);
          break;
        case MainViewRedDotType.DailyActivityRedDot:
          UpdateDailyActivityRedDot(state);
          break;
        case MainViewRedDotType.ShopRedDot:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_sd, RedPosition.Top_Right, RedDotType.NormalRed);
          UpdateRedDotOnRightDownChangeBtn();
          break;
        case MainViewRedDotType.OperateActivity:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_hd, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.OADailyGoals:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_mb, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.SupplyRedDot:
          UpdateSupplyRedDot();
          break;
        case MainViewRedDotType.BagRedDot:          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_bb, RedPosition.Top_Right, RedDotType.NormalRed);
          UpdateRedDotOnRightDownChangeBtn();
          break;
        case MainViewRedDotType.SevenTarget:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_xs, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.FortuneCat:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_tzzz, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
        case MainViewRedDotType.LimitTimeScoreRedDot:
          RedDotCreater.Instance.SetRedDotState(state, Panel_btn_xsjf, RedPosition.Top_Right, RedDotType.NormalRed);
          break;
      }
      UpdateRedDotOnUpRightChangeBtn();
    }

    private void RefershWeekGuideEffect() {
      CommonObj comonData = StaticData.GetData<CommonObj>(1);
      // The weak-guide effect shows only while no guide runs and the player level is at or below
      // weak_guide_level.
      if (!Guide.isStart && UserManager.Instance.UserInfo.level <= comonData.weak_guide_level) {
        _weekGuideEffect.SetActive(true);
      } else {
        _weekGuideEffect.SetActive(false);
      }
    }

    private void CheckMRCZEff() {
      if (OperateActivityManager.Instance.OAIsOpening(DynamicActivityId.DynamicActivity_RechargeAward)) {
        OperateActivityManager.Instance.ReqOAInfo(DynamicActivityId.DynamicActivity_RechargeAward, (msg) => {
          if (msg.ret_code == 0) {
            DynamicAwardState state = (DynamicAwardState)msg.units[0].award_state;
          }
        });
      }
    }

    private IEnumerator CheckAutoShowFunction() {
      // When a guide is running, the mask is removed and no ad or auto sign-in starts.
      if (Guide.isStart) {
        m_MainViewMask.SetActive(false);//是用来遮挡点击的，在开启新手引导时将其关闭
        yield break;
      }

      // Waits a frame at a time until the advertise manager is initialized.
      while (!UIEvent7DaysAdvertiseMananger.Instance.IsInitialized) {
        yield return null;
      }

      // && short-circuits, so CheckNeedShowAdBanner runs and writes its day key only when a banner
      // is waiting. The ad path keeps the mask on until OnAdvertiseViewClosed leads to
      // CheckAutoSignIn.
      if (UIEvent7DaysAdvertiseMananger.Instance.IsHasBannerNeedDisplay() && CheckNeedShowAdBanner()) {
        m_MainViewMask.SetActive(true);//是用来遮挡点击的，在开启新手引导时将其关闭
        StartCoroutineManager.Start(CheckEventAdvertise());
      } else {
        StartCoroutineManager.Start(CheckAutoSignIn());
      }
    }

    private void UpdateMenuBtnsState() {
      // A positive FunctionID makes the button interactable, ungrayed and lit only when its
      // function is both shown and unlocked. ID 0 means no unlock row matched, so the button is
      // always enabled.
      for (int i = 0; i < m_GrayableBtnList.Count; i++) {
        ButtonData btnData = m_GrayableBtnList[i];
        if (btnData.FunctionID > 0) {
          bool isActive = UserManager.Instance.CheckFuncShow((EFuncUnlockType)btnData.FunctionID) &&
            UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)btnData.FunctionID);

          btnData.BtnComponent.interactable = isActive;
          btnData.BtnObj.SetGrayMaskNew(!isActive, true);
          if (btnData.NormalEffectObj != null) {
            btnData.NormalEffectObj.SetActive(isActive);
          }
        } else {
          btnData.BtnComponent.interactable = true;
          btnData.BtnObj.SetGrayMaskNew(false, true);
          if (btnData.NormalEffectObj != null) {
            btnData.NormalEffectObj.SetActive(true);
          }
        }
      }
    }

    private void InitMenuFunctionBtns(int unlockOrderId = 0) {
      // Each button shows only when its function is both shown and unlocked. Because btn_ph and
      // btn_cz share their entries with the paged list, the re-page that follows picks up their
      // new CanShow.
      for (int i = 0; i < m_UnlockToShowBtnList.Count; i++) {
        int funcId = m_UnlockToShowBtnList[i].FunctionID;
        bool isToShow = UserManager.Instance.CheckFuncShow((EFuncUnlockType)funcId) &&
          UserManager.Instance.CheckFuncUnlock((EFuncUnlockType)funcId);

        m_UnlockToShowBtnList[i].CanShow = isToShow;
        m_UnlockToShowBtnList[i].SetActive(isToShow);
      }

      RefreshUprightBtnShowList(1);
    }

    private void CheckCompose() {
      // 被弃用
    }

    private void OnUseItemSucceedCallback(List<ItemData> extensionItem, ItemData itemData, params object[] other) {
      UIAcquireGoodsModel model = new UIAcquireGoodsModel();
      model.itemList = extensionItem;
      model.dataType = DataType.ITEM;
      DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
    }

    public void ShowMainView(bool isShow) {
      // Acts only while the lobby is open and is the last panel, so scrolling on another panel
      // never toggles the lobby or the MainResouce layer.
      if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {
        if (DOAUIPanelManager.Instance.GetLastPanel() == ModuleVoAssemble.GameMain) {
          gameObject.SetActive(isShow);
          DOALayerManager.Instance.MainResouce.SetActive(isShow);
        }
      }
    }

    private void SetBtnState() {
      // SetOAViewBtn and SetTodayActivityBtn act only while the lobby is open. The others always
      // run.
      SetOAViewBtn();
      SetDailyTargetBtn();
      SetLevelDoubleDropBtn();
      refreshGuildRedDot(null);
      SetTodayActivityBtn();
    }

    private void SetOAViewBtn() {
      // The activity list button needs the function to be shown and unlocked and at least one open
      // activity.
      if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {
        bool isOpen = UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncOperateTheActivity);
        bool isOpening = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncOperateTheActivity);
        bool haveActivity = OAViewManager.Instance.OAViewHaveOpenActivity();
        SuperDebug.LogWarningFormat("运营活动按钮：是否可以显示{0}，是否解锁{1}，是否有开放的活动：{2}", isOpen, isOpening, haveActivity);
        if (!isOpen || !isOpening) {
          OAListBtnState = false;
        } else {
          OAListBtnState = haveActivity;
        }
      }
    }

    private void SetDailyTargetBtn() {
      // Visibility and dot follow the daily-target activity, followed by a change-button dot
      // refresh.
      DailyTargetBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_DailyTarget);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_DailyTarget), Panel_btn_mb, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    private void SetMRFLBtn() {
      OAMRFLBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_EverydayWelfare);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_EverydayWelfare), Panel_btn_mrfl, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    private void SetMRCZBtn() {
      OAMRCZBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_RechargeAward);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_RechargeAward), Panel_btn_mrcz, RedPosition.Top_Right, RedDotType.NormalRed);
      CheckMRCZEff();
    }

    private void SetOADailyDrawCardTip() {
      // The notification provider is set only when the draw-card activity ends more than 3600 past
      // the current server time. XianShiJiFenChouKa then schedules it for endtime minus 3600.
      OAData drawCardData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_kp, true);
      if (drawCardData != null && drawCardData.specialUnit.endtime > ServerTime.Instance.GetTime() + 3600) {
        DOALocalNotification.Instance.XianShiJiFenChouKa = XianShiJiFenChouKa;
      }
    }
    private DOALocalNotification.NotifyConfig XianShiJiFenChouKa() {
      // Builds a one-off notification with zero interval. The text comes from PushMessageObj row 8
      // through TextCsv, and the start time is endtime minus 3600 converted through
      // TimeUtils.GetTime.
      OAData drawCardData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_kp, true);
      var config = new DOALocalNotification.NotifyConfig();
      config.Content = TextCsv.Load(StaticData.GetData<PushMessageObj>(8).desc);
      config.TimeInterval = new TimeSpan(0, 0, 0, 0);

      int end = (drawCardData.specialUnit.endtime - 3600);
      config.StartTime = (TimeUtils.GetTime(end));
      SuperDebug.LogWarning(config.StartTime);
      return config;
    }

    private void SetLevelDoubleDropBtn() {
      // The double-drop icon mirrors OADoubleDropManager.DoubleDropOpen.
      mgoDoubleDrop.SetActive(OADoubleDropManager.DoubleDropOpen());
    }

    private void SetTodayActivityBtn() {
      // Applies only while the lobby is open. The button needs the function both shown and
      // unlocked.
      if (ModuleVoAssemble.GameMain.State == ViewState.Opened) {
        TodayActivityBtnState = UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncTodayActivity) &&
          UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTodayActivity);
      }
    }

    private IEnumerator CheckAutoSignIn() {
      // Waits 0.5 s, runs the automatic sign-in check and then removes the click mask that the ad
      // path set.
      yield return Yielders.WaitForSeconds(0.5f);
      SignInDataManager.Instance.CheckAutoSignIn();
      m_MainViewMask.SetActive(false);
    }

    private IEnumerator CheckEventAdvertise() {
      // Waits for the end of the frame before showing the advertise view.
      yield return Yielders.EndOfFrame;
      UIEvent7DaysAdvertiseMananger.Instance.ShowEventAdvertiseView();
    }

    private void UpdateOAPowerRankAwardBtn() {
      // The rank-award button needs both the function to be shown and the activity to be open. Its
      // dot is set in UpdateOABtnsRedDot.
      bool rankOpen = UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncOAPowerRankReward) && OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_rank_award);
      PHJLBtnState = rankOpen;
    }

    private void UpdateOAOnlineAwardBtn() {
      // When the function isn't shown, the button and its countdown panel stay hidden whatever the
      // activity state. The dot is always set from the activity's red state.
      if (UserManager.Instance.CheckFuncShow(EFuncUnlockType.FuncOAOnlineReward)) {
        bool oaStatus = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_online_award);
        Panel_rt_zxjl.SetActive(oaStatus);
        ZXJLBtnState = oaStatus;
      } else {
        Panel_rt_zxjl.SetActive(false);
        ZXJLBtnState = false;
      }

      bool oaOdsOpen = OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_online_award);
      RedDotCreater.Instance.SetRedDotState(oaOdsOpen, Panel_btn_zxjl, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    private void UpdateOA7DaysFesBtn() {
      // Visibility comes from the festival manager. The dot comes from the 7-day-happy activity's
      // red state.
      OASevenDaysFesBtnState = OASevenDaysFestivalManager.Instance.IsNeedShow();
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_7DayHappy), Panel_btn_qtl, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    private void UpdateSecondRechargeRedDotInfo() {
      // Same work as OnUpdateSecondRechargeState, minus the change-button refresh.
      OASecondRechargeBtnState = OASecondRechargeManager.UIOASecondRechargeManager.Instance.IsNeedShow();
      RedDotCreater.Instance.SetRedDotState(OASecondRechargeManager.UIOASecondRechargeManager.Instance.IsNeedShowRedDot(),
        Panel_btn_czhk, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    private void UpdateChampionPunchBtn() {
      // Visibility and dot follow the champion-box activity.
      OAChampionBoxBtnState = OperateActivityManager.Instance.InquireOAIsOpen(DynamicActivityId.DynamicActivity_ChampionBox);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_ChampionBox), Panel_btn_gjzq, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    private void CheckRedDot() {
      // Runs once per open, after button visibility is set, and recomputes every lobby red dot
      // from its own manager. Several managers are only asked to publish their state and answer
      // through MAIN_VIEW_RED_DOT_STATE_CHANGE.
      UpdateBattleTeamRedDot();
      RedDotCreater.Instance.SetRedDotState(HeroRedHot.CheckHeroCultivate(), Panel_btn_js, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateSupplyRedDot();
      UpdateJingJiRedDot();
      UpdateSignRedDot();
      // Runs as a coroutine because the 7-day target dot has to wait for that manager's red-dot
      // data.
      StartCoroutineManager.Start(Update7DaysRedDot());
      FriendDataManager.Instance.UpdateMainRedDot();
      OAViewManager.Instance.UpdateMainRedDotState();
      ChatDataManager.Instance.UpdateMainRedState();
      EmailDataManager.Instance.UpdateMainRedState();
      DailyActivityManager.Instance.CheckOutMainViewTrailBtnRedDot();
      DailyActivityManager.Instance.CheckOutMainViewDailyActivityBtnRedDot();
      UpdateOABtnsRedDot();

      RedDotCreater.Instance.SetRedDotState(GuildRedDot.CheckGuildRedDot, Panel_btn_gh, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(BagRedDot.CheckBagRedDot, Panel_btn_bb, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(VipDataManager.Instance.IsNeedShowRedDot, m_vipIconObj, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(TaskRedDot.Instance.IsTaskActive, Panel_btn_rw, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(EmbattleDataManager.Instance.IsNeedShowRedDots(), Panel_btn_bz, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.IsHaveBoxAwardNotGet(), btn_fight, RedPosition.Top_Right, RedDotType.NormalRed);

      UpdateRedDotOnRightDownChangeBtn();
    }

    private void UpdateJingJiRedDot() {
      // Ladder, arena and tournament each add one. Any count above zero shows the dot, so 0 gives
      // none and 1 to 3 give one dot. While the function is locked, the dot is left untouched.
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAthletics)) {
        int redNum = 0;
        if (LadderManager.Instance.ShowRedPoint()) {
          redNum++;
        }
        if (ArenaDataManager.Instance.ShowMainViewRedDot) {
          redNum++;
        }
        if (TournamentManager.Instance.GetAllIntegralRed()) {
          redNum++;
        }

        RedDotCreater.Instance.SetRedDotState(redNum > 0, btn_jj, RedPosition.Top_Right, RedDotType.NormalRed);
      }
    }

    private void UpdateTrialRedDot(bool status = false) {
      // Trial and daily activity dots take the passed state but only once FuncActivity is
      // unlocked.
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncActivity)) {
        RedDotCreater.Instance.SetRedDotState(status, btn_sl, RedPosition.Top_Right, RedDotType.NormalRed);
      }
    }

    private void UpdateDailyActivityRedDot(bool status = false) {
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncActivity)) {
        RedDotCreater.Instance.SetRedDotState(status, btn_rchd, RedPosition.Top_Right, RedDotType.NormalRed);
      }
    }

    private void UpdateBattleTeamRedDot() {
      // Each part counts only when its own function is unlocked, and the lineup button's dot is
      // the OR of all five. Nothing changes while FuncTeam itself is locked.
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeam)) {
        bool allTeamRedDot = false;
        bool allFirstlyRedDot = false;
        bool achievementRedDot = false;
        bool martialPracticeRedDot = false;
        bool albumRedDot = false;
        if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTeamPotency)) {
          allTeamRedDot = HeroRedHot.GetAllTeam();
        }
        if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncTheGloryOfTheTemple)) {
          allFirstlyRedDot = HeroRedHot.GetAllFirstly();
        }
        if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAchievement)) {
          achievementRedDot = AchievementDataManager.Instance.CheckRedDot();
        }
        if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncMartialPractice)) {
          martialPracticeRedDot = MartialArtManager.Instance.MartialArtCanLevelUp();
        }
        if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncAlbum)) {
          albumRedDot = AlbumManager.Instance.GetAlbumCanEnter().canEnter && (AlbumManager.Instance.canUnLock || AlbumManager.Instance.canBreak);
        }
        RedDotCreater.Instance.SetRedDotState(allTeamRedDot || allFirstlyRedDot || achievementRedDot || martialPracticeRedDot || albumRedDot, Panel_btn_zd, RedPosition.Top_Right, RedDotType.NormalRed);
        UpdateRedDotOnRightDownChangeBtn();
      }
    }

    private void UpdateSignRedDot() {
      // The sign-in dot follows HasItemsGet while JSignIn is unlocked and is forced off otherwise.
      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.JSignIn)) {
        RedDotCreater.Instance.SetRedDotState(SignInDataManager.Instance.HasItemsGet, Panel_btn_qd, RedPosition.Top_Right, RedDotType.NormalRed);
      } else {
        RedDotCreater.Instance.SetRedDotState(false, Panel_btn_qd, RedPosition.Top_Right, RedDotType.NormalRed);
      }

      UpdateRedDotOnRightDownChangeBtn();
    }

    private void UpdateSupplyRedDot() {
      // The draw-card dot always follows HasFreeNum. The supply menu dot needs FuncDrawCards and a
      // free roll in either roll manager.
      RedDotCreater.Instance.SetRedDotState(DrawCardDataManager.Instance.HasFreeNum, Panel_btn_lx, RedPosition.Top_Right, RedDotType.NormalRed);

      if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncDrawCards)) {
        RedDotCreater.Instance.SetRedDotState(UIRollItemManager.Instance.CheckIsHasFreeTimes() || UIRollStarStoneManager.Instance.CheckIsHasFreeTimes(), Panel_btn_bj, RedPosition.Top_Right, RedDotType.NormalRed);
      }

      UpdateRedDotOnRightDownChangeBtn();
    }

    private IEnumerator Update7DaysRedDot() {
      // The 7-day sign dot is set at once. The target dot waits a frame at a time until its data
      // is initialized.
      RedDotCreater.Instance.SetRedDotState(UIEvent7DaysSignManager.Instance.CheckNeedDisplayMenuRedDot(), Panel_btn_qr, RedPosition.Top_Right, RedDotType.NormalRed);

      while (!UIEvent7DaysTargetManager.Instance.IsRedDotInfoInitialized) {
        yield return null;
      }
      RedDotCreater.Instance.SetRedDotState(UIEvent7DaysTargetManager.Instance.NeedDisplayRedDot, Panel_btn_xs, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    private void UpdateOABtnsRedDot() {
      // With no rank-award data, the dot is cleared. Otherwise it follows the unit's red_point.
      OAData powerRankData = OperateActivityManager.Instance.GetOAData(DynamicActivityId.DynamicActivity_rank_award, false);
      if (powerRankData == null) {
        RedDotCreater.Instance.SetRedDotState(false, Panel_btn_phjl, RedPosition.Top_Right, RedDotType.NormalRed);
      } else {
        RedDotCreater.Instance.SetRedDotState(powerRankData.unit.red_point, Panel_btn_phjl, RedPosition.Top_Right, RedDotType.NormalRed);
      }
      RedDotCreater.Instance.SetRedDotState(OAVipTimeLimitGiftManager.Instance.IsNeedShowRedDot(), Panel_btn_xslb, RedPosition.Top_Right, RedDotType.NormalRed);
      RedDotCreater.Instance.SetRedDotState(OperateActivityManager.Instance.InquireOARedInitState(DynamicActivityId.DynamicActivity_7DayHappy), Panel_btn_qtl, RedPosition.Top_Right, RedDotType.NormalRed);
      UpdateRedDotOnUpRightChangeBtn();
    }

    // 右侧操作按钮右下角的红点刷新

    private void UpdateRedDotOnUpRightChangeBtn() {
      // The check runs 0.1 s after the call, so it sees paging and dots as they are then. Every
      // call schedules its own delayed check.
      SuperTween.Instance.DelayCall(0.1f, () => {
        bool toShow = false;
        for (var i = 0; i < m_UpRightBtnList.Count; ++i) {
          ButtonData data = m_UpRightBtnList[i];
          // Hidden means CanShow but outside head..tail. A can-show button with a dot on another
          // page lights the change button.
          if (data.CanShow && (i < m_uprightBtn_current_show_head_index || i > m_uprightBtn_current_show_tail_index)) {
            // btn is in hide group and can be shown
            if (data.HasRedDot()) {
              toShow = true;
              break;
            }
          }
        }

        RedDotCreater.Instance.SetRedDotState(toShow, Panel_btn_upright_change, RedPosition.Top_Right, RedDotType.NormalRed);
      });
    }

    private void UpdateRedDotOnRightDownChangeBtn() {
      // In the lower-right strip, hidden simply means the button object is inactive.
      SuperTween.Instance.DelayCall(0.1f, () => {
        bool toShow = false;
        for (int i = 0; i < m_RightDownBtnList.Count; ++i) {
          ButtonData data = m_RightDownBtnList[i];
          if (!data.BtnObj.activeSelf && data.HasRedDot()) {
            // btn is in hide group and has red dot
            toShow = true;
            break;
          }
        }

        RedDotCreater.Instance.SetRedDotState(toShow, m_reddot_btn_rightdown_change, RedPosition.Top_Right, RedDotType.NormalRed);
      });
    }

    /// <summary>
    /// Pairs a button with its red-dot root so paging shows or hides both together. It also carries
    /// the unlock ID, Button component and idle effect used for graying.
    /// </summary>
    private class ButtonData
    {
      /// <summary>
      /// 0 when no unlock row matched the object name. UpdateMenuBtnsState then always enables the
      /// button.
      /// </summary>
      public int FunctionID;
      public GameObject BtnObj;
      public Button BtnComponent;
      public GameObject RedDotRoot;
      public GameObject NormalEffectObj;
      /// <summary>
      /// CanShow says whether the button is allowed to show. Actual visibility also depends on the
      /// current page, and only upper-right paging reads this flag.
      /// </summary>
      public bool CanShow;

      public ButtonData() {

      }

      public ButtonData(GameObject btnObj, GameObject redDotRoot) {
        BtnObj = btnObj;
        RedDotRoot = redDotRoot;
      }

      /// <summary>
      /// A button counts as having a red dot when any RedDot component exists under its red-dot
      /// root. Inactive parents are searched too, so a paged-out button still reports its dot, but
      /// a red dot that has itself been switched off does not count.
      /// </summary>
      public bool HasRedDot() {
        return RedDotRoot.GetComponentsInChildren<Assets.Scripts.utils.RedDot>(true).Any(r => r.gameObject.activeSelf);
      }

      public void SetActive(bool active) {
        // The button and its red-dot root are always switched together, so a paged-out button's
        // dot is hidden with it.
        BtnObj.SetActive(active);
        RedDotRoot.SetActive(active);
      }
    }
    }
}
