/*
 * Drives the daily-goals activity panel. Open requests activity data; RefreshUI stores it, clamps
 * the current day to 7, starts the end countdown, sets up the final award and tab states, then
 * selects today's tab. A tab click fills that day's target, progress, items and claim buttons from
 * the stored units. Claiming a day or the final award sends a request whose reply marks the stored
 * state collected and refreshes the UI. Close reports the main-screen red dot, clears the stored
 * data and stops listening for the daily reset.
 */
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.info;
using game.common.info.data;
using game.common.manager;
using game.modules.Shop;
using game.modules.share;
using game.modules.gamemain;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.utils;
using MsgPb;

namespace game.modules.operateactivity.oadailygoals
{
    public class OADailyGoalsView : ViewBase
    {
        [UIChild("Button_close")]
        private GameObject m_close;
        [UIChild("Image_bg")]
        private GameObject m_empty;
        [UIChild("Text_refresh_time")]
        private ShopRefreshTimer m_textTime;
        [UIChild("Panel_tabController")]
        private TabController m_tabController;
        /// <summary>
        /// Filled in Awake from child OADailyGoalsTabBtn components; each button's Index is a day
        /// number compared against m_nowDays.
        /// </summary>
        private OADailyGoalsTabBtn[] m_tabBtnList;
        [UIChild("Image_wwc")]
        private GameObject m_imageUnfinish;
        [UIChild("Image_ywc")]
        private GameObject m_imageFinish;
        [UIChild("Text_target")]
        private Text m_textTarget;
        [UIChild("Text_progress")]
        private Text m_textProgress;
        /// <summary>
        /// Display slots for one day's items; items past the slot count still go into
        /// m_nowAwardList but are not shown.
        /// </summary>
        [SerializeField]
        private List<UIItem> m_awards;
        [UIChild("Button_daily_get")]
        private GameObject m_canGet;
        [UIChild("Button_cannotGet")]
        private GameObject m_cannotGet;
        [UIChild("Text_alreadyGet")]
        private GameObject m_alreadyGet;
        [UIChild("Text_final_award_progress")]
        private Text m_textFinalAwardProgress;
        [UIChild("Panel_final_awardItem")]
        private UIItem m_finalAward;
        [UIChild("Image_goods_final_award")]
        private GameObject m_finalAwardImg;
        [UIChild("Text_goods_itemName")]
        private Text m_textFinalAwardItemName;
        [UIChild("Panel_get_reard")]
        private GameObject m_CanGetRewardObj;
        [UIChild("Panel_final_alrewardLightEffect")]
        private GameObject m_finalAwardAlreadyGet;
        /// <summary>
        /// Latest activity reply, null before the first reply and after Close; GetExtraParam,
        /// GetAwardByDay and GetFinalAwardProgress read it without checking.
        /// </summary>
        private RetDynamicActivity m_oAInfo = null;
        private RedPosition m_redPosition = RedPosition.Top_Right;
        private DynamicActivityId m_oAId = DynamicActivityId.DynamicActivity_DailyTarget;
        /// <summary>
        /// m_nowIndex is the day on screen, while m_nowGetIndex is the day of the claim in flight,
        /// so a reply after a tab switch still marks the right unit.
        /// </summary>
        private int m_nowIndex = 0;
        private int m_nowGetIndex = 0;
        private List<ItemData> m_nowAwardList = new List<ItemData>();
        private List<ItemData> m_nowGetAwardList = new List<ItemData>();
        private ItemData m_nowFinalAward;
        private int m_nowDays = 0;
        private bool m_isReqing = false;
        /// <summary>
        /// Makes Back run once per opening, since both the close button and the countdown expiry
        /// call it.
        /// </summary>
        private bool m_hasBacked = false;

