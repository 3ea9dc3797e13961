/*
 * An arrow-gifting dialog that shows incoming gifts, remaining send and receive counts, and a
 * friend list for sending. Open raises the manager's HasAlertView flag, subscribes to three
 * events, caches ArrowConfig and claims any unclaimed received arrows. It then requests the friend
 * list, and the panel and lists are drawn only when that request returns. Events from incoming
 * gifts, single sends and the daily reset each redraw the parts they affect, and Close removes all
 * three subscriptions.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.modules.share;
using MsgPb;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using utils;

namespace game.modules.operateActivity.OAArrow
{
    public class OAArrowSendView : ViewBase
    {
        [UIChild("btn_close")]
        private GameObject m_btnClose;
        [UIChild("btn_sjsb")]
        private GameObject m_btnRandomSend;
        [UIList("Text_send_info_", 1, 6)]
        private List<Text> m_textSendInfos;
        [UIList("Text_wait_send_", 1, 6)]
        private List<Text> m_textWaitSends;
        [UIChild("Text_residue_get_times")]
        private Text m_textResidueGetTimes;
        [UIChild("Text_residue_send_times")]
        private Text m_textResidueSendTimes;
        [UIChild("Panel_superList")]
        private SuperList m_superList;

        /// <summary>
        /// Cached in Open and read by the click guard and the counters.
        /// </summary>
        private ActivityArrowObj m_arrowConfig;
        /// <summary>
        /// Rebuilt from scratch on every RefreshFriendList call.
        /// </summary>
        private List<OAArrowSendCellData> m_cellDatas = new List<OAArrowSendCellData>();

        private void Awake()
        {
            this.InitAllChildren();
            PointerClickComponent.Get(m_btnClose).OnClick = OnClickClose;
            PointerClickComponent.Get(m_btnRandomSend).OnClick = OnClickRandom;
            UiUtils.SetGaryMaskMaterial(m_btnRandomSend, false);
        }

        private void OnClickClose(UnityEngine.GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            Back();
        }

        private void OnClickRandom(UnityEngine.GameObject obj)
        {
            // Uses the same condition that RefreshPanel uses to gray the button, so a grayed
            // button does nothing.
            bool _canRandom = OAArrowManager.Instance.AlreadySendPlayer.Count < m_arrowConfig.give_arrow_limit && OAArrowManager.Instance.HaveCanSendArrowFriend();
            if(!_canRandom)
            {
                return;
            }
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            OAArrowManager.Instance.ReqArrowSendRandom(new ReqArrowSendRandom(), SendRandomCallback);
        }

        private void SendRandomCallback(RetArrowSendRandom ret)
        {
            // A reply counts as sent only with retcode 0 and at least one recipient; otherwise
            // nothing is redrawn.
            if(ret.retcode == 0 && ret.role_id.Count > 0)
            {
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_204");
                RefreshPanel();
                // Passes true so the list keeps its scroll position after the gift.
                RefreshFriendList(true);
            }
        }

        /// <summary>
        /// When a new gift arrives, the counters and sender labels are redrawn, and then the
        /// unclaimed gifts are claimed right away.
        /// </summary>
        private void SomeOneSendMe(SimpleEvent obj)
        {
            RefreshPanel();
            RefreshRecvList();
            GetRecvArrow();
        }

        private void SingleSendSucceed(SimpleEvent obj)
        {
            RefreshPanel();
            RefreshFriendList(true);
        }

        private void EveryDayReset(SimpleEvent obj)
        {
            // Hides the list and fetches the friend list again, just as Open does.
            m_superList.gameObject.SetActive(false);
            FriendDataManager.Instance.ReqRelationShipList(RelationshipType.RelationshipType_Friend, RefreshUI);
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            OAArrowManager.Instance.HasAlertView = true;
            EventBus.Instance.Add("ARROW_DATA_SOME_ONE_SEND_ME_CHANGE", SomeOneSendMe);
            EventBus.Instance.Add("ARROW_DATA_SINGLE_SEND_SUCCEED", SingleSendSucceed);
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
            m_arrowConfig = OAArrowManager.Instance.ArrowConfig;
            // Claiming starts before the friend list request and does not wait for it.
            GetRecvArrow();
            m_superList.gameObject.SetActive(false);
            // RefreshUI runs only in this callback, so no counter is drawn until the friend list
            // has arrived.
            FriendDataManager.Instance.ReqRelationShipList(RelationshipType.RelationshipType_Friend, RefreshUI);
        }

        public void GetRecvArrow()
        {
            // Collects every sender whose isGet is false; when there are none, no request is sent.
            List<ulong> _sendMeIds = new List<ulong>();
            for(int i = 0; i < OAArrowManager.Instance.AlreadySendMeFriend.Count; i++)
            {
                if(!OAArrowManager.Instance.AlreadySendMeFriend[i].isGet)
                {
                    _sendMeIds.Add(OAArrowManager.Instance.AlreadySendMeFriend[i].playerId);
                }
            }
            if(_sendMeIds.Count > 0)
            {
                ReqArrowRecv _req = new ReqArrowRecv();
                _req.role_id.AddRange(_sendMeIds);
                OAArrowManager.Instance.ReqArrowRecv(_req, GetRecvArrowCallback);
            }
        }

        private void GetRecvArrowCallback(RetArrowRecv _ret)
        {
            if (_ret.retcode == 0)
            {
                // Tells other listeners about the claim; the alert shows add_arrow_cnt.
                EventBus.Instance.Dispatch("ARROW_DATA_GET_RECV_ARROW_SUCCEED");
                AlertPup.Instance().AlertOfTextID("UI_Common_Text_213", _ret.add_arrow_cnt);
            }
        }

        private void RefreshUI()
        {
            RefreshPanel();
            RefreshList();
        }

        private void RefreshPanel()
        {
            // Shows remaining over total: with a limit of 5 and 2 already sent, this is "3/5".
            m_textResidueSendTimes.text = (m_arrowConfig.give_arrow_limit - OAArrowManager.Instance.AlreadySendPlayer.Count).ToString() + "/" + m_arrowConfig.give_arrow_limit.ToString();
            // The receive counter subtracts the number of gifts already claimed, not the number
            // received.
            int _alreadySend = OAArrowManager.Instance.GetFriendSendMeArrowAlreadyGetCount();
            m_textResidueGetTimes.text = (m_arrowConfig.receive_arrow_limit - _alreadySend).ToString() + "/" + m_arrowConfig.receive_arrow_limit.ToString();
            bool _canRandom = OAArrowManager.Instance.AlreadySendPlayer.Count < m_arrowConfig.give_arrow_limit && OAArrowManager.Instance.HaveCanSendArrowFriend();
            UiUtils.SetGaryMask(m_btnRandomSend, _canRandom ? 0 : 1);
        }

        private void RefreshList()
        {
            RefreshRecvList();
            RefreshFriendList();
        }

        private void RefreshRecvList()
        {
            for (int i = 0; i < m_textSendInfos.Count; i++)
            {
                // Sender labels beyond the number of senders are hidden.
                if(i < OAArrowManager.Instance.AlreadySendMeFriend.Count)
                {
                    ArrowSendMePlayer _data = OAArrowManager.Instance.AlreadySendMeFriend[i];
                    m_textSendInfos[i].text = TextCsv.Load("UI_Common_Text_207", _data.playerName);
                    m_textSendInfos[i].gameObject.SetActive(true);
                }
                else
                {
                    m_textSendInfos[i].gameObject.SetActive(false);
                }
            }

            for (int i = 0; i < m_textWaitSends.Count; i++)
            {
                // Placeholders appear from the sender count onward. With 2 senders and 6 slots,
                // labels 1–2 show names and placeholders 3–6 are visible.
                if (i >= OAArrowManager.Instance.AlreadySendMeFriend.Count)
                {
                    m_textWaitSends[i].gameObject.SetActive(true);
                }
                else
                {
                    m_textWaitSends[i].gameObject.SetActive(false);
                }
            }
        }

        private void RefreshFriendList(bool _isKeepLocation = false)
        {
            List<RelationInfo> _allFrientList = FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Friend);
            m_cellDatas.Clear();
            // Evaluated once for the whole list, so every friend not yet sent to becomes CanSend,
            // or CanNotSend once the limit is reached.
            bool _notReachLimit = OAArrowManager.Instance.AlreadySendPlayer.Count < m_arrowConfig.give_arrow_limit;
            for (int i = 0; i < _allFrientList.Count; i++)
            {
                OAArrowSendCellData _cellData = new OAArrowSendCellData();
                // The position in the friend list, which Compare uses as the tie-breaker.
                _cellData.index = i;
                _cellData.playerId = _allFrientList[i].extend_info.base_info.id;
                _cellData.headId = (int)_allFrientList[i].extend_info.base_info.portrait;
                _cellData.name = _allFrientList[i].extend_info.base_info.name;
                _cellData.vip = (int)_allFrientList[i].extend_info.vip_level;
                // The star state comes from the manager's set, so a redraw reflects stars
                // confirmed by the server.
                _cellData.isStar = OAArrowManager.Instance.AlreadyStarPlayer.Contains(_cellData.playerId);
                if (OAArrowManager.Instance.AlreadySendPlayer.Contains(_cellData.playerId))
                {
                    _cellData.sendState = ArrowSendState.AlreadSend;
                }
                else if (_notReachLimit)
                {
                    _cellData.sendState = ArrowSendState.CanSend;
                }
                else
                {
                    _cellData.sendState = ArrowSendState.CanNotSend;
                }
                m_cellDatas.Add(_cellData);
            }
            // After a gift the existing order and scroll position are kept; the rows are sorted
            // the same way in both cases.
            if (_isKeepLocation)
            {
                m_cellDatas.Sort(Compare);
                m_superList.SetDataAndKeepLocation(m_cellDatas);
            }
            else
            {
                m_cellDatas.Sort(Compare);
                m_superList.SetData(m_cellDatas);
            }
            m_superList.gameObject.SetActive(true);
        }

        private int Compare(OAArrowSendCellData x, OAArrowSendCellData y)
        {
            // Starred rows come before unstarred ones; otherwise the friend list order is kept.
            // Example: A at index 0 unstarred and B at index 1 starred sort as B, A.
            if (x.isStar != y.isStar)
            {
                return x.isStar ? -1 : 1;
            }

            if (x.index != y.index)
            {
                // Indices are distinct within one list, so the order is fully determined.
                return x.index > y.index ? 1 : -1;
            }
            return 0;
        }

        public override void Close()
        {
            base.Close();
            // Clears the flag and removes each of the three subscriptions added in Open.
            OAArrowManager.Instance.HasAlertView = false;
            EventBus.Instance.Remove("ARROW_DATA_SOME_ONE_SEND_ME_CHANGE", SomeOneSendMe);
            EventBus.Instance.Remove("ARROW_DATA_SINGLE_SEND_SUCCEED", SingleSendSucceed);
            EventBus.Instance.Remove("EVERYDAY_DATA_RESET", EveryDayReset);
        }
    }
}
