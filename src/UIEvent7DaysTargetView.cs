/*
 * Drives a seven-day target event panel. It asks the server for each unlocked day's target list,
 * and InitInfo waits for each request to settle before sending the next. The selected day's
 * targets are grouped by type into up to three right-aligned tabs, and the chosen group feeds a
 * scrolling list. Day buttons show claimed/total counts and red dots for claimable targets, and a
 * running total progress value picks the reward tier shown on the main view and in a popup. Open
 * starts InitInfo, which calls base.Open only at its end; the first list fill sets
 * m_IsInitialized, which gates Update, Back and Close.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common;
using game.common.info.data;
using MsgPb;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using utils;

public class UIEvent7DaysTargetView : ViewBase
{
    /// <summary>
    /// Day 8 is the claim day that follows the seven target days. EventDays above 7 switches the
    /// main button to the final-award claim state, and day loops stop below this value because only
    /// seven day buttons exist.
    /// </summary>
    private const int c_TotalEventDays = 8;
    //页签数目
    private const int c_TargetTypeMax = 3;
    //左边的日期按钮资源名字
    private const string c_NormalDayImageName = "dailygoals04";
    private const string c_NormalDayGrayImageName = "dailygoals05";
    //日期
    [UIChild("DayBtnController")]
    private TabController m_DaysBtnCtrl;
    /// <summary>
    /// Day buttons are indexed 0..6 while day numbers are 1-based, so day d uses index d - 1 in
    /// these lists.
    /// </summary>
    [UIList("btn_day", 1, 7, false)]
    private List<GameObject> m_DaysBtnList;
    [UIList("btn_normal_day", 1, 7, false)]
    private List<GameObject> m_DaysBtnNormalList;
    [UIList("btn_select_day", 1, 7, false)]
    private List<GameObject> m_DaysBtnSelectList;
    //页签
    [UIChild("YeQianBtnController")]
    private TabController m_TabsBtnCtrl;
    /// <summary>
    /// The three tab slots are filled right-aligned. With fewer than three target types, the
    /// leading slots are hidden (see UpdateDayListInfo).
    /// </summary>
    [UIList("btn_tabs", 1, 3, false)]
    private List<GameObject> m_TabsBtnList;
    [UIList("Text_tabs_normal", 1, 3, false)]
    private List<Text> m_TabsNormalBtnTextList;
    [UIList("Text_tabs_select", 1, 3, false)]
    private List<Text> m_TabsSelectBtnTextList;
    //剩余时间
    [UIChild("Text_time_desc")]
    private Text m_LeftTimeText;
    //领取大奖按钮
    [UIChild("btn_lqjl")]
    private Button m_GetFinalAwardBtn;
    [UIChild("Text_lqjl")]
    private Text m_GetFinalAwardBtnText;
    //查看大奖按钮
    [UIChild("btn_ckjl")]
    private Button m_CheckFinalAwardBtn;
    //List列表
    [UIChild("ScrollView")]
    private SuperList m_ScrollView;
    //总进度
    [UIChild("Text_schedule_num")]
    private Text m_TotalProgressText;
    [UIChild("Panel_schedule")]
    private Slider m_ProgressBar;
    //剩余时间-天
    [UIChild("Text_time_num")]
    private Text m_RemainderTimeText;
    //当前获得碎片数目
    [UIChild("Text_acquire_num")]
    private Text m_CurrentGetScrapsNumText;
    //图标显示位置
    [UIChild("Image_hero_debris")]
    private Transform m_ItemIconPosParent;
    //返回活动页面按钮
    [UIChild("Button_Close")]
    private Button m_CloseBtn;
    [UIChild("Text_ms")]
    private Text Text_ms;
    [UIChild("Panel_list_anim")]
    private Animation m_ListAnimation;
    [UIChild("Image_time")]
    private GameObject m_TimePanel;
    [UIChild("Text_hdyjs")]
    private GameObject m_TimeOverPanel;
    //总进度图标的预设
    private GameObject m_ItemIconPref;
    private readonly Color32 m_NormalTextColor = new Color32(25, 81, 164, 255);
    private readonly Color32 m_NormalGrayTextColor = new Color32(79, 79, 79, 255);
    //当前选择的是第几天的礼包
    private uint m_SelectDay = 1;
    //剩余活动天数
    private int m_RemainEventDays = UIEvent7DaysTargetView.c_TotalEventDays - 1;
    //List列表文本对应策划表里的活动类型字段
    private Dictionary<int, List<Event7DaysTargetCellDataInfo>> m_TargetInfoDic = new Dictionary<int, List<Event7DaysTargetCellDataInfo>>();
    //表示用于显示按钮字段对应的ID编号
    private Dictionary<int, string> m_TargetTypeTextDic = new Dictionary<int, string>();
    /// <summary>
    /// Holds the type keys of m_TargetInfoDic in the order they first appear in the day's data. A
    /// tab slot minus the number of hidden slots indexes this list, and m_CurrentTypeIdIndex points
    /// into it.
    /// </summary>
    private List<int> m_TypeIdList = new List<int>();
    //和服务器建立连接时，一次只发送一条
    private bool m_IsCommunicating;
    //是否向服务器请求了所需数据
    private bool m_IsInitialized;
    //总进度
    private int m_CurrentTotalProgress;
    //是否需要更新页面List列表
    private bool m_IsNeedUpdateList = true;
    //按天按钮选中特效列表
    private GameObject[] m_DaySelectEffArray = new GameObject[7];
    //是否需要切换标签
    private bool m_IsChangeTab;
    //第几个页签
    private int m_CurrentTypeIdIndex;
    //是否需要刷新当前类型ID的下标
    private bool m_IsNeedInitIndex;
    //打开界面传进来的model
    private PanelModelBase m_BaseModel;
    //正在运行的加载协程
    private IEnumerator m_InitInfoCoroutine;

    //点击查看大奖才显示的界面
    [UIChild("Panel_popUp")]
    private GameObject m_PopupView;
    //查看界面的领取双天大奖按钮
    [UIChild("btn_lq_popup")]
    private Button m_GetFinalAwardPopupBtn;
    [UIChild("Text_lq_popup")]
    private Text m_GetFinalAwardPopupBtnText;
    //关闭查看界面
    [UIChild("btn_close_popup")]
    private Button m_ClosePopupBtn;
    //剩余时间文本
    [UIChild("Text_time_popup")]
    private Text m_RemainderTimePopupText;
    //左边的提示面板，显示当前灵魄数目
    [UIChild("panel_text1")]
    private GameObject m_CurrentRewardTipsPopupObj;
    [UIChild("Text_text1_num")]
    private Text m_CurrentProgressPopupText;
    [UIChild("Text_text2_num")]
    private Text m_CurrentScrapPopupText;
    //右边的提示面板，显示下一块领取的礼品信息
    [UIChild("panel_text2")]
    private GameObject m_NextRewardTipsPopupObj;
    [UIChild("Text_text3_num")]
    private Text m_NextProgressPopupText;
    [UIChild("Text_text4_num")]
    private Text m_NextScrapPopupText;
    //显示碎片图标的位置
    [UIChild("Image_hero_popup")]
    private Transform m_ItemIconPosPopupParent;
    /// <summary>
    /// Popup icon instance, created on the first ShowPopupView and destroyed in OnDestroy.
    /// m_ItemIconPref plays the same role on the main view.
    /// </summary>
    private GameObject m_ItemIconPopupPref;
    //控制剩余时间的显示
    private GameObject m_RemainderTimePopupTextObj;

    #region 原始List列表GameObject
    [UIChild("Panel_task")]
    private GameObject m_TaskCell;
    #endregion

    /// <summary>
    /// Binds the UI fields, wires the button and tab handlers once for the object's lifetime, and
    /// subscribes to reconnect events. The progress and day-list events are added in Open and
    /// removed in Back or Close.
    /// </summary>
    private void Awake()
    {
        this.InitAllChildren();
        m_CloseBtn.onClick.AddListener(OnCloseBtnClicked);
        m_DaysBtnCtrl.OnButtonClicked += OnDaysBtnClicked;
        // PreButtonClicked gates a day tab: OnPreDaysBtnClicked returns false for days not yet
        // unlocked.
        m_DaysBtnCtrl.PreButtonClicked += OnPreDaysBtnClicked;
        m_TabsBtnCtrl.OnButtonClicked += OnTabsBtnClicked;
        m_GetFinalAwardBtn.onClick.AddListener(OnGetFinalAwardBtnClicked);
        m_CheckFinalAwardBtn.onClick.AddListener(OnCheckFinalAwardBtnClicked);

        EventBus.Instance.Add("RECONNECT_SUCCESS", new Action<SimpleEvent>(OnNetworkReconnect));

        m_PopupView.SetActive(false);
        InitPopupViewInfo();
        UiUtils.SetGaryMaskMaterial(m_GetFinalAwardBtn.gameObject, false);
        UiUtils.SetGaryMaskMaterial(m_GetFinalAwardPopupBtn.gameObject, false);
        // Both flags start true so that the first response for the selected day resets the type
        // index to 0 and restarts the tab controller on its first visible slot.
        m_IsNeedInitIndex = true;
        m_IsChangeTab = true;
        // Cached so that Update can test and hide the popup countdown without looking it up every
        // frame.
        m_RemainderTimePopupTextObj = m_RemainderTimePopupText.gameObject;

        m_TaskCell.SetActive(false);

        // m_DaySelectEffArray holds seven slots, so the select-button list must not exceed seven
        // entries.
        for (int i = 0, len = m_DaysBtnSelectList.Count; i < len; ++i)
        {
            m_DaySelectEffArray[i] = m_DaysBtnSelectList[i].FindChild("eff_UIOATabBtnPrefab");
        }
    }

    private void OnDestroy()
    {
        // Only the reconnect handler is removed here; the progress and list handlers are removed
        // in Back or Close.
        EventBus.Instance.Remove("RECONNECT_SUCCESS", new Action<SimpleEvent>(OnNetworkReconnect));
        if (m_ItemIconPref != null)
        {
            GameObject.Destroy(m_ItemIconPref);
        }
        if (m_ItemIconPopupPref != null)
        {
            GameObject.Destroy(m_ItemIconPopupPref);
        }
    }

    /// <summary>
    /// Resets the request and list flags and paints progress and day counts from what the manager
    /// already holds. It then starts InitInfo, and base.Open runs at the end of that coroutine,
    /// after the server data has arrived.
    /// </summary>
    public override void Open(PanelModelBase model)
    {
        m_BaseModel = model;
        Text_ms.text = TextCsv.Load("UI_Common_Text_132");
        m_IsCommunicating = false;
        m_IsInitialized = false;
        m_IsNeedUpdateList = true;
        UpdateTotalProgress();
        UpdateTotalProgressAward();
        // Refreshes days 1..EventDays but never day 8; for example, EventDays 8 refreshes days 1
        // to 7.
        for (int i = 1; i <= UIEvent7DaysTargetManager.Instance.EventDays; ++i)
        {
            if (i < c_TotalEventDays)
            {
                UpdateDaysProgress(i);
            }
        }
        // The coroutine is kept so that a network reconnect can stop and restart it.
        m_InitInfoCoroutine = InitInfo(model);
        StartCoroutineManager.Start(m_InitInfoCoroutine);

        EventBus.Instance.Add(Event7DaysTargetEvent.UPDATE_TOTAL_PROGRESS, new Action<SimpleEvent>(UpdateTotalProgress));
        EventBus.Instance.Add(Event7DaysTargetEvent.UPDATE_DAY_LIST_INFO, new Action<SimpleEvent>(UpdateDayListInfo));
    }

    /// <summary>
    /// Does nothing until the first list fill has set m_IsInitialized. A Back during loading
    /// therefore leaves the panel open and its event handlers registered.
    /// </summary>
    public override void Back()
    {
        if (!m_IsInitialized)
        {
            return;
        }
        EventBus.Instance.Remove(Event7DaysTargetEvent.UPDATE_TOTAL_PROGRESS, new Action<SimpleEvent>(UpdateTotalProgress));
        EventBus.Instance.Remove(Event7DaysTargetEvent.UPDATE_DAY_LIST_INFO, new Action<SimpleEvent>(UpdateDayListInfo));
        m_ScrollView.Clear();
        UIEvent7DaysTargetManager.Instance.CheckNeedDisplayMenuRedDot();
        base.Back();
    }

    /// <summary>
    /// Same initialization guard as Back, but here the list is kept and the menu red dot is not
    /// rechecked.
    /// </summary>
    public override void Close()
    {
        if (!m_IsInitialized)
        {
            return;
        }
        EventBus.Instance.Remove(Event7DaysTargetEvent.UPDATE_TOTAL_PROGRESS, new Action<SimpleEvent>(UpdateTotalProgress));
        EventBus.Instance.Remove(Event7DaysTargetEvent.UPDATE_DAY_LIST_INFO, new Action<SimpleEvent>(UpdateDayListInfo));
        base.Close();
    }

    /// <summary>
    /// Runs the countdown once initialized: t is the remaining event time in seconds, and day is
    /// its whole-day count.
    /// </summary>
    private void Update()
    {
        if (m_IsInitialized)
        {
            int t = UIEvent7DaysTargetManager.Instance.GetRemainTime();
            if (t > 0)
            {
                int day = t / 86400;
                if (day >= 1)
                {
                    m_LeftTimeText.text = TextCsv.Load("UI_activity_desc_9");
                    // The final whole day is not counted as time remaining. For example, t = 90000
                    // gives day 1 and displays 3600 seconds; below one day the time-over panel
                    // replaces the countdown.
                    m_RemainderTimeText.text = TimeUtils.SecondsToDHHMMSS(t - 86400);
                    m_TimePanel.SetActive(true);
                    m_TimeOverPanel.SetActive(false);
                }
                else
                {
                    m_TimePanel.SetActive(false);
                    m_TimeOverPanel.SetActive(true);
                }
                // The event day is computed from the new whole-day count. For example, if 4 days
                // were left and now 3 are left, day 8 - 3 = 5 is refreshed and ungreyed.
                if (m_RemainEventDays != day)
                {
                    m_RemainEventDays = day;
                    int curEventDay = c_TotalEventDays - m_RemainEventDays;
                    UIEvent7DaysTargetManager.Instance.EventDays = curEventDay;
                    if (curEventDay < c_TotalEventDays)
                    {
                        RequestGetTargetDaysInfo((uint)curEventDay);
                        SetDaysTabGrayState(curEventDay - 1);
                    }
                    UpdateTotalProgress();
                }
                // The popup countdown shows day - 1 days plus the hour and minute fields of the
                // part-day. For example, t = 180000 is day 2 with remainder 7200, shown as 1 day
                // and 2 hours. Once this text object is hidden, nothing here enables it again.
                if (m_RemainderTimePopupTextObj.activeSelf && day > 0)
                {
                    t %= 86400;
                    if (day >= 1)
                    {
                        string[] timeStr = TimeUtils.SecondsToHHMMSS(t).Split(':');
                        m_RemainderTimePopupText.text = TextCsv.Load("UI_activity_desc_4", day - 1, timeStr[0], timeStr[1]);
                    }
                    else
                    {
                        m_RemainderTimePopupText.text = TextCsv.Load("UI_Common_Text_149");
                    }
                }
                else
                {
                    m_RemainderTimePopupTextObj.SetActive(false);
                }
                // EventDays is rewritten every frame from the current day count, which keeps it at
                // 8 - day even outside the rollover branch.
                UIEvent7DaysTargetManager.Instance.EventDays = c_TotalEventDays - day;
            }
            else
            {
                // When time runs out the panel backs out, which works here because m_IsInitialized
                // is already true, and then destroys itself.
                Back();
                GameObject.Destroy(gameObject);
            }
        }
    }

    /// <summary>
    /// Fetches day data before the panel becomes visible. On first open it requests the selected
    /// day, then every other unlocked day up to 7, waiting while a request is outstanding. After a
    /// completed init, only the selected day is re-requested. It then snapshots remaining days and
    /// total progress, calls base.Open and paints the day buttons.
    /// </summary>
    private IEnumerator InitInfo(PanelModelBase model)
    {
        if (!m_IsInitialized)
        {
            int maxEventDays = UIEvent7DaysTargetManager.Instance.EventDays;
            RequestGetTargetDaysInfo(m_SelectDay);
            for (int days = 1; days < maxEventDays + 1; ++days)
            {
                while (m_IsCommunicating)
                {
                    yield return null;
                }
                // The check comes after the wait, so with EventDays 8 the loop still waits out the
                // day-7 request before breaking at day 8.
                if (days > 7)
                {
                    break;
                }
                // The selected day was already requested before the loop, so it is skipped here.
                if (days != m_SelectDay)
                {
                    RequestGetTargetDaysInfo((uint)days);
                }
            }
            // Yields a single frame rather than waiting until the last request settles, so
            // base.Open may run with one response still pending.
            if (m_IsCommunicating)
            {
                yield return null;
            }
        }
        else
        {
            RequestGetTargetDaysInfo(m_SelectDay);
            while (m_IsCommunicating)
            {
                yield return null;
            }
        }
        // Whole remaining days; for example, 259200 seconds gives 3. Update compares against this
        // value to detect a rollover.
        m_RemainEventDays = UIEvent7DaysTargetManager.Instance.GetRemainTime() / 86400;
        m_CurrentTotalProgress = UIEvent7DaysTargetManager.Instance.GetCurrentTotalEventProgress();
        // Deferred base.Open: the panel opens only after the day requests above.
        base.Open(model);
        for (int i = 0; i < m_DaysBtnList.Count; ++i)
        {
            SetDaysTabGrayState(i);
        }
        UpdateTotalProgress();
        UpdateTotalProgressAward();
        // m_SelectDay is 1-based, hence the - 1.
        m_DaySelectEffArray[m_SelectDay - 1].SetActive(true);
    }

    /// <summary>
    /// keyIndex is 0-based. An unlocked day (keyIndex &lt; EventDays) gets its claimed/total
    /// counts, and a locked one gets the locked-day label on its normal button. For example, with
    /// EventDays 3, indexes 0-2 show counts and 3-6 show the label.
    /// </summary>
    private void SetDaysTabGrayState(int keyIndex)
    {
        if (keyIndex < UIEvent7DaysTargetManager.Instance.EventDays)
        {
            UpdateDaysProgress(keyIndex + 1);
        }
        else
        {
            GameObject normalGo = m_DaysBtnNormalList[keyIndex];
            // The button is switched on for the text lookup and switched back off afterwards, so
            // its visible state is unchanged.
            bool bActive = normalGo.activeSelf;
            if (!bActive)
            {
                normalGo.SetActive(true);
            }
            normalGo.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_25");
            if (!bActive)
            {
                normalGo.SetActive(false);
            }
        }
    }

    #region 设置List列表
    /// <summary>
    /// Pushes one type's targets into the scrolling list, at most once per raised
    /// m_IsNeedUpdateList. A tab change or the first fill resets the list, while later refreshes of
    /// the same tab keep the scroll position. The first fill also marks the panel initialized,
    /// which enables Update, Back and Close.
    /// </summary>
    private void SetListInfo(List<Event7DaysTargetCellDataInfo> listInfo)
    {
        if (!m_IsNeedUpdateList)
        {
            return;
        }
        if (m_IsChangeTab || !m_IsInitialized)
        {
            m_ScrollView.SetData(listInfo);
        }
        else
        {
            m_ScrollView.SetDataAndKeepLocation(listInfo);
        }
        m_IsNeedUpdateList = false;
        m_IsInitialized = true;
    }
    #endregion

    private void OnCloseBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        Back();
    }

    #region 按天数按钮
    /// <summary>
    /// Lets the tab controller switch only to unlocked days. idx is 1-based, so with EventDays 3,
    /// idx 3 passes (2 &lt; 3) and idx 4 is refused.
    /// </summary>
    private bool OnPreDaysBtnClicked(int idx)
    {
        if (idx - 1 < UIEvent7DaysTargetManager.Instance.EventDays)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The list is not rebuilt here. The request's UPDATE_DAY_LIST_INFO event calls
    /// UpdateDayListInfo, which sees m_IsChangeTab and resets the tab row and the scroll position.
    /// </summary>
    private void OnDaysBtnClicked(int idx)
    {
        if (idx == m_SelectDay)
        {
            return;
        }
        if (idx > UIEvent7DaysTargetManager.Instance.EventDays)
        {
            return;
        }
        m_IsNeedUpdateList = true;
        m_IsChangeTab = true;
        // The effect array is 0-based, so both the old and the new day are offset by one.
        m_DaySelectEffArray[m_SelectDay - 1].SetActive(false);
        m_SelectDay = (uint)idx;
        m_DaySelectEffArray[m_SelectDay - 1].SetActive(true);
        RequestGetTargetDaysInfo(m_SelectDay);
    }
    #endregion

    #region 活动类型按钮
    private void OnTabsBtnClicked(int idx)
    {
        // Converts a tab slot into an index into m_TypeIdList, undoing the right alignment. With 2
        // types, slot 0 is hidden and gives -1, which is ignored; slots 1 and 2 give 0 and 1.
        int currentTypeIdIndex = idx - UIEvent7DaysTargetView.c_TargetTypeMax + m_TypeIdList.Count;
        if (currentTypeIdIndex < 0)
        {
            return;
        }
        // m_IsChangeTab is raised only for this SetListInfo call, so the list resets to the top.
        // It is then dropped so that later server refreshes keep the scroll position.
        m_IsChangeTab = true;
        m_IsNeedUpdateList = true;
        m_CurrentTypeIdIndex = currentTypeIdIndex;
        SetListInfo(m_TargetInfoDic[m_TypeIdList[currentTypeIdIndex]]);
        m_IsChangeTab = false;
        m_ListAnimation.Play();
    }
    #endregion

    #region 领取大奖 || 查看大奖
    private void OnGetFinalAwardBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        RequestGetFinalAward();
    }
    private void OnCheckFinalAwardBtnClicked()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        ShowPopupView();
    }
    #endregion

    #region 追溯总进度信息
    /// <summary>
    /// Picks one of three states for the final-award buttons. If already claimed, the claim button
    /// is disabled and the check button hidden. On the claim day (EventDays 8), the claim button is
    /// enabled with a red dot only if progress has reached number_rate of award row 1. Before the
    /// claim day, only the check button is shown. The progress bar and text update in every case.
    /// </summary>
    private void UpdateTotalProgress()
    {
        //进度上限
        int maxProgessNum = UIEvent7DaysTargetManager.Instance.MaxProgessNum;

        if (UIEvent7DaysTargetManager.Instance.IsGetFinalReward)
        {
            RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardPopupBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            m_GetFinalAwardBtn.gameObject.SetActive(true);
            m_GetFinalAwardBtnText.text = TextCsv.Load("UI_button_common_38");
            m_GetFinalAwardBtn.interactable = false;
            m_GetFinalAwardBtn.gameObject.SetGaryMask(1);
            m_CheckFinalAwardBtn.gameObject.SetActive(false);
        }
        else if (UIEvent7DaysTargetManager.Instance.EventDays > UIEvent7DaysTargetView.c_TotalEventDays - 1)
        {
            m_CheckFinalAwardBtn.gameObject.SetActive(false);
            m_GetFinalAwardBtnText.text = TextCsv.Load("UI_AcquireGoods_1");
            m_GetFinalAwardBtn.gameObject.SetActive(true);
            ActivityTargetAwardObj awardData = StaticData.GetData<ActivityTargetAwardObj>(1);
            if (m_CurrentTotalProgress >= awardData.number_rate)
            {
                m_GetFinalAwardBtn.interactable = true;
                m_GetFinalAwardBtn.gameObject.SetGaryMask(0);
                RedDotCreater.Instance.SetRedDotState(true, m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            }
            else
            {
                m_GetFinalAwardBtn.interactable = false;
                RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                m_GetFinalAwardBtn.gameObject.SetGaryMask(1);
            }
        }
        else
        {
            m_GetFinalAwardBtn.gameObject.SetActive(false);
            m_CheckFinalAwardBtn.gameObject.SetActive(true);
            RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }
        // Float division gives a fraction; for example, 30 of 120 fills a quarter of the bar.
        m_ProgressBar.value = (float)m_CurrentTotalProgress / maxProgessNum;
        m_TotalProgressText.text = TextCsv.Load("UI_activity_desc_2", m_CurrentTotalProgress, maxProgessNum);
    }
    /// <summary>
    /// Handler for UPDATE_TOTAL_PROGRESS. Each event adds exactly one point to the local total
    /// without asking the manager, then refreshes the buttons, the reward tier and the selected
    /// day's counts.
    /// </summary>
    private void UpdateTotalProgress(SimpleEvent se)
    {
        m_CurrentTotalProgress++;
        UpdateTotalProgress();
        UpdateTotalProgressAward();
        UpdateDaysProgress((int)m_SelectDay);
    }
    #endregion

    #region 追溯N天大奖奖励信息
    /// <summary>
    /// Shows the current reward tier on the main view. The icon is created once at 0.6 scale under
    /// its anchor and then reused, with count 0 on the icon and the tier's amount in the text. The
    /// award string has the form itemId%amount, so both fields must parse as integers.
    /// </summary>
    private void UpdateTotalProgressAward()
    {
        string awardInfo = GetCurrentTotalTargetAwardInfo();
        string[] award = awardInfo.Split('%'); //{"物品id", "数量"}
        if (m_ItemIconPref == null)
        {
            m_ItemIconPref = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            m_ItemIconPref.transform.SetParent(m_ItemIconPosParent);
            m_ItemIconPref.transform.localPosition = Vector3.zero;
            m_ItemIconPref.transform.localScale = Vector3.one * 0.6f;
        }

        ItemData itemData = new ItemData(int.Parse(award[0]), 0);
        UIItem itemInfo = m_ItemIconPref.GetComponent<UIItem>();
        itemInfo.SetItemInfo(itemData);
        m_CurrentGetScrapsNumText.text = TextCsv.Load("UI_activity_desc_13", award[1]);
    }
    #endregion

    #region 追溯F天进度
    /// <summary>
    /// Counts a day's targets by state, treating Finished as claimed and Success as claimable. Both
    /// the normal and the selected button get claimed/total text, plus a red dot when anything is
    /// claimable. For example, states Finished, Finished, Success and one other give 2/4 and a red
    /// dot. day is 1-based and must be in 1..7.
    /// </summary>
    private void UpdateDaysProgress(int day)
    {
        GameObject normalGo = m_DaysBtnNormalList[day - 1];
        int totalGetAwardNum = 0, totalAwardNum = 0;
        List<Event7DaysTargetCellDataInfo> listData = UIEvent7DaysTargetManager.Instance.GetEventInfo((uint)day);
        // The Count loop below is skipped when listData is null.
        if (listData != null)
        {
            totalAwardNum = listData.Count;
        }
        int totalCanGetTargetNum = 0;
        for (int i = 0; listData != null && i < listData.Count; ++i)
        {
            if (listData[i].m_CellData.state == (uint)TaskState.Finished)
            {
                totalGetAwardNum++;
            }
            else if (listData[i].m_CellData.state == (uint)TaskState.Success)
            {
                totalCanGetTargetNum++;
            }
        }
        RedDotCreater.Instance.SetRedDotState(totalCanGetTargetNum > 0, m_DaysBtnNormalList[day - 1].FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
        RedDotCreater.Instance.SetRedDotState(totalCanGetTargetNum > 0, m_DaysBtnSelectList[day - 1].FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);

        // Same temporary activation as in SetDaysTabGrayState, applied to both button variants.
        bool bActive = normalGo.activeSelf;
        if (!bActive)
        {
            normalGo.SetActive(true);
        }
        normalGo.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_1", totalGetAwardNum, totalAwardNum);
        if (!bActive)
        {
            normalGo.SetActive(false);
        }

        GameObject SelectGo = m_DaysBtnSelectList[day - 1];

        bActive = SelectGo.activeSelf;
        if (!bActive)
        {
            SelectGo.SetActive(true);
        }

        SelectGo.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_1", totalGetAwardNum, totalAwardNum);
        if (!bActive)
        {
            SelectGo.SetActive(false);
        }
    }
    #endregion


    #region 追溯每项活动类型
    /// <summary>
    /// Caches the tab label key for a target type the first time the type is seen. It prefers the
    /// row for the given target id. If that row has no label, it takes the first row in the table
    /// with the same counterid and a non-empty label; if there is none, nothing is stored for the
    /// type.
    /// </summary>
    private void SetTypeTextIdDic(int id, int typeId)
    {
        if (m_TargetTypeTextDic.ContainsKey(typeId))
        {
            return;
        }
        ActivityTargetObj targetData = StaticData.GetData<ActivityTargetObj>(id);
        if (string.IsNullOrEmpty(targetData.type_text_id))
        {
            List<ActivityTargetObj> totalDataList = StaticData.GetList<ActivityTargetObj>();
            for (int i = 0; i < totalDataList.Count; ++i)
            {
                if (totalDataList[i].counterid == typeId)
                {
                    if (string.IsNullOrEmpty(totalDataList[i].type_text_id))
                    {
                        continue;
                    }
                    m_TargetTypeTextDic[typeId] = totalDataList[i].type_text_id;
                    break;
                }
            }
        }
        else
        {
            m_TargetTypeTextDic[typeId] = targetData.type_text_id;
        }
    }
    #endregion

    #region 追溯总列表信息，更新页面
    /// <summary>
    /// Applies fresh server data for a day. Only the selected day rebuilds the type groups, tab
    /// labels, tab red dots and list. Every day refreshes the total progress, the reward tier and
    /// its own button counts.
    /// </summary>
    private void UpdateDayListInfo(uint day)
    {
        if (day == m_SelectDay)
        {
            if (m_IsNeedInitIndex)
            {
                m_CurrentTypeIdIndex = 0;
                m_IsNeedInitIndex = false;
            }
            if (m_TargetInfoDic.Count > 0)
            {
                List<int> keyList = m_TargetInfoDic.Keys.ToList();
                for (int i = 0; i < keyList.Count; ++i)
                {
                    m_TargetInfoDic[keyList[i]].Clear();
                }
                m_TargetInfoDic.Clear();
            }
            m_TypeIdList.Clear();
            List<Event7DaysTargetCellDataInfo> totalInfoList = UIEvent7DaysTargetManager.Instance.GetEventInfo(day);
            for (int i = 0; i < totalInfoList.Count; ++i)
            {
                int typeId = totalInfoList[i].m_TargetType;
                // WorldCopy targets share a tab with CopyMaxProcess targets.
                if (typeId == (int)TargetType.WorldCopy)
                {
                    typeId = (int)TargetType.CopyMaxProcess;
                }
                // A new type gets its group, its tab position in first-seen order, and its label
                // key from the target that introduced it.
                if (!m_TargetInfoDic.ContainsKey(typeId))
                {
                    m_TargetInfoDic[typeId] = new List<Event7DaysTargetCellDataInfo>();
                    m_TypeIdList.Add(typeId);
                    SetTypeTextIdDic((int)totalInfoList[i].m_CellData.id, typeId);
                }
                m_TargetInfoDic[typeId].Add(totalInfoList[i]);
            }
            int typeIdCount = m_TypeIdList.Count;
            if (typeIdCount > 0)
            {
                // Tabs are right-aligned: with 2 types remainDiffNumber is 1, so slot 0 is hidden
                // and slots 1 and 2 show types 0 and 1. With more than three types this value is
                // negative, and the three slots show the last three types.
                int remainDiffNumber = UIEvent7DaysTargetView.c_TargetTypeMax - typeIdCount;
                for (int i = 0; i < UIEvent7DaysTargetView.c_TargetTypeMax; ++i)
                {
                    if (i < remainDiffNumber)
                    {
                        m_TabsBtnList[i].SetActive(false);
                        RedDotCreater.Instance.SetRedDotState(false, m_TabsNormalBtnTextList[i].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                        RedDotCreater.Instance.SetRedDotState(false, m_TabsSelectBtnTextList[i].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                    }
                    else
                    {
                        m_TabsBtnList[i].SetActive(true);
                        m_TabsNormalBtnTextList[i].text = TextCsv.Load(m_TargetTypeTextDic[m_TypeIdList[i - remainDiffNumber]]);
                        m_TabsSelectBtnTextList[i].text = TextCsv.Load(m_TargetTypeTextDic[m_TypeIdList[i - remainDiffNumber]]);
                        int totalCanGetTargetInTypeNum = 0;
                        var totalTargetList = m_TargetInfoDic[m_TypeIdList[i - remainDiffNumber]];
                        for (int j = 0; j < totalTargetList.Count; ++j)
                        {
                            // One claimable target is enough for the tab's red dot, so the scan
                            // stops at the first.
                            if (totalTargetList[j].m_CellData.state == (uint)TaskState.Success)
                            {
                                totalCanGetTargetInTypeNum++;
                                break;
                            }
                        }
                        RedDotCreater.Instance.SetRedDotState(totalCanGetTargetInTypeNum > 0, m_TabsNormalBtnTextList[i].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                        RedDotCreater.Instance.SetRedDotState(totalCanGetTargetInTypeNum > 0, m_TabsSelectBtnTextList[i].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                    }
                }
                // On a day or tab change, the controller restarts on the first visible slot and
                // the list shows the first type.
                if (m_IsChangeTab)
                {
                    m_TabsBtnCtrl.DefaultIndex = remainDiffNumber;
                    m_TabsBtnCtrl.Reset();
                    m_CurrentTypeIdIndex = 0;
                }
                SetListInfo(m_TargetInfoDic[m_TypeIdList[m_CurrentTypeIdIndex]]);
            }
        }
        // Cleared for every day's response, including days that are not selected.
        m_IsChangeTab = false;
        UpdateTotalProgress();
        UpdateTotalProgressAward();
        UpdateDaysProgress((int)day);
    }

    /// <summary>
    /// Event handler that ends the outstanding request and unboxes the day from the event payload.
    /// The payload must be a boxed uint for the cast to succeed.
    /// </summary>
    private void UpdateDayListInfo(SimpleEvent se)
    {
        m_IsCommunicating = false;
        uint day = (uint)se.data[0];
        UpdateDayListInfo(day);
    }
    #endregion

    #region 追溯进度大奖相关信息,获取到当前奖励对应的物品ID和数目
    /// <summary>
    /// Returns the itemId%amount string of the highest tier whose number_rate the total progress
    /// has reached, scanning from the last row down, so tiers must be in ascending number_rate.
    /// With no tier reached, it returns the first tier's item id with amount 0. For example, rates
    /// 10, 20, 40 and progress 25 give the second tier. The table needs at least one row.
    /// </summary>
    private string GetCurrentTotalTargetAwardInfo()
    {
        List<ActivityTargetAwardObj> awardList = StaticData.GetList<ActivityTargetAwardObj>();
        string[] initArray = awardList[0].award.Split('%');
        string awardInfo = initArray[0] + "%0";
        for (int i = awardList.Count - 1; i >= 0; --i)
        {
            if (m_CurrentTotalProgress >= awardList[i].number_rate)
            {
                awardInfo = awardList[i].award;
                break;
            }
        }
        return awardInfo;
    }
    #endregion

    #region 追溯响应进度大奖领取界面
    /// <summary>
    /// Opens the acquire-goods panel for the current tier's item and amount, closing the popup
    /// first. An amount of 0, meaning no tier reached, opens nothing.
    /// </summary>
    private void OpenGetRewardsPanel()
    {
        string awardInfo = GetCurrentTotalTargetAwardInfo();
        string[] award = awardInfo.Split('%'); //{"物品id", "数量"}
        if (int.Parse(award[1]) == 0)
        {
            return;
        }
        List<ItemData> items = new List<ItemData>();
        items.Add(new ItemData(int.Parse(award[0]), int.Parse(award[1])));

        HidePopupView();
        UIAcquireGoodsModel acquireModel = new UIAcquireGoodsModel();
        acquireModel.itemList = items;
        acquireModel.dataType = DataType.ITEM;
        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, acquireModel);
    }
    #endregion

    /// <summary>
    /// After a reconnect, restarts loading only when the view is active and still has something
    /// pending, that is before initialization finishes or while a request is outstanding.
    /// </summary>
    private void OnNetworkReconnect(SimpleEvent se)
    {
        if (gameObject.activeSelf)
        {
            if (m_IsInitialized && !m_IsCommunicating)
            {
                return;
            }
            StartCoroutineManager.Start(NetworkReconnectCoroutine());
        }
    }

    /// <summary>
    /// Stops the running InitInfo, waits for the end of the frame, then starts a fresh one with the
    /// model saved in Open. If the view is already initialized, InitInfo only re-requests the
    /// selected day.
    /// </summary>
    private IEnumerator NetworkReconnectCoroutine()
    {
        if (m_InitInfoCoroutine != null)
        {
            StartCoroutineManager.Stop(m_InitInfoCoroutine);
        }
        yield return Yielders.EndOfFrame;
        m_InitInfoCoroutine = InitInfo(m_BaseModel);
        StartCoroutineManager.Start(m_InitInfoCoroutine);
    }

    #region 网络请求
    //请求按天数获取该天数的活动列表及信息
    private void RequestGetTargetDaysInfo(uint dayNum)
    {
        // Marks a request as outstanding and asks the server for one day's target list; the reply
        // arrives at ResponseGetTargetDaysInfo.
        m_IsCommunicating = true;
        RequestSevenTargetList reqData = new RequestSevenTargetList();
        reqData.day = dayNum;
        DOAService.Instance.CallRemote(Command.REQUEST_SEVEN_TARGET_LIST, reqData, Command.SEVEN_TARGET_OPERATE_RESULT, ResponseGetTargetDaysInfo);
    }

    private void ResponseGetTargetDaysInfo(byte[] bytes)
    {
        SevenTargetOperateResult response = ProtobufHelper.DeSerialize<SevenTargetOperateResult>(bytes);
        // Only a failure clears m_IsCommunicating here. On success it stays set until the
        // UPDATE_DAY_LIST_INFO event reaches UpdateDayListInfo.
        if (!UIEvent7DaysTargetManager.Instance.IsRequestSuccess((SevenTargetErrorCode)response.result))
        {
            m_IsCommunicating = false;
        }
    }

    //领取进度大奖请求
    private void RequestGetFinalAward()
    {
        // Sends the claim for the final award without checking or setting m_IsCommunicating.
        DOAService.Instance.CallRemote(Command.REQUEST_SEVEN_TARGET_GET_AWARD_BY_FINAL, new RequestSevenTargetGetAwardByFinally(), Command.SEVEN_TARGET_OPERATE_RESULT, ResponseGetFinalAward);
    }

    private void ResponseGetFinalAward(byte[] bytes)
    {
        SevenTargetOperateResult response = ProtobufHelper.DeSerialize<SevenTargetOperateResult>(bytes);
        if (!UIEvent7DaysTargetManager.Instance.IsRequestSuccess((SevenTargetErrorCode)response.result))
        {
            return;
        }
        // The reward panel opens before IsGetFinalReward is set and reads the tier from the
        // current total progress. Both claim buttons are then disabled and greyed, with their red
        // dots removed.
        OpenGetRewardsPanel();
        UIEvent7DaysTargetManager.Instance.IsGetFinalReward = true;
        m_GetFinalAwardPopupBtnText.text = TextCsv.Load("UI_button_common_38");
        m_GetFinalAwardPopupBtn.interactable = false;
        RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardPopupBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        m_GetFinalAwardPopupBtn.gameObject.SetGaryMask(1);
        m_GetFinalAwardBtn.gameObject.SetActive(true);
        m_GetFinalAwardBtnText.text = TextCsv.Load("UI_button_common_38");
        m_GetFinalAwardBtn.interactable = false;
        RedDotCreater.Instance.SetRedDotState(false, m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        m_GetFinalAwardBtn.gameObject.SetGaryMask(1);
    }
    #endregion


    #region 查看大奖界面
    //初始化界面数据
    private void InitPopupViewInfo()
    {
        // The popup's claim button reuses the main claim handler.
        m_ClosePopupBtn.onClick.AddListener(ClosePopupView);
        m_GetFinalAwardPopupBtn.onClick.AddListener(OnGetFinalAwardBtnClicked);
    }

    /// <summary>
    /// Shows the popup with the current tier and the next tier to reach; the popup icon is created
    /// once at full scale.
    /// </summary>
    private void ShowPopupView()
    {
        m_PopupView.SetActive(true);
        string awardInfo = GetCurrentTotalTargetAwardInfo();
        string[] award = awardInfo.Split('%'); //{"物品id", "数量"}
        if (m_ItemIconPopupPref == null)
        {
            m_ItemIconPopupPref = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
            m_ItemIconPopupPref.transform.SetParent(m_ItemIconPosPopupParent);
            m_ItemIconPopupPref.transform.localPosition = Vector3.zero;
            m_ItemIconPopupPref.transform.localScale = Vector3.one;
        }
        ItemData itemData = new ItemData(int.Parse(award[0]), 0);
        UIItem itemInfo = m_ItemIconPopupPref.GetComponent<UIItem>();
        itemInfo.SetItemInfo(itemData);
        m_CurrentScrapPopupText.text = TextCsv.Load("UI_activity_desc_27", award[1]);
        m_CurrentProgressPopupText.text = TextCsv.Load("UI_activity_desc_2", m_CurrentTotalProgress, UIEvent7DaysTargetManager.Instance.MaxProgessNum);

        List<ActivityTargetAwardObj> awardList = StaticData.GetList<ActivityTargetAwardObj>();
        int len = awardList.Count;
        string nextInfo = awardList[0].award;
        int index = len - 1;
        for (; index >= 0; --index)
        {
            if (m_CurrentTotalProgress >= awardList[index].number_rate)
            {
                break;
            }
        }
        // index holds the highest reached tier, or -1 if none, so + 1 is the next tier. For
        // example, rates 10, 20, 40 and progress 25 give index 1, so the next tier is index 2
        // (rate 40). When every tier is reached, index equals len and the next-tier texts are
        // hidden.
        index += 1;
        if (index < len)
        {
            m_NextScrapPopupText.gameObject.SetActive(true);
            m_NextProgressPopupText.gameObject.SetActive(true);
            nextInfo = awardList[index].award;
            string[] nextAward = nextInfo.Split('%'); //{"物品id", "数量"}
            m_NextScrapPopupText.text = TextCsv.Load("UI_activity_desc_27", nextAward[1]);
            m_NextProgressPopupText.text = TextCsv.Load("UI_activity_desc_2", awardList[index].number_rate, UIEvent7DaysTargetManager.Instance.MaxProgessNum);
        }
        else
        {
            m_NextScrapPopupText.gameObject.SetActive(false);
            m_NextProgressPopupText.gameObject.SetActive(false);
        }
        // The popup's claim button is left disabled and greyed every time the popup opens.
        m_GetFinalAwardPopupBtn.interactable = false;
        m_GetFinalAwardPopupBtn.gameObject.SetGaryMask(1);
    }

    private void HidePopupView()
    {
        m_PopupView.SetActive(false);
    }

    /// <summary>
    /// Close-button handler: plays the close sound and hides the popup. OpenGetRewardsPanel calls
    /// HidePopupView directly, without the sound.
    /// </summary>
    private void ClosePopupView()
    {
        SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
        HidePopupView();
    }
    #endregion
}
