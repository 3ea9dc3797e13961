/*
 * Runs the daily activity screen: three tabbed carousels (activity, trial, relax), each an
 * EnhanceScrollView filled with a list from DailyActivityManager. Awake binds children and click
 * handlers, builds a small pool of page-indicator dots and subscribes to event-bus messages. Open
 * then loads the three lists, and InitView picks the starting tab. The tab handlers share
 * _mainType, _curScrollView and the two dot lists: each switch rebuilds the dots and dispatches
 * "UpdateDailyDot", which ShowDot handles to light the saved index. Red dots on the tab buttons
 * are recomputed from cooldowns, join counts, player level and enabled flags.
 */
using game.common.ui.events;
using System.Collections.Generic;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.modules.dailyactivity.main;
using game.modules.TeamCustoms;
using game.modules.vip;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui.view;
using game.modules.WorldBoss;
using MsgPb;
using game.modules.starstonetask;

/// <summary>
/// Screen with three tabs whose visible state is held in _mainType and the per-tab saved indices
/// below, so it can be restored when the screen is opened again.
/// </summary>
public class UIDailyActivityMainView : ViewBase
{
    [UIChild("ActivityRoot")] private EnhanceScrollView _activityRoot;
    [UIChild("TrialRoot")] private EnhanceScrollView _trialRoot;
    [UIChild("RelaxRoot")] private EnhanceScrollView _relaxRoot;

    /// <summary>
    /// Carousel of the selected tab, assigned only by SetCurScrollView; the arrow handlers call
    /// into it, so a tab handler must have run first.
    /// </summary>
    private EnhanceScrollView _curScrollView;
    [UIChild("Image_arrows_left")]
    private GameObject _preBtn;
    [UIChild("Image_arrows_right")]
    private GameObject _nextBtn;

    /// <summary>
    /// Each tab has a normal and a touch image, and the handlers toggle them so only the selected
    /// tab shows its touch image. The Panle_btn root receives the click, and the Panel_ line marks
    /// the selected tab.
    /// </summary>
    [UIChild("Panel_hdfb_normal")]
    private GameObject _activityBtnNormal;
    [UIChild("Panel_hdfb_touch")]
    private GameObject _activityBtnTouch;
    [UIChild("Panle_btn1")]
    private GameObject _activityBtnRoot;
    [UIChild("Panel_hdfb")]
    private GameObject _activityLine;


    [UIChild("Panel_yzsl_normal")]
    private GameObject _trialBtnNormal;
    [UIChild("Panel_yzsl_touch")]
    private GameObject _trialBtnTouch;
    [UIChild("Panle_btn2")]
    private GameObject _trialBtnRoot;
    [UIChild("Panel_yzsl")]
    private GameObject _trialLine;


    [UIChild("Panel_xxwf_normal")]
    private GameObject _relaxBtnNormal;
    [UIChild("Panel_xxwf_touch")]
    private GameObject _relaxBtnTouch;
    [UIChild("Panle_btn3")]
    private GameObject _relaxBtnRoot;
    [UIChild("Panel_xxwf")]
    private GameObject _relaxLine;


    /// <summary>
    /// Parent for dots in use; unused dots are parked inactive under the view's own transform.
    /// </summary>
    [UIChild("Panel_yqzt")]
    private GameObject _showDotRoot;

    [UIChild("Button_yjsd")]
    private GameObject _btnYiJianSaoDang;

    [UIChild("Text_title_rchd")]
    private Text _text_title;

    /// <summary>
    /// Selected tab. The handlers treat NULL as no tab chosen yet, and in that case skip the click
    /// sound.
    /// </summary>
    private DailyMainType _mainType;

    private List<MainActivityItemData> _activityFBDataList;
    private List<MainActivityItemData> _relaxFbDataList;
    private List<MainActivityItemData> _trialFbDataList;

