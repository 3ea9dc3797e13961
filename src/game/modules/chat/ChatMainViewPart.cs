/*
 * Shows a short, read-only feed of recent chat on the main screen and opens the full chat view on
 * the world channel when tapped. Open subscribes to four EventBus events and fills the list with a
 * first page; Close disposes the list and removes the same handlers, so each Open needs a matching
 * Close. Pages of up to 10 messages come from ChatDataManager.MainFloatGetChatInfo, offset by
 * m_nowShowCount, which counts every item shown, including ones pushed live by HaveNewMessage.
 * Only channels in ShowMessageType appear, and a reset request rebuilds the list only after a chat
 * log for one of those channels has been reported.
 */
using UnityEngine;
using System.Collections.Generic;
using game.common;
using game.common.manager;
using MsgPb;
using game.modules.share;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.ui;
using jalvonia.game.common.manager;

namespace game.modules.chat{
	public class ChatMainViewPart : MonoBehaviour {
		public enum ShowRange
		{
			Original=1,
			Double=2,
		}

		/// <summary>
		/// Channels this feed shows and whose returned chat logs count; the private channel is not
		/// listed, so private messages never appear here.
		/// </summary>
		public static HashSet<ChatChannelType> ShowMessageType = new HashSet<ChatChannelType>() {
			ChatChannelType.CHAT_CHANNEL_SYSTEM,
			ChatChannelType.CHAT_CHANNEL_WORLD,
			ChatChannelType.CHAT_CHANNEL_CONSORTIA,
			ChatChannelType.CHAT_CHANNEL_TEAM,
			ChatChannelType.CHAT_CHANNEL_TEAM_WORLD,
		};

		ChatModel m_model;
		/// <summary>
		/// Number of items already in the list, used as the offset for the next page.
		/// </summary>
		int m_nowShowCount = 0;

		RectTransform m_rectTransform;
		float m_singleHeight;

		[UIChildAttribute("Panel_chat_messageList")]
		ChatMessageList m_messageList = null;

		void Awake(){
			this.InitAllChildren();
			m_rectTransform = transform as RectTransform;
			// Height as measured at Awake.
			m_singleHeight = m_rectTransform.rect.height;
			// The list calls back here when it needs more items.
			m_messageList.loadNextPage = LoadNextPageMessage;

			PointerClickComponent.Get (gameObject).OnClick = OnClick;
		}
			
		void OnClick(GameObject obj){
			SoundPlay.Instance.PlayEffectByID (51);
			ChatInterface.OpenChatView (ChatChannelType.CHAT_CHANNEL_WORLD);
		}

		public void Open(){
			EventBus.Instance.Add ("INFORM_HAVE_NEW_MESSAGE", HaveNewMessage);
			EventBus.Instance.Add ("RESET_MAIN_FLOAT_CHAT_LIST", NeedInitList);
			EventBus.Instance.Add ("RET_VALID_CHAT_LOG", HaveRetChatLog);
			EventBus.Instance.Add ("INFORM_PLAYER_BE_BLACKLIST", PlayerBeBlackList);
			InitList (null);
		}

		void PlayerBeBlackList (SimpleEvent obj)
		{
			InitList (null);
		}

		/// <summary>
		/// Resets the offset and the chat-log flag, then rebuilds the list from the first page of
		/// up to 10 items, with 50 and bottom-to-top order passed to ChatMessageList.
		/// </summary>
		void InitList(SimpleEvent e){
			m_haveRetChatLog = false;
			m_nowShowCount = 0;
			List<ChatMessageItemData> tmpDataList = GetNextPageMessage ();
			m_messageList.Init (tmpDataList, 50, false, ChatMessageList.MessageSortType.BottomToTop);
			m_nowShowCount += tmpDataList.Count;
		}

		void NeedInitList (SimpleEvent e)
		{
			// Reset requests are ignored until HaveRetChatLog has seen a log for a shown channel;
			// InitList clears the flag again, so each later log allows one rebuild.
			if (!m_haveRetChatLog) {
				return;
			}
			InitList (null);
		}

		bool m_haveRetChatLog = false;

		bool m_isCloseChatView = false;

		void HaveRetChatLog(SimpleEvent e){
			// Event data: [0] the channel as int, [1] the target ID; only the channel is used
			// here.
			ChatChannelType channelType = (ChatChannelType)(int)e.data[0];
			ulong dstValue = (ulong)e.data[1];
			if(ShowMessageType.Contains(channelType)){
				m_haveRetChatLog = true;
			}
		}

		List<ChatMessageItemData> GetNextPageMessage(){
			List<ChatMessageItemData> result = new List<ChatMessageItemData>();
			// Asks for 10 messages starting after those already shown; e.g. with 25 shown, the
			// request starts at offset 25.
			List<ChatInfo> tmpList = ChatDataManager.Instance.MainFloatGetChatInfo (m_nowShowCount,10);
			for (int i = 0; i < tmpList.Count; i++) {
				result.Add (PackData(tmpList[i]));
			}
			return result;
		}

		ChatMessageItemData PackData(ChatInfo chatInfo){
			ChatMessageItemData item = new ChatMessageItemData ();
			item.prefabType = ChatMessagePrefabType.MessagePrefab_MainView_Item;
			item.chatInfo = chatInfo;
			return item;
		}

		public void Close(){
			m_messageList.Dispose ();
			EventBus.Instance.Remove ("INFORM_HAVE_NEW_MESSAGE", HaveNewMessage);
			EventBus.Instance.Remove ("RESET_MAIN_FLOAT_CHAT_LIST", NeedInitList);
			EventBus.Instance.Remove ("RET_VALID_CHAT_LOG", HaveRetChatLog);
			EventBus.Instance.Remove ("INFORM_PLAYER_BE_BLACKLIST", PlayerBeBlackList);
		}

		void LoadNextPageMessage(){
			List<ChatMessageItemData> tmpDataList = GetNextPageMessage ();
			// An empty page leaves the offset as it is, so the next request starts from the same
			// place.
			if (tmpDataList.Count > 0) {
				m_messageList.AddDataAtLast (tmpDataList);
				m_nowShowCount += tmpDataList.Count;
			}
		}



		private void HaveNewMessage(SimpleEvent obj)
		{
			// Live messages are added only while the main game panel or the world boss view is
			// showing.
			if (ModuleVoAssemble.GameMain.State != PanelState.ISSHOWED  
				&& ModuleVoAssemble.WorldBossView.State != PanelState.ISSHOWED)//游戏主界面是激活状态时刷新
			{
				return;
			}
			ChatChannelType channelType = (ChatChannelType)(int)obj.data[0];
			ulong dstValue = (ulong)obj.data[1];
			ChatInfo chatInfo = obj.data[2] as ChatInfo;
			if(ShowMessageType.Contains(channelType)){
				// New messages go to the front, and the count grows by one so the paging offset
				// stays equal to the items shown.
				m_messageList.AddDataAtFirst(PackData (chatInfo));
				m_nowShowCount++;
			}
		}

		private void OnClickUp (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			SwitchShowRange(ShowRange.Original);
		}

		private void OnClickDown (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			SwitchShowRange(ShowRange.Double);
		}

		private void SwitchShowRange(ShowRange showRange)
		{
        }
    }
}