        private void Awake()
        {
            this.InitAllChildren();
            m_tabBtnList = GetComponentsInChildren<OADailyGoalsTabBtn>();
            // Everything data-driven starts hidden; RefreshUI and OnBtnClicked reveal the parts
            // the reply supports.
            m_textFinalAwardProgress.gameObject.SetActive(false);
            m_finalAward.gameObject.SetActive(false);
            m_textFinalAwardItemName.gameObject.SetActive(false);
            m_CanGetRewardObj.gameObject.SetActive(false);
            m_finalAwardAlreadyGet.gameObject.SetActive(false);
            for (int i=0; i<m_awards.Count; i++)
            {
                m_awards[i].gameObject.SetActive(false);
            }
            m_imageUnfinish.SetActive(false);
            m_imageFinish.SetActive(false);
            m_cannotGet.SetActive(false);
            m_canGet.SetActive(false);
            m_alreadyGet.SetActive(false);

            for (int i = 0; i < m_tabBtnList.Length; i++)
            {
                utils.UiUtils.SetGaryMaskMaterial(m_tabBtnList[i].gameObject, false);
                utils.UiUtils.SetGaryMask(m_tabBtnList[i].Nomal, 1);
            }
            PointerClickComponent.Get(m_close).OnClick = OnClickClose;
            PointerClickComponent.Get(m_canGet).OnClick = GetAward;
            PointerClickComponent.Get(m_finalAward.gameObject).OnClick = GetFinalAward;
            // PreBtnClicked only admits days up to one past the current day; OnBtnClicked then
            // fills the panel for the chosen day.
            m_tabController.OnButtonClicked += new TabController.DOnButtonClicked(OnBtnClicked);
            m_tabController.PreButtonClicked += new TabController.DPreButtonClicked(this.PreBtnClicked);
        }
        /// <summary>
        /// 每天重置0点的回调事件
        /// </summary>
        /// <param name="obj"></param>
        private void EveryDayReset(SimpleEvent obj)
        {
            // Re-requests the activity and reuses RefreshUI, so tab states, timers and the final
            // award are rebuilt for the new day.
            OperateActivityManager.Instance.ReqOAInfo(m_oAId, RefreshUI);
        }
        /// <summary>
		/// 关闭按钮
		/// </summary>
        private void OnClickClose(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            this.Back();
        }
		/// <summary>
        /// 领取奖励按钮
        /// </summary>
        /// <param name="obj"></param>
        private void GetAward(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The day and a copy of its items are captured before the request, because a tab click
            // before the reply replaces m_nowAwardList and m_nowIndex.
            m_nowGetIndex = m_nowIndex;
            m_nowGetAwardList = new List<ItemData>(m_nowAwardList);
            OperateActivityManager.Instance.ReqGetOAItemAward(m_oAId, m_nowIndex, GetAwardCallBack);
        }

        private void GetAwardCallBack(RetDynamicActivityGetAward ret)
        {
            // A failed reply leaves all state and buttons untouched.
            if (ret.ret_code != 0)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ShowAwardDataManager.Instance.ShowAward(m_nowGetAwardList);
            // Close may clear m_oAInfo while the request is pending; the popup has already shown,
            // but no stored state is updated.
            if (m_oAInfo == null)
            {
                return;
            }
            // Marks the local copy collected so later red-dot and progress checks see the claim
            // without a new request.
            for(int i=0; i<m_oAInfo.units.Count; i++)
            {
                if(m_oAInfo.units[i].index == m_nowGetIndex)
                {
                    m_oAInfo.units[i].award_state = (int)DynamicAwardState.DynamicAward_has_get;
                    break;
                }
            }
            // Buttons are refreshed only when the claimed day is still the tab on screen; the tab
            // red dot is cleared either way.
            if (m_nowGetIndex == m_nowIndex)
            {
                SetGetBtn(DynamicAwardState.DynamicAward_has_get, m_nowGetIndex);
            }
            SetTabRedDot(m_nowGetIndex, false);
        }
        /// <summary>
		/// 领取最终奖励按钮
		/// </summary>
        private void GetFinalAward(GameObject obj)
        {
            // The final award is claimable only when the stored GetReward slot holds not_get; any
            // other state makes the click do nothing.
            DynamicAwardState state = (DynamicAwardState)GetExtraParam(EExtraParam.GetReward);
            if (state != DynamicAwardState.DynamicAward_not_get)
            {
                return;
            }
            // Built now from the extra params for the popup shown by GetFinalAwardCallBack.
            m_nowFinalAward = new ItemData(GetExtraParam(EExtraParam.RewardId), GetExtraParam(EExtraParam.RewardCount));
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The final award is requested with index 0.
            m_nowGetIndex = 0;
            OperateActivityManager.Instance.ReqGetOAItemAward(m_oAId, m_nowGetIndex, GetFinalAwardCallBack);
        }

