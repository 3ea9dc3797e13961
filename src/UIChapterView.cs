/*
 * Shows the campaign chapter screen. A list of chapters sits on the left. For the selected chapter
 * the screen shows either a horizontally scrolling level map (normal and hard difficulty) or a
 * short row of nightmare level cards, plus a star progress bar with reward chests and a
 * challenge-letter button. Open stores the ChapterInfoModel and calls InitData, which binds
 * CampaignDataManager.ChapterList to the SuperList and selects a row; the list's cell handler
 * OnChapterBtnClick then runs SetChapterSData and either InitView or InitEmView. The difficulty
 * buttons set chapterModel.ChapterDiff and rerun InitData. The per-chapter state (_chapterId,
 * _chapterStaticData, _sChapterSData, baoxiangStatus, _levelContent) must be filled by
 * SetChapterSData before the view builders and SetBoxNum read it, and chapter-close, upgrade and
 * challenge-letter popups are chained through panel close callbacks.
 */
using DG.Tweening;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.localData;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.utils;
using game.common;
using game.common.info.data;
using game.common.ui.events;
using game.modules;
using game.modules.campaign.challengeletter;
using game.modules.campaign.normalchapter;
using game.modules.operateactivity.oadoubledrop;
using game.modules.upgrade;
using MsgPb;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using utils;
using game.CsvObj;

public class UIChapterView : ViewBase
{
    /// <summary>
    /// Awake calls InitAllChildren before anything else, so every field carrying a UIChild
    /// attribute is set up before Awake reads it.
    /// </summary>
    [UIChildAttribute("Text_level_name")]
    private Text _levelNameText;

    /// <summary>
    /// Star progress bar; InitView and InitEmView set its value to starNum divided by the last
    /// entry of chapter_star_level, e.g. 18 stars of 30 gives 0.6.
    /// </summary>
    [UIChildAttribute("Panel_chests")]
    private Slider _levelStarStatusSlider;

    /// <summary>
    /// SetBoxNum reads this root's width to spread the chests along the progress bar.
    /// </summary>
    [UIChildAttribute("Panel_chests_Root")]
    private GameObject _levelStarBoxRoot;

    [UIChildAttribute("Text_star_num")]
    private Text _levelStarStatusText;

    /// <summary>
    /// The pt, jy and em buttons are wired in Awake to OnNormlBtnClick, OnHardbtnClick and
    /// OnNightMareBtnClick.
    /// </summary>
    [UIChildAttribute("btn_pt")]
    private GameObject _ptLevelBtn;

    [UIChildAttribute("btn_jy")]
    private GameObject _jyLevelBtn;

    [UIChildAttribute("btn_em")]
    private GameObject _emLevelBtn;

    /// <summary>
    /// These three panels are the anchors UpdateChapterBtnRedDot attaches each difficulty's red dot
    /// to.
    /// </summary>
    [UIChildAttribute("btn_pt_Panel")]
    private GameObject _ptLevelBtnPanel;

    [UIChildAttribute("btn_jy_Panel")]
    private GameObject _jyLevelBtnPanel;

    [UIChildAttribute("btn_em_Panel")]
    private GameObject _emLevelBtnPanel;

    [UIChildAttribute("Image_pt_normal")]
    private GameObject _ptNormal;
    [UIChildAttribute("Image_jy_normal")]
    private GameObject _jyNormal;
    [UIChildAttribute("Image_em_normal")]
    private GameObject _emNormal;

    [UIChildAttribute("Image_pt_select")]
    private GameObject _ptselect;
    [UIChildAttribute("Image_jy_select")]
    private GameObject _jyselect;
    [UIChildAttribute("Image_em_select")]
    private GameObject _emselect;

    /// <summary>
    /// Chapter list; InitData binds CampaignDataManager.ChapterList to it, and its cell click
    /// handler OnChapterBtnClick receives a zero-based row index.
    /// </summary>
    [UIChild("ChapterBtnRoot")]
    private SuperList _superList;

    /// <summary>
    /// Parent of the ring effect InitData places over a chapter button.
    /// </summary>
    [UIChildAttribute("Panel_level_Root")]
    private RectTransform _panel_level;

    /// <summary>
    /// InitView parents the current level map under this object.
    /// </summary>
    [UIChildAttribute("Content")]
    private GameObject _content;

    /// <summary>
    /// Chapter background; Awake gives it a CanvasGroup at alpha 0, and it turns visible only when
    /// a JPG load callback sets alpha to 1.
    /// </summary>
    [UIChildAttribute("Image_bg")]
    private GameObject _chapterBlurBg;


    /// <summary>
    /// The left and right arrow roots are toggled from the scroll position by OnScroll,
    /// SetScrollView and SetEmScrollView, and hidden for single-screen chapters.
    /// </summary>
    [UIChildAttribute("Image_right_Root")]
    private GameObject _rightBtn;

    [UIChildAttribute("Image_left_Root")]
    private GameObject _leftBtn;

    /// <summary>
    /// InitView sets the height of both shades to 1044.
    /// </summary>
    [UIChildAttribute("side_shade_up")]
    private RectTransform _upShade;
    [UIChildAttribute("side_shade_down")]
    private RectTransform _downShade;
    [UIChildAttribute("panel_shade2")]
    private GameObject _panel_shade2;


    /// <summary>
    /// Scroll view for the normal and hard level map; Awake hooks OnScroll to its value changes.
    /// </summary>
    [UIChild("ScrollView")]
    private SuperScrollRect _scrollView;

    [UIChild("Image_4")]
    private GameObject _maskRight;

    [UIChild("eff_mask_zhezha_right_500")]
    private GameObject _effectMaskRight;

    /// <summary>
    /// Normal/select panel pairs for the three difficulty buttons, switched by SelectDifficultBtn.
    /// </summary>
    [UIChild("Panel_pt_normal")]
    private GameObject _normalBtnNormal;

    [UIChild("Panel_pt_select")]
    private GameObject _normalBtnSelect;

    [UIChild("Panel_jy_normal")]
    private GameObject _hardBtnNormal;

    [UIChild("Panel_jy_select")]
    private GameObject _hardBtnSelect;
    [UIChild("Panel_em_normal")]
    private GameObject _emBtnNormal;

    [UIChild("Panel_em_select")]
    private GameObject _emBtnSelect;

    [UIChildAttribute("Image_title_bg")]
    private GameObject _titleIamge;

    /// <summary>
    /// Frame at the top of the map; in normal difficulty OnScroll slides it with the scroll
    /// position.
    /// </summary>
    [UIChild("Image_level_frame_1")]
    private RectTransform _topSlider1;

    /// <summary>
    /// Resting local position of _topSlider1, captured in Awake so InitView can put the frame back
    /// when a normal chapter is shown.
    /// </summary>
    private Vector3 _topSliderPos;

    /// <summary>
    /// Parents of the two fire effects InitView creates for hard difficulty; the one under
    /// FireUpRoot is mirrored vertically.
    /// </summary>
    [UIChild("FireDownRoot")]
    private GameObject _downRoot;
    [UIChild("FireUpRoot")]
    private GameObject _upRoot;
    [UIChild("side_shade_right")]
    private GameObject _rightSide;

    /// <summary>
    /// Section background images of the current map, refilled by LoadChapterSubBg and cleared by
    /// Dispose.
    /// </summary>
    private List<GameObject> _chapterSubBg = new List<GameObject>();

    /// <summary>
    /// Map object currently shown; it comes from CampaignDataManager.LevelContentDic, or is created
    /// and stored there by InitView, and Dispose hides it and sets this to null.
    /// </summary>
    private GameObject _levelContent;
    [UIChild("Pane_gk_pt")]
    private GameObject _panel_gk_pt;
    [UIChild("Pane_gk_jy")]
    private GameObject _panel_gk_jy;
    [UIChild("Panel_shade")]
    private GameObject _panel_shade;

    /// <summary>
    /// Hard-difficulty fire effects; InitView creates them only while this list is empty, and
    /// DisposeEffectFire destroys and clears them.
    /// </summary>
    private List<GameObject> _fireEffectList = new List<GameObject>();

    /// <summary>
    /// Reward chests; OnChestClick takes a chest's index from the last character of its object
    /// name, so that character must be a digit equal to its position in this list.
    /// </summary>
    [UIList("UIChapterBox_", 0, 2, false)]
    private List<ChapterBoxItem> _chapterBoxList = new List<ChapterBoxItem>();

