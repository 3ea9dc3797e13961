/*
 * Drives the seven-day festival panel. Opening, reconnecting or an update event asks the activity
 * manager for the activity's state, and ResponseOAInfo stores the day data in the shared
 * OASevenDaysFestivalManager singleton before rebuilding the day buttons, category tabs, task list
 * and total-progress area. The selected day's tasks are grouped by type into at most four
 * right-aligned tabs, and the chosen tab's group feeds the SuperList. Update runs a countdown each
 * frame, advances the manager's current day when the count of whole days left changes, and closes
 * the view once time is up. Claiming the final award sends a request; a successful reply opens the
 * acquired-goods panel and locks both claim buttons.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using UnityEngine;
using UnityEngine.UI;

using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.publicTools;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common;
using game.common;
using game.common.info.data;
using game.common.manager;

using MsgPb;
using System.Collections;
using System.Collections.Generic;

using System.Linq;
using ProtoBuf;
using UnityEngine.Events;
using utils;
using ItemData = game.common.info.data.ItemData;
using System;

namespace game.modules.operateactivity.oasevendaysfestival
{
    public class OASevenDaysFestivalView : ViewBase
    {
        /// <summary>
        /// Number of tab slots. The tab lists are bound with this count, and tabs are filled from
        /// the right end of the bar, so it also sets the offset used to map slots to type ids.
        /// </summary>
        private const int c_TargetTypeMax = 4;
        /// <summary>
        /// Day-button backgrounds chosen by SetDaysTabGrayState: the first for days the event has
        /// reached, the gray one for later days.
        /// </summary>
        private const string c_NormalDayImageName = "dailygoals04";
        private const string c_NormalDayGrayImageName = "dailygoals05";
        [UIChild("Panel_task")]
        private GameObject m_CellObject;
        [UIChild("DayBtnController")]
        private TabController m_DaysBtnCtrl;
        /// <summary>
        /// The seven day buttons. Each also has a normal and a selected variant in the next two
        /// lists at the same 0-based index, so day N always uses index N-1.
        /// </summary>
        [UIList("btn_day", 1, 7)]
        private List<GameObject> m_DaysBtnList;
        [UIList("btn_normal_day", 1, 7)]
        private List<GameObject> m_DaysBtnNormalList;
        [UIList("btn_select_day", 1, 7)]
        private List<GameObject> m_DaysBtnSelectList;
        [UIChild("YeQianBtnController")]
        private TabController m_TabsBtnCtrl;
        /// <summary>
        /// Tab slots with their normal and selected label texts at matching indices. Slot i shows
        /// type m_TypeIdList[i - beginIndex], where beginIndex = c_TargetTypeMax - number of types.
        /// </summary>
        [UIList("btn_tabs", 1, c_TargetTypeMax)]
        private List<GameObject> m_TabsBtnList;
        [UIList("Text_tabs_normal", 1, c_TargetTypeMax)]
        private List<Text> m_TabsNormalBtnTextList;
        [UIList("Text_tabs_select", 1, c_TargetTypeMax)]
        private List<Text> m_TabsSelectBtnTextList;
        [UIChild("Text_time_desc")]
        private Text m_LeftTimeText;
        [UIChild("btn_lqjl")]
        private Button m_GetFinalAwardBtn;
        [UIChild("Text_lqjl")]
        private Text m_GetFinalAwardBtnText;
        [UIChild("btn_ckjl")]
        private Button m_CheckFinalAwardBtn;
        [UIChild("ScrollView")]
        private SuperList m_ScrollView;

        [UIChild("Text_schedule_num")]
        private Text m_TotalProgressText;
        [UIChild("Panel_schedule")]
        private Slider m_ProgressBar;
        [UIChild("Text_time_day")]
        private Text m_RemainderTimeDayText;
        [UIChild("Text_time_num")]
        private Text m_RemainderTimeText;
        [UIChild("Text_acquire_num")]
        private Text m_CurrentGetScrapsNumText;
        [UIChild("Image_hero_debris")]
        private Transform m_ItemIconPosParent;
        [UIChild("btn_close")]
        private Button m_CloseBtn;
        [UIChild("Text_ms")]
        private Text Text_ms;
        [UIChild("Panel_list_anim")]
        private Animation m_ListAnimation;
        [UIChild("Image_time")]
        private GameObject m_TimePanel;
        [UIChild("Text_hdyjs")]
        private GameObject m_TimeOverPanel;


        /// <summary>
        /// Award icon built lazily by UpdateTotalProgressAward and destroyed in OnDestroy.
        /// </summary>
        private GameObject m_ItemIconPref;
        /// <summary>
        /// Set when a re-request is sent from UpdateView or the reconnect coroutine, and cleared by
        /// the response handlers. OnNetworkReconnect reads it to decide whether another request is
        /// needed.
        /// </summary>
        private bool m_IsCommunicating;
        private bool m_IsInitialized;
        /// <summary>
        /// 1-based selected day. UpdateDayListInfo rebuilds tabs and list only for the day equal to
        /// this value.
        /// </summary>
        private int m_SelectDay = 1;
        /// <summary>
        /// Loaded from the manager in ResponseOAInfo, then raised by one for each total-progress
        /// event until the next response overwrites it.
        /// </summary>
        private int m_CurrentTotalProgress;
        /// <summary>
        /// Whole days left as last seen by Update. A different value from the timer marks a day
        /// rollover.
        /// </summary>
        private int m_RemainEventDays = 7;
        /// <summary>
        /// When true, the list is replaced rather than refreshed in place, and the tab controller
        /// is reset to its first visible slot. UpdateDayListInfo and OnTabsBtnClicked clear it
        /// after use.
        /// </summary>
        private bool m_IsChangeTab;
        /// <summary>
        /// Index into m_TypeIdList, not into the tab slots. The slot index is this value plus
        /// beginIndex.
        /// </summary>
        private int m_CurrentTypeIdIndex;
        /// <summary>
        /// Set on a day change so the next rebuild starts from the first type of the new day.
        /// </summary>
        private bool m_IsNeedInitIndex;
        private readonly UnityEngine.Color32 m_NormalTextColor = new UnityEngine.Color32(25, 81, 164, 255);
        private readonly UnityEngine.Color32 m_NormalGrayTextColor = new UnityEngine.Color32(79, 79, 79, 255);
        /// <summary>
        /// Effect components of each normal day button's labels, cached in Awake and recoloured by
        /// SetDaysTabGrayState.
        /// </summary>
        private Outline[] m_TextDayOutLineArray;
        private Shadow[] m_TextDayShadowArray;
        private Outline[] m_TextDayNumOutLineArray;
        /// <summary>
        /// Tasks of the selected day, grouped by their type field. Rebuilt from scratch every time
        /// UpdateDayListInfo runs for the selected day.
        /// </summary>
        private Dictionary<int, List<DayInfo>> m_TargetInfoDic = new Dictionary<int, List<DayInfo>>();
        /// <summary>
        /// Tab label per type id, taken from the first task of that type. Entries are overwritten
        /// on rebuild but never removed.
        /// </summary>
        private Dictionary<int, string> m_TargetTypeTextDic = new Dictionary<int, string>();
        /// <summary>
        /// Type ids in the order they first appear in the day's task list; this order sets the
        /// order of the tabs.
        /// </summary>
        private List<int> m_TypeIdList = new List<int>();
        /// <summary>
        /// SetListInfo returns early unless this is set, and clears it after pushing data. Callers
        /// must set it before any call that should refill the list.
        /// </summary>
        private bool m_IsNeedUpdateList = true;
        private PanelModelBase m_BaseModel;
        // 领取活动完成总奖励界面
        [UIChild("Panel_popUp")]
        private GameObject m_PopupView;
        [UIChild("btn_lq_popup")]
        private Button m_GetFinalAwardPopupBtn;
        [UIChild("Text_lq_popup")]
        private Text m_GetFinalAwardPopupBtnText;
        [UIChild("btn_close_popup")]
        private Button m_ClosePopupBtn;
        [UIChild("Text_time_popup")]
        private Text m_RemainderTimePopupText;
        [UIChild("panel_text1")]
        private GameObject m_CurrentRewardTipsPopupObj;
        [UIChild("Text_text1_num")]
        private Text m_CurrentProgressPopupText;
        [UIChild("Text_text2_num")]
        private Text m_CurrentScrapPopupText;
        [UIChild("panel_text2")]
        private GameObject m_NextRewardTipsPopupObj;
        [UIChild("Text_text3_num")]
        private Text m_NextProgressPopupText;
        [UIChild("Text_text4_num")]
        private Text m_NextScrapPopupText;
        [UIChild("Image_hero_popup")]
        private Transform m_ItemIconPosPopupParent;
        private GameObject m_ItemIconPopupPref;
        /// <summary>
        /// Cached popup countdown object. Update writes the countdown only while it is active and
        /// hides it otherwise.
        /// </summary>
        private GameObject m_RemainderTimePopupTextObj;
        private int m_CountLimitTime;

        // 七天活动
        private void Awake()
        {
            // The attribute-tagged fields are read from the next line on, so this call has to come
            // first.
            this.InitAllChildren();

            this.m_CloseBtn.onClick.AddListener(new UnityAction(this.OnCloseBtnClicked));
            // OnPreDaysBtnClicked returns true only for days the event has reached.
            // OnDaysBtnClicked repeats the same limit.
            this.m_DaysBtnCtrl.OnButtonClicked += this.OnDaysBtnClicked;
            this.m_DaysBtnCtrl.PreButtonClicked += this.OnPreDaysBtnClicked;
            this.m_TabsBtnCtrl.OnButtonClicked += this.OnTabsBtnClicked;
            this.m_GetFinalAwardBtn.onClick.AddListener(new UnityAction(this.OnGetFinalAwardBtnClicked));
            this.m_CheckFinalAwardBtn.onClick.AddListener(new UnityAction(this.OnCheckFinalAwardBtnClicked));

            // The reconnect listener lives for the whole object and is removed in OnDestroy. The
            // three manager events are tied to Open and Back/Close instead.
            EventBus.Instance.Add("RECONNECT_SUCCESS", this.OnNetworkReconnect);

            // 领取活动完成总奖励界面
            this.m_PopupView.SetActive(false);
            // Popup button listeners are added here once, so they are not duplicated when the view
            // is reopened.
            this.InitPopupViewInfo();

            // 没有达到最终的领取条件的灰色蒙版状态
            UiUtils.SetGaryMaskMaterial(this.m_GetFinalAwardBtn.gameObject, false);
            UiUtils.SetGaryMaskMaterial(this.m_GetFinalAwardPopupBtn.gameObject, false);
            // Both flags start set, so the first fill resets the tab index, replaces the list and
            // resets the tab controller.
            this.m_IsNeedInitIndex = true;
            this.m_IsChangeTab = true;
            this.m_RemainderTimePopupTextObj = this.m_RemainderTimePopupText.gameObject;

            // For each normal day button, the Shadow components on Text_day are sorted by type.
            // Outline derives from Shadow, so GetComponents<Shadow> returns both kinds. If a label
            // has several components of one kind, the last one found is kept.
            int count = this.m_DaysBtnNormalList.Count;
            this.m_TextDayOutLineArray = new Outline[count];
            this.m_TextDayShadowArray = new Shadow[count];
            this.m_TextDayNumOutLineArray = new Outline[count];
            for (int i = 0; i < count; i++)
            {
                var txtMeDay = this.m_DaysBtnNormalList[i].FindChild("Text_day");
                var widgets = txtMeDay.GetComponents<Shadow>();
                for (int j = 0; j < widgets.Length; j++)
                {
                    if (widgets[ j ] is Outline)
                    {
                        this.m_TextDayOutLineArray[ i ] = (Outline)widgets[ j ];
                    }
                    else
                    {
                        this.m_TextDayShadowArray[ i ] = widgets[ j ];
                    }
                }

                this.m_TextDayNumOutLineArray[ i ] = this.m_DaysBtnNormalList[ i ].FindChild("Text_day_num").GetComponent<Outline>();
            }

            this.m_CellObject.SetActive(false);
        }

        private void OnDestroy()
        {
            // Undoes the Awake subscription and destroys both lazily created award icons.
            EventBus.Instance.Remove("RECONNECT_SUCCESS", this.OnNetworkReconnect);
            if (this.m_ItemIconPref != null)
            {
                Destroy(this.m_ItemIconPref);
            }
            if (this.m_ItemIconPopupPref != null)
            {
                Destroy(this.m_ItemIconPopupPref);
            }
        }

        public override void Open(PanelModelBase model)
        {
            // The request goes out before the events are subscribed. ResponseOAInfo fills the view
            // and sets m_IsInitialized when the reply is handled.
            OperateActivityManager.Instance.ReqOAInfo(OASevenDaysFestivalManager.Instance.OAId,
                this.ResponseOAInfo);

            this.m_BaseModel = model;
            // These three subscriptions are made on every Open and removed in Back or Close.
            EventBus.Instance.Add(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_TOTAL_PROGRESS,
                this.UpdateTotalProgress);
            EventBus.Instance.Add(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_DAY_LIST_INFO,
                this.UpdateDayListInfo);
            EventBus.Instance.Add(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_VIEW,
                this.UpdateView);

            base.Open(model);
        }

        public override void Back()
        {
            // Back does nothing until a response has set m_IsInitialized.
            if (this.m_IsInitialized == false)
            {
                return;
            }
            // Cleared first, so a second Back or Close returns early and Update stops ticking.
            this.m_IsInitialized = false;

            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_TOTAL_PROGRESS,
                this.UpdateTotalProgress);
            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_DAY_LIST_INFO,
                this.UpdateDayListInfo);
            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_VIEW,
                this.UpdateView);

            // The list is emptied, and the manager re-evaluates the menu red dot after the player
            // leaves the panel.
            this.m_ScrollView.Clear();
            OASevenDaysFestivalManager.Instance.CheckNeedDisplayMenuRedDot();

            base.Back();
        }

        public override void Close()
        {
            // Same guard as Back. Unlike Back, Close keeps m_IsInitialized and the list contents.
            if (this.m_IsInitialized == false)
            {
                return;
            }

            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_TOTAL_PROGRESS,
                this.UpdateTotalProgress);
            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_DAY_LIST_INFO,
                this.UpdateDayListInfo);
            EventBus.Instance.Remove(OASevenDaysFestivalManager.SEVEN_FESTIVAL_UPDATE_VIEW,
                this.UpdateView);

            base.Close();
        }

        private void ResponseOAInfo(RetDynamicActivity data)
        {
            // 记录七天庆典开启了几天
            OASevenDaysFestivalManager.Instance.StoreDayInfos(data.day_happy_extra_param);
            // The countdown is stored in the manager. Update then reads the remaining time through
            // GetRemainTime.
            OASevenDaysFestivalManager.Instance.EventRemainTime = data.count_down;
            // extra_param[0] is cast to int and turned into whole days by integer division.
            // Example: FinalDay 8 and a value of 200000 give 200000/86400 = 2 days, so EventDays =
            // 8 - 2 - 1 = 5. A value of zero or less makes every day up to FinalDay reachable.
            if ((int)data.extra_param[0] > 0)
            {
                OASevenDaysFestivalManager.Instance.EventDays =
                    OASevenDaysFestivalManager.Instance.FinalDay - (int)data.extra_param[0] / 86400 - 1;
            }
            else
            {
                OASevenDaysFestivalManager.Instance.EventDays = OASevenDaysFestivalManager.Instance.FinalDay;
            }


            this.Text_ms.text = TextCsv.Load("UI_Common_Text_132");


            // Allows the refill below, and seeds m_RemainEventDays from the same timer so Update's
            // first frame does not see a false rollover.
            this.m_IsCommunicating = false;
            this.m_IsNeedUpdateList = true;
            this.m_RemainEventDays = OASevenDaysFestivalManager.Instance.GetRemainTime() / 86400;

            // Replaces any count built up from progress events with the manager's value.
            this.m_CurrentTotalProgress = OASevenDaysFestivalManager.Instance.GetCurrentTotalEventProgress();

            this.UpdateTotalProgress();
            this.UpdateTotalProgressAward();

            // 每个日期按钮红点
            for (int i = 1; i <= OASevenDaysFestivalManager.Instance.EventDays; ++i)
            {
                // Only days below EventTotalDays are refreshed here. The SetDaysTabGrayState loop
                // below also refreshes every reached day.
                if (i >= OASevenDaysFestivalManager.Instance.EventTotalDays)
                {
                    continue;
                }
                UpdateDaysProgress(i);
            }

            // 把不显示的日期关闭
            for (int i = OASevenDaysFestivalManager.Instance.EventTotalDays; i < this.m_DaysBtnList.Count; i++)
            {
                // Buttons past the event's length are hidden. Example: EventTotalDays 5 hides
                // indices 5 and 6, the sixth and seventh buttons.
                this.m_DaysBtnList[i].SetActive(false);
            }

            // m_IsNeedUpdateList was set above, so the selected day's tabs and list are refilled.
            this.UpdateDayListInfo(this.m_SelectDay);

            for (int i = 0; i < m_DaysBtnList.Count; ++i)
            {
                // Recolours every button as reached or locked against the EventDays value just
                // computed.
                this.SetDaysTabGrayState(i);
            }

            // Set last, so Update, Back and Close act only after the view has been fully filled.
            this.m_IsInitialized = true;
        }

        public void CloseSelf()
        {
            if (this.gameObject.activeSelf)
            {
                this.Back();
            }
        }

        private void Update()
        {
            // Nothing ticks until the first response has arrived.
            if (this.m_IsInitialized == false)
                return;

            int remainTime = OASevenDaysFestivalManager.Instance.GetRemainTime();
            if (remainTime > 0)
            {
                // Splits the remaining seconds into whole days plus leftover seconds. Example:
                // 200000 gives day 2 and 27200 s, which is 07:33:20. The labels then show day - 1,
                // here 1, together with that HH:MM:SS.
                int day = remainTime / 86400;
                remainTime = remainTime % 86400;
                // With less than one full day left, the countdown panel is swapped for the
                // Text_hdyjs panel.
                if (day >= 1)
                {
                    this.m_LeftTimeText.text = TextCsv.Load("UI_activity_desc_9");
                    this.m_RemainderTimeDayText.text = (day - 1).ToString();
                    this.m_RemainderTimeText.text = TextCsv.Load("UI_activity_desc_3",
                        TimeUtils.SecondsToHHMMSS(remainTime));
                    this.m_TimePanel.SetActive(true);
                    this.m_TimeOverPanel.SetActive(false);
                }
                else
                {
                    this.m_TimePanel.SetActive(false);
                    this.m_TimeOverPanel.SetActive(true);
                }

                // Day rollover: the current day is recomputed from FinalDay, the newly reached
                // button is recoloured, and the claim area is refreshed. Example: FinalDay 8 and
                // day falling from 3 to 2 give currentDay 6, which recolours index 5.
                if (this.m_RemainEventDays != day)
                {
                    this.m_RemainEventDays = day;
                    int currentDay= OASevenDaysFestivalManager.Instance.FinalDay - m_RemainEventDays;
                    OASevenDaysFestivalManager.Instance.EventDays = currentDay;
                    // Keeps the index inside the seven buttons when currentDay runs past them.
                    if (currentDay - 1 < this.m_DaysBtnNormalList.Count)
                    {
                        this.SetDaysTabGrayState(currentDay-1);
                    }
                    UpdateTotalProgress();
                }

                if (this.m_RemainderTimePopupTextObj.activeSelf == true && day >= 1)
                {
                    if (day >= 1)
                    {
                        // Only hours and minutes from the HH:MM:SS string go into the popup text,
                        // after day - 1.
                        var hhmmss = TimeUtils.SecondsToHHMMSS(remainTime).Split(':');
                        this.m_RemainderTimePopupText.text = TextCsv.Load("UI_activity_desc_4", day - 1, hhmmss[0], hhmmss[1]);
                    }
                    else
                    {
                        this.m_RemainderTimePopupText.text = TextCsv.Load("UI_Common_Text_149");
                    }
                }
                else
                {
                    this.m_RemainderTimePopupTextObj.SetActive(false);
                }

                // EventDays is rewritten every frame from the timer, so it tracks the countdown
                // even when no rollover is detected.
                OASevenDaysFestivalManager.Instance.EventDays = OASevenDaysFestivalManager.Instance.FinalDay - day;
            }
            else
            {
                // When the timer reaches zero, the panel goes back and its object is destroyed.
                this.Back();
                Destroy(this.gameObject);
            }
        }


        private void SetDaysTabGrayState(int keyIndex)
        {
            // keyIndex is 0-based, so day keyIndex+1 counts as reached when it is at most
            // EventDays. Reached days get the normal sprite and colour plus a fresh progress
            // count. Later days get the gray sprite and colour, and the count text is replaced by
            // the locked text.
            if (keyIndex < OASevenDaysFestivalManager.Instance.EventDays)
            {
                // 按钮可点击状态
                TextureUtil.SetImageWithPng(this.m_DaysBtnNormalList[ keyIndex ], c_NormalDayImageName, GameUIPath.Activity);
                this.m_TextDayOutLineArray[ keyIndex ].effectColor = this.m_NormalTextColor;
                this.m_TextDayShadowArray[ keyIndex ].effectColor = this.m_NormalTextColor;
                this.m_TextDayNumOutLineArray[ keyIndex ].effectColor = this.m_NormalTextColor;

                this.UpdateDaysProgress(keyIndex + 1);
            }
            else
            {
                // 按钮不可点击状态
                TextureUtil.SetImageWithPng(this.m_DaysBtnNormalList[ keyIndex ], c_NormalDayGrayImageName, GameUIPath.Activity);
                this.m_TextDayOutLineArray[ keyIndex ].effectColor = this.m_NormalGrayTextColor;
                this.m_TextDayShadowArray[ keyIndex ].effectColor = this.m_NormalGrayTextColor;
                this.m_TextDayNumOutLineArray[ keyIndex ].effectColor = this.m_NormalGrayTextColor;

                var gameObj = this.m_DaysBtnNormalList[ keyIndex ];
                // The button is switched on for the text write if it was off, and its previous
                // active state is restored afterwards. UpdateDaysProgress and SetDaysProgress
                // follow the same pattern.
                bool active = gameObj.activeSelf;
                if (!active)
                {
                    gameObj.SetActive(true);
                }
                gameObj.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_25");
                if (!active)
                {
                    gameObj.SetActive(false);
                }
            }
        }

        private void SetListInfo(List<DayInfo> listInfo)
        {
            // Does nothing unless a caller has asked for a refill.
            if (this.m_IsNeedUpdateList == false)
            {
                return;
            }

            // On a tab or day change, or before the first fill, the data is replaced with SetData.
            // Other refreshes use SetDataAndKeepLocation.
            if (this.m_IsChangeTab || this.m_IsInitialized == false)
            {
                this.m_ScrollView.SetData(listInfo);
            }
            else
            {
                this.m_ScrollView.SetDataAndKeepLocation(listInfo);
            }
            this.m_IsNeedUpdateList = false;

            // A filled list also counts as an initialized view for Back, Close and Update.
            this.m_IsInitialized = true;
        }

        #region BTN Events
        private void OnCloseBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }

        private bool OnPreDaysBtnClicked(int idx)
        {
            // Example: with EventDays 3, idx 3 passes because 2 < 3, and idx 4 is refused.
            if (idx - 1 < OASevenDaysFestivalManager.Instance.EventDays)
            {
                return true;
            }
            return false;
        }

        private void OnDaysBtnClicked(int idx)
        {
            // Re-clicking the selected day does nothing, so the current tab and scroll position
            // are kept.
            if (idx == this.m_SelectDay)
            {
                return;
            }
            // 限定其他天的切换
            if (idx > OASevenDaysFestivalManager.Instance.EventDays)
            {
                return;
            }
            // These flags make UpdateDayListInfo refill the list, restart at the first type and
            // reset the tab controller for the new day.
            this.m_IsNeedUpdateList = true;
            this.m_IsChangeTab = true;
            this.m_IsNeedInitIndex = true;
            this.m_SelectDay = idx;
            OASevenDaysFestivalManager.Instance.SelectedDay = idx;
            this.UpdateDayListInfo(idx);
        }

        private void OnTabsBtnClicked(int idx)
        {
            // idx - c_TargetTypeMax + count equals idx - beginIndex, the inverse of the slot
            // mapping in UpdateDayListInfo. Example: with 2 types, beginIndex is 2 and slot 3 maps
            // to type index 1. A negative result means a hidden slot, which is ignored.
            int index = idx - c_TargetTypeMax + this.m_TypeIdList.Count;
            if (index < 0)
            {
                return;
            }

            // m_IsChangeTab is set only for this call, so the new group replaces the list, and is
            // cleared right after.
            this.m_IsChangeTab = true;
            this.m_IsNeedUpdateList = true;
            this.m_CurrentTypeIdIndex = index;

            this.SetListInfo(this.m_TargetInfoDic[this.m_TypeIdList[index]]);
            this.m_IsChangeTab = false;
            this.m_ListAnimation.Play();
        }

        private void OnGetFinalAwardBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.RequestGetFinalAward();
        }

        private void OnCheckFinalAwardBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            this.ShowPopupView();
        }
        #endregion BTN Events

        private void UpdateTotalProgress()
        {
            int maxProgess = OASevenDaysFestivalManager.Instance.MaxProgessNum;
            // Three states. If the final award is already claimed, a disabled, grayed claim button
            // with the claimed label is shown. If EventDays exceeds 7, the claim button is shown
            // and is enabled with a red dot only when a current award tier exists. Otherwise only
            // the check button is shown.
            if (OASevenDaysFestivalManager.Instance.IsGetFinalAward == true)
            {
                // 已领取最终奖励
                RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardPopupBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);

                this.m_GetFinalAwardBtn.gameObject.SetActive(true);
                this.m_GetFinalAwardBtnText.text = TextCsv.Load("UI_button_common_38");
                this.m_GetFinalAwardBtn.interactable = false;
                this.m_GetFinalAwardBtn.gameObject.SetGaryMask(GaryMark.GreyMarkCompletely);
                this.m_CheckFinalAwardBtn.gameObject.SetActive(false);
            }
            else if (OASevenDaysFestivalManager.Instance.EventDays > 7)
            {
                this.m_CheckFinalAwardBtn.gameObject.SetActive(false);
                this.m_GetFinalAwardBtnText.text = TextCsv.Load("UI_AcquireGoods_1");
                this.m_GetFinalAwardBtn.gameObject.SetActive(true);
                if (OASevenDaysFestivalManager.Instance.GetCurrentFinalAward() != null)
                {
                    this.m_GetFinalAwardBtn.interactable = true;
                    this.m_GetFinalAwardBtn.gameObject.SetGaryMask(GaryMark.Default);
                    RedDotCreater.Instance.SetRedDotState(true, this.m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                }
                else
                {
                    this.m_GetFinalAwardBtn.interactable = false;
                    this.m_GetFinalAwardBtn.gameObject.SetGaryMask(GaryMark.GreyMarkCompletely);
                    RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
                }
            }
            else
            {
                this.m_GetFinalAwardBtn.gameObject.SetActive(false);
                this.m_CheckFinalAwardBtn.gameObject.SetActive(true);

                RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
            }


            // Fill ratio of the total-progress bar. Example: progress 30 of 70 gives about 0.43.
            this.m_ProgressBar.value = (float)this.m_CurrentTotalProgress / (float)maxProgess;
            this.m_TotalProgressText.text = TextCsv.Load("UI_activity_desc_2", this.m_CurrentTotalProgress, maxProgess);
        }


        private void UpdateTotalProgress(SimpleEvent se)
        {
            // Each event adds exactly one to the local count rather than rereading the manager,
            // then refreshes the bar, the award figure and the selected day's counter.
            m_CurrentTotalProgress++;
            this.UpdateTotalProgress();
            this.UpdateTotalProgressAward();
            this.UpdateDaysProgress(this.m_SelectDay);
        }

        private void UpdateTotalProgressAward()
        {
            // Shows the first item count of the current award tier, or 0 when no tier is reached
            // yet.
            var info = OASevenDaysFestivalManager.Instance.GetCurrentFinalAward();
            if (info == null)
            {
                this.m_CurrentGetScrapsNumText.text = TextCsv.Load("UI_activity_desc_13", 0);
            }
            else
            {
                this.m_CurrentGetScrapsNumText.text = TextCsv.Load("UI_activity_desc_13", info.items[0].item_num);
            }

            // The icon is created once, parented under the hero image at 0.6 scale, and its UIItem
            // is replaced by UIItemHead. Later calls only update the shown item.
            if (this.m_ItemIconPref == null)
            {
                this.m_ItemIconPref = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
                this.m_ItemIconPref.transform.SetParent(this.m_ItemIconPosParent);
                this.m_ItemIconPref.transform.localPosition = Vector3.zero;
                this.m_ItemIconPref.transform.localScale = Vector3.one * 0.6f;

                var uiItemScript = this.m_ItemIconPref.GetComponent<UIItem>();
                if (uiItemScript != null)
                {
                    Destroy(uiItemScript);
                }
            }

            // 添加头像的脚本
            var uiItemHead = this.m_ItemIconPref.GetComponent<UIItemHead>();
            if (uiItemHead == null)
            {
                uiItemHead = this.m_ItemIconPref.AddComponent<UIItemHead>();
            }
            // The icon always shows the final award item id with a count of 0. The count appears
            // in the text above.
            uiItemHead.SetItemInfo(new ItemData(OASevenDaysFestivalManager.Instance.GetFinalAwardItemId(), 0), true, true);
        }

        private void UpdateDaysProgress(int day)
        {
            
            // day is 1-based. Tasks with award_state 2 add to curr, and tasks with award_state 1
            // turn on the red dot. Example: states 2,2,1,0,1 give curr 2, max 5 and a red dot. A
            // day with no task list gets 0 and 0 and no dot.
            var btnObj = this.m_DaysBtnNormalList[day - 1];
            int curr = 0;
            int max = 0;
            List<DayInfo> evtInfos = OASevenDaysFestivalManager.Instance.GetEventInfo(day);
            if (evtInfos != null)
            {
                max = evtInfos.Count;
            }
            int state = 0;
            for (int i = 0; i < max; ++i)
            {
                if (evtInfos[i].award_state == 2)
                {
                    curr++;
                }
                else if (evtInfos[i].award_state == 1)
                {
                    state++;
                }
            }

            // 红点
            RedDotCreater.Instance.SetRedDotState(state > 0, this.m_DaysBtnNormalList[day - 1].FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
            // The normal and selected variants get the same dot and text, so the button looks the
            // same whichever variant is showing.
            RedDotCreater.Instance.SetRedDotState(state > 0, this.m_DaysBtnSelectList[day - 1].FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
            var active = btnObj.activeSelf;
            if (!active)
            {
                btnObj.SetActive(true);
            }
            btnObj.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_1", curr, max);
            if (!active)
            {
                btnObj.SetActive(false);
            }
            btnObj = this.m_DaysBtnSelectList[day - 1];
            active = btnObj.activeSelf;
            if (!active)
            {
                btnObj.SetActive(true);
            }
            btnObj.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_1", curr, max);
            if (!active)
            {
                btnObj.SetActive(false);
            }
        }

        /// <summary>
        /// Writes either the locked text or UI_activity_desc_1 with 0 and 99 into the given
        /// button's Text_day_num, and restores the button's active state.
        /// </summary>
        private void SetDaysProgress(GameObject parent, int day, bool isLocked)
        {
            var active = parent.activeSelf;
            if (isLocked)
            {
                if (!active)
                {
                    parent.SetActive(true);
                }
                parent.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_25");
                if (!active)
                {
                    parent.SetActive(false);
                }
            }
            else
            {
                if (!active)
                {
                    parent.SetActive(true);
                }
                parent.FindChild("Text_day_num").GetComponent<Text>().text = TextCsv.Load("UI_activity_desc_1", 0, 99);
                if (!active)
                {
                    parent.SetActive(false);
                }
            }
        }

        private void UpdateDayListInfo(int day)
        {
            // Tabs and list are rebuilt only for the selected day. Any day passed in still gets
            // its counter and the totals refreshed at the end.
            if (day == m_SelectDay)
            {
                if (this.m_IsNeedInitIndex)
                {
                    this.m_CurrentTypeIdIndex = 0;
                    this.m_IsNeedInitIndex = false;
                }

                if (this.m_TargetInfoDic.Count > 0)
                {
                    // Each grouped list is emptied before the dictionary itself is cleared.
                    var keyId = this.m_TargetInfoDic.Keys.ToList();
                    for (int i = 0; i < keyId.Count; i++)
                    {
                        this.m_TargetInfoDic[keyId[i]].Clear();
                    }

                    this.m_TargetInfoDic.Clear();
                }
                this.m_TypeIdList.Clear();

                var infoList = OASevenDaysFestivalManager.Instance.GetEventInfo(day);

                // Groups tasks by type in first-seen order. Example: types 3,1,3,2 give
                // m_TypeIdList [3,1,2], with two tasks under type 3.
                for (int i = 0; i < infoList.Count; i++)
                {
                    var type = infoList[i].type;
                    if (!this.m_TargetInfoDic.ContainsKey(type))
                    {
                        this.m_TargetInfoDic[type] = new List<DayInfo>();
                        this.m_TypeIdList.Add(type);
                        this.m_TargetTypeTextDic[type] = infoList[i].title;
                    }
                    this.m_TargetInfoDic[type].Add(infoList[i]);
                }

                int totalTypeCnt = this.m_TypeIdList.Count;
                if (totalTypeCnt > 0)
                {
                    // Tabs are right-aligned. Example: 3 types give beginIndex 1, so slot 0 is
                    // hidden and slots 1-3 show types 0-2.
                    int beginIndex = c_TargetTypeMax - totalTypeCnt;
                    for (int i = 0; i < c_TargetTypeMax; i++)
                    {
                        if (i < beginIndex)
                        {
                            this.m_TabsBtnList[i].SetActive(false);
                            // Red dots on hidden slots are turned off, so dots left from a
                            // previous day do not remain.
                            RedDotCreater.Instance.SetRedDotState(false, this.m_TabsNormalBtnTextList[ i ].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                            RedDotCreater.Instance.SetRedDotState(false, this.m_TabsSelectBtnTextList[ i ].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                            continue;
                        }
                        this.m_TabsBtnList[i].SetActive(true);

                        this.m_TabsNormalBtnTextList[i].text = this.m_TargetTypeTextDic[this.m_TypeIdList[i - beginIndex]];
                        this.m_TabsSelectBtnTextList[i].text = this.m_TargetTypeTextDic[this.m_TypeIdList[i - beginIndex]];

                        // A tab gets a red dot when any task in its group has award_state 1. The
                        // loop stops at the first match.
                        int state = 0;
                        var tInfos = this.m_TargetInfoDic[this.m_TypeIdList[i - beginIndex]];
                        for (int j = 0; j < tInfos.Count; ++j)
                        {
                            if (tInfos[j].award_state == 1)
                            {
                                ++state;
                                break;
                            }
                        }
                        RedDotCreater.Instance.SetRedDotState(state > 0, this.m_TabsNormalBtnTextList[ i ].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);
                        RedDotCreater.Instance.SetRedDotState(state > 0, this.m_TabsSelectBtnTextList[ i ].gameObject.FindChild("Red_dot_pos"), RedPosition.Top_Right, RedDotType.NormalRed);

                    }

                    // After a tab or day change, the controller's default becomes the first
                    // visible slot before it is reset.
                    if (this.m_IsChangeTab)
                    {
                        this.m_TabsBtnCtrl.DefaultIndex = beginIndex;
                        this.m_TabsBtnCtrl.Reset();
                    }

                    // m_CurrentTypeIdIndex is reset through m_IsNeedInitIndex when the day
                    // changes, so it stays within the new day's types.
                    this.SetListInfo(this.m_TargetInfoDic[this.m_TypeIdList[this.m_CurrentTypeIdIndex]]);
                }
            }

            // Cleared so later refreshes of this day keep the list position.
            this.m_IsChangeTab = false;

            // Totals and this day's counter are refreshed even when the day is not the selected
            // one.
            this.UpdateTotalProgress();
            this.UpdateTotalProgressAward();
            this.UpdateDaysProgress(day);
        }

        private void UpdateDayListInfo(SimpleEvent se)
        {
            this.m_IsCommunicating = false;
            this.m_IsNeedUpdateList = true;
            // The manager event carries the day in data[0]. The list is flagged for refill so that
            // the selected day's view updates.
            int day = (int)se.data[0];
            this.UpdateDayListInfo(day);
        }

        private void UpdateView(SimpleEvent se)
        {
            // A fresh request is sent only while the view is active. The reply goes through
            // ResponseOAInfo like a normal open.
            if (this.gameObject.activeSelf)
            {
                this.m_IsCommunicating = true;
                OperateActivityManager.Instance.ReqOAInfo(OASevenDaysFestivalManager.Instance.OAId,
                    this.ResponseOAInfo);
            }
        }

        private string GetCurrentTotalTargetAwardInfo()
        {
            // Scans the ActivityTargetAwardObj rows from last to first and returns the award
            // string of the first row whose number_rate is at most the current progress. With rows
            // in ascending number_rate, that is the highest tier reached. Example: rates 10, 30,
            // 60 and progress 35 pick the row with 30. If no row matches, the first row's award
            // text up to its first '%' is returned with "%0" appended.
            var evtAward = StaticData.GetList<ActivityTargetAwardObj>();
            var tmp = evtAward[ 0 ].award.Split('%');
            string r = tmp[ 0 ] + "%0";
            for (int i = evtAward.Count - 1; i >= 0; --i)
            {
                if (this.m_CurrentTotalProgress >= evtAward[i].number_rate)
                {
                    r = evtAward[ i ].award;
                    break;
                }
            }

            return r;
        }

        private void OpenGetRewardsPanel()
        {
            var awardsList = new List<ItemData>();
            // The current tier's items become ItemData entries. The popup is hidden before the
            // acquired-goods panel opens, and an empty item list only logs a warning.
            var itemList = OASevenDaysFestivalManager.Instance.GetCurrentFinalAward().items;
            if (itemList.Count == 0)
            {
                SuperDebug.LogWarning("Seven days fes: No awards.");
                return;
            }

            for (int i = 0; i < itemList.Count; ++i)
            {
                awardsList.Add(new ItemData(itemList[i].item_id, itemList[i].item_num));
            }

            HidePopupView();
            var mdl = new UIAcquireGoodsModel();
            mdl.itemList = awardsList;
            mdl.dataType = DataType.ITEM;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, mdl);
        }

        private void OnNetworkReconnect(SimpleEvent se)
        {
            if (this.gameObject.activeSelf)
            {
                // When the view is initialized and no request is pending, nothing is sent.
                // Otherwise, because the first reply has not arrived yet or a request was in
                // flight, the info is requested again.
                if (this.m_IsInitialized && !this.m_IsCommunicating)
                {
                    return;
                }

                StartCoroutineManager.Start(this.NetworkReconnectCoroutine());
            }
        }
        private IEnumerator NetworkReconnectCoroutine()
        {
            // Waits until the end of the frame before marking the request pending and sending it.
            yield return Yielders.EndOfFrame;
            this.m_IsCommunicating = true;
            OperateActivityManager.Instance.ReqOAInfo(OASevenDaysFestivalManager.Instance.OAId,
                this.ResponseOAInfo);
        }

        private void RequestGetFinalAward()
        {
            // No request is sent without a current tier. The request carries that tier's index and
            // FinalDay as the day.
            var data = OASevenDaysFestivalManager.Instance.GetCurrentFinalAward();
            if (data == null)
            {
                return;
            }
            var req = new ReqDynamicActivityGetAward();
            req.activity_id = (int)OASevenDaysFestivalManager.Instance.OAId;
            req.index = data.index;
            req.happy = new SevenDayHappyExtra();
            req.happy.day = OASevenDaysFestivalManager.Instance.FinalDay;
            DOAService.Instance.CallRemote(Command.REQ_DYNAMIC_ACTIVITY_GET_AWARD, req,
                Command.RET_DYNAMIC_ACTIVITY_GET_AWARD, this.ResponseGetFinalAward);
        }

        private void ResponseGetFinalAward(byte[] bytes)
        {
            var ret = ProtobufHelper.DeSerialize<RetDynamicActivityGetAward>(bytes);
            // On a failed return code, the buttons are left as they were.
            if (OASevenDaysFestivalManager.Instance.IsRequestSuccess(ret.ret_code) == false)
            {
                return;
            }

            // On success the rewards panel opens first, then the claim is recorded, and both the
            // popup and main claim buttons get the claimed label, are disabled and grayed, and
            // lose their red dots.
            this.OpenGetRewardsPanel();

            OASevenDaysFestivalManager.Instance.IsGetFinalAward = true;
            this.m_GetFinalAwardPopupBtnText.text = TextCsv.Load("UI_button_common_38");
            this.m_GetFinalAwardPopupBtn.interactable = false;
            this.m_GetFinalAwardPopupBtn.gameObject.SetGaryMask(GaryMark.GreyMarkCompletely);
            RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardPopupBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);

            this.m_GetFinalAwardBtn.gameObject.SetActive(true);
            this.m_GetFinalAwardBtnText.text = TextCsv.Load("UI_button_common_38");
            this.m_GetFinalAwardBtn.interactable = false;
            this.m_GetFinalAwardBtn.gameObject.SetGaryMask(GaryMark.GreyMarkCompletely);
            RedDotCreater.Instance.SetRedDotState(false, this.m_GetFinalAwardBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        #region Popup view
        private void InitPopupViewInfo()
        {
            this.m_ClosePopupBtn.onClick.AddListener(this.ClosePopupView);
            // The popup's claim button reuses the main claim handler.
            this.m_GetFinalAwardPopupBtn.onClick.AddListener(this.OnGetFinalAwardBtnClicked);
        }

        private void ShowPopupView()
        {
            this.m_PopupView.SetActive(true);

            // The popup icon is built once at full scale, using the same steps as the main icon in
            // UpdateTotalProgressAward.
            if (this.m_ItemIconPopupPref == null)
            {
                this.m_ItemIconPopupPref = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null);
                this.m_ItemIconPopupPref.transform.SetParent(this.m_ItemIconPosPopupParent);
                this.m_ItemIconPopupPref.transform.localPosition = Vector3.zero;
                this.m_ItemIconPopupPref.transform.localScale = Vector3.one;

                var uiItemScript = this.m_ItemIconPopupPref.GetComponent<UIItem>();
                if (uiItemScript != null)
                {
                    Destroy(uiItemScript);
                }
            }

            // 添加头像的脚本
            var uiItemHead = this.m_ItemIconPopupPref.GetComponent<UIItemHead>();
            if (uiItemHead == null)
            {
                uiItemHead = this.m_ItemIconPopupPref.AddComponent<UIItemHead>();
            }
            // Shows the current tier's first item, or falls back to the final award item id with a
            // count of 0 when no tier is reached yet.
            var currDay = OASevenDaysFestivalManager.Instance.GetCurrentFinalAward();
            if (currDay == null)
            {
                uiItemHead.SetItemInfo(new ItemData(OASevenDaysFestivalManager.Instance.GetFinalAwardItemId(), 0), true, true);
                this.m_CurrentScrapPopupText.text = TextCsv.Load("UI_activity_desc_27", 0);
            }
            else
            {
                var items = currDay.items;
                uiItemHead.SetItemInfo(new ItemData(items[0].item_id, 0), true, true);

                this.m_CurrentScrapPopupText.text = TextCsv.Load("UI_activity_desc_27", items[0].item_num);
            }

            this.m_CurrentProgressPopupText.text = TextCsv.Load("UI_activity_desc_2", this.m_CurrentTotalProgress,
                OASevenDaysFestivalManager.Instance.MaxProgessNum);

            // The next tier's texts show its first item count and its right value against the
            // maximum. Both are hidden when there is no next tier.
            var nextDay = OASevenDaysFestivalManager.Instance.GetNextFinalAward();

            if (nextDay == null)
            {
                this.m_NextScrapPopupText.gameObject.SetActive(false);
                this.m_NextProgressPopupText.gameObject.SetActive(false);
            }
            else
            {
                this.m_NextScrapPopupText.gameObject.SetActive(true);
                this.m_NextProgressPopupText.gameObject.SetActive(true);
                var items = nextDay.items;
                this.m_NextScrapPopupText.text = TextCsv.Load("UI_activity_desc_27", items[0].item_num);
                this.m_NextProgressPopupText.text = TextCsv.Load("UI_activity_desc_2", nextDay.right,
                    OASevenDaysFestivalManager.Instance.MaxProgessNum);
            }

            // 领取总奖励按钮
            this.m_GetFinalAwardPopupBtn.interactable = false;
            // Whenever the popup is shown, its claim button ends up disabled and grayed.
            this.m_GetFinalAwardPopupBtn.gameObject.SetGaryMask(GaryMark.GreyMarkCompletely);
        }

        private void HidePopupView()
        {
            this.m_PopupView.SetActive(false);
        }

        private void ClosePopupView()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.HidePopupView();
        }
        #endregion Popup view
    }
}