        private void GetFinalAwardCallBack(RetDynamicActivityGetAward ret)
        {
            // Close has cleared the activity state and the final award.
            if (m_oAInfo == null)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ShowAwardDataManager.Instance.ShowAward(new List<ItemData>() { m_nowFinalAward });
            // Updating the stored slot makes later GetExtraParam and GetFinalAwardState reads
            // report it as collected.
            m_oAInfo.extra_param[(int)EExtraParam.GetReward] = (uint)DynamicAwardState.DynamicAward_has_get;
            SetFinalAwardState(DynamicAwardState.DynamicAward_has_get);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // Resets the Back guard for this opening; the reset listener added below is removed
            // again in Close.
            m_hasBacked = false;
            m_isReqing = true;
            OperateActivityManager.Instance.ReqOAInfo(m_oAId, RefreshUI);
            
            //添加0点刷新监听
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
        }

        private void RefreshUI(RetDynamicActivity oAInfo)
        {
            m_isReqing = false;
            m_oAInfo = oAInfo;
            // Clamped so a CurDay of 9 is treated as day 7; tab graying, red dots, progress
            // counting and tab selection all use this clamped value.
            m_nowDays = GetExtraParam(EExtraParam.CurDay);
            if(m_nowDays >= 7)
            {
                m_nowDays = 7;
            }
            int leftSeconds = oAInfo.count_down;
            // When the countdown ends, an alert is shown and the panel backs out; m_hasBacked
            // stops a second Back.
            m_textTime.InitTimer(leftSeconds, () =>
            {
                AlertPup.Instance().Alert(TextCsv.Load("UI_activity_desc_30"));
                Back();
                return;
            }, TimerShowFormot.DHHMMSS);
            // GetFinalAwardState counts units up to m_nowDays, so it must follow the clamp above.
            DynamicAwardState finalState = GetFinalAwardState();
            SetFinalAwardState(finalState);

            //目的物
            ItemData finalItem = new ItemData(this.GetExtraParam(EExtraParam.RewardId), this.GetExtraParam(EExtraParam.RewardCount));
            m_finalAward.SetItemInfo(finalItem);
            TextureUtil.SetPngWithNameAndPath(m_finalAwardImg, finalItem.Icon, "Assets/UIResource/Icon/GoodsIcon/");
            this.m_textFinalAwardItemName.text = TextCsv.Load(finalItem.itemObj.item_name);
            m_finalAward.gameObject.SetActive(true);

            //设置标签按钮的灰化和开启状态
            int state = 1;
            bool hasDot = false;
            for (int i = 0; i < m_tabBtnList.Length; i++)
            {
                // With m_nowDays 3, tabs 1 to 4 get state 0 and tabs from 5 up get state 1,
                // matching what PreBtnClicked lets be selected.
                state = m_tabBtnList[i].Index <= m_nowDays + 1 ? 0 : 1;
                utils.UiUtils.SetGaryMask(m_tabBtnList[i].Nomal, state);
                //有领取列表且未被领取,则显示tabbtn红点
                hasDot = m_tabBtnList[i].Index <= m_nowDays && GetAwardByDay(m_tabBtnList[i].Index).award_state == 1;
                SetTabRedDot(m_tabBtnList[i].Index, hasDot);
            }
            // Selecting the tab goes through the tab controller, which fills the day panel via
            // OnBtnClicked.
            m_tabController.SetToButton(m_nowDays);
        }

        private DynamicAwardState GetFinalAwardState()
        {
            DynamicAwardState finalState = (DynamicAwardState)GetExtraParam(EExtraParam.GetReward);
            // Example: with daily_target_days 7 and only five counted days, the stored state is
            // overridden to not_reach, so the final award shows progress instead of a claim.
            if (GetFinalAwardProgress() < StaticData.GetData<MiscObj>(1).daily_target_days)
            {
                finalState = DynamicAwardState.DynamicAward_not_reach;
            }
            return finalState;
        }

