/*
 * Shows one personal red packet in the grab page list: an icon for its resource type,
 * remaining/total count, the sender's name, and one state marker (grab button, already grabbed, or
 * all taken). The grab button checks the packet's state and the local remaining grab times, then
 * sends a grab request. On success it plays the open effect and shows the rewards. Closing the
 * reward panel dispatches GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH, which GuildPacketMainView
 * passes to the grab page while that tab is current. Clicking elsewhere on the cell opens the
 * packet's player rank, except while the packet can still be grabbed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using Assets.Scripts.lib.eventBus;
using game.common.ui.events;
using game.common.info.data;
using game.modules.share;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 红包单元
    /// </summary>
    public class RedPacketCell : SuperListCell
    {
        /// <summary>
        /// Set by SetData. Both click handlers read it, so they assume SetData has already run.
        /// </summary>
        private MsgPb.HongbaoInfo m_data;

        #region 配置playeny

        /// <summary>
        /// 金钱红包mini
        /// </summary>
        [UIChild("Panel_red_packet_gold_mini")]
        private GameObject m_objGoldRP;

        /// <summary>
        /// 钻石红包mini
        /// </summary>
        [UIChild("Panel_red_packet_diamond_mini")]
        private GameObject m_objDiamondRP;

        /// <summary>
        /// 研究点红包mini
        /// </summary>
        [UIChild("Panel_red_packet_research_mini")]
        private GameObject m_objSRRP;

        /// <summary>
        /// 发红包的人
        /// </summary>
        [UIChild("Text_name")]
        private Text m_textSendName;

        /// <summary>
        /// 红包剩余的个数，红包的总个数
        /// </summary>
        [UIChild("Text_hb_num")]
        private Text m_textRPCount;

        /// <summary>
        /// 抢红包按钮
        /// </summary>
        [UIChild("Button_qhb")]
        private GameObject m_btnGrab;

        /// <summary>
        /// 已抢过
        /// </summary>
        [UIChild("Image_yqg")]
        private GameObject m_objHaveGrab;

        /// <summary>
        /// 已被抢完
        /// </summary>
        [UIChild("Image_yqw")]
        private GameObject m_objHaveFinish;

        #endregion

        /// <summary>
        /// 单元的方法
        /// </summary>
        /// <param name="_data"></param>
        /// <returns></returns>
        public override bool SetData(object _data)
        {
            // Unlike the rank cell there is no null check here, so callers must pass a
            // HongbaoInfo.
            m_data = _data as MsgPb.HongbaoInfo;

            #region 显示图标
            // 金钱
            m_objGoldRP.SetActive(m_data.res_type == (int)RedPacketType.Gold);
            // 钻石
            m_objDiamondRP.SetActive(m_data.res_type == (int)RedPacketType.Diamond);
            // 研究点
            m_objSRRP.SetActive(m_data.res_type == (int)RedPacketType.SRPoint);
            #endregion

            m_textRPCount.text = m_data.hongbao_left + "/" + m_data.hongbao_total;
            m_textSendName.text = m_data.ower_name;

            #region 显示状态

            // 可抢的状态
            m_btnGrab.SetActive(m_data.state == (int)RedPacketStatus.CanGet);

            // 已抢过
            m_objHaveGrab.SetActive(m_data.state == (int)RedPacketStatus.Got);

            // 已经完成
            m_objHaveFinish.SetActive(m_data.state == (int)RedPacketStatus.HasFinish);

            #endregion

            return false;
        }

        private void Awake()
        {
            this.InitAllChildren();
            UIEventListener.Get(m_btnGrab).onClick = OnBtnGrabClicked;
            // The whole-cell click is registered separately from the grab button's listener.
            PointerClickComponent.Get(this.gameObject).OnClick = OnBtnSelfClicked;
            m_textSendName.text = string.Empty;
            m_textRPCount.text = "0/0";
            m_btnGrab.SetActive(false);
            m_objHaveGrab.SetActive(false);
            m_objHaveFinish.SetActive(false);

            // 图标不显示
            m_objGoldRP.SetActive(false);
            m_objDiamondRP.SetActive(false);
            m_objSRRP.SetActive(false);
        }

        /// <summary>
        /// 发送红包玩家个人按钮点击事件
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnSelfClicked(GameObject obj)
        {
            // A packet that can still be grabbed does not open the rank view; only other states
            // do.
            if (m_data.state == (int)RedPacketStatus.CanGet)
            {
                return;
            }
            PlayerRedPacketRankModel model = new PlayerRedPacketRankModel();
            model.UserId = m_data.char_id;
            model.RedPacketId = m_data.id;
            model.UserName = m_data.ower_name;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.guildRedPacketPlayerRank, model);
        }

        /// <summary>
        /// 抢红包的按钮
        /// </summary>
        /// <param name="obj"></param>
        private void OnBtnGrabClicked(GameObject obj)
        {
            if (m_data.state != (int)RedPacketStatus.CanGet)
            {
                return;
            }

            // 红包剩余次数
            if (GuildManager.Instance.LeftGrabRedPacketTimes <= 0)
            {
                AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText8);
                return;
            }

            // 请求抢红包
            MsgPb.ReqConsortiaGrabHongbao req = new MsgPb.ReqConsortiaGrabHongbao();
            req.char_id = m_data.char_id;
            req.hongbao_id = m_data.id;
            GuildManager.Instance.ReqGrabGuildRedPacket(req, (retCallback) => 
            {
                // Return codes not listed here give the player no feedback.
                switch((ERetGrabRedPacketType)retCallback.retcode)
                {
                    case ERetGrabRedPacketType.Success:
                        // The effect is parented to the UI canvas layer instead of this list cell.
                        // The reward panel opens only when the effect's completion callback runs.
                        GuildCommonUse.PlayOpenRedPacketEffect(DOALayerManager.Instance.CanvasUi1.transform, (RedPacketType)m_data.res_type,  ()=> {
                            UIAcquireGoodsModel model = new UIAcquireGoodsModel();
                            List<ItemData> itemList = new List<ItemData>();
                            // Each award entry becomes an ItemData holding its item id and count.
                            for (int i = 0; i < retCallback.award.item_awards.Count; i++)
                            {
                                itemList.Add(new ItemData(retCallback.award.item_awards[i].item_id, retCallback.award.item_awards[i].num));
                            }
                            model.itemList = itemList;
                            // The handler removes itself on close, so it runs once per reward
                            // panel model.
                            model.OnAcquireGoodsPanelClose += OnAcquireGoodsPanelCloseCallback;
                            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.acquireGoods, model);
                        });

                        break;
                    case ERetGrabRedPacketType.Failed:
                        AlertPup.Instance().Alert(GuildTextConst.GuildCheckJoinText7);
                        break;
                    case ERetGrabRedPacketType.NotEnoughTimes:
                    case ERetGrabRedPacketType.SystemNotEnoughTimes:
                        AlertPup.Instance().Alert(GuildTextConst.GuildRedPacketText5);
                        break;
                }
            });
        }

        /// <summary>
        /// 物品界面关闭
        /// </summary>
        /// <param name="self"></param>
        private void OnAcquireGoodsPanelCloseCallback(UIAcquireGoodsModel self)
        {
            // Unsubscribing first keeps the model from holding a reference back to this cell.
            self.OnAcquireGoodsPanelClose -= OnAcquireGoodsPanelCloseCallback;
            // 刷新界面
            EventBus.Instance.Dispatch("GUILD_RED_PACKET_GRAB_PAGE_NEED_REFRESH");
        }
    }
}
