/*
 * Runs a step-by-step tutorial overlay driven by GuideObj records chained through next_number. The
 * static Start picks the first step for a trigger type, marks the guide as started, restricts
 * raycasts to CLICK_TAG_NAME and loads the guide prefab; the loaded instance then runs GoNextGuide
 * for each step. Each step finds its target objects in the open UI, tags them, attaches a click
 * script, and plays any before-story and dialogue before showing the circle and mask. A click goes
 * through ClickSuccess, GuideSuccess, ShowTalkAfter and ShowTalkEnd back to GoNextGuide; an id
 * missing from static data ends in GuideOver. The static fields isStart, _isOver and _loadType
 * coordinate the static entry with the asynchronous load, and every delayed call carries GUIDE_TAG
 * so GuideOver can cancel them together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.utils;
using Assets.Scripts.lib.gameObjectFactory;
using jalvonia.game.common.manager;
using MsgPb;
using jalvonia.game.common.ui.model;
using game.common.guide;
using game.common.config;
using jalvonia.game.common.ui;
using game.common;
using game.modules.commonStory;
using jalvonia.game.common.network;
using System;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.screenSlider;
using Assets.Scripts.lib.superTween;
using Assets.Scripts.lib.superFunction;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.lib.superRaycast;
using Assets.Scripts.lib.localData;
using game.modules.phpcount;

public class Guide : MonoBehaviour
{
    /// <summary>
    /// Reset to false by each Start and set true when the chosen step, or the step that follows,
    /// has story ids; PlayStory clears it when a story chain reaches its end.
    /// </summary>
    public static bool IsNeedHideMainViewUIRole = false;
    /// <summary>
    /// Tag given to every SuperTween call scheduled here, so that GuideOver's RemoveWithTag cancels
    /// all pending step work at once.
    /// </summary>
    public const string GUIDE_TAG = "guide_tag";
    /// <summary>
    /// Event that completes the current step through GuideSuccess directly, without the none_next
    /// check that ClickSuccess makes.
    /// </summary>
    public const string RESTART_GUIDE = "RestartGuide";
    /// <summary>
    /// Event handled exactly like a click on the target, through ClickSuccess.
    /// </summary>
    public const string GOTO_NEXT = "GotoNext";
    /// <summary>
    /// Start sets both raycasters' filterTag to this value, and objs[0] of each step receives this
    /// tag before the circle appears.
    /// </summary>
    private const string CLICK_TAG_NAME = "GuideClick";

    /// <summary>
    /// Assigned in Start's load callback from the loaded prefab; it stays null until that callback
    /// runs.
    /// </summary>
    private static Guide _instance;

    /// <summary>
    /// GuideObj id of the step being run. StartGuide sets it and ShowTalkEnd advances it to
    /// next_number.
    /// </summary>
    public int nowIndex;
    public GuideObj nowGuideObj;

    /// <summary>
    /// Targets resolved for the current step, in the same order as gameObjectNames. GoNextGuide
    /// rebuilds the array, and GuideSuccess or GuideOver sets it to null. Only objs[0] gets the
    /// click script and drives the circle's position.
    /// </summary>
    [SerializeField]
    private GameObject[] objs;

    /// <summary>
    /// True from the moment AddCheckClickError shows the circle until RemoveCheckClickError hides
    /// it. This stops the circle from being shown twice and stops the hide from running twice.
    /// </summary>
    private bool isCheckClickError = false;
    private int checkClickErrorIndex;
    [SerializeField]
    private GameObject circle;
    [SerializeField]
    private Animation circleAnimation;
    [SerializeField]
    private Animation arrowAnimation;
    [SerializeField]
    private GameObject mask;
    /// <summary>
    /// Cached in Awake from mask; ShowMask uses it when blank_type is 0, and GuideOver disposes it.
    /// </summary>
    private GuideMask maskScript;
    [SerializeField]
    private GameObject maskCenter;
    [SerializeField]
    private GameObject Center2;
    [SerializeField]
    private GameObject Center2_2;
    [SerializeField]
    private GameObject ring01;
    [SerializeField]
    private GameObject ring01_2;
    [SerializeField]
    private GameObject ring02;
    [SerializeField]
    private GameObject ring02_2;

    [SerializeField]
    private GameObject mask2;
    private GuideMask maskScript2;
    [SerializeField]
    private GameObject maskCenter2;
    [SerializeField]
    private Animation maskCenterAnimation;

    /// <summary>
    /// StartGuideReal captures the second UI canvas; Update and ShowClickCircle use it to project
    /// world points into canvas coordinates.
    /// </summary>
    private RectTransform canvasRect;
    private Vector2 recordCanvasSizeDelta;
    /// <summary>
    /// The canvas localScale.x, which converts a target rect's local centre offset into world units
    /// when placing the circle.
    /// </summary>
    private float scaleFix;
    /// <summary>
    /// Scratch transform used as a coordinate converter: it is placed in world or anchored space,
    /// and its anchoredPosition is then copied to the circle and the mask centre.
    /// </summary>
    [SerializeField]
    private RectTransform point1;
    /// <summary>
    /// Parent under which the story dialog is placed when PlayStory first creates it.
    /// </summary>
    [SerializeField]
    private RectTransform point2;

    [SerializeField]
    private GuideDialogAnimation _guideDialogAnimation;
    [SerializeField]
    private GuideDialogAnimationBattle _guideDialogAnimationBattle;
    private Vector3 offsetV3 = new Vector3(-0.1f, 0.7f, 0);

    private CanvasGroup circleAnimationCG;

    /// <summary>
    /// Set by GuideOver. A prefab load that completes after this is discarded by Start's callback
    /// instead of being started.
    /// </summary>
    private static bool _isOver;
    /// <summary>
    /// Start requests the prefab only in state 0, so a second call during loading does not load a
    /// second copy. GuideOver tears the instance down only in state 2.
    /// </summary>
    private static int _loadType; // 0 没有加载 1 正在加载 2 加载成功

    /// <summary>
    /// Dimmed background behind the dialogue. ShowDialogue turns it on only for type_guide 2 with
    /// text to show, and most other transitions turn it off.
    /// </summary>
    [SerializeField]
    private RectTransform bg_mask;

    /// <summary>
    /// Created on first use by PlayStory and reused for every later story.
    /// </summary>
    private CommonDialogStory m_dialogStory;

    private static bool temp;

    public int[] AvgIndexss = new int[] { 10004 };

    public Guide()
    {

    }

    #region 需要引导的id

    /// <summary>
    /// For each id, trigger[1] of its GuideObj is a campaign level id. GetGuideIndex and
    /// GetGuideCurGuide choose the first unfinished id whose level info exists and whose trigger
    /// matches the pair written in their code, so the array order sets the priority.
    /// </summary>
    public static int[] CustomsIdss = new int[] {
        10201,//初级封印地海盗船第2关引导en
        10021,//初级封印地海盗船第5关引导
        10348,//失落的都往中级封印地海盗船2关引导
        10362,//污浊的都城第2关
        12001,//污浊的都城第5关
        10807,//混沌的地狱第4关引导
};//关卡触发
    /// <summary>
    /// For each id, trigger[1] is compared with the user's level. The first unfinished id whose
    /// trigger the level has reached wins, in array order.
    /// </summary>
    public static int[] LevelIds = new int[] {
        13001,//领取礼包
        21001,//抽一次卡
        16001,//第一次打竞技场
        15001,//抽卡十连
        20001,//第一次组队 （前）
        18001,//第一次组队 （后）
        19001,//商城第一次购买
        17001,//竞技场首位引导
};//等级触发
    /// <summary>
    /// Scanned by GetGuideIndex for type 1 and by GetOtherGuide. An entry is eligible once level
    /// info for its trigger[1] exists.
    /// </summary>
    public static int[] OtherIds = new int[] { 10105 };//其他触发
    /// <summary>
    /// Scanned in this order by GetFirstLoseGuide, whose level and hero-count checks pick at most
    /// one of these ids.
    /// </summary>
    public static int[] LoseIds = new int[] { 20102, 20104, 20101 };//升段第一次引导4——8后才有，
    #endregion

    /// <summary>
    /// Blocks a second Start while a guide is running; OnDestroy clears it.
    /// </summary>
    public static bool isStart = false;

    /// <summary>
    /// Entry point. The type selects where the first step comes from: 0 at game start, 1 on a timed
    /// refresh, 2 and 3 after the arena (see GetGuideIndex). Start returns early if guiding is
    /// disabled, a guide has already started, or no step qualifies. Otherwise it reports the step
    /// id, blocks scrolling and screen sliding, filters raycasts by CLICK_TAG_NAME, and requests
    /// the prefab if nothing is loaded yet. insEnd runs only after the loaded instance has started
    /// its first step.
    /// </summary>
    public static void Start(int type = 0, Action insEnd = null)
    {
        IsNeedHideMainViewUIRole = false;
        if (!ConfigurationData.Instance.IsGuide)
        {
            return;
        }
        if (isStart)
        {
            return;
        }
        GuideObj _guideObj = GetGuideIndex(type);
        if (_guideObj == null)
        {
            return;
        }
        // A step with a story before or after it asks for the main view's role to be hidden from
        // the start.
        if (_guideObj.avgbefore_id.Length > 0 || _guideObj.avgafter_id.Length > 0)
        {
            IsNeedHideMainViewUIRole = true;
        }
        
        PhpCountManager.Instance.Guide(_guideObj.ID);//上报新手引导

        // Set before the prefab loads, so a second Start is refused and _isOver does not still
        // hold a previous run's value.
        isStart = true;
        _isOver = false;
        SuperScrollRect.canDrag = false;
        ScreenSlider.Instance.isOpen = false;

        // Both raycasters are switched to tag filtering, with the tag given to the guide targets.
        SuperGraphicRaycast.filter = true;
        SuperGraphicRaycast.filterTag = CLICK_TAG_NAME;

        SuperRaycast.filter = true;
        SuperRaycast.filterTag = CLICK_TAG_NAME;

        // Load completion. If GuideOver ran while loading, _loadType goes back to 0 and the step
        // is not started. Otherwise the instance starts its first step and is then parented under
        // GuideLayer.
        Action<GameObject> insloadEnd = delegate (GameObject obj)
        {
            if (!_isOver)
            {
                _loadType = 2;

                _instance = obj.GetComponent<Guide>();
                _instance.StartGuide(_guideObj);
                DisplayUtil.addChild(UnityEngine.GameObject.Find("GuideLayer"), obj);
                if (insEnd != null)
                {
                    insEnd();
                }
            }
            else
            {
                _loadType = 0;
            }
        };
        // Only state 0 issues a load. In state 1 the load already in flight will start the guide.
        // In state 2 nothing is requested, although isStart is already set above.
        if (_loadType == 0)
        {
            _loadType = 1;

            GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGuidePrefabNew.prefab", insloadEnd, true);
        }
    }

    public static Guide Instance
    {
        get
        {
            return _instance;
        }
    }

    /// <summary>
    /// Caches both mask scripts and the circle's CanvasGroup, which ShowMask, GuideOver and
    /// ShowClickCircle use, and hides the Rose_Talk child.
    /// </summary>
    void Awake()
    {
        maskScript = mask.GetComponent<GuideMask>();
        maskScript2 = mask2.GetComponent<GuideMask>();
        circleAnimationCG = circleAnimation.gameObject.GetComponent<CanvasGroup>();
        PublicTools.FindChild(this.gameObject, "Rose_Talk").SetActive(false);
    }

    /// <summary>
    /// Makes the given step current and runs it through SwitchOn and StartGuideReal.
    /// </summary>
    public void StartGuide(GuideObj _guideObj)
    {
        nowIndex = _guideObj.ID;
        SwitchOn();
    }

    private void SwitchOn()
    {
        StartGuideReal();
    }

    /// <summary>
    /// Captures the canvas transform, size and scale once, and registers the two event handlers
    /// that GuideOver later removes. It then runs the first step.
    /// </summary>
    private void StartGuideReal()
    {
        Canvas _canvasUI = DOALayerManager.Instance.CanvasUi2;
        canvasRect = _canvasUI.transform as RectTransform;

        recordCanvasSizeDelta = canvasRect.sizeDelta;
        scaleFix = canvasRect.localScale.x;

        SuperFunction.Instance.AddEventListener(this.gameObject, RESTART_GUIDE, RestartGuideHandler);
        SuperFunction.Instance.AddEventListener(this.gameObject, GOTO_NEXT, GotoNextHandler);

        GoNextGuide();
    }

    /// <summary>
    /// Runs the step in nowIndex, or calls GuideOver when that id is not in static data. Each
    /// target name is split on '#': the first part is searched, including inactive objects, under
    /// the last open panel (or its GameObjectParent child), then the Comeback view, then MainLayer
    /// for panel-type views. Each later part descends one level. For "root#icon", root is found
    /// first and icon is then found under it. If any lookup fails, the step is retried on a later
    /// frame and nothing further happens now.
    /// </summary>
    private void GoNextGuide()
    {
        bg_mask.gameObject.SetActive(false);

        if (arrowAnimation.gameObject.activeSelf)
        {
            arrowAnimation.gameObject.SetActive(false);
        }

        if (StaticData.IsIDExists<GuideObj>(nowIndex))
        {
            nowGuideObj = StaticData.GetData<GuideObj>(nowIndex);

            string[] gameObjectNames = nowGuideObj.gameObjectNames;

            if (gameObjectNames != null && gameObjectNames.Length > 0)
            {
                bool[] tagChildrens = nowGuideObj.tagChildren;

                objs = new GameObject[gameObjectNames.Length];
                for (int i = 0; i < gameObjectNames.Length; i++)
                {
                    string _gameObjectName = gameObjectNames[i];
                    string[] _names = _gameObjectName.Split('#');
                    GameObject _obj = null;
                    // With no open panel, _obj stays null and the step is retried.
                    OpenPanelVO lastVo = DOAUIPanelManager.Instance.GetLastPanel();
                    if (lastVo != null)
                    {
                        GameObject panel = DOAUIPanelManager.Instance.GetViewByVo(lastVo);
                        if (!string.IsNullOrEmpty(nowGuideObj.GameObjectParent))
                        {
                            GameObject parentGo = PublicTools.FindChildInActive(panel, nowGuideObj.GameObjectParent);
                            if (parentGo != null)
                            {
                                _obj = PublicTools.FindChildInActive(parentGo, _names[0]);
                            }
                        }
                        else
                        {
                            _obj = PublicTools.FindChildInActive(panel, _names[0]);
                        }

                        // Falls back to the Comeback view when the last panel does not contain the
                        // target.
                        if (_obj == null)
                        {
                            _obj = PublicTools.FindChildInActive(DOAUIPanelManager.Instance.GetViewByVo(ModuleVoAssemble.Comeback), _names[0]);
                        }

                        if (_obj == null)
                        {
                            if (lastVo.PopUpType == LayerType.TypePanel)
                            {
                                if (!string.IsNullOrEmpty(nowGuideObj.GameObjectParent))
                                {
                                    GameObject parentGo = PublicTools.FindChildInActive(DOALayerManager.Instance.MainLayer, nowGuideObj.GameObjectParent);
                                    if (parentGo != null)
                                    {
                                        _obj = PublicTools.FindChildInActive(parentGo, _names[0]);
                                    }
                                }
                                else
                                {
                                    _obj = PublicTools.FindChildInActive(DOALayerManager.Instance.MainLayer, _names[0]);
                                }
                            }
                        }
                    }

                    // Retries the whole step next frame. The UI being waited for may not exist
                    // yet, so this keeps polling until it does.
                    if (_obj == null)
                    {
                        int _index = SuperTween.Instance.NextFrameCall(GoNextGuide);
                        SuperTween.Instance.SetTag(_index, GUIDE_TAG);

                        return;
                    }
                    else
                    {
                        // The remaining '#' segments descend from the object found. A missing
                        // segment schedules a zero-delay retry of the whole step.
                        if (_names.Length > 1)
                        {
                            for (int j = 1; j < _names.Length; j++)
                            {
                                _obj = PublicTools.FindChildForce(_obj, _names[j]);
                                if (_obj == null)
                                {
                                    int _index = SuperTween.Instance.DelayCall(0, GoNextGuide);
                                    SuperTween.Instance.SetTag(_index, GUIDE_TAG);

                                    return;
                                }
                            }
                        }
                    }

                    // Called once per resolved target. For is_node 1 or 4 it sends the guide node
                    // before the click happens.
                    SaveGuideIndex(false);// 点击前设置存档

                    objs[i] = _obj;

                    // isHaveChildren holds the first target's tagChildren flag, which later
                    // decides how objs[0] is tagged. tagChildren must have at least as
                    // many entries as gameObjectNames or this indexing throws.
                    if (i == 0 && tagChildrens[i])
                    {
                        isHaveChildren = true;
                    }
                    else if (i == 0)
                    {
                        isHaveChildren = false;
                    }
                }

                // type chooses how objs[0] reports success: 1 is a UI click, 2 a 3D click, 5 a UI
                // press-down and 6 a 3D press-down. Other types add no script here, and the step
                // advances only through the GOTO_NEXT or RESTART_GUIDE events.
                if (nowGuideObj.type == 1)
                {
                    GuideMouseClickScript _script = objs[0].AddComponent<GuideMouseClickScript>();
                    _script.callBack = ClickSuccess;
                }
                else if (nowGuideObj.type == 2)
                {
                    GuideMouse3DClickScript _mouse3DScript = objs[0].AddComponent<GuideMouse3DClickScript>();
                    _mouse3DScript.CallBack = ClickSuccess;
                }
                else if (nowGuideObj.type == 5)//长按下
                {
                    GuideMouseClickScript _script = objs[0].AddComponent<GuideMouseClickScript>();
                    _script.callBackDown = ClickSuccess;
                }
                else if (nowGuideObj.type == 6) //3d
                {
                    GuideMouse3DClickScript _mouse3DScript = objs[0].AddComponent<GuideMouse3DClickScript>();
                    _mouse3DScript.CallBackDown = ClickSuccess;
                }
            }
            else
            {
                // A step with no targets turns tag filtering off, so raycasts are no longer
                // filtered by tag.
                SuperGraphicRaycast.filter = false;
                SuperRaycast.filter = false;
            }

            // Raycasts are closed while dialogue and delays run. AddCheckClickError opens them
            // again, or the story branch does before it plays.
            SuperGraphicRaycast.SetIsOpen(false, "Guide-GoNextGuide");
            SuperRaycast.SetIsOpen(false, "Guide-GoNextGuide");

            // Shows the before-dialogue (type 0, before=true) and then the circle and mask through
            // AddCheckClickError.
            Action BeforTalkEnd = () =>
            {
                ShowDialogue(0, true, AddCheckClickError, 0);
            };

            // With a before-story, raycasts are opened so the story can be clicked through, and
            // tagging of objs[0] waits until the chain ends in PlayStory. Without one, objs[0] is
            // tagged now and the dialogue follows after showCircleDelay. The SetTag extension is
            // used when tagChildren is set for the first target; otherwise the plain tag property
            // is used.
            Action Action = new Action(() =>
            {
                if (nowGuideObj.avgbefore_id.Length > 0)
                {
                    SuperGraphicRaycast.SetIsOpen(true, "Guide-avgbefore_id---PlayStoy");
                    SuperRaycast.SetIsOpen(true, "Guide-avgbefore_id---PlayStoy");
                    PlayStory(nowGuideObj.avgbefore_id[0], BeforTalkEnd);
                }
                else
                {
                    string[] gameObjectNames1 = nowGuideObj.gameObjectNames;

                    if (gameObjectNames1 != null && gameObjectNames1.Length > 0)
                    {
                        if (isHaveChildren)
                        {
                            objs[0].SetTag(CLICK_TAG_NAME);
                        }
                        else
                        {
                            objs[0].tag = CLICK_TAG_NAME;
                        }
                    }

                    int temp6 = SuperTween.Instance.DelayCall(nowGuideObj.showCircleDelay, BeforTalkEnd);
                    SuperTween.Instance.SetTag(temp6, GUIDE_TAG);
                }
            });

            // Step 10809 checks ChapterEffectIsShow(2210001). A result of 0 stores 2 under the
            // local key "2210001" and waits showCircleDelay; any other result runs the step
            // through a zero-delay call.
            if (nowGuideObj.ID == 10809)
            {
                int temp = CampaignDataManager.Instance.ChapterEffectIsShow(2210001);

                if (temp == 0)
                {
                    LocalAccountServerData.SetInt("2210001", 2);
                    int temp1 = SuperTween.Instance.DelayCall(nowGuideObj.showCircleDelay, Action);
                    SuperTween.Instance.SetTag(temp1, GUIDE_TAG);
                }
                else
                {
                    int temp2 = SuperTween.Instance.DelayCall(0, Action);
                    SuperTween.Instance.SetTag(temp2, GUIDE_TAG);
                }
            }
            else
            {
                Action();
            }
        }
        else
        {
            GuideOver();
        }
    }

    /// <summary>
    /// Plays a story chain recursively. Each finished story looks up its AvgObj and recurses with
    /// avg_next_id, and a non-positive id ends the chain. For example, if story 5 points to 6 and
    /// story 6 points to 0, stories 5 and 6 play and the end branch then runs. The end branch
    /// closes raycasts, clears the hide flag, tags objs[0], hides the dialog and calls callback
    /// after showCircleDelay.
    /// </summary>
    private void PlayStory(int avgId, Action callback)
    {
        IsNeedHideMainViewUIRole = true;
        if (avgId <= 0)
        {
            SuperGraphicRaycast.SetIsOpen(false, "Guide-PlayStoy");
            SuperRaycast.SetIsOpen(false, "Guide-PlayStoy");

            IsNeedHideMainViewUIRole = false;

            string[] gameObjectNames1 = nowGuideObj.gameObjectNames;

            if (gameObjectNames1 != null && gameObjectNames1.Length > 0)
            {
                if (isHaveChildren)
                {
                    objs[0].SetTag(CLICK_TAG_NAME);
                }
                else
                {
                    objs[0].tag = CLICK_TAG_NAME;
                }
            }

            if (m_dialogStory != null)
            {
                m_dialogStory.Hide();
            }

            int temp6 = SuperTween.Instance.DelayCall(nowGuideObj.showCircleDelay, callback);
            SuperTween.Instance.SetTag(temp6, GUIDE_TAG);

        }
        else
        {
            Action loadCallback = delegate ()
            {
                m_dialogStory.Play(avgId, true, delegate (int endId)
                {
                    AvgObj _nowAvg = StaticData.GetData<AvgObj>(endId);
                    PlayStory(_nowAvg.avg_next_id, callback);
                });
            };

            // The first story creates the dialog and parents it under point2, keeping its local
            // layout; later stories reuse it.
            if (m_dialogStory == null)
            {
                CommonDialogStory.Get(delegate (CommonDialogStory prefab)
                {
                    m_dialogStory = prefab;
                    m_dialogStory.transform.SetParent(point2, false);
                    loadCallback();
                });
            }
            else
            {
                loadCallback();
            }
        }
    }

    /// <summary>
    /// 请求Restart指引 播放重新开始指引动画 等待玩家点击重新开始 点击后执行此处
    /// </summary>
    private void RestartGuideHandler(SuperEvent e)
    {
        // Unlike ClickSuccess, this neither hides the circle and mask nor checks none_next.
        GuideSuccess();
    }

    /// <summary>
    /// Gives the GOTO_NEXT event the same effect as a click on the target.
    /// </summary>
    private void GotoNextHandler(SuperEvent e)
    {
        ClickSuccess();
    }

    /// <summary>
    /// Hides the circle, mask and dialogue. When none_next is set the step stays open, and only the
    /// RESTART_GUIDE event can complete it.
    /// </summary>
    private void ClickSuccess()
    {
        RemoveCheckClickError();

        if (!nowGuideObj.none_next)//自己完成
        {
            GuideSuccess();
        }
    }

    /// <summary>
    /// Completes the current step. It sends the node for is_node 2, turns tag filtering back on (a
    /// step without targets may have turned it off), restores each target's tag through the same
    /// tagChildren choice used to set it, and then moves on to the after-story and after-dialogue.
    /// </summary>
    private void GuideSuccess()
    {
        SaveGuideIndex(true);

        SuperRaycast.filter = true;
        SuperGraphicRaycast.filter = true;

        if (objs != null)
        {
            for (int i = 0; i < objs.Length; i++)
            {
                if (nowGuideObj.tagChildren[i])
                {
                    if (objs[i] != null)
                    {
                        objs[i].ClearTag();
                    }
                }
                else if (objs[i] != null)
                {
                    // Untagged targets are reset to NORMAL_TAG_NAME.
                    objs[i].tag = PublicTools.NORMAL_TAG_NAME;
                }
            }

            objs = null;
        }

        AddNowIndex();
    }

    /// <summary>
    /// Moves on to the after-story and after-dialogue of the finished step.
    /// </summary>
    private void AddNowIndex()
    {
        ShowTalkAfter();
    }

    /// <summary>
    /// Sends a fixed three-hero PVE formation with type 1. The guide continues to ShowTalkAfter
    /// only when retcode is 0; any other code leaves the step where it is.
    /// </summary>
    private void EmbattleGuide()
    {
        ReqPveFormation _reqPveFormation = new ReqPveFormation();

        formationitem _formationItem = new formationitem();
        _formationItem.pos = 2;
        _formationItem.heroid = 1016000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _formationItem = new formationitem();
        _formationItem.pos = 3;
        _formationItem.heroid = 1011000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _formationItem = new formationitem();
        _formationItem.pos = 1;
        _formationItem.heroid = 1015000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _reqPveFormation.type = 1;

        DOAService.Instance.CallRemote<ReqPveFormation>(Command.REQ_UP_PVEFORMATION, _reqPveFormation, Command.RET_CODE_FORMATION, delegate (byte[] emmsg)
        {
            RetUpFormatCode _data = ProtobufHelper.DeSerialize<RetUpFormatCode>(emmsg);
            if (_data.retcode == 0)
            {
                ShowTalkAfter();
            }
        });
    }

    /// <summary>
    /// Sends a fixed four-hero PVE formation together with the saved guide record for step 10408.
    /// As above, the guide continues only when retcode is 0.
    /// </summary>
    private void EmbattleGuide2()
    {
        ReqPveFormation _reqPveFormation = new ReqPveFormation();

        formationitem _formationItem = new formationitem();
        _formationItem.pos = 5;
        _formationItem.heroid = 1016000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _formationItem = new formationitem();
        _formationItem.pos = 1;
        _formationItem.heroid = 1011000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _formationItem = new formationitem();
        _formationItem.pos = 6;
        _formationItem.heroid = 1015000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _formationItem = new formationitem();
        _formationItem.pos = 4;
        _formationItem.heroid = 1020000;
        _reqPveFormation.hero_pos.Add(_formationItem);

        _reqPveFormation.type = 1;

        _reqPveFormation.guide_node = UserManager.Instance.GetGuideSaveRecord(new int[] { 10408 });

        DOAService.Instance.CallRemote<ReqPveFormation>(Command.REQ_UP_PVEFORMATION, _reqPveFormation, Command.RET_CODE_FORMATION, delegate (byte[] emmsg)
        {
            RetUpFormatCode _data = ProtobufHelper.DeSerialize<RetUpFormatCode>(emmsg);
            if (_data.retcode == 0)
            {
                ShowTalkAfter();
            }
        });
    }

    /// <summary>
    /// Standalone form of the formation response check: the guide continues only when retcode is 0.
    /// </summary>
    private void UpdateDataSuccessKong(byte[] msg)
    {
        RetUpFormatCode _data = ProtobufHelper.DeSerialize<RetUpFormatCode>(msg);
        if (_data.retcode == 0)
        {
            ShowTalkAfter();
        }
    }

    /// <summary>
    /// Copied from tagChildren[0] in GoNextGuide. It decides whether objs[0] is tagged through the
    /// SetTag extension or the tag property.
    /// </summary>
    private bool isHaveChildren = false;

    /// <summary>
    /// Plays the finished step's after-story (avgafter_id[0]) if it has one, then its
    /// after-dialogue, and then ShowTalkEnd. If the next step has a before-story, the hide flag is
    /// set here so it stays set between the steps.
    /// </summary>
    private void ShowTalkAfter()
    {
        Action _ac = () =>//播放新手剧情
{
    if (StaticData.IsIDExists<GuideObj>(nowGuideObj.next_number))
    {
        if (StaticData.GetData<GuideObj>(nowGuideObj.next_number).avgbefore_id.Length > 0)
        {
            IsNeedHideMainViewUIRole = true;
        }
    }

    ShowDialogue(0, false, ShowTalkEnd, 0);
};
        if (nowGuideObj.avgafter_id.Length > 0)
        {
            SuperGraphicRaycast.SetIsOpen(true, "Guide-PlayStoy-----avgafter_id");
            SuperRaycast.SetIsOpen(true, "Guide-----PlayStoy------avgafter_id");
            PlayStory(nowGuideObj.avgafter_id[0], _ac);
        }
        else
        {
            _ac();
        }
    }

    /// <summary>
    /// Opens GameMain when is_jump is set, then advances nowIndex. A known next id is reported and
    /// run either at once or one frame later, depending on gotoNextGuideDelay. An unknown id goes
    /// to GoNextGuide, which then calls GuideOver.
    /// </summary>
    private void ShowTalkEnd()
    {
        bg_mask.gameObject.SetActive(false);
        if (nowGuideObj.is_jump == true)
        {
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.GameMain);
        }

        nowIndex = nowGuideObj.next_number;

        if (StaticData.IsIDExists<GuideObj>(nowIndex))
        {
            PhpCountManager.Instance.Guide(nowIndex);//上报新手引导
            GuideObj _guideObj = StaticData.GetData<GuideObj>(nowIndex);
            if (_guideObj.gotoNextGuideDelay)
            {
                int temp = SuperTween.Instance.NextFrameCall(GoNextGuide);
                SuperTween.Instance.SetTag(temp, GUIDE_TAG);
            }
            else
            {
                GoNextGuide();
            }
        }
        else
        {
            GoNextGuide();
        }
    }

    /// <summary>
    /// Ends the guide. Completion is reported only when GuideId is -1 and GuideAlready is empty. It
    /// then restores tag filtering, dragging and sliding, and cancels all GUIDE_TAG calls. Full
    /// teardown happens only once the prefab is loaded: masks are disposed, targets untagged, click
    /// scripts removed from objs[0], listeners removed, the object destroyed and _loadType reset.
    /// Before that point, _isOver makes the pending load callback discard the prefab.
    /// </summary>
    public void GuideOver()
    {
        if (UserManager.Instance.GuideId == -1) //新手引导完成
        {
            if (UserManager.Instance.GuideAlready.Count == 0) //返回顺序以第一条为最先（因为第一条的通过要后端设置guideId）
            {
                SuperDebug.Log("CountToolTW.TurorialComplete();");
                SDKTCI.Instance.GuideEnd("20180130", SDKTCI.Instance.sdkData.UserId);
                CountToolTW.TurorialComplete();
            }
        }

        _isOver = true;

        SuperGraphicRaycast.filter = false;
        SuperRaycast.filter = false;
        SuperScrollRect.canDrag = true;
        ScreenSlider.Instance.isOpen = true;

        bg_mask.gameObject.SetActive(false);

        SuperTween.Instance.RemoveWithTag(GUIDE_TAG, false);

        if (_loadType == 2)
        {
            maskScript.Dispose();
            maskScript2.Dispose();

            if (objs != null)
            {
                for (int i = 0; i < objs.Length; i++)
                {
                    if (nowGuideObj.tagChildren[i])
                    {
                        if (objs[i] != null)
                        {
                            objs[i].ClearTag();
                        }
                    }
                    else if (objs[i] != null)
                    {
                        objs[i].tag = PublicTools.NORMAL_TAG_NAME;
                    }
                }

                if (objs.Length > 0 && objs[0] != null)
                {
                    GuideMouseClickScript _guideClickScript = objs[0].GetComponent<GuideMouseClickScript>();
                    if (_guideClickScript != null)
                    {
                        Destroy(_guideClickScript);
                    }

                    GuideMouse3DClickScript _guide3DClickScript = objs[0].GetComponent<GuideMouse3DClickScript>();
                    if (_guide3DClickScript != null)
                    {
                        Destroy(_guide3DClickScript);
                    }
                }

                objs = null;
            }

            SuperFunction.Instance.RemoveEventListener(this.gameObject, RESTART_GUIDE, RestartGuideHandler);
            SuperFunction.Instance.RemoveEventListener(this.gameObject, GOTO_NEXT, GotoNextHandler);

            Destroy(this.gameObject);

            _loadType = 0;
        }
    }

    /// <summary>
    /// Clearing isStart here is what allows a later Start to run again.
    /// </summary>
    void OnDestroy()
    {
        isStart = false;
    }

    /// <summary>
    /// Runs after the before-dialogue. Type 4 only reopens raycasts and shows no circle. Other
    /// types reopen raycasts, show the circle and mask, and show any intro_text through
    /// ShowIntro(1), once, until RemoveCheckClickError resets the flag.
    /// </summary>
    private void AddCheckClickError()
    {
        bg_mask.gameObject.SetActive(false);

        if (nowGuideObj.type == 4)
        {
            SuperGraphicRaycast.SetIsOpen(true, "Guide-GoNextGuide");
            SuperRaycast.SetIsOpen(true, "Guide-GoNextGuide");
        }
        else
        {
            if (!isCheckClickError)
            {
                SuperGraphicRaycast.SetIsOpen(true, "Guide-GoNextGuide");
                SuperRaycast.SetIsOpen(true, "Guide-GoNextGuide");

                ShowClickCircle();
                if (nowGuideObj.intro_text != null && nowGuideObj.intro_text.Length > 0)
                {
                    bg_mask.gameObject.SetActive(false);
                    ShowIntro(1);//暗引导
                }

                isCheckClickError = true;
            }
        }
    }

    /// <summary>
    /// Every frame, unless circle_anim is "drag", keeps the circle on a target that may move. A UI
    /// target uses its world position plus its rect centre scaled by scaleFix and localScale; for
    /// example, a centre x of 10 with scaleFix 0.01 and scale 1 gives a 0.1 offset. A non-UI target
    /// projects its collider's bounds centre through Camera.main. With no targets, pos3d is used.
    /// </summary>
    void Update()
    {
        if (nowGuideObj != null && nowGuideObj.circle_anim != "drag")
        {
            if (circle.activeSelf)
            {
                if (objs != null && objs.Length > 0)
                {
                    GameObject _obj = objs[0];

                    Canvas _parentCanvas = _obj.GetComponentInParent<Canvas>();
                    if (_parentCanvas != null)
                    {                        
                        Rect _rect = (_obj.transform as RectTransform).rect;
                        point1.position = new Vector3(_obj.transform.position.x + _rect.center.x * scaleFix * _obj.transform.localScale.x, _obj.transform.position.y + _rect.center.y * scaleFix * _obj.transform.localScale.y, circle.transform.position.z) ;
                    }
                    else
                    {
                        Collider col = _obj.GetComponentInChildren<Collider>();
                        point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, col.bounds.center);
                    }
                }
                else
                {
                    point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, new Vector3(nowGuideObj.pos3d[0], nowGuideObj.pos3d[1], nowGuideObj.pos3d[2]));
                }

                (circle.transform as RectTransform).anchoredPosition = point1.anchoredPosition;
            }

            // blank_type 0 and 1 select the first or second mask pair. An active mask centre
            // follows point1 so the hole tracks the circle.
            GameObject centerMask = null;
            GameObject centerAnchor = null;
            switch (nowGuideObj.blank_type)
            {
                case 0:
                    centerMask = mask;
                    centerAnchor = maskCenter;
                    break;
                case 1:
                    centerMask = mask2;
                    centerAnchor = maskCenter2;
                    break;
            }

            if (centerMask.activeSelf)
            {
                Vector2 _pos = point1.anchoredPosition;
                (centerAnchor.transform as RectTransform).anchoredPosition = _pos;
            }
        }
    }

    /// <summary>
    /// Positions the circle once, the same way Update does. A target with no parent skips the
    /// canvas lookup and takes the collider path. Rotation comes from circle_direction, which needs
    /// three entries, or is zeroed. Step 10017 animates through the real-time coroutine, and step
    /// 10108 also starts the arrow animation. The mask is shown last.
    /// </summary>
    private void ShowClickCircle()
    {
        circle.SetActive(true);

        circleAnimationCG.alpha = 1;

        if (objs != null && objs.Length > 0)
        {
            GameObject _obj = objs[0];

            Canvas _parentCanvas = null;
            if (_obj != null && _obj.transform.parent != null)
            {
                _parentCanvas = _obj.GetComponentInParent<Canvas>();
            }

            if (_parentCanvas != null)
            {
                Rect _rect = (_obj.transform as RectTransform).rect;
                point1.position = new Vector3(_obj.transform.position.x + _rect.center.x * scaleFix * _obj.transform.localScale.x, _obj.transform.position.y + _rect.center.y * scaleFix * _obj.transform.localScale.y, circle.transform.position.z) ;
            }
            else
            {
                Collider col = _obj.GetComponentInChildren<Collider>();
                point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, col.bounds.center);
            }
        }
        else
        {
            point1.anchoredPosition = PublicTools.WorldPositionToCanvasPosition(Camera.main, canvasRect, new Vector3(nowGuideObj.pos3d[0], nowGuideObj.pos3d[1], nowGuideObj.pos3d[2]));
        }

        (circle.transform as RectTransform).anchoredPosition = point1.anchoredPosition;

        if (nowGuideObj.circle_direction.Length > 0)
        {
            circle.transform.eulerAngles = new Vector3(nowGuideObj.circle_direction[0], nowGuideObj.circle_direction[1], nowGuideObj.circle_direction[2]);
        }
        else
        {
            circle.transform.eulerAngles = Vector3.zero;
        }

        if (nowIndex == 10017)
        {
            StartCoroutine(Play(circleAnimation, nowGuideObj.circle_anim));
        }
        else
        {
            circleAnimation.Play(nowGuideObj.circle_anim);

            if (nowIndex == 10108)//第一个抽卡
            {
                arrowAnimation.gameObject.SetActive(true);
                arrowAnimation.Play("hand_animation3_1new");
            }
        }
        ShowMask();
    }

    /// <summary>
    /// Advances a clip by hand using Time.realtimeSinceStartup rather than scaled time, so it keeps
    /// moving when timeScale is 0. For a 2 s clip, 1 s of real time sets normalizedTime to 0.5. A
    /// Loop clip restarts from 0 when it reaches its length; any other wrap mode ends the
    /// coroutine.
    /// </summary>
    static IEnumerator Play(Animation animation, string clipName)
    {
        AnimationState _currState = animation[clipName];
        bool isPlaying = true;
        float _progressTime = 0F;
        float _timeAtLastFrame = 0F;
        float _timeAtCurrentFrame = 0F;
        float deltaTime = 0F;

        animation.Play(clipName);

        _timeAtLastFrame = Time.realtimeSinceStartup;

        while (isPlaying)
        {
            _timeAtCurrentFrame = Time.realtimeSinceStartup;
            deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
            _timeAtLastFrame = _timeAtCurrentFrame;

            _progressTime += deltaTime;
            _currState.normalizedTime = _progressTime / _currState.length;

            animation.Sample();

            if (_progressTime >= _currState.length)
            {
                if (_currState.wrapMode != WrapMode.Loop)
                {
                    isPlaying = false;
                }
                else
                {
                    _progressTime = 0.0F;
                }
            }
            yield return new WaitForEndOfFrame();
        }

        yield return null;
    }

    /// <summary>
    /// Shows the intro dialogue (type 1). With uiType 1, ShowDialogue keeps the background hidden,
    /// and the callback hides it again when the dialogue ends.
    /// </summary>
    private void ShowIntro(int uiType)
    {
        Action act = delegate ()
        {
            bg_mask.gameObject.SetActive(false);
        };

        ShowDialogue(1, false, act, uiType);
    }

    /// <summary>
    /// Hides both masks, the circle and the dialogue, but only if AddCheckClickError showed them,
    /// so repeated calls do nothing.
    /// </summary>
    private void RemoveCheckClickError()
    {
        if (isCheckClickError)
        {
            if (mask.activeSelf)
            {
                mask.SetActive(false);
            }
            if (mask2.activeSelf)
            {
                mask2.SetActive(false);
            }
            if (circle.activeSelf)
            {
                circle.SetActive(false);
            }
            HideDialogue();

            isCheckClickError = false;
        }
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||. The node is sent for is_node 1 or 4 before the click
    /// (isEnd false), or for is_node 2 at completion (isEnd true). For example, is_node 2 sends
    /// only from GuideSuccess.
    /// </summary>
    private void SaveGuideIndex(bool isEnd)
    {
        if (nowGuideObj.is_node == 1 && !isEnd || nowGuideObj.is_node == 4 && !isEnd || nowGuideObj.is_node == 2 && isEnd != false)
        {
            UserManager.Instance.SendGuideNode();
        }
    }

    #region 系统引导

    /// <summary>
    /// For type 0: GuideId 0 starts at step 10001, and a positive GuideId resumes that step, but
    /// only if it has no trigger. GuideId -1 scans CustomsIdss and then LevelIds. Type 1 scans
    /// OtherIds, type 2 always returns 20103, and type 3 defers to GetFirstLoseGuide. Every scan
    /// reads trigger[1], so those steps need at least two trigger entries.
    /// </summary>
    private static GuideObj GetGuideIndex(int type)
    {
        GuideObj guidObj = null;
        if (type == 0)//游戏开始时 type = 0
        {
            int _index = 0;
            if (UserManager.Instance.GuideId != 0)
            {
                _index = UserManager.Instance.GuideId;
            }
            else
            {
                _index = 10001;
            }

            if (_index != -1)
            {
                GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(_index);
                if (_stepGuidObj != null)
                {
                    if (_stepGuidObj.trigger == null || _stepGuidObj.trigger.Length == 0)
                    {
                        guidObj = _stepGuidObj;
                    }
                }
            }
            else
            {
                for (int i = 0; i < CustomsIdss.Length; i++)
                {
                    int _id = CustomsIdss[i];
                    if (UserManager.Instance.GuideAlready.IndexOf(_id) == -1)
                    {
                        GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(_id);
                        MsgPb.retMiss _levelInfo = CampaignDataManager.Instance.GetLevelInfoById(_stepGuidObj.trigger[1], ChapterDiffType.NormalDiff);

                        if (_levelInfo != null && _id == 10201 && _stepGuidObj.trigger[1] == 2210202)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10021 && _stepGuidObj.trigger[1] == 2210502)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10348 && _stepGuidObj.trigger[1] == 2210802)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10362 && _stepGuidObj.trigger[1] == 2210203)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 12001 && _stepGuidObj.trigger[1] == 2210503)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10807 && _stepGuidObj.trigger[1] == 2210404)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10105 && _stepGuidObj.trigger[1] == 2210803)
                        {
                            guidObj = _stepGuidObj;
                            break;
                        }
                    }
                }

                // The level-based ids are scanned only when no stage-based id qualified.
                if (guidObj == null)
                {
                    for (int i = 0; i < LevelIds.Length; i++)
                    {
                        if (UserManager.Instance.GuideAlready.IndexOf(LevelIds[i]) == -1)
                        {
                            GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(LevelIds[i]);
                            if (UserManager.Instance.UserInfo.level >= _stepGuidObj.trigger[1])
                            {
                                guidObj = _stepGuidObj;
                                break;
                            }
                        }
                    }
                }
            }
        }

        if (guidObj == null && type == 1)//定时刷新界面时 type = 1
        {
            for (int i = 0; i < OtherIds.Length; i++)
            {
                if (UserManager.Instance.GuideAlready.IndexOf(OtherIds[i]) == -1)
                {
                    GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(OtherIds[i]);
                    MsgPb.retMiss _levelInfo = CampaignDataManager.Instance.GetLevelInfoById(_stepGuidObj.trigger[1], ChapterDiffType.NormalDiff);
                    if (_levelInfo != null)
                    {
                        guidObj = _stepGuidObj;
                        break;
                    }
                }
            }
        }

        if (guidObj == null && type == 2)//竞技场退出之后type = 2
        {
            GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(20103);
            guidObj = _stepGuidObj;
        }

        if (guidObj == null && type == 3)//竞技场退出之后type = 3
        {
            guidObj = GetFirstLoseGuide();
        }
        return guidObj;
    }

    /// <summary>
    /// Returns the id of the first unfinished OtherIds step whose trigger level info exists, or 0.
    /// It returns 0 until the main tutorial is done (GuideId -1).
    /// </summary>
    public static int GetOtherGuide()
    {
        int guidObj = 0;
        if (UserManager.Instance.GuideId == -1)
        {
            for (int i = 0; i < OtherIds.Length; i++)
            {
                if (UserManager.Instance.GuideAlready.IndexOf(OtherIds[i]) == -1)
                {
                    GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(OtherIds[i]);
                    MsgPb.retMiss _levelInfo = CampaignDataManager.Instance.GetLevelInfoById(_stepGuidObj.trigger[1], ChapterDiffType.NormalDiff);
                    if (_levelInfo != null)
                    {
                        guidObj = _stepGuidObj.ID;
                        break;
                    }
                }
            }
        }
        return guidObj;
    }

    /// <summary>
    /// Reports whether any unfinished LevelIds step has a trigger level the user has reached. It is
    /// false while guiding is disabled or before the main tutorial is done.
    /// </summary>
    public static bool GetGuideCurLevel()
    {
        if (!ConfigurationData.Instance.IsGuide)
        {
            return false;
        }
        bool isGuide = false;
        if (UserManager.Instance.GuideId == -1)
        {
            for (int i = 0; i < LevelIds.Length; i++)
            {
                if (UserManager.Instance.GuideAlready.IndexOf(LevelIds[i]) == -1)
                {
                    GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(LevelIds[i]);
                    if (UserManager.Instance.UserInfo.level >= _stepGuidObj.trigger[1])
                    {
                        isGuide = true;
                        break;
                    }
                }
            }
        }
        return isGuide;
    }

    /// <summary>
    /// Walks LoseIds in order and returns the first match, or null. Below level 20: if level
    /// 2210704 is not cleared, only 20101 qualifies; if it is cleared, 20101 qualifies with at
    /// least 5 PVE heroes and 20102 with fewer. At any level, 20104 qualifies when 2210405 is
    /// cleared and 2210505 is not. For example, at level 15 with 2210704 cleared and 3 heroes, the
    /// first id, 20102, is returned.
    /// </summary>
    public static GuideObj GetFirstLoseGuide()
    {
        GuideObj guidObj = null;
        for (int i = 0; i < LoseIds.Length; i++)
        {
            if (UserManager.Instance.GuideAlready.IndexOf(LoseIds[i]) == -1)
            {
                SuperDebug.Log(LoseIds[i]);
                if (UserManager.Instance.UserInfo.level < 20)
                {

                    retMiss _retMiss = CampaignDataManager.Instance.GetLevelInfoById(2210704, ChapterDiffType.NormalDiff);
                    if (_retMiss == null && LoseIds[i] == 20101)
                    {
                        SuperDebug.Log("没过4-8  升段引导");
                        GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(20101);
                        guidObj = _stepGuidObj;

                        break;
                    }
                    else if (_retMiss != null)
                    {

                        if (EmbattleDataManager.Instance.GetPveEmbattleHeroDataList().Count >= 5 && LoseIds[i] == 20101)
                        {
                            SuperDebug.Log("过了4-8  格斗家超过5，升段");
                            GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(20101);
                            guidObj = _stepGuidObj;
                            break;
                        }
                        else if (EmbattleDataManager.Instance.GetPveEmbattleHeroDataList().Count < 5 && LoseIds[i] == 20102)
                        {
                            SuperDebug.Log("过了4-8  格斗家数量 小于5，抽卡");
                            GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(20102);
                            guidObj = _stepGuidObj;
                            break;
                        }
                    }
                }

                retMiss _retMiss1 = CampaignDataManager.Instance.GetLevelInfoById(2210405, ChapterDiffType.NormalDiff);
                retMiss _retMiss2 = CampaignDataManager.Instance.GetLevelInfoById(2210505, ChapterDiffType.NormalDiff);

                if (_retMiss1 != null && _retMiss2 == null && LoseIds[i] == 20104)
                {
                    GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(20104);
                    guidObj = _stepGuidObj;

                    break;
                }
            }
        }
        return guidObj;
    }

    /// <summary>
    /// Boolean form of the CustomsIdss scan in GetGuideIndex. It skips steps with no trigger and
    /// returns false while guiding is disabled or before the main tutorial is done.
    /// </summary>
    public static bool GetGuideCurGuide()
    {
        if (!ConfigurationData.Instance.IsGuide)
        {
            return false;
        }
        bool isGuide = false;
        if (UserManager.Instance.GuideId == -1)
        {
            for (int i = 0; i < CustomsIdss.Length; i++)
            {
                int _id = CustomsIdss[i];
                if (UserManager.Instance.GuideAlready.IndexOf(_id) == -1)
                {
                    GuideObj _stepGuidObj = StaticData.GetData<GuideObj>(_id);
                    if (_stepGuidObj.trigger != null && _stepGuidObj.trigger.Length > 0)
                    {
                        MsgPb.retMiss _levelInfo = CampaignDataManager.Instance.GetLevelInfoById(_stepGuidObj.trigger[1], ChapterDiffType.NormalDiff);
                        if (_levelInfo != null && _id == 10201 && _stepGuidObj.trigger[1] == 2210202)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10021 && _stepGuidObj.trigger[1] == 2210502)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10348 && _stepGuidObj.trigger[1] == 2210802)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10362 && _stepGuidObj.trigger[1] == 2210203)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10807 && _stepGuidObj.trigger[1] == 2210404)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 12001 && _stepGuidObj.trigger[1] == 2210503)
                        {
                            isGuide = true;
                            break;
                        }
                        else if (_levelInfo != null && _id == 10105 && _stepGuidObj.trigger[1] == 2210703)
                        {
                            isGuide = true;
                            break;
                        }
                    }
                }
            }
        }
        return isGuide;
    }

    /// <summary>
    /// blank_type selects one of two mask sets, and nothing changes if that mask is already active.
    /// blank_size[0..1] sizes the hole and ring01, and blank_size[4..5] sizes the inner centre, so
    /// at least six entries are read. For example, {200,100,_,_,180,80} gives a 200x100 hole with a
    /// 180x80 centre. ring02 is hidden before the mask refreshes and shows its ring.
    /// </summary>
    private void ShowMask()
    {
        bg_mask.gameObject.SetActive(false);
        GameObject centerMask = null;
        GameObject centerAnchor = null;
        GuideMask maskScript1 = null;
        GameObject centerCenter = null;
        GameObject ring01 = null;
        GameObject ring02 = null;
        switch (nowGuideObj.blank_type)
        {
            case 0:
                centerMask = mask;
                centerAnchor = maskCenter;
                maskScript1 = maskScript;
                centerCenter = Center2;

                ring01 = this.ring01;
                ring02 = this.ring02;
                break;
            case 1:
                centerMask = mask2;
                centerAnchor = maskCenter2;
                maskScript1 = maskScript2;
                centerCenter = Center2_2;

                ring01 = this.ring01_2;
                ring02 = this.ring02_2;
                break;
        }

        if (!centerMask.activeSelf)
        {
            centerMask.SetActive(true);
            Vector2 _pos = point1.anchoredPosition;
            (centerAnchor.transform as RectTransform).anchoredPosition = _pos;
            RectTransform _trans = (centerAnchor.transform as RectTransform);
            Vector2 _size = new Vector2(nowGuideObj.blank_size[0], nowGuideObj.blank_size[1]);
            (ring01.transform as RectTransform).sizeDelta = _size;
            _trans.sizeDelta = _size;

            (centerCenter.transform as RectTransform).sizeDelta = new Vector2(nowGuideObj.blank_size[4], nowGuideObj.blank_size[5]);

            ring02.SetActive(false);
            maskScript1.Refrsh();
            maskScript1.ShowRing();
        }
    }

    /// <summary>
    /// type_guide 0 shows no dialogue and calls talkEnd at once. Value 1 uses the battle dialog and
    /// 2 the normal one, and each passes talkEnd on. For 2, the background is shown only when
    /// matching before or after text exists, and uiType 1 always hides it. Any other value does
    /// nothing and does not call talkEnd.
    /// </summary>
    private void ShowDialogue(int type, bool beforOrAtferAction, Action talkEnd, int uiType = 0)
    {
        if (nowGuideObj.type_guide == 0)
        {
            if (talkEnd != null)
            {
                bg_mask.gameObject.SetActive(false);

                talkEnd();
            }
        }
        else if (nowGuideObj.type_guide == 1)
        {
            _guideDialogAnimationBattle.ShowTalk(nowGuideObj, type, beforOrAtferAction, talkEnd);
        }
        else if (nowGuideObj.type_guide == 2)
        {
            _guideDialogAnimation.ShowTalk(nowGuideObj, type, beforOrAtferAction, talkEnd);

            if ((nowGuideObj.talkbefore_text.Length > 0 && beforOrAtferAction == true) || (nowGuideObj.talkafter_text.Length > 0 && beforOrAtferAction == false))
            {
                bg_mask.gameObject.SetActive(true);
            }

            if (uiType == 1)
            {
                bg_mask.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Hides whichever dialog ShowDialogue used: the battle one for type_guide 1, and the normal
    /// one otherwise.
    /// </summary>
    private void HideDialogue()
    {
        if (nowGuideObj.type_guide == 1)
        {
            _guideDialogAnimationBattle.Hide();
        }
        else
        {
            _guideDialogAnimation.Hide();
        }
    }

    #endregion
}
