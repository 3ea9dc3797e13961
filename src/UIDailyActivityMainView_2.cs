/*
 * Lists the daily activities of one main type in a scroll list and shows the banner, name and
 * description of the selected one. Open normalises the model's type and sets the title. InitData
 * then loads the list from DailyActivityManager, and InitView picks and clamps the default
 * selection, fills the list and refreshes the down arrow and the mop-up-all button. The model's
 * defaultIndex is shared state: InitView sets it, an accepted item click updates it, and a
 * rejected click restores the selection from it. A server event keeps the double-drop badge
 * current while the view is open.
 */
using Assets.Scripts.game.modules.DailyActivity;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.manager;
using game.common.ui;
using game.common.info.data;
using game.modules.WorldBoss;
using game.modules.vip;
using game.modules;
using jalvonia.game.common.manager;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui.events;

public class UIDailyActivityMainView_2: ViewBase
{
    /// <summary>
    /// Both fields bind to the same ActivityRoot child, read once as the list and once as its
    /// scroll rect.
    /// </summary>
    [UIChild("ActivityRoot")]
    private SuperList                                  _scrollList;
    [UIChild("ActivityRoot")]
    private SuperScrollRect                            _scrollRect;

    [UIChild("Image_card")]
    private GameObject                                  _imgCard;
    [UIChild("Text_hd_name")]
    private Text                                       _txtName;
    [UIChild("Text_cpms")]
    private Text                                       _txtDescribe;
    [UIChild("Image_x2")]
    private GameObject                                 _objDoubleDrop;
    [UIChild("Button_start")]
    private GameObject                                 _btnStart;
    [UIChild("Button_yjsd")]
    private GameObject                                 _btnYiJianSaoDang;
    [UIChild("Image_down")]
    private GameObject                                 _objListDownArrow;
    [UIChild("Text_title_rchd")]
    private Text                                       _txtTitle;

    private List<MainActivityItemData>                 _dataList;
    private ActivityMainModel                          _model;
    /// <summary>
    /// Set only by an accepted list click. While it is null, the start button does nothing and the
    /// double-drop badge stays hidden.
    /// </summary>
    private MainActivityItemData                       _currentSelectItemData;

    void Awake()
    {
        this.InitAllChildren();
        UIEventListener.Get(_btnStart).onClick = OnBtnStartClicked;
        UIEventListener.Get(_btnYiJianSaoDang).onClick = OnYJSDBtnClicked;

        _scrollList.CellClickHandle = OnListItemClicked;
        _scrollRect.onValueChanged.AddListener(OnScrollRectValueChanged);

        _objDoubleDrop.SetActive(false);

        float cellSize;
        float rectTransBoundsSize;
        float gap;
        // The gap spreads four cells over the viewport height with three gaps between them, and
        // never goes below zero. Example: a viewport of 500 and a cell of 110 give (500 − 440) / 3
        // = 20, while a viewport of 400 gives a negative value that is clamped to 0.
        cellSize = _scrollList.go.GetComponent<RectTransform>().rect.height;
        rectTransBoundsSize = ((RectTransform)_scrollRect.transform).rect.height;
        gap = Mathf.Max((rectTransBoundsSize - cellSize * 4) / 3, 0.0f);
        _scrollList.SetHorizontalAndVerticalGap(0, gap);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
        _model = model as ActivityMainModel;
        // None and RelaxFb are both shown as ActivityFB. The model is changed in place, so later
        // reads of _model.type see ActivityFB.
        if (_model.type == DailyMainType.None || _model.type == DailyMainType.RelaxFb)
        {
            _model.type = DailyMainType.ActivityFB;
        }
        if (_model.type == DailyMainType.ActivityFB)
        {
            _txtTitle.text = TextCsv.Load("Auto_UIEveryDayPrefab_new_1");
        }
        else
        {
            _txtTitle.text = TextCsv.Load("Auto_UIEveryDayPrefab_new_3");
        }

        InitData();
        InitView();
        // The listener is added on every Open and removed in Close, so the two calls must stay
        // paired.
        EventBus.Instance.Add("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", UpdateDoubleDropTag);
    }

    public override void Close()
    {
        EventBus.Instance.Remove("C_SZ_SERVER_NTF_OA_OPEN_STATE_CHANGE", UpdateDoubleDropTag);
        WBEntranceEffectPool.Dispose();

        // Clearing the selection makes the next Open start with no row selected.
        _scrollList.SetSelectedIndex(-1);

        base.Close();
    }

    private void InitData()
    {
        _dataList = DailyActivityManager.Instance.GetActivityDataListByMainType(_model.type);
    }

