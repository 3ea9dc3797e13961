/*
 * Renders one task row in a scrolling list and lets the player claim its reward or jump to where
 * the task is done. The list calls SetData with a UIDailyTaskData. SetData restarts the row
 * animation and lays out the reward icons. It then picks the go, claim, late-claim or claimed
 * widget from the server state and fills the progress text and slider. Claim clicks go through
 * ReqGetAward, whose reply opens the acquired-goods panel or an alert. Reward icons are pooled per
 * layout size and created asynchronously, so the pools and the two pending dictionaries must stay
 * in step across rebinds of a recycled cell.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.manager;
using jalvonia.game.common.network;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using game.common.ui.events;
using game.modules.guild;
using game.modules.guild.guildbosslevel;
using game.modules.Shop;
using game.modules.upgrade;
using MsgPb;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.task
{
    public class WidgetSingleTask : SuperListCell
    {
        [UIChild("single_model_comp")] private Animation m_action;

        [UIChild("Text_VIP_Des")] private Text _vipDes;


        [UIChild("comp_daily")]
        private GameObject m_compDaily;

        [UIChild("comp_daily_huoyueItem")] private GameObject _mActiveCompDaily;

        [UIChild("comp_main")]
        private GameObject m_compMain;

        [UIChild("Text_main_title")]
        private Text m_textTaskDescribe;


        [UIChild("Item_main_title_tip")]
        private Text _mainTitleObject;


        [UIChild("Text_title_tip01")]
        private Text _timeGo01;

        [UIChild("Text_title_tip02")]
        private Text _timeGo02;

        [UIChild("Text_cs_1")]
        private Text m_textTaskProgress;
        [UIChild("Panel_progress_silder")] private Slider _progressSlid;
        [UIChild("Text_hyd")]
        private Text m_textActiveValue;

        [UIChild("btn_get")]
        private GameObject m_btnGet;

        [UIChild("btn_bl")]
        private GameObject m_btnReGet;

        [UIChild("btn_go")]
        private GameObject m_btnGo;

        [UIChild("Image_has_got")]
        private GameObject m_imgHasGot;

        /// <summary>
        /// The task from the last SetData. The button handlers and the panel-close callback read
        /// it, so a recycled cell acts on whatever task it shows at that moment.
        /// </summary>
        private UIDailyTaskData m_data;

        /// <summary>
        /// One frame list per reward layout. SetRewards picks the list whose layout matches the
        /// reward count and reads one award per frame, so a list must not hold more frames than
        /// that count.
        /// </summary>
        [UIList("Image_equip_frame1_", 1, 1)] public List<Transform> _oneReward;

        [UIList("Image_equip_frame2_", 1, 2)] public List<Transform> _twoReward;

        [UIList("Image_equip_frame3_", 1, 3)] public List<Transform> _threeReward;

        [UIList("Image_equip_frame4_", 1, 4)] public List<Transform> _fourReward;

        [UIChild("comp_daily")]
        private GameObject _compDaily;

        [UIChild("comp_main")]
        private GameObject _compMain;

        /// <summary>
        /// Icon pools, one per frame list (m_showItems1 goes with _oneReward, and so on). Entry i
        /// sits under frame i of its list and is reused by later binds instead of being created
        /// again.
        /// </summary>
        public List<BossRuleItem> m_showItems1 = new List<BossRuleItem>();
        public List<BossRuleItem> m_showItems2 = new List<BossRuleItem>();

        public List<BossRuleItem> m_showItems3 = new List<BossRuleItem>();

        public List<BossRuleItem> m_showItems4 = new List<BossRuleItem>();

        /// <summary>
        /// Per pool, how many icon prefabs have been requested but not yet delivered. Added to the
        /// pool's count, it tells which slots already have an icon on the way.
        /// </summary>
        private readonly Dictionary<List<BossRuleItem>, int> m_pendingRewardCounts = new Dictionary<List<BossRuleItem>, int>();

        /// <summary>
        /// Latest ItemData per frame. It is read when the icon for that frame arrives, so a rebind
        /// before delivery still shows the newest reward.
        /// </summary>
        private readonly Dictionary<Transform, ItemData> m_pendingRewardData = new Dictionary<Transform, ItemData>();

        /// <summary>
        /// Return codes of RetDailyTaskAward. ReqGetAward casts the raw retcode to this enum and
        /// shows one alert per failure value. A value outside the enum matches no case and shows
        /// nothing.
        /// </summary>
        public enum EDailyTaskAwardRetType
        {
            Succcess = 0,
            NoConfig = 1,
            NoComplete = 2,
            HasGot = 3,
            OverTime = 4,
            NotEnoughDiamond = 5
        }

        /// <summary>
        /// InitAllChildren must run first so the button fields are resolved before listeners are
        /// attached to them.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnGet).onClick = OnBtnGetClicked;
            UIEventListener.Get(m_btnReGet).onClick = OnBtnReGetClicked;
            UIEventListener.Get(m_btnGo).onClick = OnBtnGoClicked;
        }

        /// <summary>
        /// _data must be a UIDailyTaskData: the as-cast yields null for any other type, and the
        /// following lines dereference m_data without a check.
        /// </summary>
        public override bool SetData(object _data)
        {
            m_data = _data as UIDailyTaskData;
            // Restarts the drop-in clip from its first frame and makes it the default clip, so a
            // recycled cell animates again on every rebind.
            m_action.Play("list_down_animation2_LX");
            m_action["list_down_animation2_LX"].time = 0;
            m_action.clip = m_action.GetClip("list_down_animation2_LX");
            SetRewards();

            //----活跃度----
            var bShowActive = (m_data.ConfigData.task_class == 1 && m_data.ConfigData.task_active > 0);
            // The value row shows only for task_class 1 with a positive task_active.
            // _mActiveCompDaily shows exactly when task_active is zero or less, so the two never
            // appear together.
            m_textActiveValue.transform.parent.gameObject.SetActive(bShowActive);
            _mActiveCompDaily.SetActive((m_data.ConfigData.task_active <= 0));
            if (m_data.ConfigData.task_class == 1)
            {
                // The text is filled for every task_class 1 task, even when the row above is
                // hidden.
                m_textActiveValue.text = TextCsv.Load("Localize_Text_Manual_Replace_7",m_data.ConfigData.task_active);
            }

            m_compDaily.SetActive(m_data.IsDailyTask);
            m_compMain.SetActive(!m_data.IsDailyTask);
            
            // MsgData.state picks the action. No message or state 0 shows go; state 1 shows claim
            // or late-claim depending on IsReGetTask; state 2 shows claimed. Any other state shows
            // none of them.
            m_btnGet.SetActive(m_data.MsgData != null && m_data.MsgData.state == 1 && !IsReGetTask());
            m_btnReGet.SetActive(m_data.MsgData != null && m_data.MsgData.state == 1 && IsReGetTask());
            m_btnGo.SetActive(m_data.MsgData == null || m_data.MsgData.state == 0);
            m_imgHasGot.SetActive(m_data.MsgData != null && m_data.MsgData.state == 2);
            
            // These two count task types hide the progress text; their slider is zeroed further
            // down.
            bool isHideTaskProgress = m_data.TaskType == ETaskType.FinishNormalCustomCount ||
                                      m_data.TaskType == ETaskType.FinishEliteCustomCount;
            m_textTaskProgress.gameObject.SetActive(!isHideTaskProgress);

            m_textTaskDescribe.text = m_data.TaskDesc;
            _mainTitleObject.text = string.Empty;
           

            // The VIP hint shows how many entries of the common task_award lie past
            // TaskView.vip_day_index; for example, 7 entries and index 3 give 4.
            if (m_data.IsVipTask())
            {
                var awardlist = StaticData.GetData<CommonObj>(1).task_award;
                _vipDes.text = TextExtension.Loc("UI_Common_Text_280",awardlist.Length - TaskView.vip_day_index);
            }
            else
            {
                _vipDes.text = string.Empty;
            }
           
            // Each extra line's parent shows only when its key is non-empty, so task_desc_ex1 and
            // task_desc_ex2 must not be null. The title holder shows when at least one of them
            // shows.
            _timeGo01.text = TextCsv.Load(m_data.ConfigData.task_desc_ex1);
            _timeGo01.transform.parent.gameObject.SetActive(m_data.ConfigData.task_desc_ex1.Length > 0);

            _timeGo02.text = TextCsv.Load(m_data.ConfigData.task_desc_ex2);
            _timeGo02.transform.parent.gameObject.SetActive(m_data.ConfigData.task_desc_ex2.Length > 0);

            if (m_data.ConfigData.task_desc_ex1.Length > 0 || m_data.ConfigData.task_desc_ex2.Length > 0)
            {
                _mainTitleObject.gameObject.SetActive(true);
            }else
            {
                _mainTitleObject.gameObject.SetActive(false);
            }

            // The suffix is appended after TaskDesc was assigned fresh above, so rebinding the
            // same cell does not stack suffixes.
            if (IsReGetTask())
            {
                m_textTaskDescribe.text += TextCsv.Load("UI_Common_Text_254");
            }

            if (m_data.TaskType != ETaskType.FinishNormalCustomCount &&
                m_data.TaskType != ETaskType.FinishEliteCustomCount)
            {
                // Month-card tasks show a fixed 0/1 or 1/1, with 1 once the task can be claimed or
                // is finished.
                if (m_data.TaskType == ETaskType.BigMonthCard || m_data.TaskType == ETaskType.SmallMonthCard)
                {
                    float value = (m_data.TaskState == ETaskState.EState_CanAward ||
                                   m_data.TaskState == ETaskState.EState_Finished
                        ? 1
                        : 0);
                    m_textTaskProgress.text = string.Format("<color=#cb9840>{0}</color>/1", value);
                    _progressSlid.value = value / 1;
                }
                else
                {
                    // Progress is capped at task_num. FinishValue 7 with task_num 5 shows 5/5 and
                    // a full slider; FinishValue 2 shows 2/5 and a slider value of 0.4.
                    float value = m_data.FinishValue <= m_data.ConfigData.task_num
                        ? m_data.FinishValue
                        : m_data.ConfigData.task_num;
                    float totalNum = m_data.ConfigData.task_num;
                    m_textTaskProgress.text = string.Format("<color=#cb9840>{0}</color>/{1}", value, totalNum);
                    _progressSlid.value = value / totalNum;
                }
            }
            else
            {
                // The count tasks keep an empty slider, matching their hidden progress text.
                _progressSlid.value = 0;
            }

            return base.SetData(_data);
        }

        /// <summary>
        /// Returns true only for the four meal tasks, and only when the server hour lies outside
        /// the window [task_unlock_time[0], task_unlock_time[1]) of the DailyTaskUnlockObj keyed by
        /// task_type. With 12 and 14, hour 13 gives false and hour 15 gives true. Every other task
        /// type gives false.
        /// </summary>
        private bool IsReGetTask()
        {
            if (m_data.TaskType == ETaskType.EatDinner || m_data.TaskType == ETaskType.EatLunch ||
                m_data.TaskType == ETaskType.EatSupper || m_data.TaskType == ETaskType.EatBreakfast)
            {
                int hour = TimeUtils.GetTime(ServerTime.Instance.GetTime()).Hour;
                var dailyTaskUnlockObj =
                    StaticData.GetData<DailyTaskUnlockObj>(m_data.ConfigData.task_type);
                if (hour >= dailyTaskUnlockObj.task_unlock_time[0] &&
                    hour < dailyTaskUnlockObj.task_unlock_time[1])
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        private void OnBtnGetClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqGetAward();
        }

        /// <summary>
        /// Handles the late-claim button. The window is checked again at click time because the
        /// hour may have entered it since SetData; in that case the click does nothing. Non-meal
        /// task types also do nothing.
        /// </summary>
        private void OnBtnReGetClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (m_data.TaskType == ETaskType.EatDinner || m_data.TaskType == ETaskType.EatLunch ||
                m_data.TaskType == ETaskType.EatSupper || m_data.TaskType == ETaskType.EatBreakfast)
            {
                int hour = TimeUtils.GetTime(ServerTime.Instance.GetTime()).Hour;
                var dailyTaskUnlockObj =
                    StaticData.GetData<DailyTaskUnlockObj>(m_data.ConfigData.task_type);
                if (hour >= dailyTaskUnlockObj.task_unlock_time[0] &&
                    hour < dailyTaskUnlockObj.task_unlock_time[1])
                {
                    return;
                }

                // A power_daimond_num of zero or less means there is no cost, so the claim is sent
                // directly without a dialog.
                var common = StaticData.GetData<CommonObj>(1);
                if (common.power_daimond_num <= 0)
                {
                    ReqGetAward();
                    return;
                }

                // Otherwise a confirm dialog names the cost. On confirm, a ticket balance below
                // the cost opens the add-diamond flow instead of claiming.
                CommonUITool.ShowCommonDialog(
                    "text_common_title",
                    string.Format(TaskTextConst.SingleTaskText5, common.power_daimond_num),
                    "UI_button_common_2",
                    delegate
                    {
                        // The balance is read when the player confirms, not when the dialog
                        // opened.
                        if (UserManager.Instance.UserInfo.ticket < common.power_daimond_num)
                        {
                            ShopTool.DoubleConfirmOpenAddDiamond();
                            return;
                        }

                        ReqGetAward();
                    }, true, "UI_button_common_3", null, null);
            }
        }

        /// <summary>
        /// Sends the claim for this task id. The reply handler shows the rewards of the claimed
        /// task, even if the cell is rebound meanwhile.
        /// </summary>
        private void ReqGetAward()
        {
            var send = new ReqDailyTaskAward();
            send.task_id = m_data.ConfigData.ID;
            // Inside the reply, task fields are read only from this copy.
            var claimedData = m_data;
            DOAService.Instance.CallRemote<ReqDailyTaskAward>(Command.REQ_DAILY_TASK_AWARD, send,
                Command.RET_DAILY_TASK_AWARD,
                bytes =>
                {
                    RetDailyTaskAward ret = ProtobufHelper.DeSerialize<RetDailyTaskAward>(bytes);
                    switch ((EDailyTaskAwardRetType) ret.retcode)
                    {
                        case EDailyTaskAwardRetType.Succcess:
                            // The event is dispatched only on success, and before the panel opens.
                            EventBus.Instance.Dispatch("ON_GET_TASK_AWARDS_SUCCESS_CALLBACK");
                            var model = new UIAcquireGoodsModel();
                            // Each TransConfig entry gives two numeric fields that are parsed into
                            // one ItemData; a field that is not an integer makes int.Parse throw.
                            List<string[]> tmpList =
                                GuildCommonUse.TransConfig(claimedData.ConfigData.task_award);
                            List<ItemData> list = new List<ItemData>();

                            for (int i = 0; i < tmpList.Count; i++)
                            {
                                ItemData itemData = new ItemData(
                                    int.Parse(tmpList[i][0]), int.Parse(tmpList[i][1]));
                                list.Add(itemData);
                            }

                            // A VIP task replaces the configured list with its single GetVipTask
                            // entry, the same substitution SetRewards makes for the icons.
                            if (claimedData.IsVipTask())
                            {
                                list.Clear();
                                var vipDatas=claimedData.GetVipTask();
                                ItemData itemData = new ItemData(
                                    int.Parse(vipDatas[0]), int.Parse(vipDatas[1]));
                                list.Add(itemData);
                            }

                            model.itemList = list;
                            model.dataType = DataType.ITEM;
                            // Subscribed so that closing the panel can lead on to the upgrade
                            // view; the handler removes itself when it runs.
                            model.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                            break;
                        case EDailyTaskAwardRetType.NoConfig:
                            AlertPup.Instance().Alert(TaskTextConst.DailyAwardBoxText1);
                            break;
                        case EDailyTaskAwardRetType.NoComplete:
                            // Meal tasks that are not complete show the same text as OverTime.
                            if (claimedData.TaskType == ETaskType.EatDinner || claimedData.TaskType == ETaskType.EatLunch ||
                                claimedData.TaskType == ETaskType.EatSupper || claimedData.TaskType == ETaskType.EatBreakfast)
                            {
                                AlertPup.Instance().Alert(TaskTextConst.SingleTaskText3);
                            }
                            else
                            {
                                AlertPup.Instance().Alert(TaskTextConst.SingleTaskText1);
                            }

                            break;
                        case EDailyTaskAwardRetType.HasGot:
                            AlertPup.Instance().Alert(TaskTextConst.SingleTaskText2);
                            break;
                        case EDailyTaskAwardRetType.OverTime:
                            AlertPup.Instance().Alert(TaskTextConst.SingleTaskText3);
                            break;
                        case EDailyTaskAwardRetType.NotEnoughDiamond:
                            AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                            break;
                    }
                }
            );
        }

        /// <summary>
        /// Runs once per acquired-goods panel because it unsubscribes first. It checks m_data as
        /// bound when the panel closes and opens the upgrade view only for daily tasks.
        /// </summary>
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            if (!m_data.IsDailyTask) return;

            UpgradeDataManager.Instance.OpenUpgradeView(null);
        }
        
        private void OnBtnGoClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Where to go is decided only by the task type.
            DailyTaskJump.Jump(m_data.TaskType);
        }


        /// <summary>
        /// Hides the frames of every layout, then fills the layout whose size equals the number of
        /// rewards: the configured task_award, or only GetVipTask for a VIP task. Zero rewards, or
        /// more than four, leave every frame hidden.
        /// </summary>
        public void SetRewards()
        {
            HideReward(_oneReward);
            HideReward(_twoReward);
            HideReward(_threeReward);
            HideReward(_fourReward);

            List<string[]> tmpList =
                GuildCommonUse.TransConfig(m_data.ConfigData.task_award);
            if (m_data.IsVipTask())
            {
                tmpList.Clear();
                tmpList.Add(m_data.GetVipTask());
            }
            int count = tmpList.Count;
            if (count == 1)
            {
                _internalResetReward(_oneReward, tmpList, m_showItems1);
            }
            else if (count == 2)
            {
                _internalResetReward(_twoReward, tmpList, m_showItems2);
            }
            else if (count == 3)
            {
                _internalResetReward(_threeReward, tmpList, m_showItems3);
            }
            else if (count == 4)
            {
                _internalResetReward(_fourReward, tmpList, m_showItems4);
            }
        }

        /// <summary>
        /// Shows frame n with award n for every frame in rewardsParent, so allTaskAward needs at
        /// least as many entries as there are frames. Slot n reuses pool icon n when it exists;
        /// otherwise one prefab is requested per missing slot. Example: two rewards and an empty
        /// pool request both slots (pending 2). A rebind before delivery then finds n &lt; 0 + 2
        /// for both slots, so it only updates m_pendingRewardData and requests nothing.
        /// </summary>
        private void _internalResetReward(List<Transform> rewardsParent, List<string[]> allTaskAward,
            List<BossRuleItem> items)
        {
            for (int n = 0; n < rewardsParent.Count; n++)
            {
                if (n >= 5)
                {
                    break;
                }

                rewardsParent[n].gameObject.SetActive(true);
                ItemData itemData = new ItemData(
                    int.Parse(allTaskAward[n][0]), int.Parse(allTaskAward[n][1]));
                if (n < items.Count)
                {
                    items[n].transform.parent.gameObject.SetActive(true);
                    items[n].SetData(itemData);
                }
                else
                {
                    // The latest data for this frame is applied when its item arrives; slots
                    // already requested are not requested again.
                    m_pendingRewardData[rewardsParent[n]] = itemData;
                    int pending;
                    // A pool with no entry yet reads as zero pending.
                    m_pendingRewardCounts.TryGetValue(items, out pending);
                    if (n < items.Count + pending)
                    {
                        continue;
                    }

                    m_pendingRewardCounts[items] = pending + 1;
                    GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab",
                        delegate(GameObject go)
                        {
                            // Each new item takes the next pool slot and that slot's frame, so the
                            // pool order matches the frames whatever order items arrive in.
                            m_pendingRewardCounts[items]--;
                            int slot = items.Count;
                            BossRuleItem item = go.AddComponent<BossRuleItem>();
                            ((RectTransform) go.transform).pivot = new Vector2(0.5f, 0.5f);
                            item.transform.SetParent(rewardsParent[slot]);
                            // Unit scale and zero local position, together with the centred pivot
                            // set above, place the icon in the middle of its frame.
                            item.transform.localScale = Vector3.one;
                            item.transform.localPosition = Vector3.zero;
                            // Uses the newest data stored for this frame, not the itemData from
                            // when the request was made.
                            item.SetData(m_pendingRewardData[rewardsParent[slot]]);
                            items.Add(item);
                        }, true);
                }
            }
        }

        /// <summary>
        /// Only the frames are hidden; pooled icons stay parented under them and are shown again
        /// when reused.
        /// </summary>
        private void HideReward(List<Transform> items)
        {
            for (var i = 0; i < items.Count; ++i)
                items[i].gameObject.SetActive(false);
        }
    }
}
