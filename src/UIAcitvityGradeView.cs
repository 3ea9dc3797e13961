/*
 * Shows the star grade after a daily activity battle, then hands the player on to the activity's
 * own result panel. Open hides every condition row and the continue hint and disables clicks, then
 * InitView fills the three condition texts and marks each as done or not done from the model's
 * star count. A coroutine then reveals the stars one by one and turns the click listener back on
 * only at the end. A click anywhere on the panel moves the last attacking role off screen, opens
 * the result view for the current activity type, and closes this panel.
 */
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using game.common.ui.events;
using game.common;
using game.common.effect;
using game.data;
using game.modules;
using game.modules.battle;
using game.modules.fashion;
using game.modules.loading;
using MsgPb;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using AssemblyCSharp;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.game.common.ui;
using utils;

public class UIAcitvityGradeView : ViewBase
{
    [UIList("Image_finish_star", 1, 3, false)]
    private List<Image> _starList = null;
    [UIList("Image_bg", 1, 3, false)]
    private List<GameObject> _contentRootList = null;
    [UIList("Text_content", 1, 3, false)]
    private List<Text> _conditionTextList = null;
    [UIList("Text_dc", 1, 3, false)]
    private List<GameObject> _finishTextList = null;
    [UIList("Text_wdc", 1, 3, false)]
    private List<GameObject> _unFinishTextList = null;
    private CommonActivityFinishModel _model = null;
    [UIChild("Text_finish_continue")]
    private GameObject _continueObj = null;
    [UIList("Image_line_adopt", 1, 3, false)]
    private List<GameObject> _completeGo = null;
    [UIList("Image_line_not through", 1, 3, false)]
    private List<GameObject> _noCompleteGo = null;

    /// <summary>
    /// Attached to the panel's root object, so any click on the panel counts as the continue tap.
    /// </summary>
    UIEventListener _listener = null;

    public UIAcitvityGradeView()
    {

    }

    private void Awake()
    {
        this.InitAllChildren();
        _listener = UIEventListener.Get(this.gameObject);
        _listener.onClick = OnCloseClick;
    }

    public override void Open(PanelModelBase model)
    {
        _model = model as CommonActivityFinishModel;
        for (int i = 0; i < _contentRootList.Count; i++)
        {
            _contentRootList[i].SetActive(false);
        }
        _continueObj.SetActive(false);
        // Clicks stay off until ShowStar finishes, so the panel cannot be dismissed while the
        // coroutine is still changing its children.
        _listener.enabled = false;
        InitView();
        base.Open(model);
    }

    private void InitView()
    {
        DailyLevelListObj obj = StaticData.GetData<DailyLevelListObj>((int)DailyActivityManager.Instance.CurDailyActivityType + 1);
        _conditionTextList[0].text = TextCsv.Load(obj.star_condition[0]);
        _conditionTextList[1].text = TextCsv.Load(obj.star_condition[1]);
        _conditionTextList[2].text = TextCsv.Load(obj.star_condition[2]);
        for (int i = 0; i < 3; i++)
        {
            // Conditions are treated as ranked, so a star count of 2 marks the first two as done
            // and the third as not done.
            if (i < _model.starNum)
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
    /// Timing: 0.5 seconds before the first star, then 0.3 seconds after each one, so with three
    /// stars the continue hint and clicks appear after 1.4 seconds. Earned stars play sound 56,
    /// lose their gray look and show the passed line; the rest stay gray with the not-passed line.
    /// Each row's content root is shown only after its pause.
    /// </summary>
    private IEnumerator ShowStar()
    {
        yield return Yielders.WaitForSeconds(0.5f);
        for (int i = 0; i < _starList.Count; i++)
        {
            if (i < _model.starNum)
            {
                SoundPlay.Instance.PlayEffectByID(56);
                _starList[i].GrayMe(false);
                _completeGo[i].SetActive(true);
                _noCompleteGo[i].SetActive(false);
            }
            else
            {
                _starList[i].GrayMe(true);
                _completeGo[i].SetActive(false);
                _noCompleteGo[i].SetActive(true);
            }
            yield return Yielders.WaitForSeconds(0.3f);
            _contentRootList[i].SetActive(true);
        }
        _continueObj.SetActive(true);
        _listener.enabled = true;
    }

    private void HideLastHitRole()
    {
        if (BattleManager.Instance.battleProcessController != null)
        {
            // The process controller is used as the PVE one to fetch the role that landed the last
            // hit.
            BattleRole role = (BattleManager.Instance.battleProcessController as BattlePveProcessController).GetLastAttackBattleRole();
            if (role != null)
            {
                // Moving the role to a far position hides it without disabling or destroying it.
                role.transform.localPosition = new UnityEngine.Vector3(10000, 10000, 0);
            }
        }
    }

    private void OnCloseClick(GameObject go)
    {
        HideLastHitRole();
        // Activity types not listed here open no follow-up panel, but this panel still closes. The
        // same finish model is passed on unchanged.
        switch (DailyActivityManager.Instance.CurDailyActivityType)
        {
            case DailyActivityType.DailyGold:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyActivityGoldFinish, _model);
                break;
            case DailyActivityType.DailyExp:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyExpFinishView, _model);
                break;
            case DailyActivityType.DailyGodnessFight:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyGodnessResultView, _model);
                break;
            case DailyActivityType.VirtualBattle:
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.dailyVirtualResultView, _model);
                break;
        }
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.activityGrade);
    }
}