    private void InitView()
    {
        //默认选中项初始化
        if (_model.type == DailyMainType.TrialFB)
        {
            if (_model.defaultIndex == ActivityMainModel.ActivityShowIndex.None)
            {
                if (WorldBossManager.Instance.State == WorldBossState.FightingNormal
                     || WorldBossManager.Instance.State == WorldBossState.FightingRage)
                {
                    for (int i = 0; i < _dataList.Count; i++)
                    {
                        if (_dataList[i].dailyId - 1 == 503 && _dataList[i].isOpen)
                        {
                            _model.defaultIndex = (ActivityMainModel.ActivityShowIndex)i;
                            break;
                        }
                    }
                }
            }
        }

        // An index outside the current list, including one left over from a longer list, falls
        // back to Lab.
        if (_model.defaultIndex < 0 || _model.defaultIndex >= (ActivityMainModel.ActivityShowIndex)_dataList.Count)
        {
            _model.defaultIndex = ActivityMainModel.ActivityShowIndex.Lab;
        }

        _scrollList.SetData(_dataList);
        _scrollList.SetSelectedIndex((int)_model.defaultIndex);
        // Called once directly so the down arrow matches the new content before any scroll
        // happens; the position argument is not read.
        OnScrollRectValueChanged(Vector2.up);

        UpdateYJSD();
    }

    private void UpdateYJSD()
    {
        // Only the ActivityFB type can show mop-up-all. Even then, the player must meet either the
        // level in daily_activity_mopup[0] or the VIP level in daily_activity_mopup[1]. For
        // example, thresholds of 30 and 4 let a level 12, VIP 5 player see it.
        if (_model.type == DailyMainType.ActivityFB)
        {
            CommonObj common = StaticData.GetData<CommonObj>(1);
            int openLevel = common.daily_activity_mopup[0];
            int openVipLv = common.daily_activity_mopup[1];
            if (UserManager.Instance.UserInfo.level >= openLevel || VipDataManager.Instance.VipLevel >= openVipLv)
            {
                _btnYiJianSaoDang.SetActive(true);
            }
            else
            {
                _btnYiJianSaoDang.SetActive(false);
            }
        }
        else
        {
            _btnYiJianSaoDang.SetActive(false);
        }
    }

    private void OnListItemClicked(object data)
    {
        MainActivityItemData itemData = data as MainActivityItemData;
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // dailyId − 1 is used as the DailyActivityType, the same offset the start button uses. An
        // item can be selected only if it is open and the player has reached that type's open
        // level.
        if (itemData.isOpen && UserManager.Instance.UserInfo.level >= DailyActivityManager.Instance.GetDailyOpenLevel((DailyActivityType)(itemData.dailyId - 1)))
        {
            _model.defaultIndex = (ActivityMainModel.ActivityShowIndex)_scrollList.GetSelectedIndex();

            _currentSelectItemData = itemData;
            TextureUtil.SetImageWithPng(_imgCard, _currentSelectItemData.bannerName, GameUIPath.LoadBg);
            _txtDescribe.text = TextCsv.Load(_currentSelectItemData.infoText);
            _txtName.text = TextCsv.Load(_currentSelectItemData.activityName);

            UpdateDoubleDropTag();
        }
        else
        {
            if(!itemData.isOpen)
            {
                AlertPup.Instance().AlertOfTextID("locked_info");
            }else
            {
                AlertPup.Instance().AlertOfTextID("level_banner_unlock_tips");
            }

            // A rejected click puts the highlight back on the last accepted index. The false
            // argument is passed here but not in InitView.
            _scrollList.SetSelectedIndex((int)_model.defaultIndex, false);
        }
    }

    
    private void OnBtnStartClicked(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        
            if (_currentSelectItemData != null)
                DailyActivityManager.Instance.OnDailyItemClick((DailyActivityType)(_currentSelectItemData.dailyId - 1));
    }

    private void OnYJSDBtnClicked(GameObject go)
    {
        // Once mop-up-all reports success, the list is rebuilt. The this != null check uses
        // Unity's destroyed-object comparison, so a view destroyed in the meantime is not touched.
        DailyActivityManager.Instance.DailyActivityMopUpAll(()=>
            {
                //一键通关成功onShow重新刷新界面
                if(this != null)
                {
                    InitData();
                    InitView();
                }
            });
    }

    //更新双倍掉落提示
    private void UpdateDoubleDropTag(SimpleEvent e = null)
    {
        bool isOpen = false;
        if(_currentSelectItemData != null)
        {
            // The double-drop lookup uses dailyId itself as the DailyLevelListObj key, not dailyId
            // − 1. The badge shows only if the activity named by that row's dynamic_double_id is
            // open.
            Dictionary<int, DailyLevelListObj> allObjs = StaticData.GetDic<DailyLevelListObj>();
            if(allObjs != null && allObjs.ContainsKey(_currentSelectItemData.dailyId))
            {
                DailyLevelListObj obj = allObjs[_currentSelectItemData.dailyId];
                isOpen = OperateActivityManager.Instance.InquireOAIsOpen((MsgPb.DynamicActivityId)obj.dynamic_double_id);
            }
        }
        _objDoubleDrop.SetActive(isOpen);
    }
	
    //更新向下图标（列表是否滚动到底部）
    private void OnScrollRectValueChanged(Vector2 pos)
    {
        bool showDownImg = false;
        // verticalNormalizedPosition runs from 1 at the top to 0 at the bottom, so a value above
        // 0.05 means the list is not yet near the bottom. The arrow also needs content taller than
        // the viewport.
        if (_scrollRect.verticalNormalizedPosition > 0.05f)
        {
            Rect rectTransBounds = _scrollRect.content.rect;
            showDownImg = rectTransBounds.height > ((RectTransform)_scrollRect.transform).rect.height;
        }
        _objListDownArrow.SetActive(showDownImg);
    }
}
