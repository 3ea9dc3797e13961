/*
 * Shows the daily sign-in rewards in a scrolling list, plus up to three cumulative rewards that
 * light up and get red dots once enough days are signed. Open asks the server for sign info on the
 * first open or when SignInDataManager marks the data stale. Otherwise it only refills the list
 * from the cached m_Info. ResponseSignInfo stores the data and runs InitViewCoroutine, which fills
 * the count and cumulative slots, then the list, and may trigger auto-sign. Bus events registered
 * in Awake and removed in OnDestroy keep the count current and hide or restore glows and canvas
 * sorting while the reward or rule popups are open.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using jalvonia.game.common;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using game.common;
using game.common.manager;
using game.common.ui.events;
using game.modules;
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.utils;
using utils;


using MsgPb;
using AssemblyCSharp;

public class UISignView : ViewBase
{
    /// <summary>
    /// Hidden in Start. The list content comes from m_ScrollView.SetData with SignCellData entries
    /// built in SetSignCellInfo.
    /// </summary>
    [UIChild("SignCell")]
    GameObject m_CellObj = null;
    /// <summary>
    /// 签到ScrollView
    /// </summary>
    [UIChild("Image_fanwei")]
    SuperList m_ScrollView = null;
    /// <summary>
    /// 累计签到奖励
    /// </summary>
    List<MsgPb.SignTotalAward> m_TotalRewardList = new List<SignTotalAward>();
    /// <summary>
    /// 累积签到文本数量
    /// </summary>
    [UIChild("Text_ljqd_num")]
    Text m_SignedDaysText = null;
    /// <summary>
    /// 关闭按钮
    /// </summary>
    [UIChild("Btn_close")]
    Button m_CloseBtn = null;
    /// <summary>
    /// 帮助按钮
    /// </summary>
    [UIChild("Btn_question")]
    Button m_InfoHelpObj = null;
    /// <summary>
    /// 累积签到次数列表
    /// </summary>
    [UIList("Panel_list", 1, 3)]
    List<GameObject> m_RewardList = null;
    /// <summary>
    /// 累积签到次数提示文本
    /// </summary>
    [UIList("Text_lj_num", 1, 3)]
    List<Text> m_AccumulativeDaysList = null;
    /// <summary>
    /// 累积签到光圈界面动画
    /// </summary>
    [UIList("Image_list_box", 1, 3)]
    List<GameObject> m_AccumulativeAnimatorList = null;
    /// <summary>
    /// 累积奖励红点显示位置列表
    /// </summary>
    [UIList("Image_list_icon", 1, 3)]
    List<GameObject> m_RedDotPosList = null;
    /// <summary>
    /// 签到特殊光效对象
    /// </summary>
    GameObject[] m_RewardEffectList = new GameObject[3];
    /// <summary>
    /// 当前签到天数
    /// </summary>
    int m_SignIndex = 0;
    /// <summary>
    /// 签到总次数
    /// </summary>
    int m_SignedDays = 0;
    /// <summary>
    /// 总奖励选中索引
    /// </summary>
    int m_SelectRewardIndex = 0;
    /// <summary>
    /// 是否已初始化
    /// </summary>
    bool m_IsInitialized = false;
    /// <summary>
    /// 签到信息
    /// </summary>
    SignInfo m_Info = null;
    #region MonoBehaviour


    /// <summary>
    /// Registers five bus listeners, RECONNECT_SUCCESS plus four SignInDataManager events.
    /// OnDestroy removes the same five, so any listener added here needs a matching removal there.
    /// </summary>
    void Awake()
    {
        this.InitAllChildren();
        m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
        m_InfoHelpObj.onClick.AddListener(OnHelpInfo);
        EventBus.Instance.Add("RECONNECT_SUCCESS", OnNetworkReconnect);
        EventBus.Instance.Add(SignInDataManager.Instance.EventUpdateSignDays, OnSignDaysUpdate);
        EventBus.Instance.Add(SignInDataManager.Instance.EventCloseSignRewardWindow, OnCloseSignRewardWindow);
        EventBus.Instance.Add(SignInDataManager.Instance.EventOpenSignRewardWindow, OnOpenSignRewardWindow);
        EventBus.Instance.Add(SignInDataManager.Instance.EventUpdateTotalReward, OnUpdateSignTotalReward);

        // Every cumulative slot shares OnCheckAccumulativeReward, which identifies the slot by
        // comparing it against these list entries.
        for (int i = 0; i < m_RewardList.Count; ++i)
        {
            UIEventListener.Get(m_RewardList[i]).onClick = OnCheckAccumulativeReward;
        }

        // For each box, finds the chest image and then the glow effect under that image's parent,
        // stores the glow at the same index and hides it. m_RewardEffectList has three slots, so
        // indices here must stay within 0 to 2.
        for (int i = 0; i < m_AccumulativeAnimatorList.Count; ++i)
        {
            GameObject box = PublicTools.FindChild(m_AccumulativeAnimatorList[i].gameObject, "Image_baoxiang_close");
            m_RewardEffectList[i] = PublicTools.FindChild(box.transform.parent.gameObject, "eff_map_UIPanel_chests_normal_box");
            m_RewardEffectList[i].SetActive(false);
        }

        // Sent here at creation and again from OnCloseSignRewardWindow, so listeners of
        // EventStartSignEffect receive true after each reward popup closes.
        StartSignCellEffect();
    }

    // Use this for initialization
    void Start()
    {
        m_CellObj.SetActive(false);
    }

    void OnDestroy()
    {
        EventBus.Instance.Remove("RECONNECT_SUCCESS", OnNetworkReconnect);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventUpdateSignDays, OnSignDaysUpdate);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventCloseSignRewardWindow, OnCloseSignRewardWindow);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventOpenSignRewardWindow, OnOpenSignRewardWindow);
        EventBus.Instance.Remove(SignInDataManager.Instance.EventUpdateTotalReward, OnUpdateSignTotalReward);
    }

    /// <summary>
    /// 初始化界面协程
    /// </summary>
    /// <returns></returns>
    IEnumerator InitViewCoroutine()
    {
        // cur_index later decides which list entry DisplayIndex scrolls to. total_sign is compared
        // with each cumulative award's total_times.
        m_SignIndex = m_Info.cur_index;
        m_SignedDays = m_Info.total_sign;

        m_SignedDaysText.text = m_SignedDays.ToString();

        m_TotalRewardList = m_Info.total_award.total_awards;
        SetTotalAwardInfo(m_TotalRewardList);
        // Each stage ends with a wait until end of frame, so the slots, the list and the auto-sign
        // check are set up on separate frames.
        yield return Yielders.EndOfFrame;

        SetSignCellInfo(m_Info.normal_items);
        yield return Yielders.EndOfFrame;
        StartCoroutineManager.Start(DisplayGetSignItem());
        // Set only after the coroutine reaches its end. Until then, Open and a reconnect still
        // send a new request.
        m_IsInitialized = true;
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    void InitView()
    {
        // Does the same steps as InitViewCoroutine, all within one frame.
        m_SignIndex = m_Info.cur_index;
        m_SignedDays = m_Info.total_sign;

        m_SignedDaysText.text = m_SignedDays.ToString();

        m_TotalRewardList = m_Info.total_award.total_awards;
        SetTotalAwardInfo(m_TotalRewardList);

        SetSignCellInfo(m_Info.normal_items);
        StartCoroutineManager.Start(DisplayGetSignItem());
        m_IsInitialized = true;
    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    void InitViewNoChange()
    {
        // Reuses the cached m_Info and m_SignIndex and leaves the count and cumulative slots as
        // they were. The list must be rebuilt because Back clears it.
        SetSignCellInfo(m_Info.normal_items);
        m_ScrollView.DisplayIndex(m_SignIndex);
    }

    public override void Open(PanelModelBase model)
    {
        base.Open(model);

        SignInDataManager.Instance.IsInSigning = false;
        // For example, the first open has m_IsInitialized false and requests data. A later open
        // with IsNeedUpdateInfo false just calls InitViewNoChange.
        if (m_IsInitialized == false || SignInDataManager.Instance.IsNeedUpdateInfo)
            RequestSignInfo();
        else
            InitViewNoChange();
    }

    public override void Back()
    {
        // The list is cleared on every close, and the next Open refills it either way.
        m_ScrollView.Clear();
        base.Back();
    }

    /// <summary>
    /// 签到次数更新时调用
    /// </summary>
    void OnSignDaysUpdate(SimpleEvent se)
    {
        // Adds one locally instead of refetching. For example, 6 becomes 7, and a cumulative award
        // with total_times 7 then shows its glow and red dot.
        m_SignedDays += 1;
        m_SignedDaysText.text = m_SignedDays.ToString();
        SetTotalAwardInfo(m_TotalRewardList);
    }

    /// <summary>
    /// 打开获取签到奖励面板事件
    /// </summary>
    /// <param name="se"></param>
    void OnOpenSignRewardWindow(SimpleEvent se)
    {
        // While the reward window is open, the boxes lose override sorting, their glows are hidden
        // and the stop-effect event carries false.
        ChangeSubCanvasSorting(true);
        ShowOrStopSignEffect(false);
    }

    void OnUpdateSignTotalReward(SimpleEvent se)
    {
        // The event's first data element must be a List<SignTotalAward>; anything else makes the
        // cast throw.
        m_TotalRewardList = (List<SignTotalAward>)se.data[0];
        SetTotalAwardInfo(m_TotalRewardList);
    }
    /// <summary>
    /// 关闭获取签到奖励面板事件
    /// </summary>
    /// <param name="se"></param>
    void OnCloseSignRewardWindow(SimpleEvent se)
    {
        // Undoes OnOpenSignRewardWindow, then re-sends the start-effect event.
        ChangeSubCanvasSorting(false);
        ShowOrStopSignEffect(true);

        StartSignCellEffect();
    }


    /// <summary>
    /// 蒙板关闭
    /// </summary>
    /// <param name="obj"></param>
    void OnMaskClicked(GameObject obj)
    {
        Back();
    }

    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    void OnCloseBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        Back();
    }

    /// <summary>
    /// 帮助按钮点击
    /// </summary>
    void OnHelpInfo()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        UIRuleModel model = new UIRuleModel();
        // The rule text is loaded with automatic_sign_playerlevel from StaticData's CommonObj
        // entry as its format argument.
        model.ruleStr = TextCsv.Load("sign_5", new object[] { StaticData.GetData<CommonObj>(1).automatic_sign_playerlevel });
        // OnSignRulePanelClosed unsubscribes itself, so it runs once for this model.
        model.OnRulePanelClose += OnSignRulePanelClosed;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.RuleView, model);
        // Hides glows and sorting the same way the reward popup does, and OnSignRulePanelClosed
        // undoes it.
        ChangeSubCanvasSorting(true);
        ShowOrStopSignEffect(false);
    }

    void OnSignRulePanelClosed(UIRuleModel self)
    {
        self.OnRulePanelClose -= OnSignRulePanelClosed;
        ChangeSubCanvasSorting(false);
        ShowOrStopSignEffect(true);
    }
    /// <summary>
    /// 请求签到信息
    /// </summary>
    void RequestSignInfo()
    {
        ReqSignInfo req = new ReqSignInfo();
        // The reply arrives in ResponseSignInfo under RET_SIGN_INFO.
        DOAService.Instance.CallRemote(Command.REQ_SIGN_INFO, req, Command.RET_SIGN_INFO, ResponseSignInfo);
    }
    /// <summary>
    /// 响应签到信息
    /// </summary>
    void ResponseSignInfo(byte[] data)
    {
        RetSignInfo ret = ProtobufHelper.DeSerialize<RetSignInfo>(data);
        // A nonzero ret_code shows an alert and leaves m_Info, m_IsInitialized and
        // IsNeedUpdateInfo as they were, so a later open of an uninitialized view requests again.
        if (ret.ret_code != 0)
        {
            AlertPup.Instance().AlertOfTextID("UI_common_abnormal_1");
            return;
        }
        this.m_Info = ret.sign_info;
        StartCoroutineManager.Start(InitViewCoroutine());
        // Cleared as soon as the reply is accepted, while InitViewCoroutine is still running.
        SignInDataManager.Instance.IsNeedUpdateInfo = false;
    }

    /// <summary>
    /// 设置总奖励信息
    /// </summary>
    /// <param name="awardInfo">奖励信息</param>
    void SetTotalAwardInfo(List<SignTotalAward> awardInfo)
    {
        // The index i carries over between the two loops. The first fills the slots that awardInfo
        // covers and the second hides the rest. For example, 2 awards and 3 slots fill slots 0 and
        // 1 and hide slot 2 with its red dot off. awardInfo must not have more entries than the
        // slot lists.
        int i = 0;
        for (; i < awardInfo.Count; ++i)
        {
            m_AccumulativeDaysList[i].text = TextCsv.Load("sign_7", new object[] { awardInfo[i].total_times });

            // For example, with total_times 7, seven signed days turn the glow and red dot on, and
            // six turn both off.
            if (m_SignedDays >= awardInfo[i].total_times)
            {
                m_RewardEffectList[i].SetActive(true);
                RedDotCreater.Instance.SetRedDotState(true, m_RedDotPosList[i], RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                m_RewardEffectList[i].SetActive(false);
                RedDotCreater.Instance.SetRedDotState(false, m_RedDotPosList[i], RedPosition.Top_Right, RedDotType.NormalRed);
            }
        }

        for (; i < m_RewardList.Count; ++i)
        {
            m_RewardList[i].SetActive(false);
            RedDotCreater.Instance.SetRedDotState(false, m_RedDotPosList[i], RedPosition.Top_Right, RedDotType.NormalRed);
        }
    }

    /// <summary>
    /// 设置签到奖励信息
    /// </summary>
    /// <param name="infoList">签到奖励信息</param>
    void SetSignCellInfo(List<SignNormalAward> infoList)
    {
        // Wraps each SignNormalAward in order, so list entry i matches normal_items[i] and
        // DisplayIndex(m_SignIndex) scrolls to the cur_index entry.
        List<SignCellData> cellInfo = new List<SignCellData>();
        for (int i = 0; i < infoList.Count; ++i)
        {
            SignCellData data = new SignCellData();
            data.awardItem = infoList[i];
            cellInfo.Add(data);
        }
        m_ScrollView.SetData(cellInfo);
        m_ScrollView.DisplayIndex(m_SignIndex);
    }

    /// <summary>
    /// 播放签到动画
    /// </summary>
    IEnumerator DisplayGetSignItem()
    {
        // Waits half a second after setup. EventAutoSign is sent only when the manager's
        // IsNeedAutoSign is set.
        yield return Yielders.WaitForSeconds(0.5f);

        if (SignInDataManager.Instance.IsNeedAutoSign)
            EventBus.Instance.Dispatch(SignInDataManager.Instance.EventAutoSign);
    }

    /// <summary>
    /// 查看累积签到奖励
    /// </summary>
    /// <param name="obj">选择对象</param>
    public void OnCheckAccumulativeReward(GameObject obj)
    {
        // Any object other than the first two maps to index 2. ShowPopupWindow then reads
        // m_TotalRewardList at that index, so the entry must exist.
        if (obj == m_RewardList[0])
            m_SelectRewardIndex = 0;
        else if (obj == m_RewardList[1])
            m_SelectRewardIndex = 1;
        else
            m_SelectRewardIndex = 2;
        ShowPopupWindow(m_SelectRewardIndex);
    }

    /// <summary>
    /// 框框弹出
    /// </summary>
    /// <param name="index">选择索引</param>
    void ShowPopupWindow(int index)
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        // The popup receives the award and the current day count. The stop-effect event with false
        // and the sorting change are undone in OnCloseSignRewardWindow.
        SignRewardInfo rewardInfo = new SignRewardInfo();
        rewardInfo.Award = m_TotalRewardList[index];
        rewardInfo.SignDays = m_SignedDays;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.SignReward, rewardInfo);
        SimpleEvent se = new SimpleEvent(SignInDataManager.Instance.EventStopSignEffect);
        se.data = new object[] { false };
        EventBus.Instance.Dispatch(se);
        ChangeSubCanvasSorting(true);
    }

    /// <summary>
    /// 开始签到天数提示光圈效果
    /// </summary>
    void StartSignCellEffect()
    {
        SimpleEvent se = new SimpleEvent(SignInDataManager.Instance.EventStartSignEffect);
        se.data = new object[] { true };
        EventBus.Instance.Dispatch(se);
    }

    /// <summary>
    /// With true, turns off override sorting and hides each glow without touching red dots. With
    /// false, raises each box to sortingOrder 1 and re-checks glow and red dot against the award
    /// list, the same way SetTotalAwardInfo does.
    /// </summary>
    void ChangeSubCanvasSorting(bool isClosedSorting)
    {
        for (int i = 0; i < m_AccumulativeAnimatorList.Count; ++i)
        {
            if (isClosedSorting)
            {
                m_AccumulativeAnimatorList[i].gameObject.GetComponent<Canvas>().overrideSorting = false;
                m_RewardEffectList[i].SetActive(false);
            }
            else
            {
                Canvas cav = m_AccumulativeAnimatorList[i].gameObject.GetComponent<Canvas>();
                cav.overrideSorting = true;
                cav.sortingOrder = 1;

                // The bounds check gives boxes past the award count a red dot set off, and their
                // glow is left as it was.
                if (i < m_TotalRewardList.Count && m_SignedDays >= m_TotalRewardList[i].total_times)
                {
                    m_RewardEffectList[i].SetActive(true);
                    RedDotCreater.Instance.SetRedDotState(true, m_RedDotPosList[i], RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else
                {
                    RedDotCreater.Instance.SetRedDotState(false, m_RedDotPosList[i], RedPosition.Top_Right, RedDotType.NormalRed);
                }
            }
        }
    }
    /// <summary>
    /// Sends EventStopSignEffect with isShow as its only data. It is false when a popup opens and
    /// true when one closes.
    /// </summary>
    void ShowOrStopSignEffect(bool isShow)
    {
        SimpleEvent se = new SimpleEvent(SignInDataManager.Instance.EventStopSignEffect);
        se.data = new object[] { isShow };
        EventBus.Instance.Dispatch(se);
    }
    /// <summary>
    /// 网络重新连接成功回调
    /// </summary>
    /// <param name="se"></param>
    void OnNetworkReconnect(SimpleEvent se)
    {
        // Ignores reconnects while this object is inactive. Otherwise it applies the same refetch
        // condition as Open.
        if (gameObject.activeSelf == false)
            return;

        if (m_IsInitialized == false || SignInDataManager.Instance.IsNeedUpdateInfo)
            RequestSignInfo();
    }

    #endregion
}
