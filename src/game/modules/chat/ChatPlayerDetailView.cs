/*
 * Popup that shows another player's profile from chat: name, level, VIP badge, title icon, combat
 * power and guild. Open stores the ChatPlayerDetailModel, and Refresh fills the widgets from
 * ChatDataManager.NowPlayerDetailInfo, so that data must already be loaded before the panel opens;
 * the model only supplies the player ID used by the buttons. The buttons add a friend, blacklist
 * the player, open private chat, or open a player comparison with a FriendFightModel. Every path
 * that closes the popup first sets ChatInterface.isOpen to false, then closes it through
 * DOAUIPanelManager.CloseAlert.
 */
using UnityEngine;
using UnityEngine.UI;
using MsgPb;
using game.common.manager;
using game.common.ui.events;
using game.modules.friend;
using game.common;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;

namespace game.modules.chat{
	public class ChatPlayerDetailView : jalvonia.game.common.ui.ViewBase {
		/// <summary>
		/// Set in Open; null before that, and null if the model passed is of another type.
		/// </summary>
		ChatPlayerDetailModel _model = default ( ChatPlayerDetailModel );

		/// <summary>
		/// Reference to the manager's current detail data, taken in Refresh.
		/// </summary>
		RetPlayerDetail _playerDetailData;



		[UIChildAttribute("Panel_chat_player_detail_empty")]
		GameObject _empty;

		[UIChildAttribute("Image_chat_player_detail_close")]
		GameObject _close;

		/// <summary>
		/// Two name labels: one used when vip is 1 or more, the other otherwise; Refresh shows
		/// exactly one.
		/// </summary>
		[UIChildAttribute("Text_chat_player_detail_name")]
		Text _name_HasVip;

		[UIChildAttribute("Text_chat_player_detail_name_1")]
		Text _name_NoVip;

		[UIChildAttribute("Text_chat_player_detail_level")]
		Text _level;

		[UIChildAttribute("Text_chat_player_detail_vip")]
		Text _vip;

		[UIChildAttribute("Image_freme_vip")]
		GameObject _freme_vip;

		/// <summary>
		/// Holds the title icon that Refresh sets or hides.
		/// </summary>
		[UIChildAttribute("Image_chat_player_detail_toBlacklist")]
		Image _title;

		[UIChildAttribute("Text_chat_player_detail_combatPoint")]
		Text _combatPoint;

		[UIChildAttribute("Text_chat_player_detail_guildName")]
		Text _guildName;

		[UIChildAttribute("Btn_chat_player_detail_applayFirend")]
		GameObject _applayFirend;

		[UIChildAttribute("Btn_chat_player_detail_privateChat")]
		GameObject _privateChat;

		[UIChildAttribute("Btn_chat_player_detail_playerCompare")]
		GameObject _playerCompare;

		[UIChildAttribute ("Btn_chat_player_detail_toBlacklist")]
		GameObject _toBlacklist;

		void Awake ()
		{
			this.InitAllChildren ();
			// Tapping the empty backdrop and tapping the close button both close the popup.
			UIEventListener.Get (_empty).onClick = CloseDetailView;
			UIEventListener.Get (_close).onClick = CloseDetailView;
			UIEventListener.Get (_applayFirend).onClick = ApplyFriend;
			UIEventListener.Get (_privateChat).onClick = OpenChatPrivateView;
			UIEventListener.Get (_playerCompare).onClick = PlayerCompare;
			UIEventListener.Get (_toBlacklist).onClick = ToBlackList;
		}

		void ToBlackList (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// The popup closes only when the callback reports true; otherwise it stays open.
			FriendTools.AddRelationship (_model.playerId, FriendAddRelationType.GoBlacklist, (s) => {
				if (s) {//拉黑成功
					ChatInterface.isOpen = false;
					DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chatPlayerDetailView);
				}
			});
		}

		void PlayerCompare (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);

			ChatInterface.isOpen = false;//用于判断是否已从聊天界面移除该视图
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chatPlayerDetailView);

			// Compares the local player, taken from UserManager's charid, with the shown player;
			// the popup is closed before the compare panel opens.
			FriendFightModel model = new FriendFightModel ();
			model.myUserId = UserManager.Instance.UserInfo.charid;
			model.friendUserId = _model.playerId;
			DOAUIPanelManager.Instance.OpenPanel (ModuleVoAssemble.friendQCView, model);
		}

		void OpenChatPrivateView (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			//打开私聊
			ChatInterface.isOpen = false;
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chatPlayerDetailView);
			// Private chat opens only after the popup has been closed.
			ChatInterface.OpenChatPrivateView (_model.playerId);
		}

		void ApplyFriend (GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID (51);
			// The result is ignored and the popup stays open.
			FriendTools.AddRelationship (_model.playerId, FriendAddRelationType.AddFriend, (bool s) => {
			});
		}

		void CloseDetailView (GameObject go)
		{
			SoundPlay.Instance.PlayEffectByID (52);
			ChatInterface.isOpen = false;
			DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.chatPlayerDetailView);
		}

		public override void Open (jalvonia.game.common.ui.model.PanelModelBase model)
		{
			// base.Open runs before the model cast, and Refresh runs last.
			base.Open (model);
			_model = model as ChatPlayerDetailModel;
			Refresh ();
		}

		void Refresh ()
		{
			// Data comes from the shared ChatDataManager detail, not from the model.
			_playerDetailData = ChatDataManager.Instance.NowPlayerDetailInfo;
			UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj> (_playerDetailData.icon);
			_level.text = _playerDetailData.level.ToString ();

			// vip 0 hides the VIP badge and frame and uses the plain name label; e.g. vip 3 shows
			// "3" with the VIP name label.
			if (_playerDetailData.vip >= 1) {
				_vip.transform.parent.gameObject.SetActive(true);
				_freme_vip.SetActive(true);
				_vip.text = _playerDetailData.vip.ToString ();
				_name_HasVip.gameObject.SetActive(true);
				_name_NoVip.gameObject.SetActive(false);
				_name_HasVip.text = _playerDetailData.role_name;
			} else {
				_vip.transform.parent.gameObject.SetActive(false);
				_freme_vip.SetActive(false);
				_name_HasVip.gameObject.SetActive(false);
				_name_NoVip.gameObject.SetActive(true);
				_name_NoVip.text = _playerDetailData.role_name;
			}

			string titleIconName = TitleDataManager.Instance.GetTilteIconNameById (_playerDetailData.title_id);
			// An empty icon name from TitleDataManager hides the title image.
			if (string.IsNullOrEmpty (titleIconName)) {
				_title.gameObject.SetActive (false);
			} else {
				TextureUtil.SetImageWithPng (_title.gameObject, titleIconName, GameUIPath.GoodsIcon, null);
				_title.gameObject.SetActive (true);
			}

			_combatPoint.text = _playerDetailData.force.ToString ();
			_guildName.text = _playerDetailData.consortia_name;

			// Shown only after every field has been filled.
			gameObject.SetActive (true);
		}
	}
}
