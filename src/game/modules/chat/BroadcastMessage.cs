/*
 * Wraps a server chat record together with its parsed display text as two queued broadcast kinds,
 * system and GM. Each implements CompareTo so that List.Sort in ChatBroadcastDataManager puts the
 * next message to show at the lowest index. Properties read through to the shared ChatInfo
 * instance, and the GM setters write back into it.
 */
using System;

namespace game.modules.chat
{
    /// <summary>
    /// 系统消息
    /// </summary>
    public class SystemBroadcastMessage : IComparable
    {
        private MsgPb.ChatInfo chatInfo;
        private ChatShowUseMessage showUseMessage;

        public SystemBroadcastMessage(ChatShowUseMessage showUseMessage, MsgPb.ChatInfo chatInfo)
        {
            this.chatInfo = chatInfo;
            // Line breaks are stripped here because the controller scrolls the text on a single
            // line; this changes the passed ChatShowUseMessage object itself, not a copy.
            showUseMessage.showContent = showUseMessage.showContent.Replace("\r\n", string.Empty);
            showUseMessage.showContent = showUseMessage.showContent.Replace("\r", string.Empty);
            showUseMessage.showContent = showUseMessage.showContent.Replace("\n", string.Empty);
            this.showUseMessage = showUseMessage;
        }

        public int modelPriority
        {
            get { return chatInfo.priority; }
        }

        public string content
        {
            get { return this.showUseMessage.showContent; }
        }

        public long createTime
        {
            get { return chatInfo.content.time; }
        }

        /// <summary>
        /// Orders by priority descending, then by creation time ascending: priorities 2 and 1 give
        /// -1, so priority 2 sorts first, and with equal priority a time of 100 sorts before 200.
        /// The cast throws if obj is not a SystemBroadcastMessage.
        /// </summary>
        public int CompareTo(object obj)
        {
            SystemBroadcastMessage tm = (SystemBroadcastMessage)obj;
            if (this.modelPriority != tm.modelPriority)
            {
                return this.modelPriority > tm.modelPriority ? -1 : 1;
            }
            if (this.createTime != tm.createTime)
            {
                return this.createTime > tm.createTime ? 1 : -1;
            }
            return 0;
        }
    }

    /// <summary>
    /// GM消息
    /// </summary>
    public class GMBroadCastMessage : IComparable
    {
        private MsgPb.ChatInfo chatInfo;
        private ChatShowUseMessage showUseMessage;

        public GMBroadCastMessage(ChatShowUseMessage showUseMessage, MsgPb.ChatInfo chatInfo)
        {
            this.chatInfo = chatInfo;
            this.showUseMessage = showUseMessage;
        }

        public int nid
        {
            get { return this.chatInfo.nid; }
        }

        public int priority
        {
            get { return this.chatInfo.priority; }
        }

        /// <summary>
        /// The start and end setters write into the underlying ChatInfo, which is how
        /// ChatBroadcastDataManager.ModifyMessage applies a server change before re-sorting.
        /// </summary>
        public int startTime
        {
            get { return this.chatInfo.start_time; }
            set { this.chatInfo.start_time = value; }
        }

        public int endTime
        {
            get { return this.chatInfo.end_time; }
            set { this.chatInfo.end_time = value; }
        }
        public int interval
        {
            get { return this.chatInfo.interval_msec; }
            set { this.chatInfo.interval_msec = value; }
        }

        public string content
        {
            get { return this.showUseMessage.showContent; }
        }

        public long createTime
        {
            get { return this.chatInfo.content.time; }
        }

        /// <summary>
        /// Sort keys in order: higher priority first, then earlier startTime, then earlier
        /// createTime; a 0 result leaves the relative order of such entries to List.Sort, which is
        /// not stable.
        /// </summary>
        public int CompareTo(object obj)
        {
            GMBroadCastMessage tm = (GMBroadCastMessage)obj;
            if (this.priority != tm.priority)
            {
                return this.priority > tm.priority ? -1 : 1;
            }
            if (this.startTime != tm.startTime)
            {
                return this.startTime > tm.startTime ? 1 : -1;
            }
            if (this.createTime != tm.createTime)
            {
                return this.createTime > tm.createTime ? 1 : -1;
            }
            return 0;
        }
    }
}
