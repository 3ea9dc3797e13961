/*
 * Shows one red packet slot of a fixed resource type set in the inspector: a status stamp, an
 * effect, the remaining/total count, the amount and the top player's name. SetData stores the
 * packet and fills these parts. The stamp follows the status GuildManager holds for the node's
 * type, while the effect follows the packet's own state. A click forwards the stored packet and
 * the node's type through OnRedPacketClicked; the guild page then grabs, and the send page opens a
 * selection panel. The private helpers skip null references, so a node without some of these parts
 * still works.
 */
using DG.Tweening;
using game.common.ui.events;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.guild.guildredpacket
{
    /// <summary>
    /// 红包小节点
    /// </summary>
    public class NodeRedPacket : MonoBehaviour
    {
        /// <summary>
        /// 已抢过
        /// </summary>
        [HeaderAttribute("已抢过")]
        [SerializeField]
        private Image m_imgHaveGrab;

        /// <summary>
        /// 红包
        /// </summary>
        [HeaderAttribute("红包")]
        [SerializeField]
        private GameObject m_objRedPacket;

        [SerializeField]
        /// <summary>
        /// 总量
        /// </summary>
        [HeaderAttribute("总量")]
        private Text m_textTotalCur;

        [SerializeField]
        /// <summary>
        /// 个数
        /// </summary>
        [HeaderAttribute("个数")]
        private Text m_textCount;

        /// <summary>
        /// 最高玩家名字
        /// </summary>
        [SerializeField]
        [HeaderAttribute("最高玩家名字")]
        private Text m_textHightestName;
        /// <summary>
        /// Decides which GuildManager status SetStatus reads, and is sent along with every click.
        /// </summary>
        [SerializeField]
        private RedPacketType m_redPacketType;

        /// <summary>
        /// 红包特效
        /// </summary>
        [HeaderAttribute("特效")]
        [SerializeField]
        private GameObject m_objEffect;

        /// <summary>
        /// Last packet given to SetData. It is null until then, and a click forwards it as it is.
        /// </summary>
        private MsgPb.HongbaoInfo m_data;

        public event Action<MsgPb.HongbaoInfo, RedPacketType> OnRedPacketClicked;

        public void SetData(MsgPb.HongbaoInfo redPacket)
        {
            m_data = redPacket;
            SetStatus();
            // The effect uses the packet's state, while the stamp in SetStatus uses the manager's
            // status, so the two can disagree.
            SetObjActive(m_objEffect, (RedPacketStatus)redPacket.state == RedPacketStatus.CanGet);
            SetRedPacketCount(redPacket);
            SetText(m_textTotalCur, redPacket.res_num.ToString());
            SetText(m_textHightestName, redPacket.lucky_name);
        }

        private void SetRedPacketCount(MsgPb.HongbaoInfo redPacket)
        {
            // The remaining count is coloured one way at zero or below and another way above zero.
            // Example: 3 left of 10 shows the coloured "3" followed by "/10".
            string count = redPacket.hongbao_left <= 0 ? "<color=#FF5050FF>" + redPacket.hongbao_left + "</color>" : "<color=#58FF59FF>" + redPacket.hongbao_left + "</color>";
            SetText(m_textCount, count + "/" + redPacket.hongbao_total);
        }

        private void SetStatus()
        { 
            // Got is the fallback, so a type outside the three cases shows the stamp.
            RedPacketStatus status = RedPacketStatus.Got;
            switch (m_redPacketType)
            {
                case RedPacketType.Gold:
                    status = GuildManager.Instance.GuildGoldReadPacketStatus;
                    break;
                case RedPacketType.Diamond:
                    status = GuildManager.Instance.GuildDiamondReadPacketStatus;
                    break;
                case RedPacketType.SRPoint:
                    status = GuildManager.Instance.GuildSRPointReadPacketStatus;
                    break;
            }
            // The stamp is visible for every status except CanGet.
            SetImageActive(m_imgHaveGrab, status != RedPacketStatus.CanGet);
            #region 已经抢过的小图片处理

            // SetImageActive already tolerates null, but the switch below dereferences the image,
            // so it needs its own guard.
            if (m_imgHaveGrab == null)
            {
                return;
            }

            // Got and HasFinish each load their own sprite and resize the image once it has
            // loaded. Any other non-CanGet status leaves whatever sprite the image already had.
            switch (status)
            {
                case RedPacketStatus.Got:
                    TextureUtil.SetImageWithPng(m_imgHaveGrab.gameObject, "red_packet_yqg", GameUIPath.Guild, () => 
                    {
                        m_imgHaveGrab.SetNativeSize();
                    });
                    break;
                case RedPacketStatus.HasFinish:
                    TextureUtil.SetImageWithPng(m_imgHaveGrab.gameObject, "red_packet_yqw", GameUIPath.Guild, () => 
                    {
                        m_imgHaveGrab.SetNativeSize();
                    });
                    break;
            }

            #endregion
        }

        private void Awake()
        {
            this.InitAllChildren();
            // Placeholder state until SetData runs: no stamp, zero amount, "0/0" count and an
            // empty name.
            SetImageActive(m_imgHaveGrab, false);
            SetText(m_textTotalCur, "0");
            SetText(m_textCount, "0/0");
            SetText(m_textHightestName, string.Empty);
            UIEventListener.Get(m_objRedPacket).onClick = OnRedPacketClickedCallback;
        }

        private void OnRedPacketClickedCallback(GameObject obj)
        {

            // With no subscriber, a click does nothing.
            if (OnRedPacketClicked == null)
            {
                return;
            }

            OnRedPacketClicked(m_data, m_redPacketType);
        }

        #region 封装的方法
        
        private void SetObjActive(GameObject obj, bool isActive)
        {
            if (obj == null)
            {
                return;
            }
            obj.SetActive(isActive);
        }

        private void SetImageActive(Image img, bool isActive)
        {
            if (img == null)
            {
                return;
            }
            img.gameObject.SetActive(isActive);
        }

        private void SetText(Text text, string str)
        {
            if (text == null)
            {
                return;
            }
            text.text = str;
        }
        #endregion
    }

}
