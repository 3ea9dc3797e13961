using System;
using System.Collections.Generic;
using game.common;
using game.common.ui.events;
using jalvonia.game.common.manager;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.chat
{
    /// <summary>
    /// A scrolling list of chat messages: one item (a text of the message) per entry, at most
    /// the limit given to Init, the oldest dropped first. With BottomToTop the newest message is
    /// the last child (shown at the bottom). When the list is scrolled to its old end,
    /// loadNextPage asks its owner for older messages, which come back through AddDataAtLast.
    /// </summary>
    public class ChatMessageList : MonoBehaviour
    {
        public enum MessageSortType
        {
            TopToBottom,
            BottomToTop,
        }

        public Action loadNextPage;

        private readonly List<ChatMessageItemData> _dataList = new List<ChatMessageItemData>();
        private readonly List<GameObject> _itemList = new List<GameObject>();
        private int _limit;
        private MessageSortType _sortType;
        private ScrollRect _scrollRect;
        private Transform _content;

        private void Awake()
        {
            _scrollRect = GetComponent<ScrollRect>();
            _content = _scrollRect != null && _scrollRect.content != null ? _scrollRect.content.transform : transform;
            if (_scrollRect != null)
            {
                _scrollRect.onValueChanged.AddListener(OnScroll);
            }
        }

        /// <summary>
        /// Replaces the list with data (newest first). The third argument is passed as false by
        /// the main view; the sources give it no meaning and the list does not read it.
        /// </summary>
        public void Init(List<ChatMessageItemData> data, int limit, bool flag, MessageSortType sortType)
        {
            Dispose();
            _limit = limit;
            _sortType = sortType;
            AddDataAtLast(data);
        }

        /// <summary>
        /// A newer message.
        /// </summary>
        public void AddDataAtFirst(ChatMessageItemData data)
        {
            _dataList.Insert(0, data);
            _itemList.Insert(0, CreateItem(data, true));
            if (_limit > 0 && _dataList.Count > _limit)
            {
                RemoveAt(_dataList.Count - 1);
            }
        }

        /// <summary>
        /// Older messages, newest of them first.
        /// </summary>
        public void AddDataAtLast(List<ChatMessageItemData> data)
        {
            for (int i = 0; i < data.Count && (_limit <= 0 || _dataList.Count < _limit); i++)
            {
                _dataList.Add(data[i]);
                _itemList.Add(CreateItem(data[i], false));
            }
        }

        public void Dispose()
        {
            for (int i = _dataList.Count - 1; i >= 0; i--)
            {
                RemoveAt(i);
            }
        }

        private void RemoveAt(int index)
        {
            Destroy(_itemList[index]);
            _itemList.RemoveAt(index);
            _dataList.RemoveAt(index);
        }

        private GameObject CreateItem(ChatMessageItemData data, bool isNewest)
        {
            var item = new GameObject(data.prefabType.ToString(), typeof(RectTransform));
            item.transform.SetParent(_content, false);
            Text text = item.AddComponent<Text>();
            text.text = GetShowContent(data.chatInfo);
            // Another player's message opens that player's card when tapped.
            ulong senderId = data.chatInfo.role_id;
            if (data.chatInfo.content.type != (int)ChatChannelType.CHAT_CHANNEL_SYSTEM && senderId != UserManager.Instance.UserInfo.charid)
            {
                UIEventListener.Get(item).onClick = go => ChatInterface.OpenChatDetailView(senderId);
            }
            // The newest message sits at the bottom for BottomToTop and at the top otherwise.
            bool atEnd = (_sortType == MessageSortType.BottomToTop) == isNewest;
            if (atEnd)
            {
                item.transform.SetAsLastSibling();
            }
            else
            {
                item.transform.SetAsFirstSibling();
            }
            return item;
        }

        private static string GetShowContent(MsgPb.ChatInfo chatInfo)
        {
            if (chatInfo == null || chatInfo.content == null)
            {
                return string.Empty;
            }
            var message = ChatMessageDataOperater.AnalysisMessage(chatInfo.content.@params) as ChatShowUseMessage;
            return message != null ? message.showContent : string.Empty;
        }

        /// <summary>
        /// The old end is the top for BottomToTop (normalized position 1), the bottom otherwise.
        /// </summary>
        private void OnScroll(Vector2 position)
        {
            bool atOldEnd = _sortType == MessageSortType.BottomToTop ? position.y >= 1f : position.y <= 0f;
            if (atOldEnd && loadNextPage != null)
            {
                loadNextPage();
            }
        }
    }
}