    [UIChildAttribute("eff_UIChapterViewNew_em")]
    private GameObject _eff_UIChapterViewNew_em;
    /// <summary>
    /// Scroll view for the nightmare cards; Awake finds its Content child as _emContent, the parent
    /// of the cards.
    /// </summary>
    [UIChild("ChapterScrollView")]
    private ChapterScrollView _emScrollView;
    private Transform _emContent;
    /// <summary>
    /// Four nightmare cards created in Awake; InitEmView fills them in order, so a nightmare
    /// chapter may list at most four levels.
    /// </summary>
    private List<UILevelEMInfoItem> _emInfoItems = new List<UILevelEMInfoItem>();
    /// <summary>
    /// Scroll position at the start of a drag, used by the nightmare EndDragAction to choose which
    /// end to snap to.
    /// </summary>
    private float emScrollNormalPos;

    /// <summary>
    /// Set by InitData just before it selects a row; the next OnChapterBtnClick clears it instead
    /// of playing the click sound.
    /// </summary>
    private bool autoSelect;
    private CustomeChapterObj _chapterStaticData;
    private int starNum;
    /// <summary>
    /// Per-chest claim flags decoded from award_flag in SetChapterSData, with index 0 taken from
    /// the lowest bit.
    /// </summary>
    private int[] baoxiangStatus;
    private retChapter _sChapterSData;
    private int _chapterId;
    private ChapterInfoModel chapterModel;
    /// <summary>
    /// Set on the challenge-letter completion path; InitData clears it and shows the ring effect
    /// when it finds it set.
    /// </summary>
    private bool _needShowRingEff;
    private GameObject _ringEffObj;
    [UIChild("Panel_level_name")]
    private Animator _chpaterNameAnim;

    private int _disposeNum = 10;
    /// <summary>
    /// Chapter effect objects keyed by effect name, kept across chapter switches; Dispose only
    /// deactivates them.
    /// </summary>
    private Dictionary<string, GameObject> _chpaterEffectDic = new Dictionary<string, GameObject>();
    private GameObject _chapterEffectObj;

    [UIChild("Text_title")]
    private Text m_CLTitle;

    [UIChild("Imgae_texture")]
    private GameObject m_CLBtnImg;

    [UIChild("Panel_CL_btn")]
    private GameObject m_CLBtn;
    /// <summary>
    /// Image_bg child of the challenge-letter button, used as the anchor for its red dot.
    /// </summary>
    private GameObject m_ChellengeLetterRedDotPos;

    /// <summary>
    /// Lerp factor per second for ScrollSmooth.
    /// </summary>
    private float smoothSpeed = 8;
    private void Awake()
    {
        // Must run first: every following line reads fields bound by this call.
        this.InitAllChildren();
        _emContent = PublicTools.FindChild(_emScrollView.gameObject, "Content").transform;
        _titleIamge.SetActive(false);
        UIEventListener.Get(_ptLevelBtn).onClick = this.OnNormlBtnClick;
        _ptLevelBtn.gameObject.AddComponent<OADoubleDropTag>();
        UIEventListener.Get(_jyLevelBtn).onClick = this.OnHardbtnClick;
        UIEventListener.Get(_emLevelBtn).onClick = this.OnNightMareBtnClick;
        // OnChestClick's GetAction dispatches this event once a chest is claimed.
        EventBus.Instance.Add("updateChapterBoxData", UpdateChapterBoxData);
        _superList.CellClickIndexHandle = OnChapterBtnClick;
        _chapterBlurBg.AddComponent<CanvasGroup>().alpha = 0;

        _scrollView.onValueChanged.AddListener(OnScroll);
        EventBus.Instance.Add("REFESHREDPOINT", UpdateSuperListDot);
        EventBus.Instance.Add("SetScrollValue", SetScrollView);
        for (int i = 0; i < _chapterBoxList.Count; i++)
        {
            UIEventListener.Get(_chapterBoxList[i].gameObject).onClick = OnChestClick;

        }
        // Empties the manager's map cache, so InitView creates map prefabs anew instead of reusing
        // entries stored before this Awake.
        CampaignDataManager.Instance.LevelContentDic.Clear();
        //获取挑战书的动画状态
        EventBus.Instance.Add("CHALLENGELETTERSTARTANIMEND", OnChallengeLetterStartAnimEnd);
        EventBus.Instance.Add("CHALLENGELETTERENDANIMEND", OnChallengeLetterEndAnimEnd);
        EventBus.Instance.Add("CHALLENGELETTERGETAWARD", OnChallengeLetterGetAward);
        UIEventListener.Get(m_CLBtn).onClick = OnShowChallengeLetterInfoView;
        m_ChellengeLetterRedDotPos = PublicTools.FindChild(m_CLBtn, "Image_bg");
        // The red dot starts on; UpdateChallengeLetterInfoBtnState later sets it from the
        // chapter's state.
        RedDotCreater.Instance.SetRedDotState(true, m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
        _topSliderPos = _topSlider1.localPosition;

        // Creates the four nightmare cards up front; the load callback hides each card and parents
        // it under _emContent.
        for (int i = 0; i < 4; i++)
        {
            GameObject item = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UILevelEmPrefab2New.prefab", (GameObject obj) =>
            {
                obj.SetActive(false);
                obj.transform.SetParent(_emContent, false);
            });
            UILevelEMInfoItem emInfoItem = item.GetComponent<UILevelEMInfoItem>();
            // Adds the card component when the prefab does not already carry one.
            if (emInfoItem == null)
            {
                emInfoItem = item.AddComponent<UILevelEMInfoItem>();
            }
            _emInfoItems.Add(emInfoItem);
        }
    }

    public override void ReTop()
    {
        base.ReTop();
    }

