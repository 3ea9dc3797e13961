/*
 * Shows the result of a cleared level: its three star conditions, which were met, and a staged
 * star animation. Open resets the stars and blocks the click before InitView fills the texts and
 * starts ShowStar. ShowStar re-enables the click once every star has appeared. Clicking Image_hero
 * then moves the last attacking role out of view, opens the winner panel with the same model and
 * closes this one. The second class is a ladder finish panel showing winner and loser names, which
 * closes and goes back on any click.
 */
using game.modules;
using game.modules.battle;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.game.common.ui;
using utils;

/// <summary>
/// 1-1爬塔关卡完成提示View
/// </summary>
public class UIBattleGradeView : jalvonia.game.common.ui.ViewBase
{
    #region UI组件

    /// <summary>
    /// These lists are indexed together by star 0–2. ShowStar indexes _compeletes, _Nocompeletes
    /// and _startObjs with the same i as _starList, so they must be at least as long.
    /// </summary>
    [UIList("Panel_lock", 1, 3, false)]
    List<Animator> _starList;// 星星
    [UIList("Image_finish_star", 1, 3, false)]
    List<Image> _startObjs;// 星星
    [UIList("Image_line_adopt", 1, 3, false)]
    List<GameObject> _compeletes;// 视为完成
    [UIList("Image_line_not_through", 1, 3, false)]
    List<GameObject> _Nocompeletes;// 视为未完成
    [UIList("Text_content", 1, 3, false)]
    List<Text> _conditionTextList;//目标文本
    [UIList("Text_dc", 1, 3, false)]
    List<GameObject> _finishTextList;//目标文本
    [UIList("Text_wdc", 1, 3, false)]
    List<GameObject> _unFinishTextList;//目标文本
    [UIChild("Text_level_name")]
    Text _levelText;//关卡文本
    /// <summary>
    /// Level data and per-star results, set in Open and passed on unchanged to the winner panel.
    /// </summary>
    UIBattleResultWinnerModel _model;
    [UIChild("Text_finish_continue")]
    private GameObject _continueObj;
    [UIChild("Image_hero")]
    private GameObject Image_hero;
    /// <summary>
    /// Kept so the click can be disabled during the star animation and enabled again after it.
    /// </summary>
    game.common.ui.events.UIEventListener _listener;
    #endregion

    #region 生命周期函数
    /**
     * 游戏对象awake回调，与Unity在同一时间线上(生命周期钩子)
     * 用于初始化,组件通讯,影响挂载组件的init流程
     * Unity会保证在执行玩awake后再执行start
     */
    void Awake()
    {
        this.InitAllChildren();
        _listener=game.common.ui.events.UIEventListener.Get(Image_hero);
        _listener.onClick = OnCloseClick;

    }
    /**
     * 游戏对象Start回调，执行时间在第一帧update之前(生命周期钩子)
     * 用于需要资源加载,计算等耗时IO操作
     */
    // Use this for initialization
    void Start()
    {

    }

    /**
     * 游戏对象update回调，与Unity在同一时间线上(生命周期钩子)
     * 用于刷新,重绘等周期运行操作
     */
    // Update is called once per frame
    void Update()
    {

    }
    #endregion

    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as UIBattleResultWinnerModel;
        // Hides stars, the continue prompt and the click before InitView starts the animation;
        // base.Open runs last.
        for (int i = 0; i < _starList.Count; i++)
        {
            _starList[i].gameObject.SetActive(false);
        }
        _continueObj.SetActive(false);
        _listener.enabled=false;
        InitView();
        base.Open(model);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void InitView()
    {
        _conditionTextList[0].text = TextCsv.Load("UI_Fight_balance1");
        _conditionTextList[1].text = TextCsv.Load(_model.LevelData.second_star_conditon_key, _model.LevelData.second_star_conditon[1]);
        // For the condition pair 4 and 0, the text key is loaded without an argument; otherwise
        // the second value fills it.
        if (Convert.ToInt32(_model.LevelData.three_star_conditon[0]) == 4 && Convert.ToInt32(_model.LevelData.three_star_conditon[1]) == 0)
        {
            _conditionTextList[2].text = TextCsv.Load(_model.LevelData.three_star_conditon_key);
        }
        else
        {
            _conditionTextList[2].text = TextCsv.Load(_model.LevelData.three_star_conditon_key, _model.LevelData.three_star_conditon[1]);
        }

        // Level label is chapter_id modulo 100, a dash, level_index and the name. For example,
        // chapter_id 1003 and level_index 2 give "3-2 name".
        _levelText.text = string.Format(_model.LevelData.chapter_id % 100 + "-" + _model.LevelData.level_index + " " + TextCsv.Load(_model.LevelData.level_name));
        // The met/unmet condition texts switch at once, before the star animation begins.
        for (int i = 0; i < 3; i++)
        {
            if (_model.Star[i])
            {
                _finishTextList[i].SetActive(true);
                _unFinishTextList[i].SetActive(false);
            }
            else
            {
                _finishTextList[i].SetActive(false);
                _unFinishTextList[i].SetActive(true);
            }

        }
        StartCoroutineManager.Start(ShowStar());
    }




