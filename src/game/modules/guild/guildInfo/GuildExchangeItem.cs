/*
 * Displays one row of the guild fragment exchange list and lets the player give a requested
 * fragment to another member. SetData fills the fixed parts of the row from a
 * GuildExchangeItemData, then UpdataChangePart works out a state from the row data, the bag count
 * and today's send list, and SetOperatePart turns that state into either the send button or a
 * coloured notice. Sending checks the daily quota, asks for confirmation and sends the request
 * through GuildManager. On a zero retcode it raises the row's progress and dispatches
 * GUILD_EXCHANGE_SEND_SUCCEED, which every row subscribed to in Awake, so all active rows refresh.
 * GuildExchangeItemData builds the row model from a server item plus hero static data.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using game.common.info.data;
using jalvonia.game.common.manager;
using game.common;
using game.modules.vip;
using game.modules.share;
using utils;
using game.common.ui;

namespace game.modules.guild.guildInfo
{
    public class GuildExchangeItem : MonoBehaviour
    {
        /// <summary>
        /// Row model set by SetData. SendSucceed changes its progress in place, so the refreshed
        /// slider shows the gift without a new list request.
        /// </summary>
        private GuildExchangeItemData m_data;
        /// <summary>
        /// Display item built with count 0 for the item widget. SendSucceed reads its
        /// itemObj.use_result to find the hero whose award is shown.
        /// </summary>
        private ItemData m_nowItemData;

        #region 组件
        /// <summary>底－－我自己的</summary>
        [UIChildAttribute("Panel_back_own")]
        private GameObject m_backOwn;
        /// <summary>底－－别人的</summary>
        [UIChildAttribute("Panel_back_others")]
        private GameObject m_backOthers;
        /// <summary>头部图标</summary>
        [UIChildAttribute("Image_head")]
        private GameObject m_imageHead;
        /// <summary>道具</summary>
        [UIChildAttribute("Panel_uiItemCanPress")]
        private UIItemCanPress m_uiItem;
        /// <summary>名字</summary>
        [UIChildAttribute("Text_name")]
        private Text m_textName;
        /// <summary>等级</summary>
        [UIChildAttribute("Text_level")]
        private Text m_textLevel;
        /// <summary>状态提示</summary>
        [UIChildAttribute("Text_notice")]
        private Text m_textNotice;
        /// <summary>已有数量</summary>
        [UIChildAttribute("Text_have")]
        private Text m_textHave;
        /// <summary>碎片获得进度条</summary>
        [UIChildAttribute("Slider_progress")]
        private Slider m_sliderProgress;
        /// <summary>碎片获得进度</summary>
        [UIChildAttribute("Text_progress")]
        private Text m_textProgress;
        /// <summary>赠送按钮</summary>
        [UIChildAttribute("Btn_send")]
        private GameObject m_btnSend;
        /// <summary>
        /// The localized success text split around the currency marker. SendSucceed uses index 0 as
        /// the leading text and index 1 as a format string, so the text needs non-empty parts on
        /// both sides of the marker, because RemoveEmptyEntries would otherwise shift the indexes.
        /// </summary>
        private string[] succeedTips;
        #endregion
        /// <summary>道具不足颜色</summary>
        [Header("道具不足颜色")]
        [SerializeField]
        private Color m_colorItemNotEnough;
        /// <summary>已赠送颜色</summary>
        [Header("已赠送颜色")]
        [SerializeField]
        private Color m_colorAlreadySend;
        /// <summary>已送满颜色</summary>
        [Header("已送满颜色")]
        [SerializeField]
        private Color m_colorAlreadyFull;
        private void Awake()
        {
            // Must run before the click handler is attached, because it binds m_btnSend and the
            // other child fields.
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnSend).OnClick = OnSend;
            // The subscription lasts for the row's lifetime. The handler itself skips rows that
            // are inactive.
            EventBus.Instance.Add("GUILD_EXCHANGE_SEND_SUCCEED", UpdataChangePart);
            string emojiStr = TextCsv.Load("Guild_exchange_11");
            // For example, "A【友情幣】B" gives {"A", "B"}.
            succeedTips = emojiStr.Split(new string[] { "【友情幣】" },System.StringSplitOptions.RemoveEmptyEntries);
        }
        /// <summary>赠送点击</summary>
        private void OnSend(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            CommonObj commonObj = StaticData.GetData<CommonObj>(1);
            // Each user sent to today counts as one use of the daily quota.
            var sendTimes = GuildManager.Instance.ExchangeTodaySendUser.Count;
            // Limit is the base value plus the VIP bonus. For example, 5 + 2 = 7, and 7 users
            // already sent to leaves 0, which triggers the alert below.
            var totalSendTimes = commonObj.guild_exchange_send_times + VipDataManager.Instance.GetVipFuncWithCount(VipDataManager.Instance.VipLevel, MsgPb.VipFuncType.VipFuncType_ConsortiaExchangeSendTimes);
            if (totalSendTimes - sendTimes <= 0)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_51"));
                return;
            }
            // Deferred, so the request goes out only when the dialog's confirm button is pressed.
            var sendAction = new System.Action(()=> {
                var infos = new MsgPb.ReqConsortiaExchangeSend();
                infos.role_id = m_data.playerId;
                GuildManager.Instance.ReqGuildExchangeSend(infos, SendCallback);
            });
            // The text constant writes line breaks as "/n", so they are turned into real newlines
            // before formatting.
            string format = GuildTextConst.SendConfirmAgain.Replace("/n","\n");
            ItemObj itemObj = StaticData.GetData<ItemObj>(m_data.itemId);
            string name = TextCsv.Load(itemObj.item_name);
            // The award field holds '%'-separated values, and the count is the second one. For
            // example, "x%3" gives 3. A field with no '%' or a non-numeric part makes this throw.
            int awardCount = int.Parse(StaticData.GetData<HeroObj>(itemObj.use_result).society_exchange_send_fragment_award.Split('%')[1]);
            // Format arguments are {0} item name, {1} receiver name and {2} award count. The
            // currency marker is then swapped for its emoji.
            string desText = string.Format(format, name, m_data.name, awardCount).Replace("【友情幣】",Emoji.GetEmojiString(CurrencyType.CT_GUILD_EXCHAGNE_COIN));
            CommonUITool.ShowCommonDialog("text_common_title", desText, "UI_button_common_2", sendAction, true, "UI_button_common_3");
        }
        /// <summary>赠送回调</summary>
        private void SendCallback(MsgPb.RetConsortiaExchangeSend ret)
        {
            // 0 is success. Any negative code shares one generic message, codes 1 to 6 each have
            // their own text, and anything else falls back to a default. Every non-zero code is
            // also logged.
            if (ret.retcode == 0)
            {
                SendSucceed();
            }
            else if (ret.retcode < 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 1)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_46"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 2)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_52"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 3)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_51"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 4)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_53"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 5)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_54"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else if (ret.retcode == 6)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_55"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
            else
            {
                AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_50"));
                SuperDebug.LogErrorFormat("赠送失败，错误码{0}", ret.retcode);
            }
        }
        private void SendSucceed()
        {
            // Local increment that matches the server's count after the gift, so UpdataChangePart
            // can redraw from this object.
            m_data.progress++;
            HeroObj heroObj = StaticData.GetData<HeroObj>(m_nowItemData.itemObj.use_result);
            int getPieceCount = int.Parse(heroObj.society_exchange_send_fragment_award.Split('%')[1]);
            // Shows the award count with the currency icon and the leading text piece.
            AlertPup.Instance().Alert(string.Format(succeedTips[1], getPieceCount),UICommonString.GetCurrencyIconName(CurrencyType.CT_GUILD_EXCHAGNE_COIN),"Assets/UIResource/UITexture/Common/", succeedTips[0]);
            // Reports the guild id, hero id and hero aptitude to the statistics manager.
            game.modules.phpcount.PhpCountManager.Instance.GuideSendPiece(GuildManager.Instance.ID, heroObj.ID, heroObj.aptitude);
            // Dispatched after progress changes so listeners see the new value. Rows redraw from
            // it and the page refreshes its counters.
            EventBus.Instance.Dispatch("GUILD_EXCHANGE_SEND_SUCCEED");
        }
        /// <summary>
        /// The final refresh only takes effect if the row is already active, which is why the page
        /// activates a row before calling this.
        /// </summary>
        public void SetData(GuildExchangeItemData data)
        {
            m_data = data;
            var myId = UserManager.Instance.UserInfo.charid;
            // Exactly one background is visible, chosen by whether the row belongs to the local
            // player.
            m_backOwn.SetActive(m_data.playerId == myId);
            m_backOthers.SetActive(m_data.playerId != myId);
            //设置头像
            string icon = StaticData.GetData<UserHeadObj>(m_data.headId).user_head_icon;
            TextureUtil.SetImageWithPng(m_imageHead, icon, GameUIPath.GoodsIcon);
            m_nowItemData = new ItemData(m_data.itemId, 0);
            m_uiItem.SetItemInfo(m_nowItemData);
            m_textName.text = m_data.name;
            m_textLevel.text = m_data.level.ToString();
            // Null is passed because the handler ignores its event argument.
            UpdataChangePart(null);
        }
        private void UpdataChangePart(SimpleEvent obj)
        {
            // Pooled rows that are hidden are skipped, so only visible rows respond to the bus
            // event.
            if (!this.gameObject.activeSelf) { return; }

            SetOperatePart(GetState(m_data));
            m_textHave.text = BagManager.Instance.GetItemDataByTid(m_data.itemId).num.ToString();
            // The float casts avoid integer division. For example, 3/10 gives 0.3, not 0.
            m_sliderProgress.value = (float)m_data.progress / (float)m_data.needNum;
            m_textProgress.text = m_data.progress + "/" + m_data.needNum;
        }
        /// <summary>
        /// Only CanSend shows the button. Every other state hides it, and all states except None
        /// show a coloured notice.
        /// </summary>
        private void SetOperatePart(EExchangeState state)
        {
            switch (state)
            {
                case EExchangeState.None:
                    m_textNotice.gameObject.SetActive(false);
                    m_btnSend.SetActive(false);
                    break;
                case EExchangeState.CanSend:
                    m_textNotice.gameObject.SetActive(false);
                    m_btnSend.SetActive(true);
                    break;
                case EExchangeState.ItemNotEnough:
                    m_textNotice.gameObject.SetActive(true);
                    m_textNotice.text = GuildTextConst.DebrisNotEnough;
                    m_textNotice.color = m_colorItemNotEnough;
                    m_btnSend.SetActive(false);
                    break;
                case EExchangeState.AlreadySend:
                    m_textNotice.gameObject.SetActive(true);
                    m_textNotice.text = GuildTextConst.AlreadySend;
                    m_textNotice.color = m_colorAlreadySend;
                    m_btnSend.SetActive(false);
                    break;
                case EExchangeState.AlreadyFull:
                    m_textNotice.gameObject.SetActive(true);
                    m_textNotice.text = GuildTextConst.AlreadySendFull;
                    m_textNotice.color = m_colorAlreadyFull;
                    m_btnSend.SetActive(false);
                    break;
            }
        }
        /// <summary>
        /// The player's own row is never sendable and is only AlreadyFull or None. Other rows are
        /// checked in the order full, already sent, no fragment, then sendable. For example,
        /// progress 10 of 10 returns AlreadyFull even if the player already gave today.
        /// </summary>
        private EExchangeState GetState(GuildExchangeItemData data)
        {
            if (data.playerId == UserManager.Instance.UserInfo.charid)
            {
                if (data.progress >= m_data.needNum)
                {
                    return EExchangeState.AlreadyFull;
                }
                else
                {
                    return EExchangeState.None;
                }
            }
            else
            {
                if (data.progress >= data.needNum)
                {
                    return EExchangeState.AlreadyFull;
                }
                if (IsAlreadySend(data.playerId))
                {
                    return EExchangeState.AlreadySend;
                }
                if (BagManager.Instance.GetItemDataByTid(data.itemId).num < 1)
                {
                    return EExchangeState.ItemNotEnough;
                }
                return EExchangeState.CanSend;
            }

        }

        /// <summary>
        /// Linear scan of the ids the player has sent to today.
        /// </summary>
        private bool IsAlreadySend(UInt64 palyerId)
        {
            for (int i = 0; i < GuildManager.Instance.ExchangeTodaySendUser.Count; ++i)
            {
                if (GuildManager.Instance.ExchangeTodaySendUser[i] == palyerId)
                {
                    return true;
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Plain data for one exchange row. The page builds one instance per server item and hands it
    /// to a GuildExchangeItem.
    /// </summary>
    public class GuildExchangeItemData
    {
        public UInt64 playerId;
        public string name;
        public int headId;
        public int level;
        public int itemId;
        public int progress;
        public int needNum;

       /// <summary>
       /// itemId and needNum come from the requested hero's static data: the fragment id and its
       /// exchange target. progress is the server's received count.
       /// </summary>
       public GuildExchangeItemData(MsgPb.ConsortiaExchangeItem item)
        {
            this.playerId = item.role_id;
            this.headId = item.icon;
            this.name = item.name;
            this.level = item.level;
            this.progress = item.get_count;
            var hero = StaticData.GetData<HeroObj>(item.hero_id);
            this.itemId = hero.fragment_id;
            this.needNum = hero.society_exchange_get_fragment_count;
        }
    }
}
