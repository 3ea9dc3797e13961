/*
 * Runs the guild exchange tab: daily ask and send counters, buttons for the trade shop, asking for
 * a fragment and checking your own request, and a paged scrolling list of GuildExchangeItem rows.
 * Pages come from GuildManager.ReqGuildExchangeList. Each reply replaces m_serverData, refreshes
 * the counters and appends rows one per frame in a coroutine while UI raycasts are locked.
 * Scrolling near the bottom requests the next page, gated by m_isLoading. Bus events, subscribed
 * only while enabled, either reload from page 0 or just refresh the counters. ResetList hides
 * pooled rows and raises m_listVersion so an unfinished row coroutine stops.
 */
using Assets.Scripts.game.common.ui;
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superGraphicRaycast;
using Assets.Scripts.utils;
using AssemblyCSharp;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.modules.guild.guildinfo;
using game.modules.Shop;
using game.modules.share;
using game.modules.vip;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.guild.guildInfo
{
    public class GuildExchangePage : TabPage
    {
        /// <summary>
        /// On reset, the first 30 pooled rows are kept hidden for reuse and any beyond that are
        /// destroyed.
        /// </summary>
        private const int m_reserveItemLimit = 30;
        /// <summary>
        /// Last successful list reply, read by the check button and by the new-sender popup.
        /// </summary>
        private MsgPb.RetConsortiaExchangeList m_serverData;

        #region 组件
        /// <summary>交易商店按钮</summary>
        [UIChildAttribute("Btn_shop")]
        GameObject m_btnExchangeShop;
        /// <summary>索求按钮</summary>
        [UIChildAttribute("Btn_askFor")]
        GameObject m_btnAskFor;
        /// <summary>查看按钮</summary>
        [UIChildAttribute("Btn_check")]
        GameObject m_btnCheck;
        /// <summary>索取次数</summary>
        [UIChildAttribute("Text_askForCount")]
        Text m_textAskForCount;
        /// <summary>赠送次数</summary>
        [UIChildAttribute("Text_sendCount")]
        Text m_textSendCount;
        /// <summary>空</summary>
        [UIChildAttribute("Text_empty")]
        Text m_textEmpty;
        /// <summary>模型</summary>
        [UIChildAttribute("single_model")]
        GuildExchangeItem m_model;
        /// <summary>内容</summary>
        [UIChildAttribute("scroll_content")]
        RectTransform m_scrollContent;
        /// <summary>滚动视图</summary>
        [UIChildAttribute("scrollview")]
        ScrollRect m_scrollView;
        #endregion
        /// <summary>
        /// Page index of the last reply, which may differ from the page that was asked for.
        /// </summary>
        private int m_currentPage;
        private int m_totalPage;
        /// <summary>
        /// Count of rows shown so far. It is also the pool index of the next row to fill.
        /// </summary>
        private int m_infoCount;
        private int m_surplusCount;
        List<GuildExchangeItem> m_listItem = new List<GuildExchangeItem>();
        private List<GuildExchangeItemData> m_listData = new List<GuildExchangeItemData>();
        /// <summary>
        /// While true, scroll events do not request pages. It starts true and is cleared only when
        /// AddData has added every row of a reply.
        /// </summary>
        private bool m_isLoading = true;
        /// <summary>
        /// Number of rows from the bottom at which the next page is requested.
        /// </summary>
        private int m_ContentRefresh = 3;
        /// <summary>
        /// Raised by ResetList so rows still being added from an earlier load stop.
        /// </summary>
        private int m_listVersion;

        private void Awake()
        {
            this.InitAllChildren();
            // The model is a hidden template that GetItem clones.
            m_model.gameObject.SetActive(false);
            m_textEmpty.gameObject.SetActive(false);

            utils.UiUtils.SetGaryMaskMaterial(m_btnAskFor, false);
            utils.UiUtils.SetGaryMaskMaterial(m_btnCheck, false);

            PointerClickComponent.Get(m_btnAskFor).OnClick = OnClickAskFor;
            PointerClickComponent.Get(m_btnExchangeShop).OnClick = OnClickExchangeShop;
            PointerClickComponent.Get(m_btnCheck).OnClick = OnClickCheck;
            m_scrollView.onValueChanged.AddListener(OnScrollValueChange);
        }

        /// <summary>
        /// Subscribed here and removed in OnDisable, so a hidden tab does not reload.
        /// </summary>
        private void OnEnable()
        {
            EventBus.Instance.Add("GUILD_EVERYDAY_RESET", EveryDayReset);
            EventBus.Instance.Add("GUILD_EXCHANGE_ASK_FOR_SUCCEED", AskForSucceed);
            EventBus.Instance.Add("GUILD_EXCHANGE_SEND_SUCCEED", SendSucceed);
            EventBus.Instance.Add("GUILD_EXCHANGE_BE_GIVE", BeGive);
        }

        private void OnDisable()
        {
            EventBus.Instance.Remove("GUILD_EVERYDAY_RESET", EveryDayReset);
            EventBus.Instance.Remove("GUILD_EXCHANGE_ASK_FOR_SUCCEED", AskForSucceed);
            EventBus.Instance.Remove("GUILD_EXCHANGE_SEND_SUCCEED", SendSucceed);
            EventBus.Instance.Remove("GUILD_EXCHANGE_BE_GIVE", BeGive);
        }
        /// <summary>交易商店按钮点击</summary>
        private void OnClickExchangeShop(GameObject obj)
        {
            GuildDebug.LogClientNomal("交易商店按钮点击");
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            MsgPb.ShopType type = MsgPb.ShopType.ShopType_ClubTrade;
            ShopTool.OpenShop(type);
        }
        /// <summary>索求按钮点击</summary>
        private void OnClickAskFor(GameObject obj)
        {
            GuildDebug.LogClientNomal("索求物品按钮点击");
            // Despite the name, this is the number of requests already made today, compared
            // against the daily limit.
            var canAskForTime = GuildManager.Instance.ExchangeTodayAskForCount;
            var totalCountTime = StaticData.GetData<CommonObj>(1).guild_exchange_get_times;
            if (canAskForTime >= totalCountTime)
            {
                AlertPup.Instance().Alert(GuildTextConst.TodayAskForCountNotEnough);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildExchangeAskForView, null);
        }
        /// <summary>查看按钮点击</summary>
        private void OnClickCheck(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // A self_get_hero_id of 0 means the player has no active request to show.
            if (m_serverData != null && m_serverData.self_get_hero_id != 0)
            {
                OpenExchangeGetView(m_serverData, false);
            }
            else
            {
                AlertPup.Instance().Alert(GuildTextConst.ExchangeText1);
            }
        }
        /// <summary>每日重置</summary>
        private void EveryDayReset(SimpleEvent obj)
        {
            // Ignored while the guild info panel is closed.
            if (ModuleVoAssemble.guildInfolView.State == PanelState.NONE)
            {
                return;
            }
            ShowFirstPage();
        }
        /// <summary>索求成功</summary>
        private void AskForSucceed(SimpleEvent obj)
        {
            if (ModuleVoAssemble.guildInfolView.State == PanelState.NONE)
            {
                return;
            }
            ShowFirstPage();
        }
        /// <summary>赠送成功</summary>
        private void SendSucceed(SimpleEvent obj)
        {
            if (ModuleVoAssemble.guildInfolView.State == PanelState.NONE)
            {
                return;
            }
            // Only the counters are refreshed here, because each row handles the same event
            // itself.
            UpdateNotListPart();
        }
        /// <summary>被赠送</summary>
        private void BeGive(SimpleEvent obj)
        {
            if (ModuleVoAssemble.guildInfolView.State == PanelState.NONE)
            {
                return;
            }
            ShowFirstPage();
        }
        /// <summary>滚动感应</summary>
        private void OnScrollValueChange(Vector2 arg0)
        {
            // arg0.y is the vertical normalized position, where 1 is the top and 0 is the bottom.
            if (m_isLoading)
            {
                return;
            }
            if (m_currentPage >= m_totalPage - 1)
            {
                return;
            }
            // Loads when within the last few rows. For example, with 30 rows the threshold is 3/30
            // = 0.1, so y must fall to 0.1 or below.
            if (arg0.y > (1f*m_ContentRefresh / m_infoCount))
            {
                return;
            }
            GuildDebug.LogClientNomal(arg0);
            // Advanced before the request. The reply then overwrites it with the page number the
            // server returns.
            m_currentPage++;
            ShowNowPage();
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            ShowFirstPage();
        }
        private void ShowFirstPage()
        {
            // Cleared before requesting so the reply appends to an empty list.
            ResetList();
            m_isLoading = true;
            ReqApplyList(0);
        }
        private void ShowNowPage()
        {
            m_isLoading = true;
            ReqApplyList(m_currentPage);
        }
        private void ReqApplyList(int page)
        {
            GuildDebug.LogClientNomal("请求交易列表");
            MsgPb.ReqConsortiaExchangeList values = new MsgPb.ReqConsortiaExchangeList();
            values.page_nr = page;
            GuildManager.Instance.ReqGuildExchangeList(values, retCallback =>
            {
                GuildDebug.LogServiceNomal("返回交易列表结果 retcode=" + retCallback.retcode);
                if (retCallback.retcode != 0)
                {
                    AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText3);
                    return;
                }
                // A page past the end is re-requested as the last page. For example, page 3 of 3
                // becomes page 2. A total of 0 is accepted as an empty list.
                if (retCallback.page_nr >= retCallback.total_page && retCallback.total_page != 0)
                {
                    ReqApplyList(retCallback.total_page - 1);
                    return;
                }
                m_serverData = retCallback;
                m_totalPage = m_serverData.total_page;
                m_currentPage = m_serverData.page_nr;
                // The coroutine waits a frame, so the popup opens after RefreshUI below has run.
                StartCoroutineManager.Start(ShowNewSenders());
                RefreshUI(m_serverData);
            });
        }
        private IEnumerator ShowNewSenders()
        {
            yield return null;
            OpenExchangeGetView(m_serverData,true);
        }
        /// <summary>
        /// With showNew, the popup opens only if some sender is flagged new, and those flags are
        /// cleared on the stored reply so a later automatic call does not reopen it. From the check
        /// button it always opens.
        /// </summary>
        private void OpenExchangeGetView(MsgPb.RetConsortiaExchangeList ret,bool showNew)
        {
            if (showNew && ret.senders.Count <= 0)
            {
                return;
            }
            game.modules.guild.guildinfo.GuildExchangeGetModel eModel = new GuildExchangeGetModel();
            var hero = StaticData.GetData<HeroObj>(ret.self_get_hero_id);
            eModel.getItemId = hero.fragment_id;
            eModel.getItemCountLimit = hero.society_exchange_get_fragment_count;
            eModel.getItemCount = ret.self_get_count;
            bool haveNewSender = false;
            for (int i = 0; i < ret.senders.Count; i++)
            {
                // Built before the flag is cleared, so the popup still marks the new senders.
                game.modules.guild.guildinfo.GuildExchangeSenderStruct sender = new GuildExchangeSenderStruct(ret.senders[i].name ,ret.senders[i].level,ret.senders[i].icon,ret.senders[i].is_new);
                if (ret.senders[i].is_new)
                {
                    haveNewSender = true;
                }
                eModel.senders.Add(sender);
                if (showNew)
                {
                    ret.senders[i].is_new = false;
                }
            }
            if (showNew && !haveNewSender)
            {
                return;
            }
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildExchangeGetView, eModel);
        }
        private void RefreshUI(MsgPb.RetConsortiaExchangeList retCallback)
        {
            UpdateNotListPart();
            UpdateList(retCallback.items);
        }
        private void UpdateNotListPart()
        {
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            var sendTimes = GuildManager.Instance.ExchangeTodaySendUser.Count;
            var totalSendTimes = commonObj.guild_exchange_send_times + VipDataManager.Instance.GetVipFuncWithCount(VipDataManager.Instance.VipLevel, MsgPb.VipFuncType.VipFuncType_ConsortiaExchangeSendTimes);
            // Shows remaining over total and turns red at zero. For example, 7 used of 7 gives a
            // red "0/7".
            m_textSendCount.text = (totalSendTimes - sendTimes != 0) ? (totalSendTimes - sendTimes + "/" + totalSendTimes) : ("<color='red'>" + (totalSendTimes - sendTimes) + "/" + totalSendTimes + "</color>");
            var canAskForTime = GuildManager.Instance.ExchangeTodayAskForCount;
            var totalCountTime = commonObj.guild_exchange_get_times;
            m_textAskForCount.text = (totalCountTime - canAskForTime != 0) ? (totalCountTime - canAskForTime + "/" + totalCountTime) : ("<color='red'>" + (totalCountTime - canAskForTime) + "/" + totalCountTime + "</color>");
            // Red dot on the ask button follows GuildManager's ExchangeCanAskFor flag.
            RedDotCreater.Instance.SetRedDotState(GuildManager.Instance.ExchangeCanAskFor, m_btnAskFor,RedPosition.Top_Right ,RedDotType.NormalRed);
        }
        private void UpdateList(List<MsgPb.ConsortiaExchangeItem> items)
        {
            List<GuildExchangeItemData> listData = new List<GuildExchangeItemData>();
            for (int i = 0; i < items.Count; i++)
            {
                listData.Add(new GuildExchangeItemData(items[i]));
            }
            // m_listData grows across pages, while rows are built only from this page's data.
            m_listData.AddRange(listData);
            m_textEmpty.gameObject.SetActive(items.Count == 0);
            // Input stays locked until AddData finishes or aborts, and both exits unlock it.
            SuperGraphicRaycast.SetIsOpen(false, "GuildExchangePage-锁屏");
            StartCoroutineManager.Start(AddData(listData));
        }
        private IEnumerator AddData(List<GuildExchangeItemData> datas)
        {
            // Captures the list version. A ResetList during the frames below makes this coroutine
            // stop instead of adding stale rows.
            int version = m_listVersion;
            for (int i = 0; i < datas.Count; i++)
            {
                yield return null;
                if (version != m_listVersion)
                {
                    SuperGraphicRaycast.SetIsOpen(true, "GuildExchangePage-解锁");
                    yield break;
                }
                // m_infoCount selects the pooled row and then counts it, so rows from successive
                // pages follow on in order.
                var widget = GetItem(m_infoCount);
                // Activated before SetData, because the row's refresh skips inactive objects.
                widget.gameObject.SetActive(true);
                widget.SetData(datas[i]);
                m_infoCount++;
            }
            SuperGraphicRaycast.SetIsOpen(true, "GuildExchangePage-解锁");
            m_isLoading = false;
        }
        /// <summary>
        /// Reuses the pooled row at the index if there is one. Otherwise it clones the hidden
        /// template under the scroll content, and AddData activates it.
        /// </summary>
        private GuildExchangeItem GetItem(int index)
        {
            if (m_listItem.Count > index)
            {
                return m_listItem[index];
            }
            GuildExchangeItem item = GameObject.Instantiate(m_model);
            m_listItem.Add(item);
            item.transform.SetParent(m_scrollContent, false);
            return item;
        }

        public override void OnTabPageDeactive(int index)
        {
            base.OnTabPageDeactive(index);
            ResetList();
        }
        /// <summary>
        /// For example, with 35 pooled rows, rows 0 to 29 are hidden and rows 30 to 34 are
        /// destroyed. The i-- keeps the loop index in step after RemoveAt.
        /// </summary>
        public void ResetList()
        {
            m_currentPage = 0;
            m_totalPage = 0;
            m_infoCount = 0;
            m_listVersion++;
            for (int i = 0; i < m_listItem.Count; i++)
            {
                if (i < m_reserveItemLimit)
                {
                    m_listItem[i].gameObject.SetActive(false);
                }
                else
                {
                    GameObject.Destroy(m_listItem[i].gameObject);
                    m_listItem.RemoveAt(i);
                    i--;
                }
            }
            m_listData.Clear();
        }
    }
}
