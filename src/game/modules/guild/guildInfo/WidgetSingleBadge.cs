/*
 * Shows one guild badge as a super list cell. SetData takes a BadgeUIData, and SetState shows the
 * parts that fit its state (owned, buyable or locked) and marks whether it is the guild's current
 * icon. The use button sends an icon-change request, and the buy button checks the player's gold
 * or diamonds before sending a purchase request. When either request succeeds, the cell calls the
 * BadgeUIData's NeedRefresh, which NodeGuildBadgeList forwards so the page reloads. Server
 * retcodes are cast to enums, and each known code gets its own alert.
 */
using Assets.Scripts.lib.superList;
using UnityEngine;
using UnityEngine.UI;
using game.common.ui;
using game.common.ui.events;
using jalvonia.game.common.manager;
using MsgPb;

namespace game.modules.guild.guildInfo
{
    /// <summary>
    /// 单个勋章的数据处理
    /// </summary>
    public class WidgetSingleBadge : SuperListCell
    {
        [UIChildAttribute("badge")]
        private UIItem m_badgeIcon = null;
        [UIChildAttribute("name")]
        private Text m_textName = null;
        [UIChildAttribute("condition")]
        private Text m_textUnlockCondition = null;
        [UIChildAttribute("group_can_buy")]
        private GameObject m_canbuyTextGroup = null;
        [UIChildAttribute("text_spend")]
        private Text m_textPrize = null;
        [UIChildAttribute("currency")]
        private GameObject m_imageCurrency = null;
        [UIChildAttribute("btn_use")]
        private GameObject m_btnUse = null;
        [UIChildAttribute("has_use")]
        private Image m_textAlreadUse = null;
        [UIChildAttribute("describle")]
        private Text m_textDescrible = null;
        [UIChildAttribute("btn_buy")]
        private GameObject m_btnBuy = null;
        [UIChildAttribute("panel_lock")]
        private GameObject m_panelLock = null;

