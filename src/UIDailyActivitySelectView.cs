/*
 * Lets the player pick a difficulty for the current daily activity type. Open stores the model,
 * and InitView loads the difficulty rows and activity info from DailyActivityManager, refreshes
 * the remaining-attempts text and fills the list. A click on a row checks the unlock rule and the
 * player level, stores the chosen difficulty in the manager and then runs the model's ClickAction.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using jalvonia.game.common.manager;
using game.modules;
using game.common.ui.events;
////////////////////////////////////////////////////////////////
/// <summary>
/// 每日副本难度选择UI界面
/// </summary>
public class UIDailyActivitySelectView : ViewBase
{

    private SuperList _superList;
    private List<DiffSelectItemData> _selectItemDataList;
    private GameObject _closeBtn;
    private Text _numText;
    private DailySelectModel _model;
    /// <summary>
    /// Server info for the current type: its join_times feeds the attempts text, and its
    /// max_pass_id feeds the unlock check.
    /// </summary>
    private MsgPb.ActivityInfoItem _infoItem;




    void Awake()
    {
        _superList = PublicTools.FindChild(this.gameObject, "Imagel_daily_select").GetComponent<SuperList>();
        _numText = PublicTools.FindChild(this.gameObject, "Text_cishu").GetComponent<Text>();
        _closeBtn = PublicTools.FindChild(this.gameObject, "Btn_close");


        UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
        _superList.CellClickIndexHandle = CellClickIndexHandle;


        // Added in Awake and removed in OnDestroy, so the handler lives as long as the view
        // object.
        EventBus.Instance.Add("UpdateDiffSelectNumText",UpdateNumText);
        
    }

    void OnDestroy()
    {
        EventBus.Instance.Remove("UpdateDiffSelectNumText", UpdateNumText);
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public override void Open(jalvonia.game.common.ui.model.PanelModelBase model)
    {
        _model = model as DailySelectModel;
        // The view is filled before base.Open runs.
        InitView();
        base.Open(model);
    }

    public override void Close()
    {
        base.Close();
    }

    private void InitView()
    {
        DailyActivityType dailyType = DailyActivityManager.Instance.CurDailyActivityType;

        _selectItemDataList = DailyActivityManager.Instance.GetSelectDataByTypeId(dailyType);
        _infoItem = DailyActivityManager.Instance.GetActivityInfoByType((int)dailyType);
        UpdateNumText();
        // Init with the cell type runs before SetData so the rows are built as
        // UIDailySelectItemCell.
        _superList.Init<UIDailySelectItemCell>();

        _superList.SetData(_selectItemDataList);


    }


    private void UpdateNumText(SimpleEvent se = null)
    {
        // Shows the remaining and maximum attempts: with a maximum of 3 and join_times of 1, the
        // text gets 2 and 3. It also runs on the UpdateDiffSelectNumText event, using whatever
        // _infoItem the last InitView stored.
        var actMaxTimes = DailyActivityManager.Instance.GetActivityLevelTime();
        _numText.text = TextCsv.Load("UI_daily_gold_challage", actMaxTimes - _infoItem.join_times, actMaxTimes);
    }

    private void CellClickIndexHandle(int i)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // A difficulty is playable up to one past the highest cleared id. With max_pass_id 2,
        // diffId 3 opens and diffId 4 shows the lock tip.
        if (_infoItem.max_pass_id + 1 < _selectItemDataList[i].diffId)
        {
            AlertPup.Instance().AlertOfTextID("Tips_daily_level_lock");
            return;
        }
        if (UserManager.Instance.UserInfo.level < _selectItemDataList[i].limitLevel)
        {
            AlertPup.Instance().AlertOfTextID("Tips_shop_openlevel", _selectItemDataList[i].limitLevel);
            return;
        }

        // CurDiffcultId is set before ClickAction so that the action can read the chosen
        // difficulty.
        DailyActivityManager.Instance.CurDiffcultId = _selectItemDataList[i].diffId;
        if (_model.ClickAction != null)
        {
            _model.ClickAction();
        }
    }

    private void OnCloseBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        // Closing goes through the panel manager with the select view's module id, not through
        // Close directly.
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.dailyActivitySelect);
    }

}
////////////////////////////////////////////////////////////////
