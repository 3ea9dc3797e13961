/*
 * Keeps two queues of broadcast messages, split by ChatInfo priority into system and GM, and hands
 * the controller the next one to show. AddMessage parses incoming chat info, drops GM entries that
 * have already expired, sorts each list after every change and trims it to a fixed size. Server
 * change notices, received once RegisterServerPush has been called, either shift a GM message's
 * times or delete it and announce the deletion. GetMessage leaves a GM message in its list for
 * replay but removes a system message once it is handed out.
 */
using jalvonia.game.common.network;
using game.common;
using System;
using System.Collections.Generic;
using MsgPb;
using game.common.timer;
using Assets.Scripts.lib.eventBus;

namespace game.modules.chat
{
    public class ChatBroadcastDataManager
    {
        private List<SystemBroadcastMessage> m_systemMessages = new List<SystemBroadcastMessage>();
        private List<GMBroadCastMessage> m_GMMessages = new List<GMBroadCastMessage>();

        private static ChatBroadcastDataManager _instance;
        public static ChatBroadcastDataManager Instance
        {
            get
            {
                if (null == _instance)
                {
                    _instance = new ChatBroadcastDataManager();
                }
                return _instance;
            }
        }

        public int GMMessageCount { get { return m_GMMessages.Count; } }
        public int SystemMessageCount { get { return m_systemMessages.Count; } }

        public void Reset()
        {
            m_GMMessages.Clear();
            m_systemMessages.Clear();
        }

        /// <summary>
        /// A priority of 0 marks a system message; any other value, negative values included, makes
        /// a GM message.
        /// </summary>
        public static bool IsSystemMessage(MsgPb.ChatInfo chatInfo)
        {
            return chatInfo.priority == 0;
        }

