/*
 * Plays back the rewards of a sweep. Open passes the panel model's retMissAward to InitData and
 * InitView, which start a coroutine that adds one MopUpItemCell per completed run, then the
 * success effect and the extra-reward card on a final pass. While the cards animate, raycasts are
 * disabled and the buttons hidden; Update turns the first mouse press into a skip flag, after
 * which the coroutine reveals the remaining cards at once and tweens the scroll to the bottom.
 * Cells come from a pool that Dispose refills, so a repeat sweep started from OnAgainSdBtnClick
 * reuses them through MopUpSuccess. When the panel was opened from a resource jump, the amount of
 * that item gained is totalled and sent on the event bus.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.superTween;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules;
using game.modules.upgrade;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.ui;
using utils;
using game.CsvObj;
using game.common.ui;

/// <summary>
/// 横版-扫荡UI
/// </summary>
public class UIMopUpView : ViewBase
{
    /// <summary>
    /// 关闭按钮
    /// </summary> 
    GameObject _closeBtn;
    /// <summary>
    /// 再次扫荡按钮
    /// </summary> 
    GameObject _againSdBtn;
    /// <summary>
    /// 确定按钮
    /// </summary> 
    GameObject _confirmBtn;
    /// <summary>
    /// 获得的Item的Content
    /// </summary>
    GameObject _content;
    /// <summary>
    /// Divisor that sets the skip-scroll tween length; InitData resets it for each sweep.
    /// </summary>
    float _speed = 7;
    /// <summary>
    /// 底板
    /// </summary>
    GameObject _bg;
    /// <summary>
    /// 滚动条
    /// </summary>
    ScrollRect _scrollRect;
    /// <summary>
    /// 是否点击跳过
    /// </summary>
    bool _isTouch;
    /// <summary>
    /// 返回的扫荡数据
    /// </summary>
    retMissAward _award;

    /// <summary>
    /// Panel model from Open; it holds the award, level id, sweep type and callbacks, and
    /// UpdateResourceInfo changes its ResourceItemData.
    /// </summary>
    MopUpPanelModel _data;

    GameObject _successEffect;

    MopUpItemCell _extraAward;

    /// <summary>
    /// Newest card added. Update and the skip path set its alpha to 1, and AddItem awaits its
    /// animation.
    /// </summary>
    MopUpItemCell _curShowItem;

    CommonObj _commonObj;

    /// <summary>
    /// Hidden cells waiting for reuse; AddItem takes from the front and Dispose puts every used
    /// cell back.
    /// </summary>
    List<MopUpItemCell> _itemObjPoolList = new List<MopUpItemCell>();
    /// <summary>
    /// Cells currently shown for the present sweep.
    /// </summary>
    List<MopUpItemCell> _useItemList = new List<MopUpItemCell>();
    [UIChild("ResourceJumpTips")]
    private GameObject m_ResourceNeedObj;
    [UIChild("Image_head_resource")]
    private GameObject m_ResourceIconPos;
    [UIChild("Text_name_resource")]
    private Text m_ResourceNameText;
    [UIChild("Text_num_resource_1")]
    private Text m_NeedResourceNumText;
    [UIChild("Text_num_yzg_resource")]
    private Text m_ResourceFullText;
    [UIChild("Text_num_resource_2")]
    private Text m_GetResourceNameNumText;


    /// <summary>
    /// Icon for the resource-jump item, created on first use and destroyed when a later sweep is
    /// not a resource jump.
    /// </summary>
    GameObject m_ResourceItemObj;
    public bool IsTouch
    {
        get
        {
            return this._isTouch;
        }
    }

    void Awake()
    {
        this.InitAllChildren();
        _closeBtn = PublicTools.FindChild(gameObject, "btn_mopup_close");
        UIEventListener.Get(_closeBtn).onClick = OnCloseClick;
        _bg = PublicTools.FindChild(gameObject, "allClose");
        UIEventListener.Get(_bg).onClick = OnCloseClick;
        _againSdBtn = PublicTools.FindChild(gameObject, "btn_sd2");
        UIEventListener.Get(_againSdBtn).onClick = OnAgainSdBtnClick;
        _confirmBtn = PublicTools.FindChild(gameObject, "btn_qd");
        UIEventListener.Get(_confirmBtn).onClick = OnCloseClick;
        _content = PublicTools.FindChild(gameObject, "Content");
        _scrollRect = PublicTools.FindChild(gameObject, "ScrollView").GetComponent<ScrollRect>();
        this.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        m_ResourceNeedObj.SetActive(false);
        // The success effect and the extra-reward card are created once and parented under
        // Content; AddItem moves them to the end with SetAsLastSibling so they follow the run
        // cards.
        _successEffect = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIMopUpSuccess.prefab");
        _successEffect.transform.SetParent(_content.transform, false);
        _successEffect.SetActive(false);
        GameObject extraAwardObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UILevelPTMopEndPrefabNew.prefab");
        extraAwardObj.transform.SetParent(_content.transform, false);
        _extraAward = extraAwardObj.GetComponent<MopUpItemCell>();
        _extraAward.gameObject.SetActive(false);
        // Common settings row 1, which supplies pve_buy_challenge for the repeat-sweep limit.
        _commonObj = StaticData.GetData<CommonObj>(1);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        _data = model as MopUpPanelModel;
        // The flag stops a second Open with the same model from replaying the sweep; it is set
        // only after the playback has started.
        if (!_data.curAwardIsShow)
        {
            InitData();
            InitView();
            InitResourceTipsView();
            _data.curAwardIsShow = true;
        }
    }

    void InitData()
    {
        _isTouch = false;
        _award = _data.Award;
        // Long sweeps scroll faster when skipped. For example, with 12 runs the speed is 20, so 12
        // remaining cards scroll in 0.6 s; with 5 runs it is 8.
        _speed = _award.complete_num > 10 ? 20 : 8;
    }

    void InitView()
    {
        SoundPlay.Instance.PlayEffectByID(71);
        (_content.transform as RectTransform).anchoredPosition = new Vector2(0, 235);
        // Buttons stay hidden until AddItem finishes or the skip tween completes.
        BtnAction(false);
        // A daily-activity model carries several awards, which AddItemAll plays one after another.
        if (_data is DailyActivityMopUpPanelModel)
        {
            StartCoroutineManager.Start(AddItemAll());
        }
        else
        {
            StartCoroutineManager.Start(AddItem(_award));
        }
        // Both raycasters are turned back on under the same key at the end of AddItem. Update
        // reads Input directly, so tapping to skip still works while they are off.
        SuperRaycast.SetIsOpen(false, "UIMopUpView->AddItem");
        SuperGraphicRaycast.SetIsOpen(false, "UIMopUpView->AddItem");
    }

    void InitResourceTipsView()
    {
        if (_data.IsFromResourceJump)
        {
            m_ResourceNeedObj.SetActive(true);
            StartCoroutineManager.Start(InitResourceInfo());
            // This runs even while the icon coroutine is still waiting.
            UpdateResourceInfo();
        }
        else
        {
            // When the sweep is not a resource jump, the icon left by an earlier one is removed.
            if (m_ResourceItemObj != null)
            {
                Destroy(m_ResourceItemObj);
                m_ResourceItemObj = null;
            }
            m_ResourceNeedObj.SetActive(false);
        }
    }

    IEnumerator InitResourceInfo()
    {
        UIItemHead itemObj;
        if (m_ResourceItemObj == null)
        {
            m_ResourceItemObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab");
            itemObj = m_ResourceItemObj.AddComponent<UIItemHead>();
            m_ResourceItemObj.transform.SetParent(m_ResourceIconPos.transform, false);
            // A newly created icon is filled only after the end of the frame it was created in; a
            // reused icon is filled at once.
            yield return Yielders.EndOfFrame;
        }
        else
        {
            itemObj = m_ResourceItemObj.GetComponent<UIItemHead>();
        }
        ItemData itemDataTmp = new ItemData(_data.ResourceItemData.itemid);
        // Count and requirement are zeroed so the icon shows only the item; the totals are shown
        // in the texts below.
        itemDataTmp.num = 0;
        itemDataTmp.needNum = 0;
        itemObj.SetItemInfo(itemDataTmp, true, true);
        m_ResourceNameText.text = UICommonString.GetTextWithQualityColor((ItemQualityType)itemDataTmp.Frame,TextCsv.Load(itemDataTmp.itemObj.item_name));
        yield return null;
    }

    void UpdateResourceInfo()
    {
        int num = 0;
        // The loop runs complete_num + 1 times: the first complete_num passes read each run's
        // awards, and the last pass reads extra_award. For example, 3 runs of 5 items plus 2 extra
        // give num 17.
        for (int i = 0; i < _award.complete_num + 1; i++)
        {
            if (i < _award.complete_num)
            {
                for (int j = 0; j < _award.award[i].award.Count; j++)
                {
                    if (_award.award[i].award[j].itemid == _data.ResourceItemData.itemid)
                    {
                        num += _award.award[i].award[j].itemnum;
                    }
                }
            }
            else
            {
                for (int j = 0; j < _award.extra_award.Count; j++)
                {
                    if (_award.extra_award[j].itemid == _data.ResourceItemData.itemid)
                    {
                        num += _award.extra_award[j].itemnum;
                    }
                }
            }
        }
        m_GetResourceNameNumText.text = TextCsv.Load("UI_Resources_Currency_7",num);
        // This adds to the model's owned count, so each repeat sweep increases it further. For
        // example, need 50 and owned 20 plus 17 gained leaves 13 missing.
        _data.ResourceItemData.num += num;
        if (_data.ResourceItemData.needNum > _data.ResourceItemData.num)
        {
            m_NeedResourceNumText.gameObject.SetActive(true);
            m_NeedResourceNumText.text = TextCsv.Load("UI_Resources_Currency_5",_data.ResourceItemData.needNum - _data.ResourceItemData.num);
            m_ResourceFullText.gameObject.SetActive(false);
        }
        else
        {
            m_NeedResourceNumText.gameObject.SetActive(false);
            m_ResourceFullText.gameObject.SetActive(true);
        }
		// Sends only this sweep's gain, not the new owned total.
		SimpleEvent resEvent = new SimpleEvent(UIResourceJumpManager.EventResourceSaoDangResult);
		resEvent.data = new object[] { num };
		EventBus.Instance.Dispatch(resEvent);
    }

    void OnCloseClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        if (_data.CloseAction != null)
        {
            // The model's callback runs before the panel closes and the cells are pooled.
            _data.CloseAction();
        }
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.MopUp);
        Dispose();
    }

    void Update()
    {
        // The first press after a card exists switches to skip mode; _isTouch stays set until the
        // next InitData.
        if (Input.GetMouseButtonDown(0))
        {
            if (!_isTouch)
            {
                if (_curShowItem != null)
                {
                    _curShowItem.SetAlpha(1);
                    _isTouch = true;
                }
            }
        }
    }

    IEnumerator AddItemAll()
    {
        DailyActivityMopUpPanelModel _allData = _data as DailyActivityMopUpPanelModel;
        // LevelType is read by the same index as AllAwards, so the two lists must be the same
        // length.
        for (int i = 0; i < _allData.AllAwards.Count; i++)
        {
            retMissAward _award = _allData.AllAwards[i];
            DailyActivityType activityType = _allData.LevelType[i];
            // Only the final award passes last=true, so the success effect, buttons, raycasters
            // and upgrade check are handled once, after every award.
            if (i == _allData.AllAwards.Count - 1)
            {
                yield return AddItem(_award, 1, activityType, true);
            }
            else
            {
                yield return AddItem(_award, 1, activityType);
            }
        }
    }

    IEnumerator AddItem(retMissAward _award_, int type = 0, DailyActivityType activityType = DailyActivityType.Null, bool last = false)
    {
        int index = 0;
        // There is one pass per run plus a final pass for the extra rewards. Because runs are only
        // handled while i < complete_num, the divisions below always have complete_num ≥ 1.
        for (int i = 0; i < _award_.complete_num + 1; i++)
        {
            List<ItemData> _itemList = new List<ItemData>();
            if (i < _award_.complete_num)
            {
                for (int j = 0; j < _award_.award[i].award.Count; j++)
                {
                    ItemData data = new ItemData(_award_.award[i].award[j].itemid, _award_.award[i].award[j].itemnum);
                    _itemList.Add(data);
                }
                MopUpData _mopUpdata = null;
                if (type == 0)
                {
                    // Exp and gold are split evenly across runs. For example, exp 300 over 3 runs
                    // shows 100 per card.
                    _mopUpdata = new MopUpData(i + 1, (int)(_award_.exp / _award_.complete_num), (int)(_award_.gold / _award_.complete_num), _itemList, false);
                }
                else if (type == 1)
                {
                    _mopUpdata = new DailyActivityAllMopUpData(activityType, i + 1, (int)(_award_.exp / _award_.complete_num), (int)(_award_.gold / _award_.complete_num), _itemList, false);
                }
                _mopUpdata.LevelMopUpType = _data.LevelMopUpType;

                // A new prefab is created only when the pool is empty; otherwise the first pooled
                // cell is reused.
                if (_itemObjPoolList.Count <= 0)
                {
                    GameObject go = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UILevelPTMopUpGoodsPrefabNew.prefab");
                    go.transform.SetParent(_content.transform, false);
                    go.SetActive(true);
                    MopUpItemCell itemCell = go.GetComponent<MopUpItemCell>();
                    itemCell.SetItemData(_mopUpdata, this);
                    _useItemList.Add(itemCell);
                    _curShowItem = itemCell;
                }
                else
                {
                    MopUpItemCell itemCell = _itemObjPoolList[0];
                    itemCell.gameObject.SetActive(true);
                    _itemObjPoolList.RemoveAt(0);
                    itemCell.SetItemData(_mopUpdata, this);
                    _useItemList.Add(itemCell);
                    _curShowItem = itemCell;
                }
                // Keeps the new card at the end of Content, after the effect and extra card moved
                // there earlier.
                _curShowItem.transform.SetAsLastSibling();
            }
            else if (type == 0 || ((type == 1) && (last == true)))
            {
                _successEffect.SetActive(true);
                _successEffect.transform.SetAsLastSibling();
                // Without a skip, the view scrolls to the bottom and pauses 0.5 s before the extra
                // card appears.
                if (!_isTouch)
                {
                    yield return Yielders.EndOfFrame;
                    ResetScrollRect(0, 0.3f);
                    yield return Yielders.WaitForSeconds(0.5f);
                }
                // _itemList is rebuilt on every pass, so on this pass it holds only the extra
                // rewards.
                for (int j = 0; j < _award_.extra_award.Count; j++)
                {
                    ItemData data = new ItemData(_award_.extra_award[j].itemid, _award_.extra_award[j].itemnum);
                    _itemList.Add(data);
                }
                // DailyActivity and SwimmingParty sweeps get no extra-reward card, so _curShowItem
                // stays on the last run card.
                if(_data.LevelMopUpType != LevelMopUpType.DailyActivity && _data.LevelMopUpType != LevelMopUpType.SwimmingParty)
                {
                    MopUpData _mopUpdata = new MopUpData(i + 1, 0, 0, _itemList, true, _award_.complete_num, _data.Flag);
                    _mopUpdata.LevelMopUpType = _data.LevelMopUpType;
                    _mopUpdata.HardLevelFightNum = _data.HardLevelFightNum;
                    _extraAward.gameObject.SetActive(true);
                    _extraAward.SetItemData(_mopUpdata, this, true);
                    _curShowItem = _extraAward;
                    _curShowItem.transform.SetAsLastSibling();
                }
            }
            if (_isTouch)
            {
                _curShowItem.SetAlpha(1);
            }
            // Without a skip, each card scrolls into view and finishes its animation before the
            // next one is added. index records how many passes have animated.
            if (!_isTouch)
            {
                yield return Yielders.EndOfFrame;
                ResetScrollRect(0, 0.3f);
                index = i + 1;
                yield return StartCoroutineManager.Start(_curShowItem.ItemAnimation());
                // The upgrade view is checked after the final pass animates; the skip path checks
                // it in the tween callback instead.
                if (i == _award_.complete_num)
                {
                    CheckUpgrade();
                }
            }
        }
        if (!_isTouch)
        {
            if (type == 0 || ((type == 1) && (last == true)))
            {
                BtnAction(true);
                SuperRaycast.SetIsOpen(true, "UIMopUpView->AddItem");
                SuperGraphicRaycast.SetIsOpen(true, "UIMopUpView->AddItem");
            }
        }
        if (_isTouch)
        {
            if (type == 0 || ((type == 1) && (last == true)))
            {
                yield return Yielders.EndOfFrame;
                // The scroll time grows with the cards left after the skip. For example, 10 runs,
                // skipped after 4 animated, at speed 8 gives 6/8 = 0.75 s.
                SuperTween.Instance.To(_scrollRect.verticalNormalizedPosition, 0, (_award_.award.Count - index) / _speed, (value) =>
                {
                    _scrollRect.verticalNormalizedPosition = value;
                }, () =>
                {
                    SuperRaycast.SetIsOpen(true, "UIMopUpView->AddItem");
                    SuperGraphicRaycast.SetIsOpen(true, "UIMopUpView->AddItem");
                    BtnAction(true);
                    CheckUpgrade();
                });
            }
        }
    }

    /// <summary>
    /// Tweens the vertical scroll position to endValue; 0 is the bottom, where the newest cards
    /// are. The optional action runs on completion.
    /// </summary>
    void ResetScrollRect(int endValue, float time, Action action = null)
    {
        SuperTween.Instance.To(_scrollRect.verticalNormalizedPosition, endValue, time, (value) =>
        {
            _scrollRect.verticalNormalizedPosition = value;
        }, () =>
        {
            if (action != null)
            {
                action();
            }
        });
    }

    void CheckUpgrade()
    {
        UpgradeDataManager.Instance.OpenUpgradeView(null);
    }

    void BtnAction(bool value)
    {
        // DailyActivity and SwimmingParty sweeps never show the again button.
        if (_data.LevelMopUpType == LevelMopUpType.DailyActivity || _data.LevelMopUpType == LevelMopUpType.SwimmingParty)
        {
            _againSdBtn.SetActive(false);
            _confirmBtn.SetActive(value);
        }
        else
        {
            _againSdBtn.SetActive(value);
            _confirmBtn.SetActive(value);
        }
    }

    void OnAgainSdBtnClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        CustomeLevelObj _levelData = StaticData.GetData<CustomeLevelObj>(_data.LevelId);
        // Too little stamina for the level opens the stamina dialog instead of sweeping.
        if (UserManager.Instance.UserInfo.phy < _levelData.level_consume)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
        }
        else
        {
            retMiss _info = CampaignDataManager.Instance.GetLevelInfoById(_data.LevelId);
            // A level with no server record counts as 0 uses.
            int _levelNum = _info != null ? _info.use_num : 0;
            // Once uses reach the common row's pve_buy_challenge, the click buys more attempts
            // instead of sweeping.
            if (_levelNum >= _commonObj.pve_buy_challenge)
            {
                OnAddVitClick();
            }
            else
            {
                CampaignDataManager.Instance.OnMopUp(_data.LevelId, _data.Flag, MopUpSuccess);
            }
        }
    }

    void MopUpSuccess(retMissAward award)
    {
        // Code 0 pools the old cards and replays with the new award; code 1 opens the stamina
        // dialog, code 3 buys attempts, and any other code does nothing.
        if (award.retcode == 0)
        {
            // Dispose must run before the new award is read, so the old cells return to the pool
            // for AddItem to reuse.
            Dispose();
            _data.Award = award;
            InitData();
            InitView();
            InitResourceTipsView();
            EventBus.Instance.Dispatch("UpdateHardLevelInfoText");
        }
        else if (award.retcode == 1)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.addPhyDialog);
        }
        else if (award.retcode == 3)
        {
            OnAddVitClick();
        }
    }

    void OnAddVitClick()
    {
        retMiss retMiss = CampaignDataManager.Instance.GetLevelInfoById(_data.LevelId);
        CampaignDataManager.Instance.OnAddHardLevelNum(retMiss, AddNumSuccess);
    }

    void AddNumSuccess()
    {
        SuperDebug.Log("成功!");
        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.hardLevelBuyNum);
        AlertPup.Instance().AlertOfTextID("Tips_jingying_challenge");
    }

    void Dispose()
    {
        // Every used cell is moved into the pool, then each pooled cell, including ones pooled
        // earlier, is disposed and hidden.
        for (int i = 0; i < _useItemList.Count; i++)
        {
            _itemObjPoolList.Add(_useItemList[i]);
        }
        _useItemList.Clear();
        for (int i = 0; i < _itemObjPoolList.Count; i++)
        {
            _itemObjPoolList[i].Dispose();
            _itemObjPoolList[i].gameObject.SetActive(false);
        }
        _extraAward.Dispose();
        _extraAward.gameObject.SetActive(false);
        _successEffect.SetActive(false);
    }
}
