/*
 * Runs the system packet tab, which has three fixed nodes for gold, diamond and research point
 * packets. RefreshUI fetches through the delegate set by GuildPacketMainView. Each node then gets
 * the first entry of consortia_hongbao_info whose res_type matches its type. Clicking a node whose
 * packet is CanGet sends a grab request. On success it plays the open effect under this page and
 * shows the rewards, and closing the reward panel refreshes this page directly.
 */
using jalvonia.game.common.ui.tabButton;
using game.common.ui.events;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common.info.data;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 公会红包界面
    /// </summary>
    public class WidgetGuildPacketPage : TabPage
    {
        /// <summary>
        /// 请求红包数据
        /// </summary>
        public Action<System.Action<MsgPb.RetConsortiaHongbaoInfo>> ReqRedPacketInfo;


        #region 配置的playeny
        /// <summary>
        /// 金钱红包
        /// </summary>
        [UIChild("Panel_red_packet_gold")]
        private NodeRedPacket m_goldRP;

        /// <summary>
        /// 钻石红包
        /// </summary>
        [UIChild("Panel_red_packet_diamond")]
        private NodeRedPacket m_diamondRP;

        /// <summary>
        /// 研究红包
        /// </summary>
        [UIChild("Panel_red_packet_research")]
        private NodeRedPacket m_SRPointRP;

        #endregion

        private void Awake()
        {
            this.InitAllChildren();
            // All three nodes share one handler; the type argument tells them apart.
            m_goldRP.OnRedPacketClicked += OnRedPacketClickedCallback;
            m_diamondRP.OnRedPacketClicked += OnRedPacketClickedCallback;
            m_SRPointRP.OnRedPacketClicked += OnRedPacketClickedCallback;

            // Held for the page's whole lifetime, so "new packet" events refetch even while this
            // tab is hidden.
            EventBus.Instance.Add("GUILD_RED_PACKET_HAVE_NEW", RefreshUI);
        }

        private void OnDestroy()
        {
            EventBus.Instance.Remove("GUILD_RED_PACKET_HAVE_NEW", RefreshUI);
        }

        private void OnRedPacketClickedCallback(MsgPb.HongbaoInfo redPacketInfo, RedPacketType redPacketType)
        {
            // 数据为空
            if (redPacketInfo == null)
            {
                // Null until the node has received data from RefreshUI.
                return;
            }

            // 状态有误
            if (redPacketInfo.state != (int)RedPacketStatus.CanGet)
            {
                return;
            }


            // 请求抢红包
            MsgPb.ReqConsortiaGrabHongbao req = new MsgPb.ReqConsortiaGrabHongbao();
            req.char_id = redPacketInfo.char_id;
            req.hongbao_id = redPacketInfo.id;
            GuildManager.Instance.ReqGrabGuildRedPacket(req, (retCallback) =>
            {
                switch ((ERetGrabRedPacketType)retCallback.retcode)
                {
                    case ERetGrabRedPacketType.Success:

                        // 可以抢到红包
                        GuildCommonUse.PlayOpenRedPacketEffect(transform, redPacketType, () => {
                            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                            List<ItemData> itemList = new List<ItemData>();
                            for (int i = 0; i < retCallback.award.item_awards.Count; i++)
                            {
                                itemList.Add(new ItemData(retCallback.award.item_awards[i].item_id, retCallback.award.item_awards[i].num));
                            }
                            model.itemList = itemList;
                            // Removed again in the close callback, so each model fires this once.
                            model.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        });
                        break;

                    case ERetGrabRedPacketType.Failed:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;

                    // 公会红包次数都不足
                    case ERetGrabRedPacketType.NotEnoughTimes:
                        AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText5);
                        break;
                    // 系统红包次数都不足
                    case ERetGrabRedPacketType.SystemNotEnoughTimes:
                        AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText5);
                        break;
                }
            });
        }

        /// <summary>
        /// 物品关闭行为
        /// </summary>
        /// <param name="self"></param>
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            // Refreshes this page directly instead of dispatching a bus event as RedPacketCell
            // does.
            RefreshUI(null);
        }

        public override void OnTabPageActive(int index)
        {
            base.OnTabPageActive(index);
            RefreshUI(null);
        }

        public void RefreshUI(SimpleEvent obj)
        {
            if (ReqRedPacketInfo == null)
            {
                return;
            }
            ReqRedPacketInfo((retCallback) => 
            {
                // Each node searches the full list on its own for its type.
                SetRedPacketData(m_goldRP, RedPacketType.Gold, retCallback.consortia_hongbao_info);
                SetRedPacketData(m_diamondRP, RedPacketType.Diamond, retCallback.consortia_hongbao_info);
                SetRedPacketData(m_SRPointRP, RedPacketType.SRPoint, retCallback.consortia_hongbao_info);
            });
        }

        /// <summary>
        /// 设置红包的数据
        /// </summary>
        /// <param name="node"> 传入的节点</param>
        /// <param name="redPacketType"> 红包类型 </param>
        /// <param name="listRedPacket"> 红包的信息 </param>
        private void SetRedPacketData(NodeRedPacket node, RedPacketType redPacketType, List<MsgPb.HongbaoInfo> listRedPacket)
        {
            // The first entry of the matching type wins. If none matches, the node keeps its
            // previous data. Example: [Diamond A, Gold B, Gold C] gives gold B and diamond A, and
            // leaves the research point node unchanged.
            for (int i = 0; i < listRedPacket.Count; i++)
            {
                if (listRedPacket[i].res_type != (int)redPacketType)
                {
                    continue;
                }
                node.SetData(listRedPacket[i]);
                break;
            }
        }
    }
}
