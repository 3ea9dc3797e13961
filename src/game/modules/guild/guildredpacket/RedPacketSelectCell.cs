/*
 * One selectable red packet option. SetRedPacketLevel stores the level and tints the name, and
 * SetRedPacketType fills the card from a SocietyRedenvelopesObj row. The send button runs local
 * checks before asking the server to send the packet. On success it reports the spend, closes the
 * selection view and opens the acquired-goods panel with the returned awards; closing that panel
 * dispatches GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH. Config arrays are string pairs read with
 * int.Parse, so the cost, quota and reward entries must be numeric.
 */
using MsgPb;
using game.common;
using game.common.ui;
using game.common.ui.events;
using UnityEngine;
using UnityEngine.UI;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.modules.Shop;
using jalvonia.game.common.ui.model;
using System.Collections.Generic;
using game.modules.guild.guildbosslevel;
using game.common.info.data;
using Assets.Scripts.lib.eventBus;
using game.modules.phpcount;

/// <summary>
/// 选择公会红包类型Cell
/// </summary>
namespace game.modules.guild.guildredpacket
{
    public class RedPacketSelectCell : MonoBehaviour
    {
        [UIChild("Text_vip_num")] Text m_textVip;

        [UIChild("Panel_red_packet_gold_mini")] GameObject m_objGold;

        [UIChild("Panel_red_packet_diamond_mini")] GameObject m_objDiamond;

        [UIChild("Panel_red_packet_research_mini")] GameObject m_objResearch;

        [UIChild("Text_name")] Text m_textRedPacketName;

        [UIChild("Image_icon_spend")] UIItem m_spendItem;
        //1-2 表示总计会出现2个
        [UIList("Image_icon_", 1, 2)] List<BossRuleItem> m_listCanAward;

        [UIChild("Image_icon_ze")] BossRuleItem m_totalItem;

        [UIChild("Button_fhb")] GameObject m_btnSend;

        /// <summary>
        /// Set by SetRedPacketLevel and read by SetRedPacketType to choose the name format, so the
        /// level must be set before the type for the name text to match.
        /// </summary>
        RedPacketLevelType m_levelType;

        /// <summary>
        /// The config last passed to SetRedPacketType; the send handler reads its VIP requirement,
        /// cost and ID.
        /// </summary>
        SocietyRedenvelopesObj m_data;

        /// <summary>
        /// 设置红包的类型
        /// </summary>
        /// <param name="config"></param>
        public void SetRedPacketType(SocietyRedenvelopesObj config)
        {
            m_data = config;
            // Only Common uses GuildReadPacketText1; Advanced, Super and any other level use
            // GuildReadPacketText2. Both are formatted with the type name and config.count.
            string levelName = (m_levelType == RedPacketLevelType.Common) ? GuildTextConst.GuildReadPacketText1 : GuildTextConst.GuildReadPacketText2;
            string redPacketName = GuildCommonUse.GetRedPacketTypeName((RedPacketType)config.type);
            int count = config.count;

            // Exactly one currency panel shows for types 1 to 3; any other type hides all three.
            m_objGold.SetActive(config.type == 1);
            m_objDiamond.SetActive(config.type == 2);
            m_objResearch.SetActive(config.type == 3);
            m_textRedPacketName.text = string.Format(levelName, redPacketName, count);
            m_textVip.text = config.vip_level.ToString();
            // cost[0] is parsed as the currency type, and cost[1] is the amount, shown as the raw
            // string.
            m_spendItem.SetIcon(UICommonString.GetCurrencyIconName((CurrencyType)int.Parse(config.cost[0])), GameUIPath.Common.m_modulePath);
            m_spendItem.GoodNum1Text = config.cost[1];
            m_totalItem.SetData(new ItemData(int.Parse(config.quota[0]), int.Parse(config.quota[1])));
            List<string[]> awardList = GuildCommonUse.TransConfig(config.reward);
            // Slots beyond the number of configured rewards are hidden, and rewards beyond the
            // number of slots are skipped.
            for (int i = 0; i < m_listCanAward.Count; i++)
            {
                m_listCanAward[i].gameObject.SetActive(i < awardList.Count);
                if (i < awardList.Count)
                {
                    m_listCanAward[i].SetData(new ItemData(int.Parse(awardList[i][0]), int.Parse(awardList[i][1])));
                }
            }
        }