    /// <summary>
    /// Close writes NULL into this model's type, so the next InitView falls back to the last tab
    /// kept in _mainType.
    /// </summary>
    private ActivityMainModel _model;
    void Awake()
    {
        // The UIChild-tagged fields are used right below, so child binding comes first.
        this.InitAllChildren();

        // 高清屏适配
        PublicTools.FindChild(this.gameObject, "Panel_btn").SetActive(false);
        PublicTools.FindChild(this.gameObject, "Panel_xkqh").SetActive(false);
        RectTransform rt = PublicTools.FindChild(this.gameObject, "ShowPanel").GetComponent<RectTransform>();
        rt.anchoredPosition = new UnityEngine.Vector3(0, -30, 0);
        rt.localScale = new UnityEngine.Vector3(1.1f, 1.1f, 1.1f);

        //滑动控制
        UIEventListener.Get(_preBtn).onClick = OnPreBtnClick;
        UIEventListener.Get(_nextBtn).onClick = OnNextBtnClick;

        //按钮点击
        UIEventListener.Get(_activityBtnRoot).onClick = OnActivityBtnClick;
        UIEventListener.Get(_trialBtnRoot).onClick = OnTrialBtnClick;
        UIEventListener.Get(_relaxBtnRoot).onClick = OnRelaxBtnClick;

        //一键扫荡按钮
        UIEventListener.Get(_btnYiJianSaoDang).onClick = OnYJSDBtnClicked;
        // Pre-creates at most ten dots and stops early if the factory returns null. The pool never
        // grows, so a tab with twelve entries still shows only ten dots.
        for (int i = 0; i < 10; i++)
        {
            GameObject go = (GameObject)GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/DailyDot.prefab");
            if (go == null)
            {
                break;
            }
            // Passing false keeps the prefab's local position and scale instead of preserving its
            // world placement.
            go.transform.SetParent(this.transform, false);
            go.SetActive(false);
            this._dotPoolList.Add(go.GetComponent<UIDailyDot>());
        }

        //红点监听
        EventBus.Instance.Add("UpdateDailyDot", ShowDot);
        // The trial tab has no subscription here; its red dot is refreshed only from InitView.
        EventBus.Instance.Add("UpdateActivityRedDot", UpdateActivityRedDot);
        EventBus.Instance.Add("UpdataRelaxRedDot", UpdataRelaxRedDot);
    }

    public override void Close()
    {
        // Clearing the requested type makes the next Open reuse the last selected tab unless the
        // new model names one.
        _model.type = DailyMainType.NULL;
        WBEntranceEffectPool.Dispose();
        base.Close();
    }

    public override void Open(PanelModelBase model)
    {
        SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
        _model = model as ActivityMainModel;
        // InitData must come before InitView, which hands these lists to the carousels and loops
        // over them in the red-dot checks.
        this.InitData();
        this.InitView();
        base.Open(model);
    }

    private void InitData()
    {
        // The lists are fetched fresh on each call, which lets the mop-up callback reload them
        // after a sweep.
        _activityFBDataList = DailyActivityManager.Instance.GetActivityDataListByMainType(DailyMainType.ActivityFB);
        _relaxFbDataList = DailyActivityManager.Instance.GetActivityDataListByMainType(DailyMainType.RelaxFb);
        _trialFbDataList = DailyActivityManager.Instance.GetActivityDataListByMainType(DailyMainType.TrialFB);
    }

