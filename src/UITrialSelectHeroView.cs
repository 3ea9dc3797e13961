/*
 * Popup that lists trial heroes, either to place one in an embattle slot or to give one a bought
 * buff. Open casts the model to OpenSelectModel. InitData fetches the matching hero list from
 * TrialManager and stamps each entry with the select type and the slot or buff type, then InitView
 * hands the list to the SuperList. When a cell dispatches SelectOneBuffAndBuy, the model's
 * buyAction runs with a callback that copies the hero's new anger and hp into its entry. The
 * callback then redraws, blocks input for half a second and closes the popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.ui.model;
using game.common;

using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using utils;

/// <summary>
/// 1,没有槽位的英雄
/// </summary>
public class UITrialSelectHeroView : ViewBase
{
    [UIChildAttribute("ScrollView")]
    private SuperList _superList;
    [UIChildAttribute("Image_arrow_left")]
    private GameObject _leftBtn;
    [UIChildAttribute("Image_arrow_right")]
    private GameObject _rightBtn;
    [UIChildAttribute("Btn_close")]
    private GameObject _closeBtn;
    //上阵条件提示
    [UIChildAttribute("Text_tips")]
    private Text _tipText;

    //没有可选英雄
    [UIChildAttribute("Text_nobody")]
    private Text _nobodyText;

    /// <summary>
    /// Set in Open; InitData, the buy handler and Close all read it, so Open must run first.
    /// </summary>
    private OpenSelectModel _model;

    /// <summary>
    /// Hero ID from the last SelectOneBuffAndBuy event, kept for the buy callback.
    /// </summary>
    private int _curHeroId;

    //1,所有没槽位英雄
    //2,所有没有满血的英雄
    //3,所有没有满怒气的英雄
    private List<TrialSelectHeroData> _noSlotHeroDataList = new List<TrialSelectHeroData>();
    void Awake()
    {
        this.InitAllChildren();
        UIEventListener.Get(_closeBtn).onClick = OnCloseBtnClick;
        UIEventListener.Get(_leftBtn).onClick = OnLeftBtnClick;
        UIEventListener.Get(_rightBtn).onClick = OnRightBtnClick;
        // This listener is added here and removed again in OnDestroy.
        EventBus.Instance.Add("SelectOneBuffAndBuy", SelectOneBuffAndBuy);
        // The condition tip is filled once, with TrialManager's MinLevel.
        _tipText.text = TextCsv.Load("UI_tower_select_condition", TrialManager.Instance.MinLevel);
    }
    void OnDestroy()
    {
        EventBus.Instance.Remove("SelectOneBuffAndBuy", SelectOneBuffAndBuy);
    }
    void Start()
    {

    }
    void Update()
    {

    }
    public override void Open(PanelModelBase model)
    {
        _model = model as OpenSelectModel;
        // Data is built before the view, and both before base.Open.
        InitData();
        InitView();
        base.Open(model);
    }
    void InitData()
    {
        // Each matching branch replaces the list with the one from the manager. When no branch
        // matches, such as an unhandled buff type, the list stays empty and InitView shows the
        // no-hero text.
        _noSlotHeroDataList.Clear();
        //带阵列表中选择英雄
        if (_model.selectHeroType == SelectHeroType.Embattle)
        {
            _noSlotHeroDataList = TrialManager.Instance.GetEmbattleNoSoltHeroDataList();
            for (int i = 0; i < _noSlotHeroDataList.Count; i++)
            {
                _noSlotHeroDataList[i].selectType = _model.selectHeroType;
                // Every entry gets the slot the popup was opened for, which the cell's into-battle
                // handler writes to.
                _noSlotHeroDataList[i].slot = _model.slot;
            }
        }
        //对带阵列表英雄添加buff
        else if (_model.selectHeroType == SelectHeroType.addBuff)
        {
            if (_model.addBuffType == AttributeType.hp)
            {
                // hp lists heroes without full hp, angry_value heroes without full anger, and
                // revive heroes with no hp; in each case every entry records the buff type.
                _noSlotHeroDataList = TrialManager.Instance.GetNoFullHpHeroDataList();

                for (int i = 0; i < _noSlotHeroDataList.Count; i++)
                {
                    _noSlotHeroDataList[i].selectType = _model.selectHeroType;
                    _noSlotHeroDataList[i].buffType = _model.addBuffType;
                }
            }
            else if (_model.addBuffType == AttributeType.angry_value)
            {
                _noSlotHeroDataList = TrialManager.Instance.GetNoFullAngerHeroDataList();
                for (int i = 0; i < _noSlotHeroDataList.Count; i++)
                {
                    _noSlotHeroDataList[i].selectType = _model.selectHeroType;
                    _noSlotHeroDataList[i].buffType = _model.addBuffType;
                }
            }
            else if (_model.addBuffType == AttributeType.revive)
            {
                _noSlotHeroDataList = TrialManager.Instance.GetNoHpHeroDataList();
                for (int i = 0; i < _noSlotHeroDataList.Count; i++)
                {
                    _noSlotHeroDataList[i].selectType = _model.selectHeroType;
                    _noSlotHeroDataList[i].buffType = _model.addBuffType;
                }
            }
        }
    }
    void InitView()
    {
        
        if (_noSlotHeroDataList.Count == 0)
        {
            _nobodyText.gameObject.SetActive(true);
        }
        else
        {
            _nobodyText.gameObject.SetActive(false);
        }
        // Runs again after a purchase, so the SuperList redraws with the refreshed values.
        _superList.SetData<TrialSelectHeroData>(_noSlotHeroDataList);

    }
    void SelectOneBuffAndBuy(SimpleEvent se)
    {
        // The first data element is the hero ID sent by UITrialSelectHeroItemCell; when the model
        // has no buyAction, the click does nothing.
        _curHeroId = (int)se.data[0];
        if (_model.buyAction != null)
        {
            _model.buyAction(_curHeroId,UpdateSuperListHeroDate);
        }
    }
    void UpdateSuperListHeroDate()
    {
        // Copies anger and hp_p from the hero's entry in TrialManager.CliMainData into the listed
        // entry, so the cells show the values after the buff.
        TrialSelectHeroData td = _noSlotHeroDataList.Find(x => x.herodata.ID == _curHeroId);
        MsgPb.CliHero cliHero = TrialManager.Instance.CliMainData.heros.Find(x => x.heroid == _curHeroId);
        td.cliHero.anger = cliHero.anger;
        td.cliHero.hp_p = cliHero.hp_p;
        InitView();
        StartCoroutineManager.Start(waitTime());
    }
    IEnumerator waitTime()
    {
        // Both raycast systems stay off for 0.5 seconds so no further clicks land while the result
        // shows. They are switched back on before the popup closes, so input does not stay
        // blocked.
        SuperRaycast.SetIsOpen(false, "UITrialSelectHeroView->waitTime");
        SuperGraphicRaycast.SetIsOpen(false, "UITrialSelectHeroView->waitTime");
        yield return Yielders.WaitForSeconds(0.5f);
        SuperRaycast.SetIsOpen(true, "UITrialSelectHeroView->waitTime");
        SuperGraphicRaycast.SetIsOpen(true, "UITrialSelectHeroView->waitTime");
        OnCloseBtnClick(gameObject);
    }
    public override void Close()
    {
        // The model's optional CloseAction runs before the base close.
        if (_model.CloseAction != null)
        {
            _model.CloseAction();
        }
        base.Close();
    }
    void OnCloseBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.TrialSelectHero);
    }
    void OnLeftBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        // Pages four cells back; the right arrow pages four cells forward.
        _superList.DisplayIndex(_superList.showIndex - 4);
    }
    void OnRightBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(5);
        _superList.DisplayIndex(_superList.showIndex + 4);
    }
}
