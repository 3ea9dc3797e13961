/*
 * Drives the chat input row: a 60-character text field, an emoji panel that appends codes to the
 * field, a voice button that only shows a tip, and a send button held back by a per-conversation
 * cooldown. Awake binds the child widgets and handlers, and Init must then set the channel, target
 * ID and optional finish callback before anything is sent. OnSendBtn checks the text locally and
 * asks ChatDataManager whether the channel allows sending. On the world and team-world channels it
 * also refuses a repeat of the last sent text, then hands the text to ChatInterface. When the send
 * callback runs, the field is cleared and RefreshSendBtn reads the conversation's remaining
 * cooldown, which SetSendState turns into a disabled button re-read every second by UpdateCD.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using game.common;
using System;
using game.common.manager;
using game.modules.share;
using utils;

namespace game.modules.chat
{
	/// <summary>
	/// 输入框,还有表情语音按钮
	/// </summary>
	public class ChatInputPart : MonoBehaviour
	{
		//现在正在聊天频道类型
		ChatChannelType _nowChannelType = default (ChatChannelType);
		//现在正在聊天目标ID
		ulong _nowDstValue = 0;
		//输入框
		[UIChildAttribute("InputField_chat_input")]
		InputField _inputField;
		//语音按钮
		[UIChildAttribute("Btn_yuyin")]
		GameObject _voice;
		//表情按钮
		[UIChildAttribute("Btn_biaoqing")]
		GameObject _emoji;
		//表情List
		[UIChildAttribute("Panel_emoji_list")]
		EmojiList _emojiList;
		//发送按钮
		[UIChildAttribute("Image_chat_send")]
		GameObject _sendBtn;
		/// <summary>
		/// Button component of _sendBtn, fetched in Awake so SetSendState can toggle its
		/// interactable flag.
		/// </summary>
		Button _sendButton;
		//说点什么...
		[UIChildAttribute("Text_chat_send_desc")]
		GameObject _sendDesc;
		//cd时间
		[UIChildAttribute("Text_chat_send_cd")]
		Text _sendCD;
		MsgPb.ChatExtraInfo _chatExtraInfo = null;
		/// <summary>
		/// Optional callback run inside the send callback, before the field is cleared.
		/// </summary>
		Action _sendMessageFinish = null;

		/// <summary>
		/// Call after Awake has bound the children; it hides the emoji list and shows any cooldown
		/// already running for this channel and target straight away.
		/// </summary>
		public void Init (ChatChannelType channelType, ulong dstValue, MsgPb.ChatExtraInfo chatExtraInfo = null, Action sendMessageFinish = null)
		{
			_nowChannelType = channelType;
			_nowDstValue = dstValue;
			_chatExtraInfo = chatExtraInfo;
			_sendMessageFinish = sendMessageFinish;
			_emojiList.gameObject.SetActive (false);
			RefreshSendBtn ();
		}

		/// <summary>
		/// Mirrors the last value given to SetSendState; true means the send button is usable.
		/// </summary>
		bool _nowSendState = true;

		void Awake ()
		{
			// Must run first: it fills the UIChild-tagged fields by their child names, and every
			// following line dereferences them.
			this.InitAllChildren ();
			//最长长度
			_inputField.characterLimit = 60;
			_sendButton = _sendBtn.GetComponent<Button> ();
			PointerClickComponent.Get (_sendBtn).OnClick = OnSendBtn;
			PointerClickComponent.Get (_emoji).OnClick = OnEmojiClecked;
			PointerClickComponent.Get (_voice).OnClick = OnVoiceBtnClicked;
			UiUtils.SetGaryMaskMaterial (_sendBtn, false);
            _inputField.onValueChanged.AddListener(OnValueChanged);
			// Emoji codes are appended at the end of the text, not at the caret; OnValueChanged
			// then sees the longer text.
			_emojiList.OnClickEmoji = (string str) => {
				_inputField.text += str;
			};

			UiUtils.SetGaryMaskMaterial (_sendBtn, false);
		}

		private void OnVoiceBtnClicked (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			AlertPup.Instance ().AlertOfTextID ("Tips_chat_11");
		}
		/// <summary>
		/// Field text as it stood after the previous change, used to spot a one-character deletion
		/// at the end.
		/// </summary>
		string m_lastValue = string.Empty;
        //输入框输入内容改变 每次删除表情需要删除整个表情
        private void OnValueChanged(string text)
        {
            // Spots a backspace over the closing ']' of a trailing emoji: the text is exactly one
            // character shorter, the old text is at least 3 long and ends in ']', and the new text
            // does not end in ']'. E.g. with an old text of 7 characters ending in a 3-character
            // EmojiIndex key, a new length of 6 leaves the first 4 characters.
            if (m_lastValue.Length - text.Length == 1
                && m_lastValue.Length >= 3
                && m_lastValue[m_lastValue.Length - 1] == ']'
                && (text.Length == 0 || text[text.Length - 1] != ']'))
            {
                string last_emoji = m_lastValue.Substring(m_lastValue.Length - 3, 3);
                if (EmojiDataManager.Instance.EmojiIndex.ContainsKey(last_emoji))
                {
                    // If this assignment raises onValueChanged again, the gap to m_lastValue is 3
                    // rather than 1, so the nested call trims nothing more.
                    _inputField.text = m_lastValue.Substring(0, m_lastValue.Length - 3);
                }
            }
            // Read back from the field rather than the argument, so it holds the trimmed text when
            // an emoji was removed.
            m_lastValue = _inputField.text;

            // 让输入框内容显示60长度的内容，
            if (text.Length > 60)
            {
                // Keeps only the first 60 characters whenever the incoming text is longer.
                _inputField.text = _inputField.text.Remove(60, _inputField.text.Length - 60);
            }
        }

		void OnEmojiClecked (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// Toggles the emoji panel; Init always resets it to hidden.
			_emojiList.gameObject.SetActive (!_emojiList.gameObject.activeSelf);
		}

		//发送按钮点击事件
		private void OnSendBtn (GameObject obj)
		{
			//用户输入
			SoundPlay.Instance.PlayEffectByID (51);
			string content = _inputField.text;
			// Empty text shows an error tip and nothing is sent.
			if (string.IsNullOrEmpty (content)) {
				AlertPup.Instance ().AlertOfTextID ("Tips_makename_error01");
				return;
			}
			// Second guard at the same 60 limit as the field; the limit is also passed into the
			// formatted message.
			if (content.Length > 60) {
				AlertPup.Instance ().Alert (TextCsv.Load ("Tips_makename_error06", 60));
				return;
			}

			//根据规则本地检查
            string msg;
            // Channel rule check; when it refuses, msg holds the text shown to the player.
            bool sendReturn = ChatDataManager.Instance.CheckIsCanSend(_nowChannelType, out msg, _nowDstValue);
            if (!sendReturn) 
            {
                AlertPup.Instance().Alert(msg);
                return;
			}
			// World and team-world each keep their own hash of the last sent text, and the same
			// text is refused again on that channel; other channels skip this check.
			if (_nowChannelType == ChatChannelType.CHAT_CHANNEL_WORLD) {
				int hash = _inputField.text.GetHashCode (); 
				if (ChatDataManager.Instance.lastWorldContentHashCode == hash) {
					AlertPup.Instance ().AlertOfTextID ("Tips_chat_3");
					return;
				}
			} else if (_nowChannelType == ChatChannelType.CHAT_CHANNEL_TEAM_WORLD) {
				int hash = _inputField.text.GetHashCode (); 
				if (ChatDataManager.Instance.lastTeamWorldContentHashCode == hash) {
					AlertPup.Instance ().AlertOfTextID ("Tips_chat_3");
					return;
				}
			}

			// Captured now so the callback records the hash under the channel the message went to,
			// even if Init changes _nowChannelType before it runs.
			ChatChannelType sentChannelType = _nowChannelType;
			ChatInterface.SendNormalMessage (content, _nowChannelType, _nowDstValue, () => {
				if (sentChannelType == ChatChannelType.CHAT_CHANNEL_WORLD) {
					// The hash is stored only when the callback runs, so a send whose callback
					// never comes does not block the same text later.
					ChatDataManager.Instance.lastWorldContentHashCode = content.GetHashCode ();
				} else if (sentChannelType == ChatChannelType.CHAT_CHANNEL_TEAM_WORLD) {
					ChatDataManager.Instance.lastTeamWorldContentHashCode = content.GetHashCode ();
				}
				if (_sendMessageFinish != null) {
					_sendMessageFinish ();
				}
				// Cleared after the finish callback; the cooldown started by this send is then
				// read back.
				_inputField.text = string.Empty;
				RefreshSendBtn ();
			});

		}

		//刷新发送按钮
		private void RefreshSendBtn ()
		{
			// channelInfo.left_cd_time is the remaining cooldown, shown with an 's' suffix. With
			// no conversation the button is left as it is, and a warning is logged for every
			// channel except private.
			ChatConversationData targetPrivate = ChatDataManager.Instance.GetConversationDataNew (
				                                     _nowChannelType, _nowDstValue);
			if (targetPrivate != null) {
				_sendCD.text = targetPrivate.channelInfo.left_cd_time.ToString () + "s";
				// E.g. left_cd_time 5 shows "5s" and disables sending; 0 or below enables it.
				SetSendState (targetPrivate.channelInfo.left_cd_time <= 0);
			} else if (_nowChannelType != ChatChannelType.CHAT_CHANNEL_PRIVATE) {
				//WorldBoss没有Private频道，所以不会出现Warning 
				SuperDebug.LogWarning ("对话不存在" + _nowChannelType + _nowDstValue);
			}
		}

		//设置发送状态
		private void SetSendState (bool value)
		{
			_nowSendState = value;
			_sendDesc.SetActive (value);
			_sendCD.gameObject.SetActive (!value);
			// The click component and the Button are both toggled, because OnSendBtn is wired
			// through PointerClickComponent, not Button.onClick.
			PointerClickComponent.Get (_sendBtn).enabled = value;
			_sendButton.interactable = value;
			// Gray mask 1 while disabled, 0 while enabled.
			UiUtils.SetGaryMask (_sendBtn, value ? 0 : 1);
			// Enabling stops the poll; disabling starts UpdateCD after 1 second and repeats it
			// every second. The method is named by string, so renaming UpdateCD breaks this
			// without a compile error.
			if (value) {
				CancelInvoke ("UpdateCD");
			} else {
				InvokeRepeating ("UpdateCD", 1, 1);
			}
		}

		//更新cd
		private void UpdateCD ()
		{
			// This class never lowers left_cd_time; it only re-reads it each second, and once it
			// is zero or less SetSendState(true) cancels the repeat.
			ChatConversationData targetPrivate = ChatDataManager.Instance.GetConversationDataNew (
				                                     _nowChannelType, _nowDstValue);
			if (targetPrivate != null) {
				if (targetPrivate.channelInfo.left_cd_time > 0) {
					_sendCD.text = targetPrivate.channelInfo.left_cd_time.ToString () + "s";
				} else {
					SetSendState (true);
				}
			}
		}
	}
}
