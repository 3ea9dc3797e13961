/*
 * Runs a list-type operate-activity page. Open registers the daily-reset listener chosen in the
 * inspector, loads the static config and cached activity data, and sets the banner. RefreshUI then
 * hides the list and calls ReqOAInfo with SetUIData as the callback. SetUIData stores the
 * response, fills the title, time text, description and countdown, rebuilds and sorts the row
 * models, shows the list and updates the tab red dot. A claim click records the unit index and
 * requests the reward; a matching response shows the rewards and refreshes the page. Close removes
 * the listener.
 */
using System.Collections.Generic;
using Assets.Scripts.utils;
using EventBus = Assets.Scripts.lib.eventBus.EventBus;
using SimpleEvent = Assets.Scripts.lib.eventBus.SimpleEvent;
using game.common.manager;
using game.common.info.data;
using game.modules.Shop;
using game.modules.share;
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.operateActivity.OAPanleAndList
{
    /// <summary>
    /// 操作活动的列表型
    /// </summary>
    public class OAListPage : OATabPageBase
    {
        /// <summary>
        /// Selects which daily reset, if any, triggers RefreshUI. The zero and five members select
        /// different EventBus event names in RegistEvent.
        /// </summary>
        public enum AutoResetType
        {
            AutoReset_No,
            AutoReset_Zero,
            AutoReset_Five
        }

        protected OAData m_oaData;

        /// <summary>
        /// Latest activity response. GetAwardData indexes its units, so it must be set before
        /// SetListData runs.
        /// </summary>
        protected MsgPb.RetDynamicActivity m_ret;

        protected OperateActivityObj m_config;

        [SerializeField, Header("自动重置时间")]
        protected AutoResetType resetTime;

        [SerializeField, Header("banner")]
        protected Image m_imageBanner;

        [SerializeField, Header("标题")]
        protected Text m_textTitle;

        [SerializeField, Header("时间描述")]
        protected Text m_textTimeDesc;

        [SerializeField, Header("活动描述")]
        protected Text m_textDesc;

        [SerializeField, Header("时间倒计时")]
        protected ShopRefreshTimer m_refreshTimer;

        [SerializeField, Header("时间倒计时显示格式")]
        protected TimerShowFormot m_timerShowFormot = TimerShowFormot.D_HHMMSS;

        [SerializeField, Header("前往")]
        protected GameObject m_btnJumpView;

        [SerializeField, Header("列表")]
        protected SuperList m_superList;


        /// <summary>
        /// Reused row models, cleared and refilled on every response and then handed to the list.
        /// </summary>
        protected List<OAListCellData> m_cellDatas = new List<OAListCellData>();

        /// <summary>
        /// 当前领取对应的ItemCell的Index
        /// </summary>
        protected int m_nowGetIndex = -1;

        /// <summary>
        /// Copy of resetTime taken in Awake. RegistEvent and RemoveEvent both read this copy, so
        /// the event removed on Close is the same one added on Open.
        /// </summary>
        private AutoResetType m_resetTime;
        //访问器

        /// <summary>
        /// 背景图片
        /// </summary>
        protected string Banner
        {
            set
            {
                if (m_imageBanner != null)
                {
                    // A non-empty name loads that png from the background path and shows the
                    // image. An empty name logs an error and hides the image instead.
                    if (!string.IsNullOrEmpty(value))
                    {
                        TextureUtil.SetImageWithPng(m_imageBanner.gameObject, value, GameUIPath.LoadBg);
                        m_imageBanner.gameObject.SetActive(true);
                    }
                    else
                    {
                        SuperDebug.LogError(m_selfOAId + "背景图片为空！");
                        m_imageBanner.gameObject.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// 标题
        /// </summary>
        protected string Title
        {
            set
            {
                if (m_textTitle != null)
                {
                    m_textTitle.text = value;
                }
            }
        }

        /// <summary>
        /// 时间描述
        /// </summary>
        protected string TimeDesc
        {
            set
            {
                if (m_textTimeDesc != null)
                {
                    m_textTimeDesc.text = value;
                }
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        protected string Desc
        {
            set
            {
                if (m_textDesc != null)
                {
                    m_textDesc.text = value;
                }
            }
        }

        /// <summary>
        /// 时间倒计时
        /// </summary>
        protected int RefreshTimer
        {
            set
            {
                if (m_refreshTimer != null)
                {
                    // Starts the countdown from the given value using the inspector's display
                    // format. No callback is passed, so expiry triggers nothing here.
                    m_refreshTimer.InitTimer(value, null, m_timerShowFormot);
                }
            }
        }

        /// <summary>
        /// 点击前往按钮
        /// </summary>
        protected virtual void OnClickJumpView(GameObject go)
        {
            // A jump id of 0 means there is no target and the click does nothing. Otherwise the id
            // is cast straight to a function-unlock type and that view is opened.
            if (m_config.activity_jump_funcId != 0)
            {
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
                WrapViewManager.Instance.WrapView((common.EFuncUnlockType)m_config.activity_jump_funcId);
            }
        }

        /// <summary>
        /// 设置SetData数据
        /// </summary>
        protected List<OAListCellData> SuperListSetData
        {
            set
            {
                if (m_superList != null)
                {
                    // Re-shown here because RefreshUI hides the list while the request is pending.
                    if (!m_superList.gameObject.activeSelf)
                    {
                        m_superList.gameObject.SetActive(true);
                    }
                    m_superList.SetData(value);
                }
            }
        }

        /// <summary>
        /// 设置SetData数据
        /// </summary>
        protected List<OAListCellData> SuperListSetDataAndKeepLocation
        {
            set
            {
                if (m_superList != null)
                {
                    if (!m_superList.gameObject.activeSelf)
                    {
                        m_superList.gameObject.SetActive(true);
                    }
                    // Same as SuperListSetData except that it goes through SetDataAndKeepLocation
                    // on the list.
                    m_superList.SetDataAndKeepLocation(value);
                }
            }
        }

        protected virtual void Awake()
        {
            //缓存，不能在OnEnable中调用
            m_resetTime = this.resetTime;

            if (m_btnJumpView != null)
            {
                PointerClickComponent.Get(m_btnJumpView).OnClick = OnClickJumpView;
            }
        }

        /// <summary>
        /// 监听事件
        /// </summary>
        protected virtual void RegistEvent()
        {
            // The event name must match the one removed in RemoveEvent. AutoReset_No subscribes to
            // nothing.
            switch (m_resetTime)
            {
                case AutoResetType.AutoReset_Zero:
                    EventBus.Instance.Add("EVERYDAY_DATA_RESET_ZERO", RefreshUI);
                    break;
                case AutoResetType.AutoReset_Five:
                    EventBus.Instance.Add("EVERYDAY_DATA_RESET", RefreshUI);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 移除监听事件
        /// </summary>
        protected virtual void RemoveEvent()
        {
            switch (m_resetTime)
            {
                case AutoResetType.AutoReset_Zero:
                    EventBus.Instance.Remove("EVERYDAY_DATA_RESET_ZERO", RefreshUI);
                    break;
                case AutoResetType.AutoReset_Five:
                    EventBus.Instance.Remove("EVERYDAY_DATA_RESET", RefreshUI);
                    break;
                default:
                    break;
            }
        }

        public override void Open(MsgPb.DynamicActivityId oAId)
        {
            base.Open(oAId);
            // Close removes this registration through RemoveEvent.
            RegistEvent();

            //响应配置
            m_config = StaticData.GetData<OperateActivityObj>((int)m_selfOAId);

            //响应数据
            m_oaData = OperateActivityManager.Instance.GetOAData(m_selfOAId, true);
            // The banner is set only when the cached data has a non-empty background, so the
            // Banner setter's empty-name branch is not reached from this call and the image
            // otherwise keeps its prefab state.
            if (m_oaData != null && m_oaData.specialUnit != null && !string.IsNullOrEmpty(m_oaData.specialUnit.backgroud))
            {
                Banner = m_oaData.specialUnit.backgroud;
            }

            // Passes a null event because the same method also serves as the daily-reset event
            // handler.
            RefreshUI(null);
        }

        /// <summary>
        /// 刷新UI
        /// </summary>
        protected virtual void RefreshUI(SimpleEvent obj)
        {
            if (m_superList != null)
            {
                // Hidden while the request is outstanding; SuperListSetData shows it again once
                // the response arrives.
                m_superList.gameObject.SetActive(false);
            }
            //请求数据
            ReqOAInfo(SetUIData);
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        protected virtual void SetUIData(MsgPb.RetDynamicActivity ret)
        {
            m_ret = ret;

            //标题，时间，描述
            if (!string.IsNullOrEmpty(m_config.activity_name))
            {
                Title = TextCsv.Load(m_config.activity_name);
            }
            TimeDesc = ret.time_desc;
            Desc = ret.activity_desc;

            RefreshTimer = ret.count_down;

            //列表数据
            SetListData(m_ret);
            // Order matters: SetListData refills m_cellDatas from m_ret first, and then the same
            // list object is handed to the SuperList.
            SuperListSetData = m_cellDatas;

            //设置标签红点
            SetTabRed(m_ret);
        }

        /// <summary>
        /// 设置标签红点
        /// </summary>
        protected virtual void SetTabRed(MsgPb.RetDynamicActivity ret)
        {
            // The tab red dot turns on as soon as any unit can be claimed. With no units, or none
            // claimable, it is turned off.
            for (int i = 0; i < ret.units.Count; i++)
            {
                if (GetState(ret, i) == EOAListCellState.CanGet)
                {
                    OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, true);
                    return;
                }
            }
            OAViewManager.Instance.SetTabBtnRedDotData(m_selfOAId, false);
        }

        /// <summary>
        /// 设置列表数据
        /// </summary>
        protected virtual void SetListData(MsgPb.RetDynamicActivity ret)
        {
            // Cleared first so a refresh replaces the previous response's rows instead of
            // appending to them.
            m_cellDatas.Clear();
            for (int i = 0; i < ret.units.Count; i++)
            {
                OAListCellData cellData = new OAListCellData();
                cellData.title = string.Empty;
                cellData.desc = ret.units[i].award_desc;
                // Caps the current value at the target. Example: left 12 with right 10 gives 10,
                // and left 4 gives 4.
                cellData.nowProgress = Mathf.Clamp(ret.units[i].left, ret.units[i].left, ret.units[i].right);
                cellData.maxProgress = ret.units[i].right;
                // Reads m_ret rather than ret; SetUIData sets both to the same response before
                // calling this.
                cellData.awardDatas = GetAwardData(i);
                cellData.state = GetState(ret, i);
                cellData.rankId = ret.units[i].index;
                cellData.onClickGet = ClickGetAward;
                // Both callbacks receive the unit's server index, not the loop position, because
                // the rows are re-sorted below.
                cellData.onClickGetReturnIndex = ret.units[i].index;
                cellData.onClickUnfinished = ClickUnfinished;
                cellData.onClickUnfinishedReturnIndex = ret.units[i].index;

                m_cellDatas.Add(cellData);
            }

            //排序
            m_cellDatas.Sort(Compare);
        }

        /// <summary>
        /// 排序
        /// </summary>
        protected virtual int Compare(OAListCellData data1, OAListCellData data2)
        {
            // Sorts by the numeric value of the state enum first, then by rankId ascending; rows
            // equal in both compare as 0. Example: two rows with the same state and rankIds 5 and
            // 2 put rankId 2 first.
            if (data1.state != data2.state)
            {
                return data1.state <= data2.state ? -1 : 1;
            }
            else
            {
                if (data1.rankId != data2.rankId)
                {
                    return data1.rankId <= data2.rankId ? -1 : 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// 获得奖励的显示数据
        /// </summary>
        protected virtual List<object> GetAwardData(int cellIndex)
        {
            List<object> list = new List<object>();

            // Builds one ItemData per server item from its id and count, stored as object for the
            // SuperList.
            for (int i = 0; i < m_ret.units[cellIndex].items.Count; i++)
            {
                MsgPb.DynamicActivityItem itemData = m_ret.units[cellIndex].items[i];
                ItemData data = new ItemData(itemData.item_id, itemData.item_num);
                list.Add(data);
            }

            return list;
        }

        /// <summary>
        /// 取得某个cell的状态
        /// </summary>
        protected virtual EOAListCellState GetState(MsgPb.RetDynamicActivity ret, int index)
        {
            // Maps the server award state onto the cell state. Any other value returns -1, which
            // matches none of the cell's three state objects and is not counted by SetTabRed.
            switch ((MsgPb.DynamicAwardState)ret.units[index].award_state)
            {
                case MsgPb.DynamicAwardState.DynamicAward_not_reach:
                    return EOAListCellState.UnFinish;
                case MsgPb.DynamicAwardState.DynamicAward_not_get:
                    return EOAListCellState.CanGet;
                case MsgPb.DynamicAwardState.DynamicAward_has_get:
                    return EOAListCellState.AlreadyGet;
            }

            return (EOAListCellState)(-1);
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        protected virtual void ClickGetAward(int itemIndex)
        {
            // Stored before sending so the response can be checked against the index that was
            // actually requested.
            m_nowGetIndex = itemIndex;
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OperateActivityManager.Instance.ReqGetOAItemAward(m_selfOAId, m_nowGetIndex, GetAwardCallback);
        }

        /// <summary>
        /// 前往未完成的功能
        /// </summary>
        protected virtual void ClickUnfinished(int itemIndex)
        {
        }

        /// <summary>
        /// 领取成功
        /// </summary>
        protected virtual void GetAwardCallback(MsgPb.RetDynamicActivityGetAward ret)
        {
            // Only a response that passes all three checks shows the reward popup and refreshes; a
            // failed check only logs an error.
            if (CheckGetAwardRet(ret))
            {
                var items = new System.Collections.Generic.List<common.info.data.ItemData>();
                for (var i = 0; i < ret.award.item_awards.Count; ++i)
                {
                    var data = new common.info.data.ItemData(ret.award.item_awards[i].item_id,
                        ret.award.item_awards[i].num);
                    items.Add(data);
                }
                ShowAwardDataManager.Instance.ShowAward(items, true, null);
                // Re-requests the whole activity so the claimed state and the tab red dot are
                // updated from the server.
                RefreshUI(null);
            }
        }

        /// <summary>
        /// 检查领奖返回数据
        /// </summary>
        protected virtual bool CheckGetAwardRet(MsgPb.RetDynamicActivityGetAward ret)
        {
            // Checks in order: success code, the same activity id as this page, and the same unit
            // index as the last claim. The first mismatch logs and returns false.
            if (ret.ret_code != 0)
            {
                SuperDebug.LogErrorFormat("{0}领取失败，code{1}", m_selfOAId, ret.ret_code);

                return false;
            }

            if ((int)m_selfOAId != ret.activity_id)
            {
                SuperDebug.LogErrorFormat("领奖时活动类型不匹配，LocalType：{0}，SerType：{1}", m_selfOAId,
                    (MsgPb.DynamicActivityId)ret.activity_id);

                return false;
            }

            if (m_nowGetIndex != ret.index)
            {
                SuperDebug.LogErrorFormat("{0}活动领取奖励索引不匹配，LocalIndex：{1}，SerIndex：{2}", m_selfOAId, m_nowGetIndex, ret.index);

                return false;
            }

            return true;
        }

        public override void Close()
        {
            base.Close();
            // Removes the listener added in Open, using the same cached reset type.
            RemoveEvent();
        }

        public override void Init()
        {
            base.Init();
        }

        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