        private void SetFinalAwardState(DynamicAwardState finalAwardState)
        {
            m_textFinalAwardProgress.gameObject.SetActive(finalAwardState == DynamicAwardState.DynamicAward_not_reach);
            // The progress text is always refreshed, though only shown while the target is not
            // reached.
            m_textFinalAwardProgress.text = TextCsv.Load("UI_Common_Text_158", GetFinalAwardProgress());
            //目的物
            m_CanGetRewardObj.SetActive(finalAwardState == DynamicAwardState.DynamicAward_not_get);
            m_finalAwardAlreadyGet.SetActive(finalAwardState == DynamicAwardState.DynamicAward_has_get);
            //是否显示最终奖励红点
            RedDotCreater.Instance.SetRedDotState(finalAwardState == DynamicAwardState.DynamicAward_not_get, m_finalAward.gameObject, m_redPosition);
        }

        private int GetFinalAwardProgress()
        {
            int count = 0;
            DynamicAwardState state;
            // Counts units up to the current day whose state is not_get or has_get; units in any
            // other state, or beyond the day, are not counted.
            for (int i = 0; i < m_oAInfo.units.Count; i++)
            {
                if (m_oAInfo.units[i].index <= m_nowDays)
                {
                    state = (DynamicAwardState)m_oAInfo.units[i].award_state;
                    if (state == DynamicAwardState.DynamicAward_not_get
                        || state == DynamicAwardState.DynamicAward_has_get)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        private bool PreBtnClicked(int index)
        {
            // Allows one day ahead of the current day to be opened, besides all earlier days.
            return index <= m_nowDays+1;
        }

        private void OnBtnClicked(int index)
        {
            if(m_oAInfo == null)
            {
                return;
            }
            if(m_nowIndex > m_oAInfo.units.Count)
            {
                return;
            }

            m_nowIndex = index;
            AwardUnit unit = GetAwardByDay(m_nowIndex);
            if(unit == null)
            {
                return;
            }
            DailyTargetType targetType = GetTargetType(index);
         
            // By default the progress is unit.left against a total of 0; for copy-passed targets
            // unit.left is a level id, and when found in StaticConfig.dicLevel the text shows its
            // chapter_by_achievement and level_index instead.
            string curProgress = unit.left.ToString();
            string totalProgress = "0";
            if (targetType == DailyTargetType.DailyTargetType_NormalCopyPassed ||
                targetType == DailyTargetType.DailyTargetType_EliteCopyPassed)
            {
                var levelObj = StaticConfig.dicLevel.ContainsKey(unit.left) ? StaticConfig.dicLevel[unit.left] : null;
                if (levelObj != null)
                {
                    totalProgress = levelObj.level_index.ToString();
                    curProgress = levelObj.chapter_by_achievement.ToString();
                }
            }
            // For state values 1 or 2 a fixed text is chosen by whether the day is reached;
            // otherwise award_desc_progress is formatted with the current and total values.
            if (unit.award_state == 2 || unit.award_state == 1)
            {
                m_textProgress.text = m_nowIndex <= m_nowDays ? TextCsv.Load("UI_Common_Text_142") : TextCsv.Load("UI_Common_Text_160");
            }
            else
            {
                m_textProgress.text = string.Format(unit.award_desc_progress, curProgress, totalProgress);
            }
            
            m_textTarget.text = unit.award_desc;
            int i;
            // All slots are hidden first so a day with fewer items leaves no stale slots from the
            // previous tab.
            for (i = 0; i < m_awards.Count; i++)
            {
                m_awards[i].gameObject.SetActive(false);
            }
            m_nowAwardList.Clear();
            for (i = 0; i < unit.items.Count; i++)
            {
                DynamicActivityItem item = unit.items[i];
                ItemData goods = new ItemData(item.item_id, item.item_num);
                m_nowAwardList.Add(goods);
                if (m_awards.Count > i)
                {
                    m_awards[i].SetItemInfo(goods);
                    m_awards[i].gameObject.SetActive(true);
                }
            }
            // The buttons use the raw unit state; SetGetBtn then blocks claims on future days.
            SetGetBtn((DynamicAwardState)unit.award_state, m_nowIndex);
        }

        private DailyTargetType GetTargetType(int day)
        {
            List<DynamicEverydaytargetAwardObj> awardList = StaticData.GetList<DynamicEverydaytargetAwardObj>();
            for(int i=0; i<awardList.Count; i++)
            {
                if(awardList[i].day == day)
                {
                    return (DailyTargetType)awardList[i].type;
                }
            }
            // A day with no config row falls back to DailyTargetType_Min, which leaves the default
            // progress values.
            return DailyTargetType.DailyTargetType_Min;
        }

        private AwardUnit GetAwardByDay(int day)
        {
            for (int i = 0; i < m_oAInfo.units.Count; i++)
            {
                if (day == m_oAInfo.units[i].index)
                {
                    return m_oAInfo.units[i];
                }
            }
            return null;
        }

        private void SetGetBtn(DynamicAwardState dynamicAwardState, int day)
        {
            m_imageFinish.SetActive(dynamicAwardState == DynamicAwardState.DynamicAward_not_get || dynamicAwardState == DynamicAwardState.DynamicAward_has_get);
            m_imageUnfinish.SetActive(dynamicAwardState == DynamicAwardState.DynamicAward_not_reach);
            m_cannotGet.SetActive(dynamicAwardState == DynamicAwardState.DynamicAward_not_reach);
            m_canGet.SetActive(dynamicAwardState == DynamicAwardState.DynamicAward_not_get);
            RedDotCreater.Instance.SetRedDotState(dynamicAwardState == DynamicAwardState.DynamicAward_not_get, m_canGet, m_redPosition);
            m_alreadyGet.SetActive(dynamicAwardState == DynamicAwardState.DynamicAward_has_get);

            // Compared with the unclamped CurDay: a day beyond it shows the cannot-get button
            // whenever its state is anything other than not_reach.
            if (day > GetExtraParam(EExtraParam.CurDay))
            {
                if (dynamicAwardState != DynamicAwardState.DynamicAward_not_reach)
                {
                    m_cannotGet.SetActive(true);
                    m_canGet.SetActive(false);
                    m_alreadyGet.SetActive(false);
                }
            }
        }

        public override void Close()
        {      
            base.Close();
            // Must run before m_oAInfo is cleared, because it reads the stored units.
            UpdateMainRedDot();
            m_oAInfo = null;
            m_nowFinalAward = null;
            m_nowAwardList.Clear();
            // Stops the countdown so its expiry callback cannot fire after the panel has closed.
            m_textTime.Dispose();

            EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EveryDayReset);
        }

        public override void Back()
        {
            if (m_hasBacked == true) return;
            m_hasBacked = true;
            base.Back();
        }

        public enum EExtraParam
        {
            GetReward = 0,
            RewardId = 1,
            RewardCount = 2,
            CurDay = 3
        }

        public int GetExtraParam(EExtraParam param)
        {
            // The extra_param entry is cast from unsigned to int; m_oAInfo must already hold a
            // reply.
            return (int)m_oAInfo.extra_param[(int)param];
        }

        /// <summary>
        /// 更新主界面红点
        /// </summary>
        private void UpdateMainRedDot()
        {
            if (m_oAInfo == null)
            {
                SuperDebug.LogSuperError("m_oAInfo为空");
                return;
            }
            for (int i = 0; i < m_oAInfo.units.Count; i++)
            {
                if (m_oAInfo.units[i] == null)
                {
                    SuperDebug.LogSuperError("m_oAInfo.units["+i+"]为空");
                    continue;
                }
                // Days beyond the current day are skipped; one reached but unclaimed day turns the
                // main dot on, otherwise the final award state decides.
                if (m_oAInfo.units[i].index > m_nowDays)
                {
                    continue;
                }
                if (m_oAInfo.units[i].award_state == (int)DynamicAwardState.DynamicAward_not_get)
                {
                    SetMainRedDotState(true);
                    return;        
                }
            }          
            SetMainRedDotState(GetFinalAwardState() == DynamicAwardState.DynamicAward_not_get);
        }

        /// <summary>
        /// 设置主界面红点状态
        /// </summary>
        /// <param name="state"></param>
        private void SetMainRedDotState(bool state)
        {
            var evnt = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            // Payload order is the red-dot type, then the on/off flag.
            evnt.data = new object[] { MainViewRedDotType.OADailyGoals, state };
            EventBus.Instance.Dispatch(evnt);
        }

        /// <summary>
        /// 设置活动tab按钮红点
        /// </summary>
        private void SetTabRedDot(int index, bool state)
        {
            var e = new SimpleEvent("OA_GET_DAILY_GOALS_TAB_RED_STATE_CHANGE");
            // Payload order is the tab day index, then the on/off flag.
            e.data = new object[] { index, state };
            EventBus.Instance.Dispatch(e);
        }


    }
}