    /// <summary>
    /// Keeps the arrows and the top frame in step with the map scroll. The position is cut to two
    /// decimals, e.g. 0.996 becomes 0.99 and counts as the right end, while 0.004 becomes 0 and
    /// counts as the left end.
    /// </summary>
    void OnScroll(Vector2 v)
    {
        if (!_chapterStaticData.is_one)
        {
            float pos = (int)(_scrollView.horizontalNormalizedPosition * 100) / 100F;

            if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff)
            {
                // Frame x is (pos - 0.5) * 717.6 + 10: pos 0 gives -348.8, pos 0.5 gives 10, pos 1
                // gives 368.8; y stays at 283.5.
                _topSlider1.localPosition = new Vector2(((pos - 0.5f) * 717.6f + 10f), 283.5f);
            }
            // At the left end only _leftBtn shows, at the right end only _rightBtn, and anywhere
            // between both show.
            if (pos <= 0f)
            {

                _leftBtn.SetActive(true);
                _rightBtn.SetActive(false);
            }
            else if (pos >= 0.99f)
            {
                _leftBtn.SetActive(false);
                _rightBtn.SetActive(true);
            }
            else
            {
                _rightBtn.SetActive(true);
                _leftBtn.SetActive(true);
            }
        }
        else
        {
            // A chapter marked is_one fits on one screen, so both arrows stay hidden.
            _rightBtn.SetActive(false);
            _leftBtn.SetActive(false);
        }
    }

    /// <summary>
    /// The model must be a ChapterInfoModel; InitData reads chapterModel straight away.
    /// </summary>
    public override void Open(PanelModelBase model)
    {
        base.Open(model);
        chapterModel = model as ChapterInfoModel;
        InitData();
    
    }

    public override void Close()
    {
        // Clears the list selection, hides the map and chapter effects, and destroys the fire
        // effects before the base close.
        _superList.SetSelectedIndex(-1);
        Dispose();
        DisposeChapter();
        DisposeEffectFire();
        base.Close();
    }

    #region 界面初始化

    /// <summary>
    /// Picks the chapter to show and selects it in the list. A ChapterId of 0 means the screen was
    /// opened directly, so the newest enterable chapter is used. Any other id comes from the caller
    /// and first runs the chapter-over chain: the close panel, then the upgrade view, then guide,
    /// challenge-letter or first-pay handling in its callback.
    /// </summary>
    private void InitData()
    {
        //如果是直接打开章节界面 则显示最大章节的界面 并刷新左侧章节按钮的显示
        if (chapterModel.ChapterId == 0)
        {
            _chapterId = CampaignDataManager.Instance.GetCurCanEnterChapterId();

            // A stored challenge-letter flag of 1 shows the button at once.
            if (LocalAccountServerData.HasKey(CampaignDataManager.LocalChallengeLetterData) && LocalAccountServerData.GetInt(CampaignDataManager.LocalChallengeLetterData) == 1)
            {
                m_CLBtn.SetActive(true);

            }
        }
        else
        {
            _chapterId = chapterModel.ChapterId;


            PlayChapterOverEffect(_chapterId, () =>
            {
                UpgradeDataManager.Instance.OpenUpgradeView(() =>
                {
                    if (Guide.isStart)
                    {
                        // At these guide steps the guide is restarted after the upgrade view
                        // closes.
                        if (Guide.Instance.nowIndex == 10304 || Guide.Instance.nowIndex == 10106)
                        {
                            SuperEvent serverEvent = new SuperEvent("RestartGuide");
                            SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, serverEvent);
                        }
                    }
                    EventBus.Instance.Dispatch("FightPowerChange");
                    if (Guide.GetGuideCurGuide())
                    {
                        // For this chapter, a challenge-mail end-state request is sent before the
                        // screen returns to the main panel.
                        if (_chapterId == 2110002)
                        {
                            reqChallengeMailEndPlayState data = new reqChallengeMailEndPlayState();
                            data.chpid = _chapterId;
                            DOAService.Instance.CallRemote(Command.REQ_CHALLENGE_MAIL_END_PLAY_STATE, data, Command.RET_CHALLENGE_MAIL_PLAY_STATE, ResponseAnimState);
                        }

                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
                    }
                    else
                    {
                        if (Guide.isStart)
                        {
                            if (Guide.Instance.nowIndex == 10006 || Guide.Instance.nowIndex == 10811)
                            {
                                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
                                SuperEvent serverEvent = new SuperEvent("RestartGuide");
                                SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, serverEvent);
                                // Returning here skips the challenge-letter and first-pay steps
                                // while the guide is restarted.
                                return;
                            }
                        }

                        // Priority order: the challenge-letter start animation, else the
                        // completion animation, else the first-pay offer.
                        if (CampaignDataManager.Instance.IsNeedDisplayCLStartAnim(_chapterId))
                        {
                            StartCoroutineManager.Start(ShowChallengeLetterStartAnim());
                        }
                        else if (CampaignDataManager.Instance.IsNeedDisplayCLCompleteAnim(_chapterId))
                        {
                            // InitData reads this flag near its end, so it takes effect there only
                            // if this callback has already run by then; otherwise it waits for a
                            // later InitData.
                            _needShowRingEff = true;
                            StartCoroutineManager.Start(ShowChallengeLetterCompleteAnim());
                        }
                        else
                        {
                            OpenFirstPayView();
                        }
                    }
                });

            });


        }

        //SuperScrollList 绑定数据
        List<retChapter> tList = CampaignDataManager.Instance.ChapterList;

        _superList.SetData(tList);

        // chapter_index counts from 1 and list rows from 0, so chapter_index 3 selects row 2.
        CustomeChapterObj chapter = StaticData.GetData<CustomeChapterObj>(_chapterId);
        int index = chapter.chapter_index;

        autoSelect = true;
        // Clearing to -1 and resetting first makes the following SetSelectedIndex a change even
        // when that row was already selected.
        _superList.SetSelectedIndex(-1);
        //非常重要代码 如果连续点击 2个章节 会造成选中状态
        _superList.ResetSelectIndex();
        _superList.SetSelectedIndex(index - 1);
        // Scrolls the list so the selected row is visible.
        _superList.DisplayIndex(index - 1);

        // Places the ring effect over the selected chapter's button. The loop finds the chapter's
        // position i in ChapterList, and the cell whose index equals i + 1 is the matching button;
        // if the chapter is not in the list, i stays -1 and the target is 0.
        if (_needShowRingEff)
        {
            _needShowRingEff = false;
            if (_ringEffObj == null)
            {
                // The ring object is created once and reused on later calls.
                _ringEffObj = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_ring.prefab", (GameObject obj) =>
                {
                });
            }
            int effShowIndex = -1;
            for (int i = 0; i < CampaignDataManager.Instance.ChapterList.Count; i++)
            {
                if (_chapterId != CampaignDataManager.Instance.ChapterList[i].chapterid)
                {
                    continue;
                }
                effShowIndex = i;
                break;
            }

            UIChapterBtnCell[] chapterBtns = _superList.GetComponentsInChildren<UIChapterBtnCell>();
            for (int i = 0; i < chapterBtns.Length; i++)
            {
                if (effShowIndex + 1 == chapterBtns[i].index)
                {
                    if (!chapterBtns[i].gameObject.activeSelf)
                    {
                        // Logs when the matching cell is inactive, but the ring is still placed.
                        SuperDebug.LogError("emmmmmm");
                    }
                    _ringEffObj.transform.SetParent(_panel_level.transform, false);
                    Transform noueTran = chapterBtns[i].transform.FindChild("noues");
                    // Converts the noues child's position into the list's local space and uses it
                    // as the ring's local position under _panel_level.
                    Vector3 posInPanelLevel = noueTran.TransformPoint(_superList.transform.localPosition);
                    _ringEffObj.transform.localPosition = _superList.transform.InverseTransformPoint(posInPanelLevel);

                    _ringEffObj.SetActive(true);
                    break;
                }
            }
        }
    }


    /// <summary>
    /// Opens the first-recharge panel when the offer flag is still set, the user has no payments or
    /// has not claimed the first-charge award, and the feature is unlocked. Clearing the flag stops
    /// the panel from opening again.
    /// </summary>
    private void OpenFirstPayView()
    {
        if (CampaignDataManager.Instance.canShowFisrtPayAd)
        {
            if (UserManager.Instance.UserInfo.paytimes.Count <= 0 || !UserManager.Instance.UserInfo.first_charge_award_state)
            {
                if (UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFirstCharge))
                {
                    CampaignDataManager.Instance.canShowFisrtPayAd = false;
                    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.firstRecharge);
                }
            }
        }
    }

    /// <summary>
    /// At the listed guide steps, returns to the main panel and restarts the guide.
    /// </summary>
    private void GuideFunc()
    {
        if (Guide.isStart)
        {
            if (Guide.Instance.nowIndex == 10006 || Guide.Instance.nowIndex == 10304 || Guide.Instance.nowIndex == 10811)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
                SuperEvent serverEvent = new SuperEvent("RestartGuide");
                SuperFunction.Instance.DispatchEvent(Guide.Instance.gameObject, serverEvent);

            }
        }
    }

    /// <summary>
    /// Handles a chapter row selection: hides the ring, maps the zero-based row to a chapter id for
    /// the current difficulty, releases the old map and rebuilds the view. Selections made by
    /// InitData skip the click sound through autoSelect.
    /// </summary>
    private void OnChapterBtnClick(int index)
    {
        if (_ringEffObj != null && _ringEffObj.activeInHierarchy)
        {
            _ringEffObj.SetActive(false);
        }
        if (autoSelect)
        {
            autoSelect = false;
        }
        else
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        int chapterId = GetChapterStaticData(index + 1);
        CustomeChapterObj custChapterInfo = StaticData.GetData<CustomeChapterObj>(chapterId);
        // A chapter with is_chapter_main equal to 2 plays the name animator's outbound trigger;
        // any other value plays inbound.
        if (custChapterInfo.is_chapter_main == 2)
        {
            _chpaterNameAnim.SetTrigger("outbound");
        }
        else
        {
            _chpaterNameAnim.SetTrigger("inbound");
        }

        // If the new chapter's map is already cached, that object is passed to Dispose so it is
        // not hidden; otherwise dontDelObj stays null and the current map is hidden.
        GameObject dontDelObj = null;
        string dontDelName = custChapterInfo.level_prefab;
        if (CampaignDataManager.Instance.LevelContentDic.TryGetValue(dontDelName, out dontDelObj))
        {

        }
        Dispose(dontDelObj);
        DisposeBagImageByIndex();
        // _chapterId must be updated before SetChapterSData, which reads it.
        _chapterId = chapterId;
        SetChapterSData();

        // Nightmare chapters use the card view; the others build the map and position its scroll
        // in a coroutine.
        if (custChapterInfo.chapter_type != (int)ChapterDiffType.NightMareDiff)
        {
            InitView();
            StartCoroutineManager.Start(SetScrollView(custChapterInfo.chapter_type));
        }
        else
        {
            InitEmView();
        }

        // Broadcasts the selected chapter id to other listeners.
        EventBus.Instance.Dispatch(new SimpleEvent("ChapterTypeConst SelectCapter") { data = new object[] { _chapterId } });
    }

    /// <summary>
    /// 点击章节左侧按钮以后获取章节的静态标识
    /// </summary>
    private int GetChapterStaticData(int index)
    {
        // Finds the static chapter row with this one-based index for the current difficulty. A row
        // must exist, since .ID is read straight from Find's result.
        int chapterId = StaticData.GetList<CustomeChapterObj>().Find(x => x.chapter_index == index
        && x.chapter_type == (int)CampaignDataManager.Instance.CurChapterDiffType).ID;
        return chapterId;
    }

    private void SetChapterSData()
    {
        // Loads the server record and the static row for _chapterId and writes the id back into
        // the model, so a later InitData reopens the same chapter.
        _sChapterSData = CampaignDataManager.Instance.GetChapterInfoById(_chapterId);

        _chapterStaticData = StaticData.GetData<CustomeChapterObj>(_chapterId);
        chapterModel.ChapterId = _chapterId;
        // Writes award_flag in binary, at least three digits: 5 gives "101" and 2 gives "010". The
        // loop stores digit i at position length - 1 - i, so for 6 ("110") the flags become {0, 1,
        // 1}, lowest bit first.
        string boxNumber = Convert.ToString(_sChapterSData.award_flag, 2).PadLeft(3, '0');//改变成3位数显示不足补0
        char[] boxChar = boxNumber.ToCharArray();
        baoxiangStatus = new int[boxChar.Length];
        for (int i = 0; i < boxChar.Length; i++)
        {
            baoxiangStatus[boxChar.Length - i - 1] = int.Parse(boxChar[i].ToString());
        }

        // 请求后台数据,上来就拿去这两个东西以后要获取数据这边自己过滤 不再重现请求
        CampaignDataManager.Instance.GetChapterAwardData(_chapterId);

        CampaignDataManager.Instance.GetLevelAwardData(_chapterId);
    }
    #region 噩梦难度界面
    /// <summary>
    /// Builds the nightmare view: hides the map, shade and top frame, shows the card scroll from
    /// its left end, fills one card per level, and sets the star bar, chests, red dots and
    /// challenge-letter button.
    /// </summary>
    private void InitEmView()
    {
        _panel_gk_pt.SetActive(false);
        _panel_gk_jy.SetActive(false);
        _topSlider1.gameObject.SetActive(false);
        _panel_shade.SetActive(false);
        _panel_shade2.SetActive(false);
        _scrollView.gameObject.SetActive(false);

        _emScrollView.gameObject.SetActive(true);
        _rightBtn.SetActive(false);
        _leftBtn.SetActive(false);
        _eff_UIChapterViewNew_em.SetActive(true);
        _emScrollView.horizontalNormalizedPosition = 0;

        SelectDifficultBtn();

        // Nightmare chapters use one fixed background picture.
        TextureUtil.SetImageWithJpg(_chapterBlurBg, "picture_em", GameUIPath.ChapterMap, () =>
        {
            _chapterBlurBg.GetComponent<CanvasGroup>().alpha = 1f;
        });
        List<ChapterEMData> emdatas = new List<ChapterEMData>(_chapterStaticData.chapter_levels.Length);
        for (int i = 0; i < _chapterStaticData.chapter_levels.Length; i++)
        {
            CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(_chapterStaticData.chapter_levels[i]);
            retMiss data = CampaignDataManager.Instance.GetLevelInfoById(levelObj.ID, ChapterDiffType.Null);
            emdatas.Add(new ChapterEMData(levelObj, data));
        }
        // All four cards are hidden first, then the first N are shown and filled, so cards left
        // over from a longer chapter do not stay visible.
        for (int i = 0; i < _emInfoItems.Count; i++)
        {
            _emInfoItems[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < emdatas.Count; i++)
        {
            _emInfoItems[i].gameObject.SetActive(true);
            _emInfoItems[i].SetData(emdatas[i]);
        }

        // With two or fewer cards the content is centred on a 0.5 pivot at x 0; with more, its
        // pivot sits at the left edge and it starts at x -512 (-8 * 64).
        if (emdatas.Count <= 2)
        {
            _emContent.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            _emContent.localPosition = new Vector2(0, -8.58f);
            _emContent.GetComponent<RectTransform>().pivot = Vector2.one * 0.5f;
        }
        else
        {
            _emContent.GetComponent<ContentSizeFitter>().horizontalFit = ContentSizeFitter.FitMode.PreferredSize;
            _emContent.localPosition = new Vector2(-8 * 64, -8.58f);
            _emContent.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
        }

        // Only a full row of four cards snaps after a drag. A drag that starts in the left half
        // snaps right once released past 0.3, and one that starts in the right half snaps left
        // once released below 0.7. For example, a drag starting at 0 and released at 0.35 goes to
        // 1, and one starting at 1 and released at 0.65 goes to 0.
        if (emdatas.Count == 4)
        {
            SetEmScrollView();
            _emScrollView.BeginDragAction = () =>
            {
                emScrollNormalPos = _emScrollView.horizontalNormalizedPosition;
            };
            _emScrollView.EndDragAction = () =>
             {
                 // Raycasts stay off during the snap; ScrollSmooth turns them back on when it
                 // finishes.
                 SuperGraphicRaycast.SetIsOpen(false, "UIChapterScrollSmooth");
                 if (emScrollNormalPos < 0.5f)
                 {
                     if (_emScrollView.horizontalNormalizedPosition < 0.3f)
                     {
                         StartCoroutineManager.Start(ScrollSmooth(0));

                     }
                     else
                     {
                         StartCoroutineManager.Start(ScrollSmooth(1));
                     }
                 }
                 else
                 {
                     if (_emScrollView.horizontalNormalizedPosition > 0.7f)
                     {
                         StartCoroutineManager.Start(ScrollSmooth(1));
                     }
                     else
                     {
                         StartCoroutineManager.Start(ScrollSmooth(0));
                     }
                 }
             };
        }
        else
        {
            // With fewer cards there is no snapping after a drag.
            _emScrollView.EndDragAction = null;
        }

        // SetChapterEffect may open the chapter-open or chapter-close panel for this chapter.
        LoadChpaterEffect();
        SetChapterEffect(_chapterId);
        // The last star threshold is the chapter's maximum; with thresholds {10, 20, 30} and 18
        // stars the text reads 18/30 and the slider 0.6. The division is in float because maxStar
        // is a float.
        float maxStar = _chapterStaticData.chapter_star_level[_chapterStaticData.chapter_star_level.Length - 1];
        starNum = _sChapterSData.star_num;
        _levelStarStatusText.text = string.Format(starNum + "/" + maxStar);
        _levelStarStatusSlider.value = starNum / maxStar;
        _levelNameText.text = TextCsv.Load(_chapterStaticData.chapter_name);
        SetBoxNum();

        UpdateChapterBtnRedDot();

        //挑战书
        UpdateChallengeLetterInfoBtnState();

        SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
    }
    /// <summary>
    /// Each frame moves the nightmare scroll deltaTime * smoothSpeed of the remaining distance
    /// toward endPos, e.g. about 0.133 at 60 fps. Within 0.01 of the target it snaps exactly,
    /// refreshes the arrows and reopens raycasts.
    /// </summary>
    IEnumerator ScrollSmooth(float endPos)
    {
        while (Mathf.Abs(_emScrollView.horizontalNormalizedPosition - endPos) > 0.01f)
        {
            _emScrollView.horizontalNormalizedPosition = Mathf.Lerp(_emScrollView.horizontalNormalizedPosition, endPos, Time.deltaTime * smoothSpeed);
            yield return null;
        }
        _emScrollView.horizontalNormalizedPosition = endPos;
        SetEmScrollView();
        SuperGraphicRaycast.SetIsOpen(true, "UIChapterScrollSmooth");
    }

    private void SetEmScrollView()
    {
        // Nightmare arrows: below 0.1 only _leftBtn shows, above 0.9 only _rightBtn, otherwise
        // both.
        if (_emScrollView.horizontalNormalizedPosition < 0.1f)
        {
            _rightBtn.SetActive(false);
            _leftBtn.SetActive(true);
        }
        else if (_emScrollView.horizontalNormalizedPosition > 0.9f)
        {
            _rightBtn.SetActive(true);
            _leftBtn.SetActive(false);
        }
        else
        {
            _rightBtn.SetActive(true);
            _leftBtn.SetActive(true);
        }
    }
    #endregion
    /// <summary>
    /// 初始化挂件界面 页面加载的缩小到内部逻辑和点击章节加载缩小到内部逻辑
    /// </summary>
    private void InitView()
    {
        // Builds the normal or hard map view: shows the scroll view, loads the background and the
        // map prefab, fills each level slot, and sets the stars, chests, difficulty-specific
        // panels, red dots and challenge-letter button.
        _emScrollView.gameObject.SetActive(false);
        _eff_UIChapterViewNew_em.SetActive(false);
        _panel_shade.SetActive(true);
        _panel_shade2.SetActive(true);
        _scrollView.gameObject.SetActive(true);
        SelectDifficultBtn();//字面意思选中按钮的状态


        //背景图读取
        TextureUtil.SetImageWithJpg(_chapterBlurBg, _chapterStaticData.chapter_picture, GameUIPath.ChapterMap, () =>
        {
            _chapterBlurBg.GetComponent<CanvasGroup>().alpha = 1f;
        });

        //读取地图
        string levelResourceStr = _chapterStaticData.level_prefab;
        // Maps are cached by level_prefab name in the manager, so switching back to a chapter
        // reuses its map object.
        if (CampaignDataManager.Instance.LevelContentDic.ContainsKey(levelResourceStr))
        {
            _levelContent = CampaignDataManager.Instance.LevelContentDic[levelResourceStr];
        }
        else
        {
            _levelContent = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/" + levelResourceStr + ".prefab");
            CampaignDataManager.Instance.LevelContentDic.Add(levelResourceStr, _levelContent);
        }
        // The cached object may have been hidden by Dispose, so it is activated and reparented
        // each time.
        _levelContent.SetActive(true);
        _levelContent.transform.SetParent(_content.transform, false);

        //各小关数据加载
        for (int i = 0; i < _chapterStaticData.chapter_levels.Length; i++)
        {
            CustomeLevelObj levelObj = StaticData.GetData<CustomeLevelObj>(_chapterStaticData.chapter_levels[i]);

            retMiss data = CampaignDataManager.Instance.GetLevelInfoById(levelObj.ID, ChapterDiffType.Null);
            GameObject levelItemObj = PublicTools.FindChild(_levelContent, "Panel_level_" + (i + 1));
            UILevelInfoItem tLevelItem = levelItemObj.GetComponent<UILevelInfoItem>();
            if (tLevelItem == null)
            {
                tLevelItem = levelItemObj.AddComponent<UILevelInfoItem>();
            }
            tLevelItem.SetLevelData(levelObj, data);
        }
        Action endAction = () =>
        {
            SuperDebug.Log("全部加载完了");
        };
        // The end action only logs; the fade-in and the chapter effects are triggered inside
        // LoadChapterSubBg.
        LoadChapterSubBg(endAction);
        SetChapterEffect(_chapterId);
        //进度信息
        float maxStar = _chapterStaticData.chapter_star_level[_chapterStaticData.chapter_star_level.Length - 1];
        starNum = _sChapterSData.star_num;
        _levelStarStatusText.text = string.Format(starNum + "/" + maxStar);
        _levelStarStatusSlider.value = starNum / maxStar;
        _levelNameText.text = TextCsv.Load(_chapterStaticData.chapter_name);

        //不同难度显示
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff)
        {
            _panel_gk_pt.SetActive(true);
            _panel_gk_jy.SetActive(false);
            _topSlider1.gameObject.SetActive(true);
            // Puts the frame back where Awake found it, undoing any slide from the previous
            // scroll.
            _topSlider1.localPosition = _topSliderPos;
        }
        else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff)
        {
            _panel_gk_pt.SetActive(false);
            _panel_gk_jy.SetActive(true);
            _topSlider1.gameObject.SetActive(false);
            // The fire effects are created only while the list is empty, so repeated hard chapter
            // selections keep the same pair until DisposeEffectFire.
            if (_fireEffectList.Count <= 0)
            {
                //烟雾特效
                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_fire_bg.prefab", (GameObject go) =>
                {
                    go.transform.SetParent(_downRoot.transform, false);
                    go.transform.localScale = Vector3.one;
                    _fireEffectList.Add(go);
                });

                GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/eff_fire_bg.prefab", (GameObject go) =>
                {
                    go.transform.SetParent(_upRoot.transform, false);
                    // A y scale of -1 mirrors the upper fire effect vertically.
                    go.transform.localScale = new Vector3(1, -1, 1);
                    _fireEffectList.Add(go);
                });
            }
        }

        SetBoxNum();

        // Both branches set the same 1044 height, so the result does not depend on is_one.
        if (_chapterStaticData.is_one)
        {
            _upShade.sizeDelta = new Vector2(_upShade.sizeDelta.x, 1044);
            _downShade.sizeDelta = new Vector2(_downShade.sizeDelta.x, 1044);
        }
        else
        {
            _upShade.sizeDelta = new Vector2(_upShade.sizeDelta.x, 1044);
            _downShade.sizeDelta = new Vector2(_downShade.sizeDelta.x, 1044);
        }

        UpdateChapterBtnRedDot();

        //挑战书
        UpdateChallengeLetterInfoBtnState();


        SoundPlay.Instance.PlayMusicByID(StaticConfig.GetMainSceneObj.bg_music);
    }

    /// <summary>
    /// Positions the map scroll after a frame has passed, then sets the arrows and opens any
    /// pending level. A return from a level restores its saved position once. Otherwise, in normal
    /// difficulty a newest level whose value + 1 is below 5 starts at 0 and any other at 0.96; in
    /// hard the cut is 3 and the far end is 1.
    /// </summary>
    private IEnumerator SetScrollView(int type)
    {
        yield return Yielders.EndOfFrame;
        if (_chapterStaticData.is_one)
        {
            _scrollView.horizontalNormalizedPosition = 0;
            _rightBtn.SetActive(false);
            _leftBtn.SetActive(false);
        }
        else
        {
            if (chapterModel.enterLevevlId > 0)
            {
                _scrollView.horizontalNormalizedPosition = chapterModel.contentValue;
                chapterModel.contentValue = 0;

            }
            else
            {

                if (type == (int)ChapterDiffType.NormalDiff)
                    _scrollView.horizontalNormalizedPosition = CampaignDataManager.Instance.GetNewestLevelId(_chapterId) + 1 < 5 ? 0 : 0.96f;
                if (type == (int)ChapterDiffType.HardDiff)
                    _scrollView.horizontalNormalizedPosition = CampaignDataManager.Instance.GetNewestLevelId(_chapterId) + 1 < 3 ? 0 : 1;
            }
            // Same two-decimal cut as OnScroll; 0.96 falls in the middle band, so both arrows
            // show.
            float pos = (int)(_scrollView.horizontalNormalizedPosition * 100) / 100F;

            if (pos >= 0.99f)
            {
                _leftBtn.SetActive(false);
                _rightBtn.SetActive(true);
            }
            else if (pos <= 0f)
            {
                _leftBtn.SetActive(true);
                _rightBtn.SetActive(false);
            }
            else
            {
                _rightBtn.SetActive(true);
                _leftBtn.SetActive(true);
            }

        }
        // Runs for single-screen chapters too, so a pending level opens whatever the scroll state.
        AtuoEnterLevel();
    }

    /// <summary>
    /// Hides each Image_bg(i + 1) of the map and loads its JPG. All the callbacks share one
    /// loadIndex countdown, and only the last one to finish fades every image in over 1.2 s, loads
    /// the chapter effects and calls endAction. With no subsection pictures the countdown starts at
    /// 0, no load runs, and none of these happen from here.
    /// </summary>
    private void LoadChapterSubBg(Action endAction)
    {
        List<CanvasGroup> _bgImageList = new List<CanvasGroup>();
        _chapterSubBg.Clear();
        int loadIndex = _chapterStaticData.chapter_subsection_picture.Length;
        for (int i = 0; i < _chapterStaticData.chapter_subsection_picture.Length; i++)
        {
            GameObject backgroundImageObj = PublicTools.FindChild(_levelContent, "Image_bg" + (i + 1));
            CanvasGroup cg = backgroundImageObj.GetComponent<CanvasGroup>();
            cg.alpha = 0f;
            _bgImageList.Add(cg);
            _chapterSubBg.Add(backgroundImageObj);
        }

        for (int i = 0; i < _chapterSubBg.Count; i++)
        {
            Action loadBgEndAction = () =>
            {
                loadIndex--;
                if (loadIndex == 0)
                {
                    SuperDebug.Log("_bgImageList" + _bgImageList.Count);
                    for (int s = 0; s < _bgImageList.Count; s++)
                    {
                        CanvasGroup cg = _bgImageList[s];
                        int id = SuperTween.Instance.To(0, 1, 1.2f, (v) => { cg.alpha = v; });
                        // The CHAPTERTAG tag lets Dispose stop these fades when the chapter
                        // changes.
                        SuperTween.Instance.SetTag(id, "CHAPTERTAG");
                    }
                    LoadChpaterEffect();
                    endAction();
                }
            };
            //背景图读取
            TextureUtil.SetImageWithJpg(_chapterSubBg[i], _chapterStaticData.chapter_subsection_picture[i], GameUIPath.ChapterMap, loadBgEndAction);
        }

    }

    /// <summary>
    /// 章节上飘舞的特效
    /// </summary>
    private void LoadChpaterEffect()
    {
        // Attaches the chapter's effects to the current map. A cached effect is reused; any other
        // is loaded. The captured effectChpaterId makes a load that finishes after a chapter
        // switch, or after the chapter module's state reaches 0, destroy its object. When
        // _levelContent is null the effects are kept but hidden.
        if (_chapterStaticData.chapter_effect.Length == 0)
        {
            return;
        }
        int effectChpaterId = _chapterId;
        for (int i = 0; i < _chapterStaticData.chapter_effect.Length; i++)
        {
            // Copied per iteration so each load callback stores its result under its own effect
            // name.
            int index = i;
            GameObject obj = null;
            if (_chpaterEffectDic.TryGetValue(_chapterStaticData.chapter_effect[i], out obj))
            {
                if (_levelContent == null)
                {
                    obj.SetActive(false);
                    continue;
                }
                obj.SetActive(true);
                obj.transform.SetParent(_levelContent.transform, false);
                continue;
            }
            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/Effect/ui/" + _chapterStaticData.chapter_effect[i] + ".prefab", (GameObject go) =>
            {
                if (effectChpaterId != _chapterId || ModuleVoAssemble.chapter.State == 0)
                {
                    GameObject.Destroy(go);
                    return;
                }
                _chpaterEffectDic[_chapterStaticData.chapter_effect[index]] = go;
                if (_levelContent == null)
                {
                    go.SetActive(false);
                    return;
                }
                go.transform.SetParent(_levelContent.transform, false);
            });
        }
    }

    /// <summary>
    /// Opens the info panel of a level the caller asked to enter, once: the id is cleared before
    /// the panel opens. A missing server record counts as 0 stars, and nightmare difficulty opens
    /// nothing.
    /// </summary>
    private void AtuoEnterLevel()
    {
        if (chapterModel.enterLevevlId > 0)
        {
            CustomeLevelObj lObj = StaticData.GetData<CustomeLevelObj>(chapterModel.enterLevevlId);
            retMiss miss = CampaignDataManager.Instance.GetLevelInfoById(chapterModel.enterLevevlId);
            int starNum = miss != null ? miss.star_num : 0;
            chapterModel.enterLevevlId = 0;
            LevelItemModel model = new LevelItemModel(lObj, starNum);
            if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.LevelInfo, model);
            }
            else if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff)
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.hardLevelInfo, model);
            }
        }
    }



    /// <summary>
    /// 是否显示章节开启界面
    /// </summary>
    /// <param name="chapterId"></param>
    private void SetChapterEffect(int chapterId)
    {
        // Acts on the chapter's effect state: 0 opens the chapter-open panel (the
        // normal-difficulty one closes through Back), 1 plays the chapter-close panel followed by
        // a challenge-letter animation, and any other value does nothing.
        int state = CampaignDataManager.Instance.ChapterEffectIsShow(chapterId);

        //后添加的引导逻辑，如果引导开关打开，且打的第一章节的新手引导，且引导没结束，则不弹出开章界面
        if (Guide.isStart && chapterId == 2210001)
        {
            // While the guide runs on this chapter, a missing record for this level forces state
            // 0.
            retMiss m = CampaignDataManager.Instance.GetLevelInfoById(2220101);

            if (m == null)
            {
                state = 0;
            }
        }

        if (state == 0)
        {
            if (CampaignDataManager.Instance.CurChapterDiffType != ChapterDiffType.NormalDiff)
            {
                UIChapterViewModel model = new UIChapterViewModel(chapterId);
                 DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.newChapterOpen, model);
            }
            else
            {
                UIChapterViewModel model = new UIChapterViewModel(chapterId);
                model.closeCallBack = Back;
			    DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.normalChapterOpen, model);

			}
        }
        else if (state == 1)
        {

            PlayChapterOverEffect(_chapterId, () =>
            {
                if (CampaignDataManager.Instance.IsNeedDisplayCLStartAnim(_chapterId))
                {
                    StartCoroutineManager.Start(ShowChallengeLetterStartAnim());
                }
                else if (CampaignDataManager.Instance.IsNeedDisplayCLCompleteAnim(_chapterId))
                {
                    StartCoroutineManager.Start(ShowChallengeLetterCompleteAnim());
                }
            });
            
        }
    }

	private void PlayChapterOverEffect(int chapterId, Action endAction)
	{
		// State 1 shows the close panel and runs endAction when it closes; any other state runs
		// endAction at once, when one is given.
		int state = CampaignDataManager.Instance.ChapterEffectIsShow(chapterId);
		if (state == 1)
		{
			PlayChapterOverEffect(endAction);
		}
		else if (endAction != null)
		{
			endAction();
		}
	}

	private void PlayChapterOverEffect(Action endAction)
	{
		ChapterCloseModel model = new ChapterCloseModel();
		model.CloseAction = endAction;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.newChapterClose, model);
    }

    /// <summary>
    /// 选中难度按钮
    /// </summary>
    private void SelectDifficultBtn()
    {
        // Resets all three buttons to normal, then marks the current difficulty selected; any
        // other difficulty value leaves all three normal.
        _normalBtnSelect.SetActive(false);
        _normalBtnNormal.SetActive(true);
        _hardBtnNormal.SetActive(true);
        _hardBtnSelect.SetActive(false);
        _emBtnNormal.SetActive(true);
        _emBtnSelect.SetActive(false);

        ChapterDiffType diffType = CampaignDataManager.Instance.CurChapterDiffType;
        switch (diffType)
        {
            case ChapterDiffType.NormalDiff:
                _normalBtnSelect.SetActive(true);
                _normalBtnNormal.SetActive(false);
                break;
            case ChapterDiffType.HardDiff:
                _hardBtnSelect.SetActive(true);
                _hardBtnNormal.SetActive(false);
                break;
            case ChapterDiffType.NightMareDiff:

                _emBtnNormal.SetActive(false);
                _emBtnSelect.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// 宝箱设置
    /// </summary>
    private void SetBoxNum()
    {
        // 宝箱数量
        int BOX_STAR_NUMBER = _chapterStaticData.chapter_star_level.Length;
        //总星数，
        float maxStar = _chapterStaticData.chapter_star_level[BOX_STAR_NUMBER - 1];
        //宝箱放置位置
        float levelStarBoxRootWeight = (_levelStarBoxRoot.transform as RectTransform).sizeDelta.x;
        // Each shown chest sits at x = -W + W * threshold / max, where W is the root's width. With
        // W = 600 and thresholds {10, 20, 30}, the chests land at -400, -200 and 0. Extra chests
        // beyond the threshold count are hidden.
        for (int i = 0; i < _chapterBoxList.Count; i++)
        {
            if (i < BOX_STAR_NUMBER)
            {
                _chapterBoxList[i].gameObject.SetActive(true);
                float p = _chapterStaticData.chapter_star_level[i] / maxStar;
                Vector3 pos = new Vector3(-levelStarBoxRootWeight + levelStarBoxRootWeight * p, 40.30f, 0);

                _chapterBoxList[i].SetData(pos, _chapterStaticData.chapter_star_level[i]);

                // A chest whose threshold is reached but not yet claimed gets type 2; otherwise
                // its claim flag (0 or 1) is used as the type.
                if (_sChapterSData.star_num >= _chapterStaticData.chapter_star_level[i] && baoxiangStatus[i] == 0)
                {
                    _chapterBoxList[i].SetBoxType(2);
                }
                else
                {
                    _chapterBoxList[i].SetBoxType(baoxiangStatus[i]);
                }
            }
            else
            {
                _chapterBoxList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 领取奖励按钮
    /// </summary>
    public void OnChestClick(GameObject go)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The last character of the object name must be a digit equal to the chest's index.
        int boxIndex = int.Parse(go.name.Substring(go.name.Length - 1, 1));
        int count = _chapterStaticData.chapter_star_level[boxIndex];
        // 获取奖励内容
        List<ItemData> itemDatas = new List<ItemData>();
        // chapterAwardDic must hold an entry keyed by this chest's star threshold.
        for (int i = 0; i < CampaignDataManager.Instance.chapterAwardDic[count].Count; i++)
        {
            itemDatas.Add(CampaignDataManager.Instance.chapterAwardDic[count][i]);
        }
        // A flag above 0 marks the chest as claimed.
        bool isget = (baoxiangStatus[boxIndex] <= 0) ? false : true;

        LevelAwardModel awardModel = new LevelAwardModel(starNum, boxIndex, isget, _chapterStaticData.ID, itemDatas, count);
        awardModel.GetAction = () =>
        {
            // 更新成已经领取状态
            EventBus.Instance.Dispatch(new SimpleEvent("updateChapterBoxData") { data = new object[] { boxIndex } });
        };
        // 打开章节宝箱奖励界面
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.chapterAward, awardModel);
    }
    /// <summary>
    /// 进来刷新界面
    /// </summary>
    /// <param name="se"></param>
    private void UpdateChapterBoxData(SimpleEvent se)
    {
        // Marks the chest from the event as claimed, both in baoxiangStatus and on screen.
        int index = int.Parse(se.data[0].ToString());
        baoxiangStatus[index] = 1;
        _chapterBoxList[index].GetComponent<ChapterBoxItem>().SetBoxType(1);
    }
    private void SetScrollView(SimpleEvent se)
    {
    }

    /// <summary>
    /// 刷新列表的红点
    /// </summary>
    /// <param name="se"></param>
    private void UpdateSuperListDot(SimpleEvent se)
    {
        // Refreshes the list row dots and the three difficulty button dots.
        _superList.RefreshRedDot();
        UpdateChapterBtnRedDot();
    }

    private void UpdateChapterBtnRedDot()
    {
        // Each difficulty button's dot reflects the manager's check for that difficulty.
        RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.CheckChpaterRedDotByChapterDiff(ChapterDiffType.NormalDiff),
         _ptLevelBtnPanel, RedPosition.Top_Right, RedDotType.NormalRed);
        RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.CheckChpaterRedDotByChapterDiff(ChapterDiffType.HardDiff),
         _jyLevelBtnPanel, RedPosition.Top_Right, RedDotType.NormalRed);
        RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.CheckChpaterRedDotByChapterDiff(ChapterDiffType.NightMareDiff),
         _emLevelBtnPanel, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    /// <summary>
    /// Switches to normal difficulty and rebuilds the screen, clearing the pending level and the
    /// saved scroll. If the user's level is below the first value CheckChapterIsOpen returns, a
    /// single passed chapter shows a tip and stops. Otherwise the second-to-last ChapterList entry
    /// is opened. When the level is high enough, ChapterId 0 lets InitData pick the newest chapter.
    /// </summary>
    private void OnNormlBtnClick(GameObject go)
    {
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NormalDiff) { return; }
        SoundPlay.Instance.PlayEffectByID(5);
        chapterModel.ChapterDiff = ChapterDiffType.NormalDiff;

        chapterModel.enterLevevlId = 0;
        chapterModel.contentValue = 0;
        int curChapterId = CampaignDataManager.Instance.GetCurChapterInfo().chapterid;//当前章节id
        int[] openChapterInfo = CampaignDataManager.Instance.CheckChapterIsOpen(curChapterId);
        if (UserManager.Instance.UserInfo.level < openChapterInfo[0])
        {
            if (CampaignDataManager.Instance.PassChapterDic.Count == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_changeChapter_3", openChapterInfo[0]);
                return;
            }
            int lastChapterId = CampaignDataManager.Instance.ChapterList[CampaignDataManager.Instance.ChapterList.Count - 2].chapterid;
            chapterModel.ChapterId = lastChapterId;
        }
        else
        {
            chapterModel.ChapterId = 0;
        }
        DisposeEffectFire();
        InitData();
    }

    /// <summary>
    /// Same flow as the normal button, behind an elite unlock check whose tip text is shown on
    /// failure. The fire effects are kept, since hard is the difficulty that uses them.
    /// </summary>
    private void OnHardbtnClick(GameObject go)
    {
        /*
        * 1.判断模块是否开启，如果不开启弹出提醒
        * 2.切换到精英难度 ， 切换成功以后当前处于精英难度，且展开最新难度的章节
        */
        // 跳转到精英难度
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.HardDiff) { return; }
        SoundPlay.Instance.PlayEffectByID(5);
        string tips = string.Empty;
        bool result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncEliteLevel, out tips);
        if (!result)
        {
            AlertPup.Instance().Alert(tips);
            return;
        }
        chapterModel.ChapterDiff = ChapterDiffType.HardDiff;

        chapterModel.enterLevevlId = 0;
        chapterModel.contentValue = 0;
        int curChapterId = CampaignDataManager.Instance.GetCurChapterInfo().chapterid;//当前章节id
        int[] openChapterInfo = CampaignDataManager.Instance.CheckChapterIsOpen(curChapterId);
        if (UserManager.Instance.UserInfo.level < openChapterInfo[0])
        {
            if (CampaignDataManager.Instance.PassChapterDic.Count == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_changeChapter_3", openChapterInfo[0]);
                return;
            }
            int lastChapterId = CampaignDataManager.Instance.ChapterList[CampaignDataManager.Instance.ChapterList.Count - 2].chapterid;
            chapterModel.ChapterId = lastChapterId;
        }
        else
        {
            chapterModel.ChapterId = 0;
        }

        InitData();
    }

    /// <summary>
    /// Same flow as the normal button, behind the nightmare unlock check; the fire effects are
    /// destroyed before InitData.
    /// </summary>
    private void OnNightMareBtnClick(GameObject go)
    {
        if (CampaignDataManager.Instance.CurChapterDiffType == ChapterDiffType.NightMareDiff) { return; }
        SoundPlay.Instance.PlayEffectByID(5);
        string tips = string.Empty;
        bool result = UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FunNightMareLevel, out tips);
        if (!result)
        {
            AlertPup.Instance().Alert(tips);
            return;
        }
        chapterModel.ChapterDiff = ChapterDiffType.NightMareDiff;

        chapterModel.enterLevevlId = 0;
        chapterModel.contentValue = 0;
        int curChapterId = CampaignDataManager.Instance.GetCurChapterInfo().chapterid;
        int[] openChapterInfo = CampaignDataManager.Instance.CheckChapterIsOpen(curChapterId);
        if (UserManager.Instance.UserInfo.level < openChapterInfo[0])
        {
            if (CampaignDataManager.Instance.PassChapterDic.Count == 1)
            {
                AlertPup.Instance().AlertOfTextID("Tips_changeChapter_3", openChapterInfo[0]);
                return;
            }
            int lastChapterId = CampaignDataManager.Instance.ChapterList[CampaignDataManager.Instance.ChapterList.Count - 2].chapterid;
            chapterModel.ChapterId = lastChapterId;
        }
        else
        {
            chapterModel.ChapterId = 0;
        }
        DisposeEffectFire();
        InitData();
    }
    #endregion

    #region disposeData  释放都在这里

    /// <summary>
    /// 释放当前章节选择界面，除了根节点
    /// </summary>
    /// <param name="nextLevelObj">下个要显示的关卡对象，若此对象存在则不进行释放</param>
    private void Dispose(GameObject nextLevelObj = null)
    {
        // Hides the current map unless it is the one about to be shown, clears the section list,
        // hides every cached effect and stops the CHAPTERTAG fades.
        if (_levelContent && _levelContent != nextLevelObj)
        {
            _levelContent.SetActive(false);
            _levelContent = null;
        }
        _chapterSubBg.Clear();

        foreach (var item in _chpaterEffectDic)
        {
            item.Value.SetActive(false);
        }

        SuperTween.Instance.RemoveWithTag("CHAPTERTAG");
    }

    /// <summary>
    /// Destroys the fire effects and empties the list so InitView creates them again next time.
    /// </summary>
    private void DisposeEffectFire()
    {
        for (int i = 0; i < _fireEffectList.Count; i++)
        {
            GameObject.Destroy(_fireEffectList[i]);
        }
        _fireEffectList.Clear();
    }
    private void DisposeChapter()
    {
    }

    #endregion

    private void DisposeBagImageByIndex()
    {
    }

    /// <summary>
    /// 更新挑战书按钮状态
    /// </summary>
    private void UpdateChallengeLetterInfoBtnState()
    {
        // A challenge_letter_complete_id of 0 means the chapter has no challenge letter, so the
        // button and its dot are hidden.
        CustomeChapterObj cData = StaticData.GetData<CustomeChapterObj>(_chapterId);
        if (cData.challenge_letter_complete_id == 0)
        {
            RedDotCreater.Instance.SetRedDotState(false, m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
            m_CLBtn.SetActive(false);
            return;
        }
        m_CLTitle.text = TextCsv.Load(cData.challenge_letter_icon_title);
        TextureUtil.SetImageWithPng(m_CLBtnImg, cData.challenge_letter_icon_name, GameUIPath.AVG);

        //等于1时表示本地保存了玩家的状态，不需要再次播放动画了
        if (LocalAccountServerData.HasKey(CampaignDataManager.LocalChallengeLetterData) && LocalAccountServerData.GetInt(CampaignDataManager.LocalChallengeLetterData) == 1)
        {
            return;
        }
        // Otherwise the manager decides whether the button shows, and the dot follows whether a
        // reward is waiting.
        if (CampaignDataManager.Instance.IsNeedShowChallengeLetterBtn(_chapterId))
        {
            RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.HasChallengeLetterAwardGet(_chapterId), m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
            m_CLBtn.SetActive(true);
            
        }
        else
        {
            RedDotCreater.Instance.SetRedDotState(false, m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
            m_CLBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Starts the challenge-letter start animation only when the manager reports it is due for this
    /// chapter.
    /// </summary>
    private void OnShowChallengeLetterStartAnimPanel(SimpleEvent se)
    {
        if (CampaignDataManager.Instance.IsNeedDisplayCLStartAnim(_chapterId))
        {
            StartCoroutineManager.Start(ShowChallengeLetterStartAnim());
        }
    }

    /// <summary>
    /// Starts the completion animation only when the manager reports it is due for this chapter.
    /// </summary>
    private void OnShowChallengeLetterCompleteAnimPanel(SimpleEvent se)
    {
        if (CampaignDataManager.Instance.IsNeedDisplayCLCompleteAnim(_chapterId))
        {
            StartCoroutineManager.Start(ShowChallengeLetterCompleteAnim());
        }
    }

    /// <summary>
    /// 展示了挑战书开章动画
    /// </summary>
    /// <param name="se"></param>
    private void OnChallengeLetterStartAnimEnd(SimpleEvent se)
    {
        // Opens the challenge-letter info panel in state 0 after the start animation. The reward
        // string of the level named by challenge_letter_complete_id is split on '%', and its first
        // two parts are parsed as integers. On close the button is shown, the dots are refreshed
        // and the guide is checked, then the main panel or the first-pay offer follows.
        CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(_chapterId);
        CustomeLevelObj customLevel = StaticData.GetData<CustomeLevelObj>(chapterObj.challenge_letter_complete_id);
        UIChallengeLetterModel model = new UIChallengeLetterModel();
        model.Content = TextCsv.Load(chapterObj.challenge_letter_text);
        model.BgName = chapterObj.challenge_letter_hero_card;
        model.BgScale = chapterObj.challenge_letter_scale;
        model.MissId = chapterObj.challenge_letter_complete_id;
        string awardStr = customLevel.challenge_letter_reward;
        string[] temp = awardStr.Split('%');
        model.Award = new ItemData(int.Parse(temp[0]), int.Parse(temp[1]));
        model.State = 0;

        model.CloseCallBack = () =>
        {
            m_CLBtn.SetActive(true);
            UpdateChallengeLetterRedDot();
            GuideFunc();
            if (Guide.GetGuideCurGuide())
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            }
            else
            {
                OpenFirstPayView();
            }
        };

        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChallengeLetterInfo, model);
    }

    /// <summary>
    /// 展示挑战书开章动画
    /// </summary>
    /// <param name="se"></param>
    private void OnChallengeLetterEndAnimEnd(SimpleEvent se)
    {
        // Same panel as after the start animation, but opened in state 4 with the red dot turned
        // on first.
        RedDotCreater.Instance.SetRedDotState(true, m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
        CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(_chapterId);
        CustomeLevelObj customLevel = StaticData.GetData<CustomeLevelObj>(chapterObj.challenge_letter_complete_id);
        UIChallengeLetterModel model = new UIChallengeLetterModel();
        model.Content = TextCsv.Load(chapterObj.challenge_letter_text);
        model.BgName = chapterObj.challenge_letter_hero_card;
        model.BgScale = chapterObj.challenge_letter_scale;
        model.MissId = chapterObj.challenge_letter_complete_id;
        string awardStr = customLevel.challenge_letter_reward;
        string[] temp = awardStr.Split('%');
        model.Award = new ItemData(int.Parse(temp[0]), int.Parse(temp[1]));
        model.State = 4;

        model.CloseCallBack = () =>
        {
            m_CLBtn.SetActive(true);
            UpdateChallengeLetterRedDot();
            GuideFunc();
            if (Guide.GetGuideCurGuide())
            {
                DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
            }
            else
            {
                OpenFirstPayView();
            }
        };

        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChallengeLetterInfo, model);
    }


    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="se"></param>
    private void OnChallengeLetterGetAward(SimpleEvent se)
    {
        // Refreshes the button dot after a reward is claimed.
        RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.HasChallengeLetterAwardGet(_chapterId), m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
    }

    /// <summary>
    /// 点击按钮后播放开章动画
    /// </summary>
    /// <param name="obj"></param>
    private void OnShowChallengeLetterInfoView(GameObject obj)
    {
        // With the stored flag set, a click replays the start animation instead of opening the
        // info panel.
        if (LocalAccountServerData.HasKey(CampaignDataManager.LocalChallengeLetterData) && LocalAccountServerData.GetInt(CampaignDataManager.LocalChallengeLetterData) == 1)
        {
            StartCoroutineManager.Start(ShowChallengeLetterStartAnim());
            return;
        }
        CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(_chapterId);
        CustomeLevelObj customLevel = StaticData.GetData<CustomeLevelObj>(chapterObj.challenge_letter_complete_id);
        UIChallengeLetterModel model = new UIChallengeLetterModel();
        model.Content = TextCsv.Load(chapterObj.challenge_letter_text);
        model.BgName = chapterObj.challenge_letter_hero_card;
        model.BgScale = chapterObj.challenge_letter_scale;
        model.MissId = chapterObj.challenge_letter_complete_id;
        string awardStr = customLevel.challenge_letter_reward;
        string[] temp = awardStr.Split('%');
        model.Award = new ItemData(int.Parse(temp[0]), int.Parse(temp[1]));
        // The manager supplies the panel state here; closing it does not lead on to the main panel
        // or the first-pay offer.
        model.State = CampaignDataManager.Instance.GetChallengeLetterState(_chapterId);
        model.CloseCallBack = () =>
        {
            m_CLBtn.SetActive(true);
            UpdateChallengeLetterRedDot();
            GuideFunc();
        };

        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.ChallengeLetterInfo, model);
    }

    private void UpdateChallengeLetterRedDot()
    {
        // Refreshes the button dot, the list dots and the difficulty button dots together.
        RedDotCreater.Instance.SetRedDotState(CampaignDataManager.Instance.HasChallengeLetterAwardGet(_chapterId), m_ChellengeLetterRedDotPos, RedPosition.Top_Right, RedDotType.NormalRed);
        _superList.RefreshRedDot();
        UpdateChapterBtnRedDot();
    }
   

    /// <summary>
    /// Opens the challenge-letter panel with the chapter's title and sends the start-play state
    /// request. The coroutine ends on its first step, so everything runs at once.
    /// </summary>
    IEnumerator ShowChallengeLetterStartAnim()
    {
        //点击出现卡牌以及对话的界面
        CustomeChapterObj chapterObj = StaticData.GetData<CustomeChapterObj>(_chapterId);
        UIChallengeLetterStartModel model = new UIChallengeLetterStartModel();
        model.Title = TextCsv.Load(chapterObj.challenge_letter_title_name);
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GetChallengeLetter, model);
        reqChallengeMailStartPlayState data = new reqChallengeMailStartPlayState();
        data.chpid = _chapterId;
        DOAService.Instance.CallRemote(Command.REQ_CHALLENGE_MAIL_START_PLAY_STATE, data, Command.RET_CHALLENGE_MAIL_PLAY_STATE, ResponseAnimState);
        yield break;
    }

    /// <summary>
    /// Opens the completion panel for this chapter and sends the end-play state request, ending on
    /// its first step.
    /// </summary>
    IEnumerator ShowChallengeLetterCompleteAnim()
    {
        UIChallengeLetterModel model = new UIChallengeLetterModel();
        model._chapterId = _chapterId;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.CompleteChallengeLetter, model);
        reqChallengeMailEndPlayState data = new reqChallengeMailEndPlayState();
        data.chpid = _chapterId;
        DOAService.Instance.CallRemote(Command.REQ_CHALLENGE_MAIL_END_PLAY_STATE, data, Command.RET_CHALLENGE_MAIL_PLAY_STATE, ResponseAnimState);
        yield break;
    }
    
    private void ResponseAnimState(byte[] data)
    {
    }
}