        private EBadgeStateType m_currentType;
        private BadgeUIData m_badgeData;


        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnUse).onClick = OnBtnUserClicked;
            // Handlers are bound once and read m_badgeData at click time, so they act on the badge
            // from the latest SetData.
            UIEventListener.Get(m_btnBuy).onClick = OnBtnBuyClicked;
        }

        public override bool SetData(object _data)
        {
            // The as-cast gives null for anything other than a BadgeUIData, and the next line
            // reads from the result. The list must therefore be filled with BadgeUIData objects,
            // as NodeGuildBadgeList does.
            m_badgeData = _data as BadgeUIData;
            m_currentType = m_badgeData.BadgeState;
            // The icon and localized name come from the badge's config row. The description is set
            // after SetState but is shown only for owned badges.
            m_badgeIcon.SetIcon(m_badgeData.BadgeData.badge_icon);
            m_textName.text = TextCsv.Load(m_badgeData.BadgeData.badge_name);
            SetState(m_currentType);
            m_textDescrible.text = m_badgeData.BadgeData.badge_desc_mylook;
            return base.SetData(_data);
        }

        private void SetState(EBadgeStateType state)
        {
            // 版本特例，因为现在显示徽章描述和加成文本需要的空间相同，所以公用一个文本
            m_textDescrible.gameObject.SetActive(state == EBadgeStateType.AlreadyHave);
            // The condition text and lock panel appear only for locked badges; the price group and
            // buy button appear only for buyable ones.
            m_textUnlockCondition.gameObject.SetActive(state == EBadgeStateType.Lock);
            m_panelLock.SetActive(state == EBadgeStateType.Lock);
            m_canbuyTextGroup.gameObject.SetActive(state == EBadgeStateType.CanBuy);
            // The in-use mark follows the guild's current icon whatever the state. The use button
            // appears only on an owned badge that is not already in use, so the two never show
            // together on an owned badge.
            m_textAlreadUse.gameObject.SetActive(GuildManager.Instance.Icon == m_badgeData.BadgeData.ID);
            m_btnUse.gameObject.SetActive(state == EBadgeStateType.AlreadyHave && GuildManager.Instance.Icon != m_badgeData.BadgeData.ID);
            m_btnBuy.gameObject.SetActive(state == EBadgeStateType.CanBuy);
            if (state == EBadgeStateType.CanBuy)
            {

                switch ((EUnlockBadgeType)m_badgeData.BadgeData.unlock_type)
                {
                    case EUnlockBadgeType.UseGoldUnlock:
                        TextureUtil.SetImageWithPng(m_imageCurrency, "icon_money", game.modules.GameUIPath.Common);
                        // The price turns red when the player holds less than unlock_condition.
                        // With 300 gold and a price of 500 the text is <color='red'>500</color>;
                        // with 500 or more gold it is white.
                        m_textPrize.text = string.Format(UserManager.Instance.UserInfo.gold < m_badgeData.BadgeData.unlock_condition ? "<color='red'>{0}</color>" : "<color='white'>{0}</color>", m_badgeData.BadgeData.unlock_condition);
                        break;
                    case EUnlockBadgeType.UserDiamondUnlock:
                        TextureUtil.SetImageWithPng(m_imageCurrency, "icon_diamond", game.modules.GameUIPath.Common);
                        // The same rule is applied against the diamond balance, which is read from
                        // the ticket field.
                        m_textPrize.text = string.Format(UserManager.Instance.UserInfo.ticket < m_badgeData.BadgeData.unlock_condition ? "<color='red'>{0}</color>" : "<color='white'>{0}</color>", m_badgeData.BadgeData.unlock_condition);
                        break;
                    default:
                        break;
                }
            }
            else if (state == EBadgeStateType.Lock)
            {
                // Only achievement and guild-level unlocks write a condition text; any other type
                // leaves whatever text the label already held.
                switch ((EUnlockBadgeType)m_badgeData.BadgeData.unlock_type)
                {
                    case EUnlockBadgeType.GuildAchievement:
                        m_textUnlockCondition.text = string.Format(GuildTextConst.GuildSingleBadgeText1, m_badgeData.BadgeData.unlock_condition);
                        break;
                    case EUnlockBadgeType.GuildLevelUnlock:
                        m_textUnlockCondition.text = string.Format(GuildTextConst.GuildSingleBadgeText2, m_badgeData.BadgeData.unlock_condition);
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// 更换公会的徽章
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnUserClicked(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            GuildDebug.LogClientNomal("向发送更改徽章");
            ReqConsortiaChangeIcon changeIcon = new ReqConsortiaChangeIcon();
            changeIcon.icon = m_badgeData.BadgeData.ID;
            GuildManager.Instance.ReqGuildChangeIcon(changeIcon, retCallback =>
            {
                GuildDebug.LogServiceNomal("返回更改徽章的结果类型 retcode=" + retCallback.retcode);
                // On success, NeedRefresh triggers the page reload that moves the in-use mark. A
                // missing permission and any other code each show their own alert and leave the
                // list unchanged.
                switch ((EReqConsortiaChangeIconRetType)retCallback.retcode)
                {
                    case EReqConsortiaChangeIconRetType.Success:
                        // NeedRefresh is null when no list has attached a handler, so it is
                        // checked before the call.
                        if (m_badgeData.NeedRefresh != null)
                        {
                            m_badgeData.NeedRefresh();
                        }
                        AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText3);
                        break;
                    case EReqConsortiaChangeIconRetType.NodePermission:
                        AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText4);
                        break;
                    default:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                }
            });
        }

        /// <summary>
        /// 购买徽章
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnBuyClicked(GameObject obj)
        {
            GuildDebug.LogClientNomal("请求购买徽章 + id= " + m_badgeData.BadgeData.ID);
            // Local balance checks stop the request when the matching currency is short, using the
            // same comparison as the red price text. A badge of any other unlock type skips both
            // checks.
            if (m_badgeData.BadgeData.unlock_type == (int)EUnlockBadgeType.UseGoldUnlock && UserManager.Instance.UserInfo.gold < m_badgeData.BadgeData.unlock_condition)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText5);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            if (m_badgeData.BadgeData.unlock_type == (int)EUnlockBadgeType.UserDiamondUnlock && UserManager.Instance.UserInfo.ticket < m_badgeData.BadgeData.unlock_condition)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqConsortiaIconBuy reqGuildBuy = new ReqConsortiaIconBuy();
            reqGuildBuy.icon = m_badgeData.BadgeData.ID;
            GuildManager.Instance.ReqGuildIconBuy(reqGuildBuy, retCallback =>
             {
                 GuildDebug.LogServiceNomal("购买徽章返回结果 retcode=" + retCallback.retcode);
                 // The server can still refuse. For NotEnoughCurrency, the message is chosen by
                 // the badge's unlock type, and unknown codes show nothing.
                 switch ((EBuyBadgeRetType)retCallback.retcode)
                 {
                     case EBuyBadgeRetType.Success:
                         // Only a successful purchase asks for the page reload.
                         if (m_badgeData.NeedRefresh != null)
                         {
                             m_badgeData.NeedRefresh();
                         }
                         AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText7);
                         break;
                     case EBuyBadgeRetType.NoConfig:
                         AlertPup.Instance().Alert(GuildTextConst.GuildContributeBoxViewText4);
                         break;
                     case EBuyBadgeRetType.NotEnoughCurrency:
                         if (m_badgeData.BadgeData.unlock_type == (int)EUnlockBadgeType.UseGoldUnlock)
                         {
                             AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText5);
                         }
                         else if (m_badgeData.BadgeData.unlock_type == (int)EUnlockBadgeType.UserDiamondUnlock)
                         {
                             AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText6);
                         }
                         break;
                     case EBuyBadgeRetType.HasBuy:
                         AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText8);
                         break;
                     case EBuyBadgeRetType.CanNotBuy:
                         AlertPup.Instance().Alert(GuildTextConst.GuildSingleBadgeText9);
                         break;
                     default:
                         break;
                 }
             });
        }
        /// <summary>
        /// Values are compared with the raw server retcode through a cast, so they must stay in
        /// step with the server's numbering.
        /// </summary>
        private enum EBuyBadgeRetType
        {
            /// <summary>
            /// 购买成功
            /// </summary>
            Success = 0,

            /// <summary>
            /// 没有gameconfig配置
            /// </summary>
            NoConfig = 1,

            /// <summary>
            /// 货币不足
            /// </summary>
            NotEnoughCurrency = 2,

            /// <summary>
            /// 已经拥有
            /// </summary>
            HasBuy = 3,

            /// <summary>
            /// 满足条件未购买
            /// </summary>
            CanNotBuy = 4
        }
    }
}
