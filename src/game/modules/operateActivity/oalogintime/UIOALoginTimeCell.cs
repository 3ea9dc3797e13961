/*
 * One row of the online-time reward list. It shows a tier's description, up to three reward icons,
 * a claim-state widget and a progress bar of online minutes. SetData takes an OALoginTimeData from
 * the list, fixes when the tier started counting and redraws the row. While the row is enabled,
 * Update keeps advancing progress for the active unfinished tier and turns it claimable once it
 * reaches the target. A claim goes through OperateActivityManager; the response marks the tier
 * claimed locally and shows the acquired-goods popup. When that popup closes, the row notifies
 * UIOALoginTimeManager, which dispatches the event that makes the view rebuild the list.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.gameObjectFactory;
using Assets.Scripts.lib.superList;
using Assets.Scripts.utils;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common.info.data;
using game.common.manager;
using game.common.timer;
using MsgPb;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using game.common;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateactivity.oalogintime
{
    public class UIOALoginTimeCell : SuperListCell
    {
        [UIChild("Text_single_name")]
        private Text m_ConditionText = null;

        /// <summary>
        /// The reward slots; m_ItemPrefArray is sized from this list's count in Awake.
        /// </summary>
        [UIList("award_item_", 1, 3)]
        List<Transform> m_AwardPosList = null;

        [UIChild("btn_get")]
        private Button m_GetBtn = null;
        [UIChild("btn_wwc")]
        private GameObject m_NotFinishBtnObj = null;
        [UIChild("Image_got")]
        private GameObject m_GotImageObj = null;
        [UIChild("Text_wjh")]
        private GameObject m_NotActiveObj = null;

        [UIChild("Slider_progress")]
        private Slider m_ProgressBar = null;

        [UIChild("Text_single_progress")]
        private Text m_ProgressText = null;


        /// <summary>
        /// One goods prefab per slot, matched to m_AwardPosList by index. They are created in Awake
        /// and destroyed in OnDestroy.
        /// </summary>
        GameObject[] m_ItemPrefArray = null;

        // 领取按钮的GameObject
        GameObject m_GetBtnObj = null;

        OALoginTimeData m_Data = null;
        AwardUnit m_AwardData = null;

        /// <summary>
        /// True only between OnEnable and OnDisable, so Update ticks only while the row is shown.
        /// </summary>
        bool m_IsInitialized = false;
        int m_OpenTime = 0;     // 界面打开当下的时间
        // Time each entry became the active tier, kept across cell reuse and list refreshes.
        static Dictionary<AwardUnit, int> s_OpenTimes = new Dictionary<AwardUnit, int>();

        public UIOALoginTimeCell() { }

        protected void Awake()
        {
            this.InitAllChildren();

            // A tier must have no more rewards than there are slots, because SetAwardItemInfo
            // indexes this array by reward position.
            m_ItemPrefArray = new GameObject[m_AwardPosList.Count];

            m_GetBtnObj = m_GetBtn.gameObject;
            m_GetBtn.onClick.AddListener(OnGetBtnClicked);

            for (int i = 0; i < m_AwardPosList.Count; i++)
            {
                if (m_ItemPrefArray[i] == null)
                {
                    // Created without a parent, then reparented and reset so it sits at the slot
                    // origin at unit scale.
                    m_ItemPrefArray[i] = GameObjectFactory.Instance.GetGameObject("Assets/Prefabs/GUI/UIGoodsPrefabNew.prefab", null, true);
                    m_ItemPrefArray[i].transform.SetParent(m_AwardPosList[i]);
                    m_ItemPrefArray[i].transform.localPosition = Vector3.zero;
                    m_ItemPrefArray[i].transform.localScale = Vector3.one;

                    // 不让商品链接弹框跳转
                    UIItem ui_item = m_ItemPrefArray[i].GetComponent<UIItem>();
                    if (ui_item != null)
                        GameObject.Destroy(ui_item);
                }

                // SetAwardItemInfo later fills this UIItemHead; the slot stays hidden until a tier
                // uses it.
                m_ItemPrefArray[i].AddComponent<UIItemHead>();
                m_ItemPrefArray[i].SetActive(false);
            }
        }

        protected void Update()
        {
            if(m_IsInitialized)
            {
                // Rows that are not the active tier never accumulate time.
                if (!m_Data.IsActivity)     // 活动未处于进行状态
                    return;

                // Once the tier is claimable (1) or claimed (2), per-frame work stops.
                if (m_AwardData.award_state > 0) // 奖励已经领取或可领取
                    return;

                SetAwardProgress();
            }
        }

        private void OnEnable()
        {
            m_IsInitialized = true;
        }

        private void OnDisable()
        {
            m_IsInitialized = false;
        }

        private void OnDestroy()
        {
            for (int i = 0; i < m_ItemPrefArray.Length; i++)
            {
                GameObject.Destroy(m_ItemPrefArray[i]);
            }
        }

        public override bool SetData(object _data)
        {
            gameObject.SetActive(true);

            m_Data = _data as OALoginTimeData;
            m_AwardData = m_Data.AwardData;

            // A row that is not the active tier always takes the current time and stores nothing.
            // The active row reuses the time cached for its AwardUnit, so rebinding during a
            // refresh or cell reuse does not restart its count. The first bind caches the current
            // time.
            if (!m_Data.IsActivity || !s_OpenTimes.TryGetValue(m_AwardData, out m_OpenTime))
            {
                m_OpenTime = ServerTime.Instance.GetTime();
                if (m_Data.IsActivity)
                    s_OpenTimes[m_AwardData] = m_OpenTime;
            }

            InitCell();

            return base.SetData(_data);
        }

        private void InitCell()
        {
            // 条件文本
            m_ConditionText.text = m_AwardData.award_desc;

            // 物品
            SetAwardItemInfo();

            //状态按钮
            SetAwardBtnState();

            // 领取进度
            SetAwardProgress();
        }

        private void SetAwardItemInfo()
        {
            int i = 0;
            // The first loop shows one slot per reward and the second hides the rest. With 2
            // rewards, slots 0 and 1 show and slot 2 is hidden.
            for (; i < m_AwardData.items.Count; i++) 
            {
                m_ItemPrefArray[i].SetActive(true);

                ItemData item_obj = new ItemData(m_AwardData.items[i].item_id, m_AwardData.items[i].item_num);
                m_ItemPrefArray[i].GetComponent<UIItemHead>().SetItemInfo(item_obj, true, true);
            }

            for(; i < m_ItemPrefArray.Length; i++)
            {
                if (m_ItemPrefArray[i] == null)
                    continue;

                m_ItemPrefArray[i].SetActive(false);
            }
        }

        private void ChangeAwardState(int state)
        {
            // This AwardUnit is the same object held in the manager's units list, so the manager's
            // data changes as well.
            m_AwardData.award_state = state;
            SetAwardBtnState();
        }

        private void SetAwardBtnState()
        {
            // 先隐藏所有按钮
            m_GetBtnObj.SetActive(false);
            m_GotImageObj.SetActive(false);
            m_NotActiveObj.SetActive(false);
            m_NotFinishBtnObj.SetActive(false);

            bool isShowRedDot = false;
            // 0 means not finished, 1 means claimable, and any other value is shown as claimed.
            // The red dot appears only for state 1.
            if (m_AwardData.award_state == 0)               // 未完成
            {
                if(!m_Data.IsActivity)                      // 活动过期，显示未激活
                    m_NotActiveObj.SetActive(true);
                else
                    m_NotFinishBtnObj.SetActive(true);
            }
            else if (m_AwardData.award_state == 1)          // 已完成
            {
                m_GetBtnObj.SetActive(true);
                isShowRedDot = true;
            }
            else
            {
                m_GotImageObj.SetActive(true);
            }

            // 刷新红点
            RedDotCreater.Instance.SetRedDotState(isShowRedDot, m_GetBtn.gameObject, RedPosition.Top_Right, RedDotType.NormalRed);
        }

        private void SetAwardProgress()
        {
            // right holds the target in seconds; integer division by SimpleDefine.MinToSeconed
            // turns it into whole minutes.
            int totalTime = m_AwardData.right / SimpleDefine.MinToSeconed;
            // 活动未过期
            if (m_Data.IsActivity)
            {
                // Elapsed time is left (the seconds the server had counted) plus the seconds since
                // m_OpenTime, floored to minutes and capped at the target. For example, with a
                // target of 10 minutes and left worth 4 minutes, the tier turns claimable after 6
                // minutes on screen. A zero target makes the tier claimable on the first draw.
                int curTime = (m_AwardData.left + (ServerTime.Instance.GetTime() - m_OpenTime)) / SimpleDefine.MinToSeconed;
                if (curTime > totalTime) 
                    curTime = totalTime;

                if (curTime == totalTime)
                    ChangeAwardState(1);

                m_ProgressBar.value = (float)curTime / (float)totalTime;
                m_ProgressText.text = TextCsv.Load("UI_activity_desc_2", curTime, totalTime);
            }
            else // 活动已经过期
            {
                // Every row before the active tier is claimed and shows a full bar. Rows after it
                // show empty, whatever their state.
                if (m_AwardData.award_state == 2)           // 如果已经领取
                {
                    m_ProgressBar.value = 1;
                    m_ProgressText.text = TextCsv.Load("UI_activity_desc_2", totalTime, totalTime);
                }
                else
                {
                    m_ProgressBar.value = 0;
                    m_ProgressText.text = TextCsv.Load("UI_activity_desc_2", 0, totalTime);
                }
            }
        }

        // 点击领取
        void OnGetBtnClicked()
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);

            RequestGetAward();
        }

        #region 领取奖励
        // 请求领取
        void RequestGetAward()
        {
            // Sends the activity ID held by the manager and this tier's server index.
            OperateActivityManager.Instance.ReqGetOAItemAward(UIOALoginTimeManager.Instance.OAId, m_AwardData.index, ResponseGetAward);
        }
        // 接收领取，并显示领取成功，弹窗
        void ResponseGetAward(RetDynamicActivityGetAward data)
        {
            // The tier is marked claimed before the popup opens, which hides the claim button at
            // once.
            ChangeAwardState(2);

            // 弹出领取成功弹窗
            List<ItemData> get_goods_list = new List<ItemData>();
            for (int i = 0; i < data.award.item_awards.Count; i++)
            {
                ItemData item = new ItemData(data.award.item_awards[i].item_id, data.award.item_awards[i].num);
                get_goods_list.Add(item);
            }

            UIAcquireGoodsModel acquireGoodsModel = new UIAcquireGoodsModel();
            acquireGoodsModel.itemList = get_goods_list;
            acquireGoodsModel.dataType = DataType.ITEM;
            // The close handler unsubscribes itself, so each claim's popup notifies the manager
            // once.
            acquireGoodsModel.OnAcquireGoodsPanelClose += OnSignAcquireGoodsPanelClosed;

            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, acquireGoodsModel);
        }

        // 领取奖励弹窗关闭
        private void OnSignAcquireGoodsPanelClosed(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= OnSignAcquireGoodsPanelClosed;

            // The manager's update and the list rebuild wait until the popup closes. Only then
            // does the next unclaimed tier become active.
            UIOALoginTimeManager.Instance.GetAwardSuccess(m_AwardData.index);
        }
        #endregion
    }

    // 用于解析服务器返回的数据，不需要保存于MsgPb.AwardUnit中
    public class OALoginTimeData
    {
        /// <summary>
        /// This is the server unit itself, not a copy, so changes made by the list or the cell
        /// reach the manager's data.
        /// </summary>
        public AwardUnit AwardData = null;

        public bool IsActivity = false;     // 是否属于正在进行的活动中的条目，活动最靠前的未领取物品为活动中物品

        public OALoginTimeData()
        {
            IsActivity = false;
        }
    }
}