    /// <summary>
    /// Shows the tab's red dot as soon as one entry is playable and returns at that first match;
    /// otherwise hides it. An entry is playable when its cooldown has expired, it has join attempts
    /// left, the player's level is high enough and it is enabled. Example: cooldown 0, join_times 2
    /// against a limit of 3, level 30 against open level 25, enabled, so the dot shows. The default
    /// null argument lets the same method serve as an event handler and as a direct call.
    /// </summary>
    private void UpdateActivityRedDot(SimpleEvent se = null)
    {
        var currentPlayer = UserManager.Instance.UserInfo;
        for (int i = 0; i < _activityFBDataList.Count; i++)
        {
            //开启等级
            int openLv = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)_activityFBDataList[i].activityInfoItem.act_id);
            //活动剩余次数
            int time = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)(_activityFBDataList[i].dailyId - 1));
            if (_activityFBDataList[i].activityInfoItem.left_cd_sec <= 0
                && _activityFBDataList[i].activityInfoItem.join_times < time
                && currentPlayer.level >= openLv
                && _activityFBDataList[i].activityInfoItem.enabled)
            {
                RedDotCreater.Instance.ShowRedDot(_activityBtnRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                return;
            }
        }

        RedDotCreater.Instance.HideRedDot(_activityBtnRoot, RedDotType.NormalRed);
    }

    /// <summary>
    /// Same rule as the activity tab, applied to the relax list and its button.
    /// </summary>
    private void UpdataRelaxRedDot(SimpleEvent se = null)
    {
        var currentPlayer = UserManager.Instance.UserInfo;
        for (int i = 0; i < _relaxFbDataList.Count; i++)
        {
            //开启等级
            int openLv = DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)_relaxFbDataList[i].activityInfoItem.act_id);
            //活动剩余次数
            int time = DailyActivityManager.Instance.GetActivityLevelTime((DailyActivityType)(_relaxFbDataList[i].dailyId - 1));
            if (_relaxFbDataList[i].activityInfoItem.left_cd_sec <= 0
                && _relaxFbDataList[i].activityInfoItem.join_times < time
                && currentPlayer.level >= openLv
                && _relaxFbDataList[i].activityInfoItem.enabled)
            {
                RedDotCreater.Instance.ShowRedDot(_relaxBtnRoot, RedPosition.Top_Right, RedDotType.NormalRed);
                return;
            }
        }

        RedDotCreater.Instance.HideRedDot(_relaxBtnRoot, RedDotType.NormalRed);
    }

    /// <summary>
    /// Unlike the other two tabs, this checks no per-entry fields: the dot shows if any one of the
    /// five module flags is true.
    /// </summary>
    private void UpdataTrialRedDot(SimpleEvent se = null)
    {
        if (TrialManager.Instance.hasAwardCanGet || TrialManager.Instance.isFristEnter
            || TeamCustomsManager.Instance.GetHot() || StarStoneTaskRedDot.CheckStarStoneTaskRedDot
            || WorldBossTools.CheckRedDot())
        {
            RedDotCreater.Instance.ShowRedDot(_trialBtnRoot, RedPosition.Top_Right, RedDotType.NormalRed);
        }
        else
        {
            RedDotCreater.Instance.HideRedDot(_trialBtnRoot, RedDotType.NormalRed);
        }

    }

    /// <summary>
    /// Row 1 of CommonObj holds two thresholds, level at index 0 and VIP at index 1, and meeting
    /// either one shows the button. Example: thresholds 40 and 3 with level 35 and VIP 3 shows it.
    /// </summary>
    void UpdateYJSD()
    {
        var csv = StaticData.GetData<CommonObj>(1);
        int yjsd_level = csv.daily_activity_mopup[0];
        int yjsd_vip = csv.daily_activity_mopup[1];
        if (UserManager.Instance.UserInfo.level >= yjsd_level || VipDataManager.Instance.VipLevel >= yjsd_vip)
        {
            _btnYiJianSaoDang.SetActive(true);
        }
        else
        {
            _btnYiJianSaoDang.SetActive(false);
        }
    }

    /// <summary>
    /// A type set on the model wins; otherwise the last selected tab is used, and ActivityFB the
    /// first time. Once that fallback has run, the type is never NULL when the switch reads it.
    /// </summary>
    private void InitView()
    {
        if (_model.type == DailyMainType.NULL)
        {
            if (_mainType == DailyMainType.NULL)
            {
                _model.type = DailyMainType.ActivityFB;
            }
            else
            {
                _model.type = _mainType;
            }
        }
        switch (_model.type)
        {
            case DailyMainType.ActivityFB:
                // A defaultIndex other than None replaces the saved position and is used directly
                // as the carousel index.
                _activityIndex = _model.defaultIndex != ActivityMainModel.ActivityShowIndex.None ? (int)_model.defaultIndex : _activityIndex;
                _activityRoot.SetCenterIndex(_activityIndex);
                // Centering happens before the tab handler, which then rebuilds dots and
                // dispatches the saved index.
                OnActivityBtnClick(this.gameObject);
                break;
            case DailyMainType.RelaxFb:
                _relaxIndex = _model.defaultIndex != ActivityMainModel.ActivityShowIndex.None ? (int)_model.defaultIndex : _relaxIndex;
                _relaxRoot.SetCenterIndex(_relaxIndex);
                OnRelaxBtnClick(this.gameObject);
                break;
            case DailyMainType.TrialFB:
                _trialIndex = _model.defaultIndex != ActivityMainModel.ActivityShowIndex.None ? (int)_model.defaultIndex : _trialIndex;
                _trialRoot.SetCenterIndex(_trialIndex);
                OnTrialBtnClick(this.gameObject);
                break;
            case DailyMainType.NULL:
                SuperDebug.Log("类型为null");
                break;
        }
        // All three carousels receive data whichever tab is shown, so switching tabs needs no
        // reload.
        _activityRoot.InitData(_activityFBDataList);
        _trialRoot.InitData(_trialFbDataList);
        _relaxRoot.InitData(_relaxFbDataList);
        UpdateActivityRedDot();
        UpdataRelaxRedDot();
        UpdataTrialRedDot();
    }

    void OnPreBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The "previous" arrow maps to the view's right-move, and the "next" arrow below maps to
        // the left-move.
        _curScrollView.OnBtnRightClick();//向右走
    }

    void OnNextBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        _curScrollView.OnBtnLeftClick();//向左走
    }

    /// <summary>
    /// Gives the selected tab one dot per entry. It first returns every used dot to the pool, then
    /// moves dots from the front of the pool under _showDotRoot. Example: activity has 6 entries
    /// and the pool holds 10, leaving 6 used and 4 pooled. Switching to relax with 4 entries
    /// returns all 6 and takes 4. Entries beyond the pool's size get no dot.
    /// </summary>
    void SetDotData()
    {
        int count = 0;
        if (_mainType == DailyMainType.ActivityFB)
        {
            count = _activityFBDataList.Count;
        }
        else if (_mainType == DailyMainType.RelaxFb)
        {
            count = _relaxFbDataList.Count;
        }
        else if (_mainType == DailyMainType.TrialFB)
        {
            count = _trialFbDataList.Count;
        }
        SuperDebug.Log(count);
        for (int i = 0; i < _dotUseList.Count; i++)
        {
            _dotUseList[i].transform.SetParent(this.transform, false);
            _dotUseList[i].gameObject.SetActive(false);
            this._dotPoolList.Add(_dotUseList[i]);
        }
        this._dotUseList.Clear();

        for (int i = 0; i < count; i++)
        {
            if (_dotPoolList.Count > 0)
            {
                _dotPoolList[0].transform.SetParent(_showDotRoot.transform, false);
                _dotPoolList[0].gameObject.SetActive(true);
                this._dotUseList.Add(_dotPoolList[0]);
                _dotPoolList.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// data[0] is the boxed int index and data[1] the boxed DailyMainType; both casts need exactly
    /// those boxed types. Events for another tab are ignored.
    /// </summary>
    void ShowDot(SimpleEvent se)
    {
        if (_mainType == (DailyMainType)se.data[1])
        {
            int showIndex = (int)se.data[0];
            for (int i = 0; i < _dotUseList.Count; i++)
            {
                // Exactly one dot is lit; an index beyond the dot count lights none.
                if (i == showIndex)
                {
                    _dotUseList[i].SetDot(true);
                }
                else
                {
                    _dotUseList[i].SetDot(false);
                }
            }
            // Saving the index per tab lets a later switch back dispatch the same position.
            if (_mainType == DailyMainType.ActivityFB)
            {
                _activityIndex = showIndex;
            }
            else if (_mainType == DailyMainType.RelaxFb)
            {
                _relaxIndex = showIndex;
            }
            else if (_mainType == DailyMainType.TrialFB)
            {
                _trialIndex = showIndex;
            }
        }
    }

    /// <summary>
    /// Returns early when this tab is already selected, so repeated clicks change nothing. The
    /// sound is skipped on the first selection, when _mainType is still NULL, so opening the screen
    /// is silent.
    /// </summary>
    private void OnActivityBtnClick(GameObject go)
    {
        if (_mainType == DailyMainType.ActivityFB)
        {
            return;
        }
        if (_mainType != DailyMainType.NULL)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        // _mainType and _curScrollView must be updated before SetDotData, which sizes the dots
        // from _mainType.
        _mainType = DailyMainType.ActivityFB;
        SetCurScrollView();

        this._activityBtnTouch.SetActive(true);
        this._activityBtnNormal.SetActive(false);
        this._trialBtnNormal.SetActive(true);
        this._trialBtnTouch.SetActive(false);
        this._relaxBtnNormal.SetActive(true);
        this._relaxBtnTouch.SetActive(false);
        this._activityRoot.gameObject.SetActive(true);
        this._trialRoot.gameObject.SetActive(false);
        this._relaxRoot.gameObject.SetActive(false);
        this._relaxLine.SetActive(false);
        this._trialLine.SetActive(false);
        this._activityLine.SetActive(true);
        this._text_title.text = TextCsv.Load("Auto_UIEveryDayPrefab_new_1");
        SetDotData();

        // Dispatched after the dots exist, so ShowDot has dots to light for this tab's saved
        // index.
        SimpleEvent dotEvent = new SimpleEvent("UpdateDailyDot");
        dotEvent.data = new object[2];
        dotEvent.data[0] = this._activityIndex;
        dotEvent.data[1] = _mainType;
        EventBus.Instance.Dispatch(dotEvent);

        // Shown first, then UpdateYJSD hides it again if neither the level nor the VIP threshold
        // is met.
        this._btnYiJianSaoDang.SetActive(true);
        UpdateYJSD();
    }

    private void OnTrialBtnClick(GameObject go)
    {
        if (_mainType == DailyMainType.TrialFB)
        {
            return;
        }
        if (_mainType != DailyMainType.NULL)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        this._mainType = DailyMainType.TrialFB;
        SetCurScrollView();
        this._trialBtnTouch.SetActive(true);
        this._activityBtnTouch.SetActive(false);
        this._activityBtnNormal.SetActive(true);
        this._trialBtnNormal.SetActive(false);
        this._relaxBtnNormal.SetActive(true);
        this._relaxBtnTouch.SetActive(false);
        this._activityRoot.gameObject.SetActive(false);
        this._trialRoot.gameObject.SetActive(true);
        this._relaxRoot.gameObject.SetActive(false);
        // During either world boss fighting state, the carousel jumps to the entry whose dailyId -
        // 1 is 503. This relies on listEnhanceItems being in the same order as _trialFbDataList,
        // since the same index is used for both.
        bool IsAtCity = WorldBossManager.Instance.State == WorldBossState.FightingNormal ||
                    WorldBossManager.Instance.State == WorldBossState.FightingRage;
        if (IsAtCity)
        {
            for (int i = 0; i < _trialFbDataList.Count; i++)
            {
                if (_trialFbDataList[i].dailyId - 1 == 503)
                {
                    _trialRoot.SetHorizontalTargetItemIndex(_trialRoot.listEnhanceItems[i]);
                    break;
                }
            }
        }

        this._relaxLine.SetActive(false);
        this._trialLine.SetActive(true);
        this._activityLine.SetActive(false);
        this._text_title.text = TextCsv.Load("Auto_UIEveryDayPrefab_new_3");
        SetDotData();

        SimpleEvent dotEvent = new SimpleEvent("UpdateDailyDot");
        dotEvent.data = new object[2];
        dotEvent.data[0] = _trialIndex;
        dotEvent.data[1] = _mainType;
        EventBus.Instance.Dispatch(dotEvent);

        // The mop-up button appears only on the activity tab.
        this._btnYiJianSaoDang.SetActive(false);
    }

    private void OnRelaxBtnClick(GameObject go)
    {
        if (_mainType == DailyMainType.RelaxFb)
        {
            return;
        }
        if (_mainType != DailyMainType.NULL)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        this._mainType = DailyMainType.RelaxFb;
        SetCurScrollView();
        this._relaxBtnTouch.SetActive(true);
        this._trialBtnTouch.SetActive(false);
        this._activityBtnTouch.SetActive(false);
        this._activityBtnNormal.SetActive(true);
        this._trialBtnNormal.SetActive(true);
        this._relaxBtnNormal.SetActive(false);
        this._activityRoot.gameObject.SetActive(false);
        this._trialRoot.gameObject.SetActive(false);
        this._relaxRoot.gameObject.SetActive(true);
        this._relaxLine.SetActive(true);
        this._trialLine.SetActive(false);
        this._activityLine.SetActive(false);
        this._text_title.text = TextCsv.Load("Auto_UIEveryDayPrefab_new_5");
        SetDotData();

        SimpleEvent dotEvent = new SimpleEvent("UpdateDailyDot");
        dotEvent.data = new object[2];
        dotEvent.data[0] = _relaxIndex;
        dotEvent.data[1] = _mainType;
        EventBus.Instance.Dispatch(dotEvent);

        this._btnYiJianSaoDang.SetActive(false);
    }

    /// <summary>
    /// Sweeps all daily activities, then reloads the lists and redraws the view in the callback.
    /// </summary>
    void OnYJSDBtnClicked(GameObject go)
    {
        DailyActivityManager.Instance.DailyActivityMopUpAll(() =>
        {
            // Unity's overloaded equality makes a destroyed view compare equal to null, so a
            // callback that arrives after the view is gone does nothing.
            if (this != null)
            {
                this.InitData();
                this.InitView();
            }
        });
    }

    /// <summary>
    /// Editor-only test reachable from the component's context menu. It fakes a sweep result with
    /// four entries, types 0 to 3, each carrying the same four item and count pairs, and opens the
    /// mop-up panel with it.
    /// </summary>
    [ContextMenu("TestMopWnd")]
    public void TestMopWnd()
    {
        RetActivitySaoDangAll pb = new RetActivitySaoDangAll();
        for (int j = 0; j <= 3; j++)
        {
            ActivitySaoDangAllItem item = new ActivitySaoDangAllItem();
            item.type = j;

            item.itemid.Add(1030002);
            item.count.Add(1);
            item.itemid.Add(1030002);
            item.count.Add(1);
            item.itemid.Add(4040001);
            item.count.Add(100);
            item.itemid.Add(4060001);
            item.count.Add(1000);
            pb.items.Add(item);
        }
        DailyActivityMopUpPanelModel model = new DailyActivityMopUpPanelModel(pb.items);
        model.LevelMopUpType = LevelMopUpType.DailyActivity;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.MopUp, model);
    }

    /// <summary>
    /// A NULL _mainType matches no case and leaves the previous carousel in place.
    /// </summary>
    void SetCurScrollView()
    {
        switch (_mainType)
        {
            case DailyMainType.ActivityFB:
                _curScrollView = _activityRoot;
                break;
            case DailyMainType.TrialFB:
                _curScrollView = _trialRoot;
                break;
            case DailyMainType.RelaxFb:
                _curScrollView = _relaxRoot;
                break;
        }
    }

    /// <summary>
    /// Each created dot sits in exactly one of these lists: pooled dots are inactive under the
    /// view, and used dots are active under _showDotRoot.
    /// </summary>
    List<UIDailyDot> _dotPoolList = new List<UIDailyDot>();
    List<UIDailyDot> _dotUseList = new List<UIDailyDot>();
    #region 滑动条的数据暂时保存
    /// <summary>
    /// Center index of each carousel, written by ShowDot and by InitView's defaultIndex. The tab
    /// handlers dispatch it on every switch.
    /// </summary>
    int _activityIndex = 0;
    int _relaxIndex = 0;
    int _trialIndex = 0;
    #endregion


}