        public static bool IsGMMessage(MsgPb.ChatInfo chatInfo)
        {
            return !IsSystemMessage(chatInfo);
        }

        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.NOTIFY_NOTICE_CHANGE, NotifyNoticeChangeMethod);
        }

        private void NotifyNoticeChangeMethod(byte[] obj)
        {
            NotifyNoticeChange change = ProtobufHelper.DeSerialize<NotifyNoticeChange>(obj);
            // A change whose end time is already at or before the server time is treated as a
            // delete; otherwise only the times are updated.
            if (ServerTime.Instance.GetTime() >= change.end_time)
            {
                this.DeleteMessage(change.nid);
                ChatTools.LogWarning("服务器：删除广播消息，id：{0}，nowTime：{1}，endTime：{2}", change.nid, ServerTime.Instance.GetTime(), change.end_time);
            }
            else
            {
                this.ModifyMessage(change.nid, change.start_time, change.end_time);
                ChatTools.LogWarning("服务器：修改广播消息，id：{0}，startTime：{1}，endTime：{2}", change.nid, change.start_time, change.end_time);
            }
        }

        public void AddMessage(MsgPb.ChatInfo chatInfo)
        {
            ChatTools.LogWarning("服务器：添加广播消息\n{0}", ChatTools.GetMessageStr(chatInfo));
            // Only a parse result that is a ChatShowUseMessage can be shown; anything else is
            // logged and dropped without raising the new-message event.
            ChatMessageBase messageBase = ChatMessageDataOperater.AnalysisMessage(chatInfo.content.@params);
            ChatShowUseMessage showUseMessage = messageBase as ChatShowUseMessage;
            if (null == showUseMessage)
            {
                ChatTools.LogError("解析失败\n{0}", ChatTools.GetMessageStr(chatInfo));
                return;
            }
            if (IsSystemMessage(chatInfo))
            {
                SystemBroadcastMessage message = new SystemBroadcastMessage(showUseMessage, chatInfo);
                m_systemMessages.Add(message);
                // Sorting after each add keeps index 0 as the highest-priority, earliest message,
                // which GetMessage and the size cap both rely on.
                m_systemMessages.Sort();
                this.CheckExcessSystemMessage();
            }
            else
            {
                GMBroadCastMessage gmMessage = new GMBroadCastMessage(showUseMessage, chatInfo);
                // An expired GM message is discarded before it is added, so no event is sent for
                // it.
                if (ServerTime.Instance.GetTime() >= chatInfo.end_time)
                {
                    ChatTools.LogWarning("消息过期，nowTime：{0}，endTime：{1}\n{2}", ServerTime.Instance.GetTime(), chatInfo.end_time, ChatTools.GetMessageStr(chatInfo));
                    return;
                }
                m_GMMessages.Add(gmMessage);
                m_GMMessages.Sort();
                this.CheckExcessGMMessage();
            }
            EventBus.Instance.Dispatch("HAVE_NEW_BROADCAST_MESSAGE");
        }

        private void CheckExcessSystemMessage()
        {
            // The cap runs after sorting, so the entries past index 200 are the lowest-priority or
            // latest ones: with 203 entries, the 3 at indexes 200 to 202 are removed.
            int remaining = m_systemMessages.Count - 200;
            if (remaining > 0)
            {
                m_systemMessages.RemoveRange(200, remaining);
                ChatTools.LogWarning("长度超限，移除末尾{0}条消息", remaining);
            }
        }

        private void CheckExcessGMMessage()//超限剔除
        {
            int remaining = m_GMMessages.Count - 100;
            if (remaining > 0)
            {
                m_GMMessages.RemoveRange(100, remaining);
                ChatTools.LogWarning("长度超限，移除末尾{0}条消息", remaining);
            }
        }

        /// <summary>
        /// Every entry with the given nid is updated, and the list is re-sorted because startTime
        /// is one of the GM sort keys.
        /// </summary>
        private void ModifyMessage(int nid, int startTime, int endTime)
        {
            for (int i = 0; i < m_GMMessages.Count; i++)
            {
                if (m_GMMessages[i].nid == nid)
                {
                    m_GMMessages[i].startTime = startTime;
                    m_GMMessages[i].endTime = endTime;
                }
            }
            m_GMMessages.Sort();
        }

        private void DeleteMessage(int nid)
        {
            int i;
            // After a removal, i is decremented so that the element shifted into the same index is
            // checked too; all duplicates with the nid are removed.
            for (i = 0; i < m_GMMessages.Count; i++)
            {
                if (m_GMMessages[i].nid == nid)
                {
                    m_GMMessages.RemoveAt(i);
                    i--;
                }
            }
            // The event is sent even when no entry matched, so the controller can still flag a
            // message it is currently showing.
            SimpleEvent ev = new SimpleEvent("GM_BROADCAST_MESSAGE_BE_DELETE");
            ev.data = new object[] { nid };
            EventBus.Instance.Dispatch(ev);
        }

        public BroadcastData GetMessage()
        {
            int nowTime = ServerTime.Instance.GetTime();
            BroadcastData result = new BroadcastData();

            // The GM list is in priority order, so GM messages with a positive priority are tried
            // before system messages. A non-positive one is tried only when the system queue is
            // empty; otherwise the loop stops at it. For example, with GM priorities [3, -1] and
            // one system message, if the priority 3 message has not started, the loop reaches -1,
            // breaks, and the system message is returned.
            for (int i = 0; i < m_GMMessages.Count; i++)
            {
                if (m_GMMessages[i].priority > 0 || m_systemMessages.Count == 0)
                {
                    if (nowTime < m_GMMessages[i].startTime)
                    {
                        continue;
                    }
                    else if (nowTime >= m_GMMessages[i].endTime)
                    {
                        ChatTools.LogWarning("消息过期，nid：{0}，nowTime：{1}，endTime：{2}，content：{3}", m_GMMessages[i].nid, nowTime, m_GMMessages[i].endTime, m_GMMessages[i].content);
                        // Expired entries are removed while scanning, and i is decremented so that
                        // the next entry is not skipped.
                        m_GMMessages.RemoveAt(i);
                        i--;
                    }
                    else
                    {
                        result.messageType = BroadcastMessageType.GMMessage;
                        result.content = m_GMMessages[i].content;
                        result.nid = m_GMMessages[i].nid;
                        result.isLoop = true;
                        result.endTime = m_GMMessages[i].endTime;
                        result.interval = m_GMMessages[i].interval;
                        return result;
                    }
                }
                else
                {
                    break;
                }
            }
            if (m_systemMessages.Count > 0)
            {
                result.messageType = BroadcastMessageType.SystemTrigger;
                result.content = m_systemMessages[0].content;
                result.isLoop = false;
                // System messages are consumed when chosen, unlike GM messages, which stay queued
                // until they expire or are deleted.
                m_systemMessages.RemoveAt(0);
                return result;
            }
            return null;
        }
    }
}