    /// <summary>
    /// Waits 0.5 s, then for each star sets its met/unmet line, plays sound 56 and un-greys it if
    /// earned, or greys it if not. It then waits a frame, shows the star's animator object and
    /// pauses 0.3 s. Three stars take about 0.5 + 3 × 0.3 = 1.4 s plus three frames.
    /// </summary>
    IEnumerator ShowStar()
    {

        for (int i = 0; i < _starList.Count; i++)
        {
            _starList[i].gameObject.SetActive(false);
        }
        yield return Yielders.WaitForSeconds(0.5f);
        for (int i = 0; i < _starList.Count; i++)
        {
            _compeletes[i].gameObject.SetActive(_model.Star[i]);
            _Nocompeletes[i].gameObject.SetActive(!_model.Star[i]);
            if (_model.Star[i])
            {
                SoundPlay.Instance.PlayEffectByID(56);
                _startObjs[i].GrayMe(false);
            }
            else
            {
                _startObjs[i].GrayMe(true);
            }

            yield return null;
            _starList[i].gameObject.SetActive(true);
            yield return Yielders.WaitForSeconds(0.3f);
        }

        // Only now can the player continue, so the animation cannot be skipped.
        _continueObj.SetActive(true);
        _listener.enabled=true;
    }

    private void HideLastHitRole()
    {
        // Relies on the current battle controller being a BattlePveProcessController.
        BattlePveProcessController pveControll = BattleManager.Instance.battleProcessController as BattlePveProcessController;
        BattleRole role = pveControll.GetLastAttackBattleRole();
        if (role != null)
            role.transform.localPosition = new Vector3(10000, 10000, 0);
    }

    private void OnCloseClick(GameObject go)
    {
        // Order: hide the role, open the winner panel with the same model, then close this result
        // panel.
        this.HideLastHitRole();
        //关闭前，显示通关弹屏
        jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(jalvonia.game.common.ui.ModuleVoAssemble.BattleResultWinner, _model);
        jalvonia.game.common.manager.DOAUIPanelManager.Instance.CloseAlert(jalvonia.game.common.ui.ModuleVoAssemble.BattleResultShow);
    }
}

namespace game.modules.battle
{
    using jalvonia.game.common.manager;
    using jalvonia.game.common.ui;
    using jalvonia.game.common.ui.model;
    using jalvonia.game.modules.battle.pvp;
    using game.common.ui.events;
    using UnityEngine;
    using UnityEngine.UI;


    /// <summary>
    /// At Open, shows winner and loser names taken from LadderFightManager.
    /// </summary>
    public class UIBattleLadderFinishView : ViewBase
    {

        #region UI组件

        [UIChild("Text_winner_name")]
        private Text Text_winner_name;

        [UIChild("Text_loser_name")]
        private Text Text_loser_name;
        #endregion

        #region 生命周期函数


        /**
		 * 游戏对象awake回调，与Unity在同一时间线上(生命周期钩子)
		 * 用于初始化,组件通讯,影响挂载组件的init流程
		 * Unity会保证在执行玩awake后再执行start
		 */
        void Awake()
        {
            this.InitAllChildren();
            // Listens on the panel root, so a click anywhere on it closes the panel.
            UIEventListener.Get(this.gameObject).onClick = this.OnCloseClick;

        }

        private void OnCloseClick(GameObject gameObject)
        {
            // Closes the alert first, then calls Back.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.ladderFinish);
            Back();
        }
        #endregion


        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            Text_winner_name.text = LadderFightManager.Instance.WinName;
            Text_loser_name.text = LadderFightManager.Instance.LoseName;
        }

        public override void Close()
        {
            base.Close();


        }
    }
}
