/*
 * A row of the friend list used for gifting arrows. SetData fills the row from an
 * OAArrowSendCellData and keeps that object. A click on the star toggle asks the server for the
 * opposite star state, and the callback either stores the change or restores the toggle. The send
 * button checks the manager's already-sent set and the daily gift limit before sending a gift
 * request.
 */
using Assets.Scripts.lib.superList;
using game.common;
using UnityEngine.UI;
using game.modules.share;
using MsgPb;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowSendCellData
    {
        public int index;
        public ulong playerId;
        public int headId;
        public string name;
        public int vip;
        public bool isStar;
        public ArrowSendState sendState;
    }

    public class OAArrowSendCell : SuperListCell
    {
        [UIChild("Image_head")]
        private Image m_imageHead;
        [UIChild("Text_name")]
        private Text m_textName;
        [UIChild("Text_vip")]
        private Text m_textVip;
        [UIChild("Toggle_star")]
        private Toggle m_toggleStar;
        [UIChild("btn_sb")]
        private UnityEngine.GameObject m_btnSend;
        [UIChild("Text_yzs")]
        private UnityEngine.GameObject m_btnAlreadySend;

        /// <summary>
        /// The object passed to SetData; the star callback changes isStar on this same object.
        /// </summary>
        private OAArrowSendCellData m_cellData;

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnSend).OnClick = OnClickSend;
            // The click is handled on the toggle's GameObject, and the reply decides the toggle's
            // final isOn value.
            PointerClickComponent.Get(m_toggleStar.gameObject).OnClick = OnClickStar;
        }

        private void OnClickStar(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqArrowSendStar _req = new ReqArrowSendStar();
            _req.role_id = m_cellData.playerId;
            // Asks for the opposite of the stored state, not the toggle's current isOn.
            _req.is_star = !m_cellData.isStar;
            OAArrowManager.Instance.ReqArrowSendStar(_req, ReqStarCallback);
        }

        private void ReqStarCallback(RetArrowSendStar _ret)
        {
            if (_ret.retcode == 0)
            {
                // The stored flag flips only after the server confirms.
                m_cellData.isStar = !m_cellData.isStar;
                m_toggleStar.isOn = m_cellData.isStar;
            }
            else
            {
                // On failure the toggle goes back to the stored value, undoing the flip that
                // Unity's Toggle makes when clicked.
                m_toggleStar.isOn = m_cellData.isStar;
            }
        }

        private void OnClickSend(UnityEngine.GameObject obj)
        {
            // A player who has already received a gift is ignored with no sound or alert; the
            // click sound plays only after both checks pass.
            if(OAArrowManager.Instance.AlreadySendPlayer.Contains(m_cellData.playerId))
            {
                return;
            }

            // Example: with a give_arrow_limit of 5 and 5 players already sent to, an alert is
            // shown and no request is made.
            if (OAArrowManager.Instance.AlreadySendPlayer.Count >= OAArrowManager.Instance.ArrowConfig.give_arrow_limit)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_217");
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            ReqArrowSend _req = new ReqArrowSend();
            _req.role_id = m_cellData.playerId;
            OAArrowManager.Instance.ReqArrowSend(_req, SendCallback);
        }

        private void SendCallback(RetArrowSend _ret)
        {
            // A success only shows an alert; this cell does not redraw its own send state.
            if (_ret.retcode == 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_204");
            }
            else
            {
                SuperDebug.LogErrorFormat("RetArrowSend,赠送飞镖失败,错误码:{0}", _ret.retcode);
            }
        }

        public override bool SetData(object _data)
        {
            m_cellData = _data as OAArrowSendCellData;
            UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>(m_cellData.headId);
            TextureUtil.SetImageWithPng(m_imageHead.gameObject, userHeadObj.user_head_icon, GameUIPath.GoodsIcon);
            m_textName.text = m_cellData.name;
            m_textVip.transform.parent.gameObject.SetActive(m_cellData.vip != 0);
            m_textVip.text = m_cellData.vip.ToString();
            m_toggleStar.isOn = m_cellData.isStar;
            // The send button is shown for both CanSend and CanNotSend; in the CanNotSend case,
            // the limit check in OnClickSend blocks the click.
            m_btnSend.SetActive(m_cellData.sendState == ArrowSendState.CanSend || m_cellData.sendState == ArrowSendState.CanNotSend);
            m_btnAlreadySend.SetActive(m_cellData.sendState == ArrowSendState.AlreadSend);
            return base.SetData(_data);
        }
    }
}
