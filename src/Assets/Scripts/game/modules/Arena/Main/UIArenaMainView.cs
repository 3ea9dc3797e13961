/*
 * Runs the arena main screen. It copies the arena list cached by ArenaDataManager into three
 * five-entry grade pages, shows the player's rank, power, challenge counter and refresh counter,
 * and pages between grades whose five opponents are drawn by UIArenaShowItem and UIArenaShowBtn
 * slots. Open subscribes to resource changes and calls RefreshView, which fills the pages, seeds
 * per-grade local flags once, and then draws player info before the grade page, so that a
 * promotion found in SetRankImage can hold back the tip start. EventBus handlers wired in Awake
 * change the cached data in place, and a TimerManager callback counts down the challenge cooldown.
 * Close unsubscribes, disposes the slots and stops the tips.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.timer;
using game.common.ui.events;
using game.modules;
using game.modules.Shop;
using game.modules.arena;
using game.modules.arena.main;
using game.modules.fashion;
using game.modules.gamemain;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;
using Assets.Scripts.game.common.ui;

namespace Assets.Scripts.game.modules.Arena.Main
{
    /// <summary>
    /// Holds the shared state for the screen. _arenaData is the manager's object and is changed in
    /// place by several handlers. The three page arrays are rebuilt on each RefreshView, and
    /// _curGrade is the page being browsed, while _playerGrade is the page that holds the player.
    /// </summary>
    public class UIArenaMainView : ViewBase
    {
        // 挑战次数
        [UIChildAttribute("Text_arena_cs_num")]
        private Text _lastnumText;

        // 主界面对手排名获得军功奖励图标
        private GameObject _gradeIcon;

        /// <summary>
        /// Shown in place of the free-challenge counter only when no free challenges remain and the
        /// player holds at least one ticket; see SetPlayerInfoData.
        /// </summary>
        [UIChildAttribute("TicketNumRoot")] private GameObject _ticketRoot;

        // 主界面对手玩家头像
        private GameObject _playerHeadIcon;

        // 刷新按钮药丸
        private Text _refreshText;

        // 主界面段位
        private Text _playerRankText;

        // 主界面玩家排名
        private Text _playerRankNum;

        // 未上榜提示
        private Text _playerNoRankText;

        // 主界面战力
        private Text _fightNum;

        // 宣战按钮
        private GameObject _xuanyaoBtn;

        // 今日剩余挑战次数 - 文本
        private Text _hasFightNumText;

        // 玩家剩余挑战次数
        [UIChildAttribute("Text_arena_sy_num_2")]
        private Text _ticketNumText;


        // 今日剩余挑战次数可挑战次数
        private Text _hasFightNum;


        // 竞技场配置 - 最大次数
        private int maxFightNum;

        // 刷新次数付费钻石Icon
        private Text _refreshDiamondNum;

        // 刷新按钮
        private GameObject _refreshBtn;

        // 积分兑换按钮
        private GameObject _integralBtn;

        // 排名奖励按钮
        private GameObject _randBtn;

        // 战报按钮
        private GameObject _battelReportBtn;

        // 商店按钮
        private GameObject _storeBtn;

        // 军功奖励按钮
        private GameObject _awardBtn;

        // 竞技场规则
        private GameObject _ruleBtn;

        // 向左切换按钮
        private GameObject _preBtn;

        // 向右切换按钮
        private GameObject _nextBtn;


        // 背景
        private GameObject _bgRoot;

        // 显示奖励的fire3D
        private UIArenaShowItem[] _showRoleArr;

        // 显示对手的UI上的按钮
        private UIArenaShowBtn[] _showUIArr;


        // 一至十名数据
        private MsgPb.AreaItem[] _fristArr;

        // 十一至二十数据
        private MsgPb.AreaItem[] _secondArr;

        /// <summary>
        /// Receives list entries from index 10 onward, in five slots.
        /// </summary>
        private MsgPb.AreaItem[] _otherArr;

        // 玩家自己的段位
        private GradeType _playerGrade;

        // 当前浏览的段位
        private GradeType _curGrade;

        /// <summary>
        /// The list entry whose targetId equals the logged-in character id; it is found in
        /// RefreshView and feeds rank, power, icon and sign to the rest of the view.
        /// </summary>
        private MsgPb.AreaItem _playerInfo;


        // 竞技场数据
        private MsgPb.RetAreaList _arenaData;

        // 上次服务器时间
        private int _preServerTime;

        // 临时数据
        private MsgPb.AreaItem[] tempItemArr;

        // 提示控制
        private UIAreanTipController _tipCtrl;

        // 是否初始化了本地保存时玩家的数据
        private bool _isInitLocalData;

        // 各段位显示头部 - 数据
        private List<PvpRankingTitleObj> _rankingTitleObjs;

        // 当前显示的段位
        private GameObject _curGradeObj;

        // 晋级时的预备段位
        private GameObject _nextGradeObj;


        // 是否为晋级
        private bool _isPromotion;

        // 是否点击过进入战斗的按钮
        private bool _isFight;

        // 刷新的最大次数
        private int maxRefreshNum;

        // 刷新需要的钻石数
        private int refreshFee;

        private void Awake()
        {
            // Must run first, because the three UIChildAttribute-tagged fields are never assigned
            // by the FindChild calls below and rely on it.
            this.InitAllChildren();

            _gradeIcon = PublicTools.FindChild(gameObject, "Image_icon_ry");

            _refreshText = PublicTools.FindChild(gameObject, "Text_arena_free").GetComponent<Text>();
            _refreshText.text = TextCsv.Load("UI_niudan_free");

            _playerHeadIcon = PublicTools.FindChild(gameObject, "Image_hero_icon");
            // The head icon stays transparent until its texture finishes loading; the load
            // callback in SetPlayerInfoData raises alpha to 1.
            _playerHeadIcon.AddComponent<CanvasGroup>().alpha = 0f;
            UIEventListener.Get(_playerHeadIcon).onClick = OnHeroIconClick;

            _playerRankText = PublicTools.FindChild(gameObject, "Text_arena_pm").GetComponent<Text>();
            _playerRankText.text = TextCsv.Load("UI_pvp_rank1");

            _playerRankNum = PublicTools.FindChild(gameObject, "Text_arena_pm_num").GetComponent<Text>();

            _playerNoRankText = PublicTools.FindChild(gameObject, "Text_arena_pm_num_no").GetComponent<Text>();

            _fightNum = PublicTools.FindChild(gameObject, "Text_arena_zdl_num").GetComponent<Text>();

            _xuanyaoBtn = PublicTools.FindChild(gameObject, "btn_arena_xy");
            UIEventListener.Get(_xuanyaoBtn).onClick = OnXuanyaoBtnClick;

            _hasFightNumText = PublicTools.FindChild(gameObject, "Text_arena_sy").GetComponent<Text>();
            _hasFightNumText.text = TextCsv.Load("UI_pvp_residuetime");

            _hasFightNum = PublicTools.FindChild(gameObject, "Text_arena_sy_num").GetComponent<Text>();

            _refreshDiamondNum = PublicTools.FindChild(gameObject, "Text_arena_sx_zs_num").GetComponent<Text>();


            _bgRoot = PublicTools.FindChild(gameObject, "Image_arena_bg");

            _refreshBtn = PublicTools.FindChild(gameObject, "btn_arena_sx");
            UIEventListener.Get(_refreshBtn).onClick = OnRefreshBtnClick;

            _integralBtn = PublicTools.FindChild(gameObject, "btn_jf");
            UIEventListener.Get(_integralBtn).onClick = OnIntegralBtnClick;

            _randBtn = PublicTools.FindChild(gameObject, "btn_ph");
            UIEventListener.Get(_randBtn).onClick = OnRandBtnClick;

            _battelReportBtn = PublicTools.FindChild(gameObject, "btn_zb");
            UIEventListener.Get(_battelReportBtn).onClick = OnBattelReportBtnClick;

            _storeBtn = PublicTools.FindChild(gameObject, "btn_sd");
            UIEventListener.Get(_storeBtn).onClick = OnStoreBtnClick;

            _awardBtn = PublicTools.FindChild(gameObject, "btn_jl");
            UIEventListener.Get(_awardBtn).onClick = OnAwardBtnClick;

            _ruleBtn = PublicTools.FindChild(gameObject, "btn_gz");
            UIEventListener.Get(_ruleBtn).onClick = OnRuleBtnClick;

            _preBtn = PublicTools.FindChild(gameObject, "Image_arrows_left");
            UIEventListener.Get(_preBtn).onClick = OnPreBtnClick;
            _nextBtn = PublicTools.FindChild(gameObject, "Image_arrows_right");
            UIEventListener.Get(_nextBtn).onClick = OnNextBtnClick;


            // Children suffixed 1 to 5 map to indices 0 to 4, one slot per entry of a five-entry
            // grade page; the button slots below follow the same mapping.
            _showRoleArr = new UIArenaShowItem[5];
            int i;
            GameObject go;
            for (i = 1; i < 6; i++)
            {
                go = PublicTools.FindChild(gameObject, "eff_ui_UIArena_shuaxing_" + i);
                _showRoleArr[i - 1] = go.GetComponent<UIArenaShowItem>();
            }

            _showUIArr = new UIArenaShowBtn[5];
            int j;
            GameObject o;
            for (j = 1; j < 6; j++)
            {
                o = PublicTools.FindChild(gameObject, "eff_ui_UIArena_ui_" + j);
                _showUIArr[j - 1] = o.GetComponent<UIArenaShowBtn>();
            }

            _tipCtrl = PublicTools.FindChild(gameObject, "TipRoot").GetComponent<UIAreanTipController>();

            // These handlers are registered once for the component's lifetime, unlike the
            // resource-change listener, which Open adds and Close removes.
            EventBus.Instance.Add(ArenaEvent.ShowFightBtn, ShowFightBtn); // 取消挑战冷动
            EventBus.Instance.Add(ArenaEvent.AddFightNum, AddFightNum); // 挑战结束增加挑战次数 （胜利时用）
            EventBus.Instance.Add(ArenaEvent.UpdateFristGuild, UpdateFristGuildData); //更新第一团的数据
            EventBus.Instance.Add(ArenaEvent.UpdateSecondGuild, UpdateSecondGuildData); //更新第二团的数据

            EventBus.Instance.Add(ArenaEvent.ChangeHero, ChangeHeroInfo);

            EventBus.Instance.Add(ArenaEvent.StartTip, StartTip); // 开始显示提示
            EventBus.Instance.Add(ArenaEvent.StopTip, StopTip); // 结束显示提示
            EventBus.Instance.Add(ArenaEvent.ChangePvpSign, ChangePvpSign); //改变占位数字

            EventBus.Instance.Add(ArenaEvent.UpdateGradeObj, UpdateGradeObj); //显示段位图标

            EventBus.Instance.Add(ArenaEvent.FightSign, FightSign); // 战斗过程 true
            EventBus.Instance.Add(ArenaEvent.UpdateArenaRedDot, UpdateRedDot); //更新红点

            EventBus.Instance.Add(ArenaEvent.RefreshView, RefreshView);

            _rankingTitleObjs = StaticData.GetList<PvpRankingTitleObj>();
            _isInitLocalData = false;
            // maxRefreshNum is read from the last row, which is taken as the full refresh
            // allowance; the fee rules compare fresh_num against it.
            var list = StaticData.GetList<PvpRefreshTimesObj>();
            maxRefreshNum = list[list.Count - 1].pvp_refresh_times;
        }

        private void Start()
        {
            // Cleared here and in Open so that RefreshView redraws until FightSign marks a fight
            // as started.
            _isFight = false;
        }


        private void Update()
        {
        }

        private void FightCdShow()
        {
            for (int i = 0; i < _showUIArr.Length; i++)
            {
                _showUIArr[i].CDTextCtrl(_arenaData.chg_cd);
            }
        }

        /// <summary>
        /// Registered by SetBtnRedDot. Each tick pushes the remaining cooldown to the five slots
        /// and lowers it by one. Once the count reaches zero or below, it unregisters itself and
        /// recomputes the challenge and arena red dots.
        /// </summary>
        private void FightCdCount()
        {
            if (_arenaData.chg_cd <= 0)
            {
                TimerManager.Instance.UnRegister(FightCdCount);
                // 对手信息中的可挑战次数
                // 玩家挑战按钮红点
                SetBtnRedDot();
                UpdateRedDot();

                EventBus.Instance.Dispatch(ArenaEvent.UpdateCompetitiveArenaRedDot);
            }

            for (int i = 0; i < _showUIArr.Length; i++)
            {
                _showUIArr[i].CDTextCtrl(_arenaData.chg_cd);
            }

            // The decrement also runs on the final tick, so the cached cooldown ends at -1 after
            // unregistering, which still satisfies the <= 0 checks elsewhere.
            _arenaData.chg_cd = _arenaData.chg_cd - 1;
        }

        private void CheckBattleRedDot(bool value)
        {
            for (int i = 0; i < _showUIArr.Length; i++)
            {
                _showUIArr[i].SetBtnRedDotStatus(value);
            }
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);

            _isFight = false;

            _refreshText.gameObject.SetActive(false);
            _refreshDiamondNum.gameObject.SetActive(false);

            // This listener is paired with the Remove in Close. It recolours the refresh fee
            // whenever resources change while the view is open.
            EventBus.Instance.Add("MAIN_RESOURCE_CHANGE", UpdateRefreshFeeColor);

            // Reset before RefreshView, because SetRankImage may set it again, and ShowGradeInfo
            // then reads it to decide whether to start the tips.
            this._isPromotion = false;

            // Tips stay off until ShowGradeInfo dispatches StartTip, or until a promotion ends.
            this._tipCtrl.CanShowTip = false;

            RefreshView();
        }

        public override void Close()
        {
            // Dispose must run while the slot arrays are still valid; it also dispatches StopTip.
            EventBus.Instance.Remove("MAIN_RESOURCE_CHANGE", UpdateRefreshFeeColor);

            Dispose();
            // The badge loaded by SetRankImage is parented under the view and is destroyed here,
            // so the next Open reloads it.
            if (_curGradeObj != null)
            {
                Destroy(_curGradeObj);
            }

            base.Close();
        }

        /// <summary>
        /// Runs after every redraw so that the integral, rank-award and battle-log sub views work
        /// from fresh manager data.
        /// </summary>
        private void InitSubViewData()
        {
            ArenaDataManager.Instance.InitIntegralData();
            ArenaDataManager.Instance.InitRankAwakeData();
            ArenaDataManager.Instance.InitArenaBattleLog();
        }

        private void RefreshView(SimpleEvent se = null)
        {
            // The cache is refreshed even during a fight, but the redraw below is skipped while
            // _isFight is set.
            _arenaData = ArenaDataManager.Instance.ArenaData;

            if (_isFight)
            {
                return;
            }

            // Fresh five-slot arrays on every refresh; entries that the list does not reach stay
            // null.
            _fristArr = new MsgPb.AreaItem[5];
            _secondArr = new MsgPb.AreaItem[5];
            _otherArr = new MsgPb.AreaItem[5];


            // Indices 0 to 4 fill _fristArr, 5 to 9 fill _secondArr, and 10 onward fill _otherArr.
            // The slice that contains the player's charid sets _playerGrade and _playerInfo. For
            // example, the player at index 7 yields SECOND.
            for (int i = 0; i < _arenaData.area_list.Count; i++)
            {
                if (i < 5)
                {
                    _fristArr[i] = _arenaData.area_list[i];
                    if (_arenaData.area_list[i].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _playerGrade = GradeType.FIRST;

                        this._playerInfo = _arenaData.area_list[i];
                    }
                }
                else if (i < 10)
                {
                    _secondArr[i - 5] = _arenaData.area_list[i];
                    if (_arenaData.area_list[i].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _playerGrade = GradeType.SECOND;
                        this._playerInfo = _arenaData.area_list[i];
                    }
                }
                else
                {
                    _otherArr[i - 10] = _arenaData.area_list[i];
                    if (_arenaData.area_list[i].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _playerGrade = GradeType.OTHER;
                        this._playerInfo = _arenaData.area_list[i];
                    }
                }
            }

            // Ranks 11 to 20 always open on the SECOND page, whatever slice held the player; any
            // other rank opens on the player's own page.
            if (_playerInfo.rank >= 11 && _playerInfo.rank <= 20)
            {
                _curGrade = GradeType.SECOND;
            }
            else
            {
                _curGrade = _playerGrade;
            }

            // 更新tipController中玩家的Rank
            _tipCtrl.PlayRank = _playerInfo.rank;
            // Picks the first title row whose threshold is at or above the rank. With thresholds
            // 10 and 20, rank 15 skips the first row and takes the second row's ID. Ranks of 0 or
            // below leave GradeID unchanged.
            for (int i = 0; i < _rankingTitleObjs.Count; i++)
            {
                if (_playerInfo.rank > 0 && _playerInfo.rank <= _rankingTitleObjs[i].ranking_title)
                {
                    _tipCtrl.GradeID = _rankingTitleObjs[i].ID;
                    break;
                }
            }

            // InitLocalData needs _playerInfo from the loop above, and InitView needs both
            // _curGrade and _playerInfo.
            InitLocalData();
            InitView();
            InitSubViewData();
        }

        private void InitView()
        {
            // Player info is drawn first because SetRankImage inside it may set _isPromotion,
            // which ShowGradeInfo reads right after.
            SetPlayerInfoData();
            ShowGradeInfo(_curGrade);
            _tipCtrl.ResetTime();
            _preServerTime = ServerTime.Instance.GetTime();
        }


        private void SetBtnRedDot()
        {
            // 挑战cd倒计时
            if (_arenaData.chg_cd > 0)
            {
                // While the cooldown runs, no slot shows a challenge dot. The countdown is shown
                // at once and then advanced by FightCdCount on each timer tick.
                CheckBattleRedDot(false);
                FightCdShow();
                TimerManager.Instance.Register(FightCdCount, 1);
            }
            else
            {
                // With no challenges left, no slot shows a dot.
                if (_arenaData.chg_num_left > 0)
                {
                    if (_curGrade == GradeType.FIRST)
                    {
                        // On the FIRST page, a dot appears only if the player's rank is between 0
                        // and the threshold of title row ID 2. For example, with that threshold at
                        // 10, rank 12 gets no dot and rank 8 does.
                        int maxRank = StaticData.GetData<PvpRankingTitleObj>(2).ranking_title;

                        if (_playerInfo.rank < 0 || _playerInfo.rank > maxRank)
                        {
                            CheckBattleRedDot(false);
                        }
                        else
                        {
                            CheckBattleRedDot(true);
                        }
                    }
                    else if (_curGrade == GradeType.SECOND)
                    {
                        // The SECOND page applies the same test against the threshold of title row
                        // ID 3.
                        int maxRank = StaticData.GetData<PvpRankingTitleObj>(3).ranking_title;
                        if (_playerInfo.rank < 0 || _playerInfo.rank > maxRank)
                        {
                            CheckBattleRedDot(false);
                        }
                        else
                        {
                            CheckBattleRedDot(true);
                        }
                    }
                    else
                    {
                        // Any other page shows the dot whenever challenges remain and no cooldown
                        // runs.
                        CheckBattleRedDot(true);
                    }
                }
                else
                {
                    CheckBattleRedDot(false);
                }
            }
        }

        /// <summary>
        /// Sets the integral and battle-report button dots from the manager's flags. It then tells
        /// the main screen to re-evaluate its arena dot through a red-dot event that carries
        /// JingJiRedDot.
        /// </summary>
        private void UpdateRedDot(SimpleEvent se = null)
        {
            // 处理自己的红点点
            if (ArenaDataManager.Instance.hasIntegralAward)
            {
                RedDotCreater.Instance.ShowRedDot(_integralBtn, RedPosition.Top_Left);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(_integralBtn);
            }

            // 处理主竞技场主界面红点点
            if (ArenaDataManager.Instance.hasBattleLog)
            {
                RedDotCreater.Instance.ShowRedDot(_battelReportBtn, RedPosition.Top_Left);
            }
            else
            {
                RedDotCreater.Instance.HideRedDot(_battelReportBtn);
            }

            // 处理竞技场主界面额红点点 
            SimpleEvent redDotEvent = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            redDotEvent.data = new object[] {MainViewRedDotType.JingJiRedDot};
            EventBus.Instance.Dispatch(redDotEvent);
        }

        private void InitLocalData()
        {
            //  使用过后 就不能再进行次操作了  先排除
            if (_isInitLocalData)
            {
                return;
            }

            // The flag is set before the loop, so later refreshes never touch these keys again
            // during this component's life.
            _isInitLocalData = true;
            for (int i = 0; i < _rankingTitleObjs.Count; i++)
            {
                // Only rows without a stored key are seeded. A row gets 1 when the player's rank
                // is at or under its threshold, else 0. With thresholds 10, 20 and 50 and rank 15,
                // the rows store 0, 1 and 1.
                if (!(LocalAccountServerData.HasKey(_rankingTitleObjs[i].ID.ToString())))
                {
                    if (_playerInfo.rank > 0 && _playerInfo.rank <= _rankingTitleObjs[i].ranking_title)
                    {
                        LocalAccountServerData.SetInt(_rankingTitleObjs[i].ID.ToString(), 1);
                    }
                    else
                    {
                        LocalAccountServerData.SetInt(_rankingTitleObjs[i].ID.ToString(), 0);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the player panel: rank badge, head icon, rank text, power, challenge counter and
        /// refresh button with its fee. It also sets refreshFee, which the click handler and the
        /// colour update read.
        /// </summary>
        private void SetPlayerInfoData()
        {
            // 设置玩家的Rank
            SetRankImage(_playerInfo.rank);

            // 设置玩家头像
            UserHeadObj userIconData = StaticData.GetData<UserHeadObj>(_playerInfo.icon);
            FashionData heroCurrentFashion;
            // A head hero the player owns shows its current fashion; otherwise the default fashion
            // from config is used.
            if (HeroDataManager.Instance.HeroDataDic.ContainsKey(userIconData.head_hero_id))
            {
                heroCurrentFashion = FashionManager.Instance.GetHeroCurrentFashion(userIconData.head_hero_id);
            }
            else
            {
                heroCurrentFashion = FashionTools.GetHeroDefaultFashionFromConfig(userIconData.head_hero_id);
            }


            // The icon becomes visible only after the image has loaded and been resized, which
            // avoids showing a stale sprite.
            TextureUtil.SetImageWithPng(_playerHeadIcon, heroCurrentFashion.BattleIcon,
                GameUIPath.HeroHeadIcon,
                delegate()
                {
                    Image image = _playerHeadIcon.GetComponent<Image>();
                    image.SetNativeSize();
                    _playerHeadIcon.GetComponent<CanvasGroup>().alpha = 1f;
                });


            // 玩家排名
            if (_playerInfo.rank > 0)
            {
                // A positive rank shows the number; 0 or below shows the unranked text instead.
                _playerRankNum.gameObject.SetActive(true);
                _playerNoRankText.gameObject.SetActive(false);
                _playerRankNum.text = _playerInfo.rank.ToString();
            }
            else
            {
                _playerRankNum.gameObject.SetActive(false);
                _playerNoRankText.gameObject.SetActive(true);
                _playerNoRankText.text = TextCsv.Load("UI_pvp_weishangbang");
            }

            // 战斗力
            _fightNum.text = _playerInfo.power.ToString();
            // 挑战票数量
            int ticketNum = BagManager.Instance.GetItemDataByTid(StaticData.GetData<CommonObj>(1).pvp_challenge_ticket)
                .num;

            // 挑战次数
            if (_arenaData.chg_num_left == 0 && ticketNum > 0)
            {
                // The ticket counter replaces the free counter only when free challenges are
                // exhausted and tickets are held. The denominator is fixed at 1.
                _ticketRoot.SetActive(true);
                _hasFightNum.gameObject.SetActive(false);
                _ticketNumText.text = string.Format("{0}/{1}", ticketNum, 1);
            }
            else
            {
                // maxFightNum is assigned only on this branch, so AddFightNum shows 0 as the
                // maximum until this branch has run once.
                maxFightNum = StaticData.GetData<CommonObj>(1).pvp_free_challenge;
                _hasFightNum.text = string.Format("{0}/{1}", _arenaData.chg_num_left, maxFightNum);
                _hasFightNum.gameObject.SetActive(true);
                _ticketRoot.SetActive(false);
            }


            //刷新
            int free_refresh = StaticData.GetData<CommonObj>(1).pvp_free_refresh;
            List<PvpRefreshTimesObj> list = StaticData.GetList<PvpRefreshTimesObj>();
            // The counter shows refreshes left over the number of refresh rows, for example 3/5.
            var fresh_time = string.Format("{0}/{1}", _arenaData.fresh_num, list.Count);
            _lastnumText.text = TextCsv.Load("UI_Common_Text_156", fresh_time);
            Image btnImage = _refreshBtn.GetComponent<Image>();
            if (_arenaData.fresh_num <= 0)
            {
                // With no refreshes left, the button is disabled and greyed, and the last row's
                // cost is displayed.
                btnImage.raycastTarget = false;
                _refreshBtn.GetComponent<Button>().enabled = false;
                _refreshBtn.GrayAll(true);
                _refreshDiamondNum.gameObject.SetActive(true);
                _refreshText.gameObject.SetActive(false);

                this.refreshFee = list[list.Count - 1].pvp_refresh_cost;
                _refreshDiamondNum.text = refreshFee.ToString();
            }
            else
            {
                btnImage.raycastTarget = true;
                _refreshBtn.GetComponent<Button>().enabled = true;
                _refreshBtn.GrayAll(false);
                // fresh_num counts refreshes left, and the first free_refresh uses are free. With
                // a maximum of 10 and 2 free, fresh_num 10 or 9 costs nothing.
                if (_arenaData.fresh_num > maxRefreshNum - free_refresh)
                {
                    _refreshDiamondNum.gameObject.SetActive(false);
                    _refreshText.gameObject.SetActive(true);
                    this.refreshFee = 0;
                    // 还有免费的挑战
                }
                else
                {
                    _refreshDiamondNum.gameObject.SetActive(true);
                    _refreshText.gameObject.SetActive(false);
                    // The paid use is the row numbered by the uses so far plus one. With a maximum
                    // of 10 and fresh_num 8, row 3's cost applies, because uses 1 and 2 were free.
                    this.refreshFee =
                        StaticData.GetData<PvpRefreshTimesObj>(maxRefreshNum - _arenaData.fresh_num + 1)
                            .pvp_refresh_cost;
                    _refreshDiamondNum.text = refreshFee.ToString();
                }
            }

            // Runs after refreshFee is set, because the colour depends on it.
            UpdateRefreshFeeColor(null);

            CtrlSwitchBtn();
        }

        /// <summary>
        /// Uses the same free test as SetPlayerInfoData. Free refreshes turn the free label green.
        /// Paid ones colour the fee by whether the user's ticket balance covers refreshFee.
        /// </summary>
        private void UpdateRefreshFeeColor(SimpleEvent se = null)
        {
            int free_refresh = StaticData.GetData<CommonObj>(1).pvp_free_refresh;
            if (_arenaData.fresh_num > maxRefreshNum - free_refresh)
            {
                _refreshText.color = ColorConst.GreenColor;
            }
            else
            {
                if (UserManager.Instance.UserInfo.ticket >= refreshFee)
                {
                    _refreshDiamondNum.color = ColorConst.DiamondColor;
                }
                else
                {
                    _refreshDiamondNum.color = ColorConst.LackRed;
                }
            }
        }


        /// <summary>
        /// The left arrow is hidden on the first page and the right arrow on the last. Middle pages
        /// show both, which matches the 0 to 2 bounds in the arrow handlers.
        /// </summary>
        private void CtrlSwitchBtn()
        {
            // 左边的按钮显示
            if (_curGrade == GradeType.FIRST)
            {
                _preBtn.gameObject.SetActive(false);
                _nextBtn.gameObject.SetActive(true);
            }
            else if (_curGrade == GradeType.OTHER)
            {
                _preBtn.gameObject.SetActive(true);
                _nextBtn.gameObject.SetActive(false);
            }
            else
            {
                _preBtn.gameObject.SetActive(true);
                _nextBtn.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Compares the stored last rank with the current rank by title row. A lower row ID counts
        /// as a better grade. Promotion and demotion play a transition effect; an unchanged grade
        /// just loads the badge if none exists.
        /// </summary>
        private void SetRankImage(int rank)
        {
            // 没有初始化过About rank，使用的rank是最后一个rank，因为在ranking config表中改变了的话也需要做调整，所以直接使用rank
            if (rank < 0)
            {
                // A negative rank is treated as the last row's threshold, so unranked players fall
                // into the bottom grade.
                rank = _rankingTitleObjs[_rankingTitleObjs.Count - 1].ranking_title;
            }

            //是否存储了上次显示的rank
            int tempRank;
            // On first use, the current rank is stored, so no promotion or demotion plays.
            if (!LocalAccountServerData.HasKey("PlayerLastRank"))
            {
                LocalAccountServerData.SetInt("PlayerLastRank", rank);
                tempRank = rank;
            }
            else
            {
                tempRank = LocalAccountServerData.GetInt("PlayerLastRank");
            }

            PvpRankingTitleObj lastRankTitle = GetRankGradeByRank(tempRank);
            PvpRankingTitleObj nowRankTitle = GetRankGradeByRank(rank);
            // Rank awards are checked only when the grade held or dropped; the promotion path
            // skips this call.
            if (lastRankTitle.ID <= nowRankTitle.ID)
            {
                ArenaDataManager.Instance.CanGetRankAward(null);
            }

            // 晋级
            if (lastRankTitle.ID > nowRankTitle.ID)
            {
                // Both raycasters stay closed until the loaded badges are in place, which blocks
                // input during the swap; each load callback reopens them.
                SuperGraphicRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");
                SuperRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");

                //晋级
                this._isPromotion = true;
                // Storing the new rank before the load means the transition plays once even if the
                // view is refreshed again.
                LocalAccountServerData.SetInt("PlayerLastRank", rank);
                string curPrefabPath = "Assets/Prefabs/Effect/ui/" + lastRankTitle.ranking_title_prefabs + ".prefab";
                string promotionPrefabPath = "Assets/Prefabs/Effect/ui/" + nowRankTitle.ranking_promotion + ".prefab";
                string nextPrefabPath = "Assets/Prefabs/Effect/ui/" + nowRankTitle.ranking_title_prefabs + ".prefab";
                string[] strArr = new string[] {curPrefabPath, promotionPrefabPath, nextPrefabPath};
                // Loads, in order, the old badge, the transition effect and the new badge; the
                // callback indexes goArr by that order.
                GameObjectFactory.Instance.GetGameObjects(strArr,
                    delegate(GameObject[] goArr)
                    {
                        if (_curGradeObj != null)
                        {
                            Destroy(_curGradeObj);
                        }


                        _curGradeObj = goArr[0];
                        _nextGradeObj = goArr[2];
                        // The new badge stays hidden until UpdateGradeObj swaps it in for the old
                        // one.
                        _nextGradeObj.SetActive(false);
                        goArr[1].AddComponent<UIArenaPromotionEffect>();
                        _curGradeObj.transform.SetParent(this._gradeIcon.transform, false);
                        _nextGradeObj.transform.SetParent(this._gradeIcon.transform, false);
                        goArr[1].transform.SetParent(this._gradeIcon.transform, false);

                        // When arenaView.State is 0 the loaded objects are destroyed at once. The
                        // raycasters are still reopened below.
                        if (ModuleVoAssemble.arenaView.State == 0)
                        {
                            Destroy(_curGradeObj);
                            Destroy(_nextGradeObj);
                            Destroy(goArr[1]);
                        }

                        SuperGraphicRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");


                        SuperRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");
                    }
                    , true);
            }
            // 降级
            else if (lastRankTitle.ID < nowRankTitle.ID)
            {
                SuperGraphicRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");

                SuperRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");

                LocalAccountServerData.SetInt("PlayerLastRank", rank);
                string curPrefabPath = "Assets/Prefabs/Effect/ui/" + lastRankTitle.ranking_title_prefabs + ".prefab";
                // Demotion uses a fixed down effect in place of the row's promotion prefab.
                string promotionPrefabPath = "Assets/Prefabs/Effect/ui/" + "eff_ui_UIArena_jiangbei_down.prefab";
                string nextPrefabPath = "Assets/Prefabs/Effect/ui/" + nowRankTitle.ranking_title_prefabs + ".prefab";
                string[] strArr = new string[] {curPrefabPath, promotionPrefabPath, nextPrefabPath};
                GameObjectFactory.Instance.GetGameObjects(strArr,
                    delegate(GameObject[] goArr)
                    {
                        if (_curGradeObj != null)
                        {
                            Destroy(_curGradeObj);
                        }


                        _curGradeObj = goArr[0];
                        _nextGradeObj = goArr[2];
                        _nextGradeObj.SetActive(false);
                        _curGradeObj.transform.SetParent(this._gradeIcon.transform, false);
                        _nextGradeObj.transform.SetParent(this._gradeIcon.transform, false);
                        goArr[1].transform.SetParent(this._gradeIcon.transform, false);


                        // The effect object is left for the coroutine below to remove.
                        if (ModuleVoAssemble.arenaView.State == 0)
                        {
                            Destroy(_curGradeObj);
                            Destroy(_nextGradeObj);
                        }

                        // After 0.8 seconds the coroutine dispatches UpdateGradeObj, which reveals
                        // the new badge, and then destroys the down effect.
                        StartCoroutineManager.Start(WaitTimeToAction(delegate { Destroy(goArr[1]); }));
                        SuperGraphicRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");
                        SuperRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");
                    }
                    , true);
            }
            else if (_curGradeObj == false)
            {
                // This branch runs only when no badge object exists (null or destroyed), such as
                // after Close, and loads the badge for the unchanged grade.
                SuperGraphicRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");
                SuperRaycast.SetIsOpen(false, "UIArenaMainView->SetRankImage");

                GameObjectFactory.Instance.GetGameObject(
                    "Assets/Prefabs/Effect/ui/" + lastRankTitle.ranking_title_prefabs + ".prefab",
                    delegate(GameObject go)
                    {
                        _curGradeObj = go;
                        _curGradeObj.transform.SetParent(this._gradeIcon.transform, false);
                        if (ModuleVoAssemble.arenaView.State == 0)
                        {
                            Destroy(_curGradeObj);
                        }

                        SuperGraphicRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");

                        SuperRaycast.SetIsOpen(true, "UIArenaMainView->SetRankImage");
                    }
                    , true);
            }
        }


        /// <summary>
        /// Used by the demotion path. UpdateGradeObj is dispatched before the action, so the badge
        /// swap happens before the effect is removed.
        /// </summary>
        private IEnumerator WaitTimeToAction(System.Action action)
        {
            yield return Yielders.WaitForSeconds(0.8f);
            EventBus.Instance.Dispatch(ArenaEvent.UpdateGradeObj);
            if (action != null)
            {
                action();
            }
        }

        // 通过排名获得当前段位
        private PvpRankingTitleObj GetRankGradeByRank(int rank)
        {
            PvpRankingTitleObj obj = null;
            for (int i = 0; i < _rankingTitleObjs.Count; i++)
            {
                // Relies on the title rows being ordered by rising threshold. It returns the first
                // row that covers the rank, or null when the rank exceeds every threshold.
                if (_rankingTitleObjs[i].ranking_title >= rank)
                {
                    obj = _rankingTitleObjs[i];
                    break;
                }
            }

            return obj;
        }

        // 根据段位获得数据
        private void ShowGradeInfo(GradeType gradeType)
        {
            // Selects the page array for the grade. The five entries go to the slots and to the
            // tip controller, and grades outside the three cases keep an empty five-slot array.
            MsgPb.AreaItem[] tempItemArr = new MsgPb.AreaItem[5];
            switch (gradeType)
            {
                case GradeType.FIRST:
                    tempItemArr = _fristArr;
                    break;
                case GradeType.SECOND:
                    tempItemArr = _secondArr;
                    break;
                case GradeType.OTHER:
                    tempItemArr = _otherArr;
                    break;
            }

            // Red dots are recomputed on every page change, because the FIRST and SECOND pages use
            // different rank limits.
            SetBtnRedDot();

            SetShowItemData(tempItemArr, gradeType);

            this._tipCtrl.ShowItemArr = tempItemArr;

            // During a promotion the tips stay off; StartTip may still arrive from elsewhere
            // through the event bus.
            if (!_isPromotion)
            {
                EventBus.Instance.Dispatch(ArenaEvent.StartTip);
            }
        }

        // 设置显示Item的数据
        private void SetShowItemData(AreaItem[] tempItemArr, GradeType gradeType)
        {
            // Each slot is disposed before it gets new data. Every slot receives the same snapshot
            // of the player's counters together with its own page entry, which may be null.
            for (int i = 0; i < _showRoleArr.Length; i++)
            {
                _showRoleArr[i].Dispose();

                ArenaSelfData arenaSelfData = new ArenaSelfData();
                arenaSelfData.fightCd = _arenaData.chg_cd;
                arenaSelfData.fightNum = _arenaData.chg_num_left;
                arenaSelfData.gradeType = gradeType;
                // Every shown caller passes _curGrade, so gradeType and playergrade hold the same
                // value here.
                arenaSelfData.playergrade = _curGrade;
                arenaSelfData.worNum = _arenaData.wor_num;
                arenaSelfData.flowerNum = _arenaData.flower_num;
                arenaSelfData.rank = _playerInfo.rank;
                arenaSelfData.buyFightNum = _arenaData.buy_num;

                arenaSelfData.historyRank = _arenaData.top_rank;

                this._showRoleArr[i].SetShowItemData(tempItemArr[i], arenaSelfData);

                this._showUIArr[i].SetShowItemData(tempItemArr[i], arenaSelfData);
            }
        }


        /// <summary>
        /// 更新第一组的数据
        /// </summary>
        private void UpdateFristGuildData(SimpleEvent se)
        {
            // Only the cached count changes; the slots see it at the next SetShowItemData.
            _arenaData.flower_num += 1;
        }


        /// <summary>
        /// 更新第二组的数据
        /// </summary>
        private void UpdateSecondGuildData(SimpleEvent se)
        {
            // Only the cached count changes; the slots see it at the next SetShowItemData.
            _arenaData.wor_num += 1;
        }

        private void ShowFightBtn(SimpleEvent se)
        {
            // Zeroing the cooldown makes a registered FightCdCount unregister on its next tick.
            _arenaData.chg_cd = 0;
            for (int i = 0; i < _showUIArr.Length; i++)
            {
                _showUIArr[i].ShowFightBtn();
            }
        }

        private void UpdateGradeObj(SimpleEvent se)
        {
            // Swaps only when both badges exist, so it does nothing after the plain-load branch of
            // SetRankImage, where no next badge is loaded.
            if (_curGradeObj != null && _nextGradeObj != null)
            {
                Destroy(_curGradeObj);
                _curGradeObj = null;
                _curGradeObj = _nextGradeObj;
                _nextGradeObj = null;
                _curGradeObj.SetActive(true);
            }
        }

        /// <summary>
        /// 开始显示提示
        /// </summary>
        private void StartTip(SimpleEvent se)
        {
            _tipCtrl.CanShowTip = true;
            _tipCtrl.ResetTime();
            // Tells the tip controller whether the page on show is the one holding the player.
            if (_curGrade == _playerGrade)
            {
                _tipCtrl.IsAtCurGrade = true;
            }
            else
            {
                _tipCtrl.IsAtCurGrade = false;
            }
        }

        /// <summary>
        /// 结束显示提示
        /// </summary>
        private void StopTip(SimpleEvent se)
        {
            // Hides any visible tips before disabling them; Dispose and the page arrows reach this
            // handler through the event.
            _tipCtrl.HideAllTipObj();
            _tipCtrl.CanShowTip = false;
        }

        /// <summary>
        /// 挑战过后增加挑战次数
        /// </summary>
        private void AddFightNum(SimpleEvent se)
        {
            // Shows one more challenge than the cache holds, without changing chg_num_left itself.
            _hasFightNum.text = string.Format("{0}/{1}", _arenaData.chg_num_left + 1, maxFightNum);
        }

        private void ChangePvpSign(SimpleEvent se)
        {
            // The first data element becomes the player's sign; OnHeroIconClick later passes it to
            // the change-info panel.
            string pvpSign = se.data[0].ToString();
            _playerInfo.pvpsign = pvpSign;
        }

        private void FightSign(SimpleEvent se)
        {
            // After this, RefreshView updates only its data reference and skips the redraw until
            // Open or Start clears the flag.
            _isFight = true;
        }

        /// <summary>
        /// 通过点赞回来 当前显示的玩家Item被赋值false
        /// </summary>
        public void SetShOrMb(ulong targetId, GradeType gradeType)
        {
            // On the FIRST page, the flowered flag of the first entry matching targetId is
            // cleared. On the SECOND page, the worshiped flag is cleared. Other grades are left
            // unchanged.
            MsgPb.AreaItem[] tempItemArr = new MsgPb.AreaItem[5];
            switch (gradeType)
            {
                // 设置第一排
                case GradeType.FIRST:
                {
                    tempItemArr = _fristArr;
                    for (int i = 0; i < tempItemArr.Length; i++)
                    {
                        if (tempItemArr[i].targetId == targetId)
                        {
                            tempItemArr[i].flowered = false;
                            break;
                        }
                    }
                }
                    break;
                // 设置第二排
                case GradeType.SECOND:
                {
                    tempItemArr = _secondArr;
                    for (int i = 0; i < tempItemArr.Length; i++)
                    {
                        if (tempItemArr[i].targetId == targetId)
                        {
                            tempItemArr[i].worshiped = false;
                            break;
                        }
                    }
                }
                    break;
            }
        }

        private void RetRefresh(byte[] msg)
        {
            ret_fresh_list list = ProtobufHelper.DeSerialize<ret_fresh_list>(msg);
            // Code 0 disposes the slots and stops the tips, code 1 shows an alert, and code 2 does
            // nothing. No branch redraws the view here.
            if (list.retcode == 0)
            {
                // 刷新成功
                this.Dispose();
            }
            else if (list.retcode == 1)
            {
                // 次数已用完
                AlertPup.Instance().AlertOfTextID("Tips_clone_19");
            }
            else if (list.retcode == 2)
            {
                // 刷新大厅为空
            }

            SuperDebug.Log("当前刷新次数：" + list.num);
        }


        // 替换主界面上玩家自己的头像和人物模型
        private void ChangeHeroInfo(SimpleEvent se)
        {
            // The first data element is the new head icon ID. The head image, the player's page
            // entry, _playerInfo and all five role models follow it.
            var newIconId = (int) se.data[0];
            UserHeadObj userIconData = StaticData.GetData<UserHeadObj>(newIconId);
            FashionData heroCurrentFashion;
            if (HeroDataManager.Instance.HeroDataDic.ContainsKey(userIconData.head_hero_id))
            {
                heroCurrentFashion = FashionManager.Instance.GetHeroCurrentFashion(userIconData.head_hero_id);
            }
            else
            {
                heroCurrentFashion = FashionTools.GetHeroDefaultFashionFromConfig(userIconData.head_hero_id);
            }


            // Alpha is not touched here, because the first load in SetPlayerInfoData has already
            // made the icon visible.
            TextureUtil.SetImageWithPng(_playerHeadIcon, heroCurrentFashion.BattleIcon,
                GameUIPath.HeroHeadIcon,
                delegate()
                {
                    Image image = _playerHeadIcon.GetComponent<Image>();
                    image.SetNativeSize();
                });

            // 修改数据
            if (_playerGrade == GradeType.FIRST)
            {
                // Only the page that holds the player is searched, and only the first matching
                // entry is updated.
                for (int j = 0; j < _fristArr.Length; j++)
                {
                    if (_fristArr[j].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _fristArr[j].icon = newIconId;

                        this._playerInfo.icon = newIconId;
                        break;
                    }
                }
            }
            else if (_playerGrade == GradeType.SECOND)
            {
                for (int j = 0; j < _secondArr.Length; j++)
                {
                    if (_secondArr[j].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _secondArr[j].icon = newIconId;


                        this._playerInfo.icon = newIconId;
                        break;
                    }
                }
            }
            else if (_playerGrade == GradeType.OTHER)
            {
                for (int j = 0; j < _otherArr.Length; j++)
                {
                    if (_otherArr[j].targetId == UserManager.Instance.UserInfo.charid)
                    {
                        _otherArr[j].icon = newIconId;
                        this._playerInfo.icon = newIconId;
                        break;
                    }
                }
            }

            // Each slot swaps its role model to the hero of the new head icon.
            for (int i = 0; i < _showRoleArr.Length; i++)
            {
                int heroId = StaticData.GetData<UserHeadObj>(newIconId).head_hero_id;
                this._showRoleArr[i].ChangeHeroObj(heroId);
            }
            // 替换fire3D模型
        }


        private void OnXuanyaoBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            SuperDebug.Log("xuanyao");
        }

        /// <summary>
        /// Relies on refreshFee from the last SetPlayerInfoData. A paid refresh either opens the
        /// charge view when the balance is short or asks for confirmation with ReqRefresh as the
        /// callback. A free refresh sends the request at once.
        /// </summary>
        private void OnRefreshBtnClick(GameObject go)
        {
            SuperDebug.Log("refresh");
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            // 判断是否有钻石 免费刷新
            if (this.refreshFee > 0)
            {
                // 判断钻石是否足够
                if (UserManager.Instance.UserInfo.ticket < refreshFee)
                {
                    WrapViewManager.Instance.WrapView(EFuncUnlockType.JChargeView, new object[] {true});
                    return;
                }


                // The confirmation panel shows the fee and calls ReqRefresh only if the player
                // accepts.
                ArenaBuyNumData arenaBuyNumData = new ArenaBuyNumData();
                arenaBuyNumData.BuyNum = this.refreshFee;
                arenaBuyNumData.action = ReqRefresh;
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenafreshNum, arenaBuyNumData);
            }
            else
            {
                this.ReqRefresh();
            }
        }

        private void ReqRefresh()
        {
            // Sends an empty refresh request and routes the reply command to RetRefresh.
            rq_fresh_list proto = new rq_fresh_list();
            DOAService.Instance.CallRemote<rq_fresh_list>(Command.REQ_AREA_FRESH, proto, Command.RET_AREA_FRESH,
                this.RetRefresh);
        }


        private void OnIntegralBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            ArenaDataManager.Instance.OpenIntegralView();
        }

        private void OnRandBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            ArenaDataManager.Instance.OpenRankView();
        }

        private void OnBattelReportBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            ArenaDataManager.Instance.OpenLogView();
        }

        private void OnStoreBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            ShopTool.OpenShop(ShopType.ShopType_Arena);
        }

        private void OnAwardBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            ArenaDataManager.Instance.OpenRankAwakrView();
        }

        private void OnRuleBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            // The rule panel gets the player's current rank.
            var model = new ArenaAwardModel {playerRank = _playerInfo.rank};
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaRule, model);
        }


        private void OnPreBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_B);
            // Steps down one grade and redraws, but only while the result stays at 0 or above;
            // tips are stopped before the page changes.
            var tempGrade = (int) _curGrade - 1;
            if (tempGrade >= 0)
            {
                EventBus.Instance.Dispatch(ArenaEvent.StopTip);
                _curGrade = (GradeType) tempGrade;
                CtrlSwitchBtn();
                ShowGradeInfo(this._curGrade);
            }
        }

        private void OnNextBtnClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_B);
            // Steps up one grade up to 2, mirroring OnPreBtnClick.
            var tempGrade = (int) _curGrade + 1;

            if (tempGrade <= 2)
            {
                EventBus.Instance.Dispatch(ArenaEvent.StopTip);
                _curGrade = (GradeType) tempGrade;
                CtrlSwitchBtn();
                ShowGradeInfo(this._curGrade);
            }
        }

        /// <summary>
        /// 五连战
        /// </summary>
        private void OnFiveFightClick(GameObject go)
        {
        }

        private void OnHeroIconClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID((int) SoundOpen.Button_General_A);
            // Opens the change-info panel preset with the current icon and sign; its choices come
            // back through ChangeHero and ChangePvpSign.
            var model = new ArenaChangeInfoModel
            {
                curIconId = this._playerInfo.icon,
                curPvpSign = _playerInfo.pvpsign
            };

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.arenaChangeInfo, model);
        }

        private void Dispose()
        {
            // Clears every role and button slot and then stops the tips. Close and a successful
            // refresh both use this.
            for (int i = 0; i < _showRoleArr.Length; i++)
            {
                _showRoleArr[i].Dispose();
            }

            for (int i = 0; i < _showUIArr.Length; i++)
            {
                _showUIArr[i].Dispose();
            }

            //主界面总提示停掉
            EventBus.Instance.Dispatch(ArenaEvent.StopTip);
        }
    }
}
