/*
 * Runs the activity card-draw screen. On Open it takes the activity snapshot from
 * OADrawCardManager, then fills the ticket balance, draw buttons, point-progress boxes, featured
 * hero and rank-reward rows, asks for the leaderboard and starts a once-per-second countdown.
 * Update polls the leaderboard again after a wait that depends on how much activity time is left,
 * and the _isGetRankInfo flag keeps only one request in flight. A draw click goes through the
 * manager. Its result either plays a roulette prefab with global input closed (cktype 0) or opens
 * a background panel, and both paths then open the result panel. Close stops the countdown, frees
 * the hero model and effect, and restores input if the roulette was cut short.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.utils;
using game.common.roleFactory;
using game.common.timer;
using game.common.ui.events;
using game.modules.card;
using game.modules.fashion;
using game.modules.gamemain;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.operateactivity.oadrawcard
{
    /// <summary>
    /// The attribute-tagged fields below are only read after Awake's InitAllChildren call, and
    /// Awake wires click handlers onto several of them straight after that call, so it must stay
    /// first.
    /// </summary>
    public class UIOADrawCardView : ViewBase
    {
        [UIChild("Button_rule")]
        private GameObject _ruleBtn;

        [UIChild("IntegralRoot")]
        private SuperList _rankSuperList;

        [UIChild("Image_zy")]
        private GameObject _careerImage;

        [UIChild("Image_zz")]
        private GameObject _zzImage;

        [UIChild("Panel_jf_jd")]
        private Slider _boxSlider;

        /// <summary>
        /// Point-progress box widgets. SetBox and UpdateBoxRedDot index this list by pt_awards
        /// position, so pt_awards must not hold more entries than this list.
        /// </summary>
        [UIList("Panel_box", 1, 8, false)]
        private List<UIOADrawCardBox> _boxList;

        [UIChild("Text_diamond1_num")]
        private Text _drawOneText;

        [UIChild("Text_diamond2_num")]
        private Text _drawTenText;

        [UIChild("Text_time_desenol")]
        private Text _acticitySecondsText;

        [UIChild("InteralBoxRoot")]
        private RectTransform _interalBoxRoot;

        [UIChild("Text_hero_name")]
        private Text _heroName;

        [UIChild("Image_hero")]
        private GameObject _roleRoot;

        /// <summary>
        /// Rank-reward rows. SetRankAward hides any row beyond rank_awards.Count.
        /// </summary>
        [UIList("Panel_pm_", 1, 6, false)]
        private List<UIOADrawRankAwardItem> _rankAwardList;

        [UIChild("Image_gm1_diamond")]
        private GameObject _draw1Root;

        [UIChild("btn_gm1")]
        private Image _btn1Image;

        [UIChild("btn_gm10")]
        private Image _btn10Image;

        [UIChild("btn_refresh")]
        private Image _refreshBtnImage;

        [UIChild("Text_pm_num")]
        private Text _myRankText;

        [UIChild("Text_jf_num")]
        private Text _myInteralText;

        [UIChild("Text_yy_num")]
        private Text _myDiamondText;

        [UIChild("Text_gm1")]
        private Text _draw1Text;

        [UIChild("ssr")]
        private GameObject _ssrEffect;

        [UIChild("ur")]
        private GameObject _urEffect;

        [UIChild("lr")]
        private GameObject _lrEffect;

        [UIChild("btn1_redDot")]
        private GameObject _btn1RedDot;

        [UIChild("Directional light")]
        private Light _light;

        [UIChild("eff_UIDeseno")]
        private GameObject _heroLightEffect;

        [UIChild("BtnRoot")]
        private GameObject _btnRoot;

        //是否需要获取排行榜信息
        private bool _isGetRankInfo;

        //展示的角色
        private MainRole _showRole;

        //打开时立即服务器下发消息，发过来的data对象，必须都存本地
        private RetptInfo _retptInfo;

        //CommonObj，用来存取绝大部分配表
        private CommonObj _commonObj;

        //两次检测时间的间隔秒数
        private float _curWaitTime;

        /// <summary>
        /// Seconds between automatic leaderboard polls. UpdateWaitTime resets it to 5, 30 or -1
        /// after each successful fetch.
        /// </summary>
        private float _totalWaitTime = 5f;

        //之前记录的服务器时间戳
        private int _preServerTime;

        //当前一秒的时间戳
        private int _nowServerTime;

        //活动还剩下的时间
        private int _lastTime;

        /// <summary>
        /// Hero id taken from the first rank award item in SetRole, and later used by OnRoleClick
        /// to open that hero's details.
        /// </summary>
        private int _heroId;

        //特效物体
        private GameObject _enterEffObj;

        //转盘动画播放中（输入已关闭）
        private bool _isEnterAnimPlaying;

        /// <summary>
        /// Three bus events are subscribed here and removed in OnDestroy, so they live as long as
        /// the object. The server open-state event is added in InitData and removed in Close, so it
        /// is only heard while the panel is open.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(_refreshBtnImage.gameObject).onClick = OnRefreshBtnClick;

            UIEventListener.Get(_btn1Image.gameObject).onClick = OnDrawOneClick;
            UIEventListener.Get(_btn10Image.gameObject).onClick = OnDrawTenClick;
            UIEventListener.Get(_roleRoot).onClick = OnRoleClick;
            UIEventListener.Get(_ruleBtn).onClick = OnRuleClick;

            // Row 1 of CommonObj supplies the single and ten-draw prices that SetBtn compares with
            // the ticket balance.
            _commonObj = StaticData.GetData<CommonObj>(1);

            EventBus.Instance.Add("UpdateOADrawCardMainRedDot", UpdateBoxRedDot);

            //处理抽卡次数为0，活动已经结束时的逻辑
            EventBus.Instance.Add("OADrawCardOver", OADrawCardOver);
            //当玩家是免费抽卡刷新
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", UpdateBtn);
            //灯光表现有点奇葩
            _light.intensity = 0.7f;
        }

        public UIOADrawCardView()
        {
        }

        /// <summary>
        /// Grays out and blocks clicks on the draw-one, draw-ten and refresh buttons, and hides the
        /// free-draw red dot. It does the same as SetBtn's ended branch but without checking
        /// _lastTime.
        /// </summary>
        private void OADrawCardOver(SimpleEvent se)
        {
            UiUtils.SetGrayMaskNew(_btn1Image.gameObject);
            UiUtils.SetGrayMaskNew(_btn10Image.gameObject);
            UiUtils.SetGrayMaskNew(_refreshBtnImage.gameObject);
            _btn1Image.raycastTarget = false;
            _btn10Image.raycastTarget = false;
            _refreshBtnImage.raycastTarget = false;
            RedDotCreater.Instance.SetRedDotState(false, _btn1RedDot, RedPosition.Top_Right);
        }

        /// <summary>
        /// The daily reset grants one free draw in the local snapshot and redraws the buttons.
        /// SetBtn still shows the paid label if the countdown has already reached zero.
        /// </summary>
        private void UpdateBtn(SimpleEvent se)
        {
            _retptInfo.free_times = 1;
            SetBtn();
        }

        private void Start()
        {
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("UpdateOADrawCardMainRedDot", UpdateBoxRedDot);
            EventBus.Instance.Remove("OADrawCardOver", OADrawCardOver);
            EventBus.Instance.Remove("EVERYDAY_DATA_RESET", UpdateBtn);
        }

        /// <summary>
        /// Polling runs every frame, but AutoShowRankInfo only sends a request when its timer has
        /// run out and no request is pending.
        /// </summary>
        private void Update()
        {
            AutoShowRankInfo();
        }

        /// <summary>
        /// InitData must run before InitView, because every Set method reads _retptInfo and
        /// _lastTime, which InitData fills.
        /// </summary>
        public override void Open(PanelModelBase model = null)
        {
            InitData();
            InitView();
            base.Open(model);
        }

        private void InitData()
        {
            // Removed again in Close, so the panel only reacts to activity open-state changes
            // while it is open.
            EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnServerCallBack);
            _retptInfo = OADrawCardManager.Instance.retptInfo;
            _preServerTime = ServerTime.Instance.GetTime();
            // Remaining activity seconds. For example, time_end 10000 and a server time of 9400
            // give 600.
            _lastTime = _retptInfo.time_end - _preServerTime;
            // Starting true blocks AutoShowRankInfo until the first SetRank reply clears it.
            _isGetRankInfo = true;
        }

        /// <summary>
        /// Picks the polling interval from the remaining seconds, which the local variable holds
        /// despite its name. With 1200 left it waits 5 seconds, with 7200 left it waits 30. At 0 or
        /// below it sets -1 and leaves _isGetRankInfo true, so automatic polling stops for good.
        /// </summary>
        private void UpdateWaitTime()
        {
            int nowServerTime = ServerTime.Instance.GetTime();
            int lastMinutes = _retptInfo.time_end - nowServerTime;
            if (lastMinutes <= 1800 && lastMinutes > 0)
            {
                //小于30分钟每五秒刷新
                _totalWaitTime = 5.0f;
            }
            else if (lastMinutes > 1800)
            {
                _totalWaitTime = 30.0f;
            }
            else
            {
                _totalWaitTime = -1.0f;
                _isGetRankInfo = true;

            }

            SuperDebug.LogWarning("当前刷新时间="+_totalWaitTime);
            // Restarts the countdown. With -1, AutoShowRankInfo reaches its else branch at once,
            // but the true flag keeps it from sending anything.
            _curWaitTime = _totalWaitTime;
        }

        /// <summary>
        /// Fills every part of the screen from the snapshot, then sends one leaderboard request and
        /// starts the countdown.
        /// </summary>
        private void InitView()
        {
            SetViewShowState(true);
            //金钱，积分，次数
            SetPlayerInfo();
            SetBtn();
            //宝箱列表
            SetBox();
            //角色
            SetRole();
            //左边积分排行榜奖励
            SetRankAward();
            //轮询一次排行榜数据来填充
            SetRank(true);
            //时限
            SetActivityTime();
            //启动定时器
            StartTime();
            //宝箱红点
            UpdateBoxRedDot();
        }

        /// <summary>
        /// Also toggles the shared back-button layer. Because of that, Dispose has to show that
        /// layer again if the roulette is interrupted while it is hidden.
        /// </summary>
        private void SetViewShowState(bool show)
        {
            _roleRoot.SetActive(show);
            _heroLightEffect.SetActive(show);
            _btnRoot.SetActive(show);
            DOALayerManager.Instance.BackButtonLayer.SetActive(show);
        }


        private void SetPlayerInfo()
        {
            // The ticket count is shown as the currency that SetBtn compares with the prices.
            _myDiamondText.text = UserManager.Instance.UserInfo.ticket.ToString();
            _myDiamondText.color = ColorConst.TextQualityOrange;
        }

        /// <summary>
        /// A free draw counts only when free_times is above zero and time remains. In that case the
        /// single button shows the free label, hides its price and shows a red dot. Otherwise
        /// prices come from the gem fields for cktype 0 or the box fields for cktype 1, shown
        /// orange when affordable and red when not. For example, 280 tickets against a price of 300
        /// is red. Any other cktype leaves both price texts unchanged.
        /// </summary>
        private void SetBtn()
        {
            //有免费次数，但是活动已经结束了不算
            if (_retptInfo.free_times > 0 && _lastTime > 0)
            {
                _draw1Text.text = TextCsv.Load("UI_Arena_4");
                _draw1Root.SetActive(false);
                RedDotCreater.Instance.SetRedDotState(true, _btn1RedDot, RedPosition.Top_Right);
            }
            else
            {
                _draw1Text.text = TextCsv.Load("UI_Common_Text_182");
                _draw1Root.SetActive(true);
                if (OADrawCardManager.Instance.retptInfo.cktype == 0)
                {
                    _drawOneText.text = _commonObj.one_gem_price.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.one_gem_price)
                    {
                        _drawOneText.color = ColorConst.TextQualityOrange;
                    }
                    else
                    {
                        _drawOneText.color = ColorConst.LackRed;
                    }
                    RedDotCreater.Instance.SetRedDotState(false, _btn1RedDot, RedPosition.Top_Right);
                }
                else if(OADrawCardManager.Instance.retptInfo.cktype == 1)
                {
                    _drawOneText.text = _commonObj.open_box_price.ToString();
                    if (UserManager.Instance.UserInfo.ticket >= _commonObj.open_box_price)
                    {
                        _drawOneText.color = ColorConst.TextQualityOrange;
                    }
                    else
                    {
                        _drawOneText.color = ColorConst.LackRed;
                    }
                    RedDotCreater.Instance.SetRedDotState(false, _btn1RedDot, RedPosition.Top_Right);
                }
            }

            if (OADrawCardManager.Instance.retptInfo.cktype == 0)
            {
                _drawTenText.text = _commonObj.ten_gem_price.ToString();
                if (UserManager.Instance.UserInfo.ticket >= _commonObj.ten_gem_price)
                {
                    _drawTenText.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    _drawTenText.color = ColorConst.LackRed;
                }
            }
            else if(OADrawCardManager.Instance.retptInfo.cktype == 1)
            {
                _drawTenText.text = _commonObj.ten_open_box.ToString();
                if (UserManager.Instance.UserInfo.ticket >= _commonObj.ten_open_box)
                {
                    _drawTenText.color = ColorConst.TextQualityOrange;
                }
                else
                {
                    _drawTenText.color = ColorConst.LackRed;
                }
            }

            // A later SetBtn call made while time remains clears the gray masks that
            // OADrawCardOver applied and makes the buttons clickable again.
            if (_lastTime <= 0)
            {
                UiUtils.SetGrayMaskNew(_btn1Image.gameObject);
                UiUtils.SetGrayMaskNew(_btn10Image.gameObject);
                UiUtils.SetGrayMaskNew(_refreshBtnImage.gameObject);
                _btn1Image.raycastTarget = false;
                _btn10Image.raycastTarget = false;
                _refreshBtnImage.raycastTarget = false;
            }
            else
            {
                UiUtils.SetGrayMaskNew(_btn1Image.gameObject,false);
                UiUtils.SetGrayMaskNew(_btn10Image.gameObject, false);
                UiUtils.SetGrayMaskNew(_refreshBtnImage.gameObject, false);
                _btn1Image.raycastTarget = true;
                _btn10Image.raycastTarget = true;
                _refreshBtnImage.raycastTarget = true;
            }
            
        }

        /// <summary>
        /// Spreads the visible boxes evenly across the root's width W. Box i sits at x = -W +
        /// (i+1)·W/n. For example, W=600 and n=4 give -450, -300, -150 and 0, so the last box sits
        /// at x 0.
        /// </summary>
        private void SetBox()
        {
            int boxCount = _retptInfo.pt_awards.Count;
            float boxSpace = _interalBoxRoot.sizeDelta.x;
            float widthSpace = boxSpace / boxCount;
            for (int i = 0; i < _boxList.Count; i++)
            {
                if (i < boxCount)
                {
                    _boxList[i].gameObject.SetActive(true);
                    (_boxList[i].transform as RectTransform).anchoredPosition =
                        new Vector2(-boxSpace + (i + 1) * widthSpace, 9.5f);
                    _boxList[i].SetData(_retptInfo.pt_awards[i]);
                }
                else
                {
                    _boxList[i].gameObject.SetActive(false);
                }
            }
            // Counts every award whose state is not 0, in any position. For example, 2 of 4 boxes
            // give a slider value of 0.5.
            int lastBoxIndex = 0;
            for (int i = 0; i < boxCount; i++)
            {
                if (_retptInfo.pt_awards[i].award_state != 0)
                {
                    lastBoxIndex++;
                }
            }
            _boxSlider.value = lastBoxIndex * 1.0f / boxCount;
        }

        /// <summary>
        /// The featured hero is the use_result of the first item of the first rank award, so
        /// rank_awards[0] must hold at least one item. The aptitude tier is aptitude_color divided
        /// by 10 with integer division, and it picks both the icon name and which of the three tier
        /// effects is shown. If none of them matches, all three stay hidden.
        /// </summary>
        private void SetRole()
        {
            int randomItemId = _retptInfo.rank_awards[0].items[0].item_id;
            _heroId = StaticData.GetData<ItemObj>(randomItemId).use_result;
            HeroObj heroObj = StaticData.GetData<HeroObj>(_heroId);
            FashionData defaultFashion = FashionTools.GetHeroDefaultFashionFromConfig(_heroId);
            TextureUtil.SetImageWithPng(_careerImage, "hero_career_" + heroObj.career, GameUIPath.Common);
            _heroName.text = defaultFashion.Name;
            //需要将image拉伸一下，不然识别不出来
            TextureUtil.SetImageWithPng(_zzImage, "zizhi_" + heroObj.aptitude_color / 10, GameUIPath.Common,(() =>
            {
                var image = _zzImage.GetComponent<Image>();
                // Runs in the load callback, so the native size is taken from the sprite that has
                // just been set.
                image.SetNativeSize();
            }));

            _ssrEffect.SetActive(false);
            _urEffect.SetActive(false);
            _lrEffect.SetActive(false);
            if (heroObj.aptitude_color / 10 == (int)MultiColor.SSR)
            {
                _ssrEffect.SetActive(true);
            }
            else if (heroObj.aptitude_color / 10 == (int)MultiColor.UR)
            {
                _urEffect.SetActive(true);
            }
            else if (heroObj.aptitude_color / 10 == (int)MultiColor.LR)
            {
                _lrEffect.SetActive(true);
            }

            // The model loads asynchronously. If the panel has been disposed by the time it
            // arrives, the model is destroyed instead of attached. Otherwise it is scaled by 200,
            // turned 180 degrees about Y and set to idle.
            RoleFactory.Instance.GetRole<MainRole>(defaultFashion.Model, AnimationClipType.ui, (go =>
            {
                if (ModuleVoAssemble.oaDrawCard.State == PanelState.DISPOSED)
                {
                    GameObject.Destroy(go);
                    return;
                }
                DisplayUtil.addChild(_roleRoot, go);
                go.transform.localScale=new Vector3(200f, 200f, 200f);
                go.transform.localRotation=Quaternion.Euler(new Vector3(0f, 180f, 0f));
                _showRole = go.GetComponent<MainRole>();
                _showRole.PlayAnim("idle");
            }));
        }

        /// <summary>
        /// Writes each award's list position into its index field, which UIOADrawRankAwardItem uses
        /// (plus one) to choose the row colour. This changes the shared snapshot objects.
        /// </summary>
        private void SetRankAward()
        {
            for (int i = 0; i < _rankAwardList.Count; i++)
            {
                if (i < _retptInfo.rank_awards.Count)
                {
                    _rankAwardList[i].gameObject.SetActive(true);
                    _retptInfo.rank_awards[i].index = i;
                    _rankAwardList[i].SetData(_retptInfo.rank_awards[i]);
                }
                else
                {
                    _rankAwardList[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Sends an asynchronous leaderboard request. On success, if time remains, it clears
        /// _isGetRankInfo and resets the wait, which re-arms polling. isFirst replaces the list
        /// outright, while later calls keep the scroll position. The player's own rank is shown
        /// only for ranks 1 to 1000, and the unranked text is shown otherwise. On failure it alerts
        /// with the retcode and leaves the flag true, so automatic polling stays off until a later
        /// successful request clears it.
        /// </summary>
        private void SetRank(bool isFirst)
        {
            Action<RetRankListCkList> callBack = (data =>
            {
                if (data.retcode == (int)ErrorCode.ERR_SUCCEED)
                {
                    if (_retptInfo.time_end - ServerTime.Instance.GetTime() > 0)
                    {
                        _isGetRankInfo = false;
                        UpdateWaitTime();
                    }

                    if (isFirst)
                    {
                        _rankSuperList.SetData(data.rank_list);
                    }
                    else
                    {
                        _rankSuperList.SetDataAndKeepLocation(data.rank_list);
                    }


                    if (data.rank_self.rank > 0 && data.rank_self.rank <= 1000)
                    {
                        _myRankText.text = TextCsv.Load("dwa_currency_64", data.rank_self.rank.ToString());
                    }
                    else
                    {
                        _myRankText.text = TextCsv.Load("UI_pvp_weishangbang");
                    }


                    _myInteralText.text = data.rank_self.score.ToString();
                    SuperDebug.LogWarning("在外部拉了一次排行数据");
                }
                else
                {
                    AlertPup.Instance().Alert((TextCsv.Load("Localize_Text_Manual_Replace_72") + data.retcode));
                }
            });
            OADrawCardManager.Instance.GetRankInfo(callBack);
        }

        /// <summary>
        /// Called once a second. It subtracts the server seconds that actually passed, so a late
        /// invoke does not make the countdown drift. For example, 100000 left with 1 second passed
        /// gives 99999. Only the seconds within the current day are formatted: 99999 % 86400 =
        /// 13599. At 0 or below it shows "0" and cancels itself.
        /// </summary>
        private void SetActivityTime()
        {
            if (_lastTime > 0)
            {
                _nowServerTime = ServerTime.Instance.GetTime();
                _lastTime -= (_nowServerTime - _preServerTime);
                _preServerTime = _nowServerTime;
                int dayCount = _lastTime / 86400;
                int secondsCount = _lastTime % 86400;
                _acticitySecondsText.text = "" + TimeUtils.SecondsToDHHMMSS(secondsCount);
            }
            else
            {
                _acticitySecondsText.text = "0";
                CancelInvoke("SetActivityTime");
            }
        }

        /// <summary>
        /// The IsInvoking check stops a reopen from stacking a second repeating timer. The first
        /// tick comes one second after Open.
        /// </summary>
        private void StartTime()
        {
            if (!IsInvoking("SetActivityTime"))
            {
                InvokeRepeating("SetActivityTime", 1f, 1f);
            }
        }

        //抽卡数据更新之后，会调用这个
        private void UpdateBoxRedDot(SimpleEvent se = null)
        {
            for (int i = 0; i < _retptInfo.pt_awards.Count; i++)
            {
                if (_retptInfo.pt_awards[i].award_state == 1)
                {
                    RedDotCreater.Instance.SetRedDotState(true, _boxList[i].gameObject, RedPosition.Top_Right);
                }
                else
                {
                    RedDotCreater.Instance.SetRedDotState(false, _boxList[i].gameObject, RedPosition.Top_Right);
                }
                _boxList[i].SetData(_retptInfo.pt_awards[i]);
            }
        }

        /// <summary>
        /// Counts the wait down by frame time. Once it has run out, it sets the flag before sending
        /// the request, so the following frames send nothing until SetRank's reply clears the flag.
        /// </summary>
        private void AutoShowRankInfo()
        {
            if (_curWaitTime > 0)
            {
                _curWaitTime -= Time.deltaTime;
            }
            else
            {
                if (!_isGetRankInfo)
                {
                    _isGetRankInfo = true;
                    SetRank(false);
                }
            }
        }

        /// <summary>
        /// Type 0 is sent for a single draw here and type 1 for ten draws below. The manager
        /// handles the purchase and passes its result on to the animation step.
        /// </summary>
        private void OnDrawOneClick(GameObject go)
        {
            OADrawCardManager.Instance.OnDrawCard(0, (data =>
            {
                OpenInterimAnim(0, data);
            }));
        }

        private void OnDrawTenClick(GameObject go)
        {
            OADrawCardManager.Instance.OnDrawCard(1, (data =>
            {
                OpenInterimAnim(1, data);
            }));
        }

        /// <summary>
        /// 暴力刷新音效
        /// </summary>
        /// <returns></returns>
        IEnumerator PlayDarwCardSound()
        {
            // One cached wait object is reused on every pass. The loop never ends by itself; it
            // stops only through StopCoroutine in the roulette stop handler or through
            // StopAllCoroutines in Dispose.
            WaitForSeconds wait = Yielders.WaitForSeconds(0.05f);
            while (true)
            {
                yield return wait;
                SoundPlay.Instance.PlayEffectByID(4);
            }
        }

        /// <summary>
        /// For cktype 0, it closes global raycast input, hides the view, starts the sound loop and
        /// spawns the roulette prefab under this panel. When the prefab raises "drawCardAnimStop",
        /// the handler stops the sound, reopens input, clears the flag and opens the result panel
        /// with the draw type and data. For any other cktype, a background panel plays first and
        /// its callback opens the result panel, passing false as the third argument.
        /// </summary>
        private void OpenInterimAnim(int type, RetBuyPt data)
        {
            if (OADrawCardManager.Instance.retptInfo.cktype == 0)
            {
                SuperGraphicRaycast.SetIsOpen(false, "UIOADrawCardView->OpenInterimAnim");
                // This flag lets Dispose reopen input if the panel closes before the stop event
                // arrives.
                _isEnterAnimPlaying = true;
                SetViewShowState(false);
                //当当前活动类型为钻石，则打开转盘表现，否则表现与暗雷一致
                //停播放抽卡音效的协程
                Coroutine drawCoroutine = StartCoroutine(PlayDarwCardSound());
                _enterEffObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UITimeRollCardAni.prefab");
                _enterEffObj.transform.SetParent(this.transform, false);
                var panelRes = _enterEffObj.transform.Find("Panel_root").gameObject;
                SuperFunction.Instance.AddEventListener(panelRes, "drawCardAnimStop", (se =>
                {
                    StopCoroutine(drawCoroutine);
                    SuperGraphicRaycast.SetIsOpen(true, "UIOADrawCardView->OpenInterimAnim");
                    _isEnterAnimPlaying = false;
                    OADrawCardModel model = new OADrawCardModel();
                    model.DrawType = type;
                    model.Result = data;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.oaDrawCardShowItem, model);
                }));
            }
            else
            {
                UIOADrawBgModel bgModel = new UIOADrawBgModel();
                bgModel.callBack = (() =>
                {
                    OADrawCardModel model = new OADrawCardModel();
                    model.DrawType = type;
                    model.Result = data;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.oaDrawCardShowItem, model, false);
                });
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.oaDrawCardShowBg,bgModel);
            }
        }

        /// <summary>
        /// 显示角色详情
        /// </summary>
        private void OnRoleClick(GameObject go)
        {
            // getIndexByHeroId returns -1 when the hero is not found. In that case the details
            // panel opens by hero id instead of by owned-hero index.
            SoundPlay.Instance.PlayEffectByID(35);
            int index = HeroDataManager.Instance.getIndexByHeroId(_heroId);
            CardDetailModel model = new CardDetailModel();
            if (index != -1)
            {
                model.selectHeroIndex = index;
            }
            else
            {
                model.heroId = _heroId;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.cardDetailView, model);
        }

        /// <summary>
        /// 显示规则
        /// </summary>
        private void OnRuleClick(GameObject go)
        {
            SoundPlay.Instance.PlayEffectByID(35);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.oaDrawCardRule);
        }

        private void OnCloseClick(GameObject go)
        {
            Back();
        }

        /// <summary>
        /// Reads the module id and the open flag from the event data in that order. It closes the
        /// panel only when id 19 is reported as closed.
        /// </summary>
        private void OnServerCallBack(SimpleEvent se)
        {
            int moduleId = (int)se.data[0];
            bool isOpen = (bool)se.data[1];
            if (moduleId == 19 && !isOpen)
            {
                Back();
            }
        }

        /// <summary>
        /// A manual refresh keeps the scroll position. It is also the only way to resume polling
        /// after a failed automatic request, because only a successful reply clears the flag.
        /// </summary>
        private void OnRefreshBtnClick(GameObject go)
        {
            SetRank(false);
        }

        /// <summary>
        /// Frees the hero model and the roulette effect. StopAllCoroutines also ends the sound loop
        /// if it is still running.
        /// </summary>
        private void Dispose()
        {
            if (_showRole != null)
            {
                _showRole.Dispose();
            }

            if (_enterEffObj != null)
            {
                GameObject.Destroy(_enterEffObj);
            }
            // Destroyed before its stop event, the animation never reopens the input nor shows the
            // back button again.
            if (_isEnterAnimPlaying)
            {
                _isEnterAnimPlaying = false;
                SuperGraphicRaycast.SetIsOpen(true, "UIOADrawCardView->OpenInterimAnim");
                DOALayerManager.Instance.BackButtonLayer.SetActive(true);
            }

            StopAllCoroutines();
        }

        /// <summary>
        /// The countdown is cancelled before Dispose, and the server event is removed before
        /// base.Close.
        /// </summary>
        public override void Close()
        {
            CancelInvoke("SetActivityTime");
            Dispose();
            //用来和服务器通信的
            EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", OnServerCallBack);
            base.Close();
        }
        
    }

    /// <summary>
    /// 积分奖励的小不同物体
    /// </summary>
    public class UIOADrawRankAwardItem : MonoBehaviour
    {
        [UIChild("Text_pm")]
        private Text _rankText;

        [UIChild("Text_pm_describe")]
        private Text _rankAward;

        /// <summary>
        /// Reused across calls and emptied at the start of each SetData.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// Lists at most the first two items, writing "name*count" only when the count is above 1
        /// and joining entries with a full-width comma before the trailing one is removed. For
        /// example, A×5, B×1 and C become "A，B" with A shown as "A*5". A one-rank span is padded as
        /// " 3 ", while a range is written "4-10". Both texts are coloured by index+1.
        /// </summary>
        public void SetData(AwardUnit unit)
        {
            sb.Remove(0, sb.Length);
            for (int i = 0; i < unit.items.Count; i++)
            {
                if (i < 2)
                {
                    string awardStr = string.Empty;
                    ItemObj itemObj = StaticData.GetData<ItemObj>(unit.items[i].item_id);
                    if (unit.items[i].item_num > 1)
                    {
                        awardStr = TextCsv.Load(itemObj.item_name) + "*" + unit.items[i].item_num;
                    }
                    else
                    {
                        awardStr = TextCsv.Load(itemObj.item_name);
                    }
                    sb.Append(awardStr + "，");
                }
            }
            //确保末尾字符不为逗号会报错
            sb.Remove(sb.Length - 1, 1);
            _rankAward.text = sb.ToString();
            _rankAward.color = OADrawCardManager.Instance.GetInteralRankItemColor(unit.index + 1);
            string rankText = string.Empty;
            if (unit.left == unit.right)
            {
                rankText = " " + unit.left + " ";
            }
            else
            {
                rankText = unit.left + "-" + unit.right;
            }
            _rankText.text = TextCsv.Load("dwa_currency_64",
                OADrawCardManager.Instance.GetRankAwardStringColor(rankText, unit.index + 1));
        }
    }

    /// <summary>
    /// 展示抽奖动画的背景面板
    /// </summary>
    public class UIOADrawShowBg : ViewBase
    {
        //持有一个打开动画的引用
        [UIChild("eff_UIEquipmentDevelopmentPrefabNew")]
        private GameObject _openObj;

        private UIOADrawBgModel _model;

        private void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// base.Open runs before the model is read. It plays the effect's animation with a sound,
        /// and the "closeOver" event raised by that animation triggers OpenOver.
        /// </summary>
        public override void Open(PanelModelBase model = null)
        {
            base.Open(model);
            _model = model as UIOADrawBgModel;
            Animator _openAni = _openObj.GetComponent<Animator>();
            SuperFunction.Instance.AddEventListener(_openObj, "closeOver", OpenOver);
            _openAni.Play("A_UIEquipmentDevelop_close_LX");
            SoundPlay.Instance.PlayEffectByID(109);
        }

        private void OpenOver(SuperEvent se)
        {
            // The listener is removed before the callback runs, so one Open leads to at most one
            // callback.
            SuperFunction.Instance.RemoveEventListener(_openObj, "closeOver", OpenOver);
            if (_model.callBack != null)
            {
                _model.callBack();
            }
        }

    }

    //排行中心显示信息
    public class UIOAInteralRankCell : SuperListCell
    {
        [UIChild("Text_pm")]
        private Text _rankText;

        [UIChild("Text_name")]
        private Text _playerName;

        [UIChild("Text_jf")]
        private Text _interalText;

        private RankCkInfo _info;

        private void Awake()
        {
            this.InitAllChildren();
        }

        /// <summary>
        /// Casts the data and fills the view first, then returns the base result.
        /// </summary>
        public override bool SetData(object _data)
        {
            _info = _data as RankCkInfo;
            InitView();
            return base.SetData(_data);
        }

        private void InitView()
        {
            // One rank-based colour is applied to the rank, name and score texts alike.
            UnityEngine.Color32 color = OADrawCardManager.Instance.GetInteralRankItemColor(_info.rank);
            _rankText.text = TextCsv.Load("UI_pvp_rule6", _info.rank.ToString());
            _rankText.color = color;
            _playerName.text = _info.user_name;
            _playerName.color = color;
            _interalText.text = _info.score.ToString();
            _interalText.color = color;
        }
    }

    public class UIRankItem : MonoBehaviour
    {
        [UIChild("MySign")]
        private GameObject _mySign;

        [UIChild("Text_up_list_1")]
        private Text _rank;

        [UIChild("Text_up_list_name_1")]
        private Text _name;

        [UIChild("Text_up_list_jf_num_1")]
        private Text _interal;

        public UIRankItem()
        {
            
        }

        private void Awake()
        {
            this.InitAllChildren();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// The player's own row, matched by comparing charid with user_id, gets the sign and a
        /// fixed highlight colour. Every other row is coloured by the manager according to its
        /// rank.
        /// </summary>
        public void SetData(RankCkInfo info)
        {
            
            if (UserManager.Instance.UserInfo.charid.Equals(info.user_id))
            {
                _mySign.SetActive(true);
                _rank.text = TextCsv.Load("dwa_currency_64", "<color=#ffa397>" + info.rank + "</color>");
                _name.text = "<color=#ffa397>" + info.user_name + "</color>";
                _interal.text = "<color=#ffa397>" + info.score + "</color>";
            }
            else
            {
                _mySign.SetActive(false);
                _rank.text = TextCsv.Load("dwa_currency_64",
                    OADrawCardManager.Instance.GetRankAwardStringColor(info.rank.ToString(), info.rank));
                _name.text = OADrawCardManager.Instance.GetRankAwardStringColor(info.user_name, info.rank);
                _interal.text = OADrawCardManager.Instance.GetRankAwardStringColor(info.score.ToString(), info.rank);
            }
        }
    }
}