        /// <summary>
        /// 设置红包的级别
        /// </summary>
        /// <param name="levelType"></param>
        public void SetRedPacketLevel(RedPacketLevelType levelType)
        {
            m_levelType = levelType;
            Color32 redPacketLevelColor;
            switch (levelType)
            {
                case RedPacketLevelType.Advanced:
                    redPacketLevelColor = new Color32(131, 214, 255, 255);
                    break;

                case RedPacketLevelType.Super:
                    redPacketLevelColor = new Color32(255, 246, 131, 255);
                    break;

                default:
                    redPacketLevelColor = new Color32(255, 255, 255, 255);
                    break;
            }

            m_textRedPacketName.color = redPacketLevelColor;
        }

        private void Awake()
        {
            MonBehaviourExtension.InitAllChildren(this);

            UIEventListener.Get(m_btnSend).onClick = OnBtnSendClicked;
        }

        void OnBtnSendClicked(GameObject obj)
        {
            // The checks run in order: remaining send count, then VIP level, then currency. The
            // first check that fails shows its message, and nothing is sent.
            if (GuildManager.Instance.LeftSendRedPacketTimes <= 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText6);
                return;
            }

            if (UserManager.Instance.UserInfo.vip_level < m_data.vip_level)
            {
                AlertPup.Instance().Alert(GuildTextConst.TrainningCenterText2);
                return;
            }

            var currencyType = (CurrencyType)int.Parse(m_data.cost[0]);
            if (ShopTool.GetCurrencyCount(currencyType) < int.Parse(m_data.cost[1]))
            {
                // Hands the currency type, the held amount and the required amount to ShopTool,
                // then stops without sending.
                ShopTool.CurrencyCountNotEnoughOperate(currencyType, ShopTool.GetCurrencyCount(currencyType), int.Parse(m_data.cost[1]));
                return;
            }

            var req = new ReqConsortiaSendHongbao();
            req.index = m_data.ID;
            GuildManager.Instance.ReqSendGuildRedPacket(req, retCallback =>
            {
                // retcode values map to ERetSendRedPacketType as 0, 1 and 2. Any other code
                // matches no case and shows nothing.
                switch ((ERetSendRedPacketType)retCallback.retcode)
                {
                    case ERetSendRedPacketType.Success:


                        //消耗计费点
                        if (m_data.type == 1)
                        {
                            PhpCountManager.Instance.DiamondCost(62, int.Parse(m_data.cost[1]));
                        }
                        else if (m_data.type == 2)
                        {
                            PhpCountManager.Instance.DiamondCost(60, int.Parse(m_data.cost[1]));
                        }
                        else if (m_data.type == 3)
                        {
                            PhpCountManager.Instance.DiamondCost(61, int.Parse(m_data.cost[1]));
                        }


                        //关闭本界面 打开获取道具
                        DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.guildRedPacketSelectView);
                        var getGoodsModel = new UIAcquireGoodsModel();
                        List<ItemData> itemList = new List<ItemData>();
                        for (int i = 0; i < retCallback.award.item_awards.Count; i++)
                        {
                            itemList.Add(new ItemData(retCallback.award.item_awards[i].item_id, retCallback.award.item_awards[i].num));
                        }
                        getGoodsModel.itemList = itemList;
                        // The callback unsubscribes itself when the panel closes, so the model
                        // holds no reference to this cell afterwards.
                        getGoodsModel.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                        DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, getGoodsModel);
                        break;

                    case ERetSendRedPacketType.Failed:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;

                    case ERetSendRedPacketType.NotEnoughTimes:
                        AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText6);
                        break;
                }
            });
        }

        void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            // Dispatched only after the goods panel closes, so listeners refresh after the player
            // has seen the awards.
            EventBus.Instance.Dispatch("GUILD_RED_PACKET_SEND_PAGE_NEED_REFRESH");
        }

        /// <summary>
        /// Mirrors the server retcode of a send request, with values in declaration order from 0.
        /// </summary>
        enum ERetSendRedPacketType
        {
            Success = 0,
            Failed,
            NotEnoughTimes
        }
    }
}
