/*
 * Draws one row of a recycled friend list. SetData takes a FriendCellData. RefreshUI fills the
 * portrait, name, VIP, level, fight points and last-logout text from its relationInfo, then hides
 * every action and shows only those for the row's relationship type. Each handler plays the click
 * sound and reports the row index through cellClicked before acting. Clicking the row opens the
 * friend detail panel. The buttons send take-energy, give-energy, add-friend, accept, refuse or
 * remove-from-blacklist requests through FriendDataManager. The add, accept, refuse and remove
 * requests dispatch an EventBus message on completion, so the matching list can refresh.
 */
using game.common;
using game.common.manager;
using game.common.ui;
using game.modules.share;

namespace game.modules.friend
{
	using jalvonia.game.common.ui.model;
	using jalvonia.game.common.ui;
	using utils;
	using Assets.Scripts.lib.superList;
	using Assets.Scripts.utils;
	using System;
	using UnityEngine;
	using UnityEngine.UI;
	using Assets.Scripts.lib.eventBus;

	public class FriendCell : SuperListCell
	{
		/// <summary>
		/// Set by SetData and read by every handler; the as-cast leaves it null when the data is
		/// not a FriendCellData.
		/// </summary>
		private FriendCellData _friendCellData;
		[UIChildAttribute("Image_friend_cell_headIcon")]
		private GameObject _headIcon;

		[UIChildAttribute("Image_friend_cell_getPhysical")]
		private GameObject _getPhysical;

		[UIChildAttribute("Image_friend_cell_sendPhysical")]
		private GameObject _sendPhysical;

		[UIChildAttribute("Image_friend_cell_apply")]
		private GameObject _apply;

		[UIChildAttribute("Image_friend_cell_agree")]
		private GameObject _agree;

		[UIChildAttribute("Image_friend_cell_refuse")]
		private GameObject _refuse;

		[UIChildAttribute("Image_friend_cell_remove")]
		private GameObject _remove;

		[UIChildAttribute("Text_friend_cell_alreadyGet")]
		private GameObject _alreadyGet;

		[UIChildAttribute("Text_friend_cell_alreadySend")]
		private GameObject _alreadySend;

		[UIChildAttribute("Text_friend_cell_alreadyApply")]
		private GameObject _alreadyApply;

		[UIChildAttribute("Text_friend_cell_name")]
		private Text _playerName;

		[UIChildAttribute("Text_friend_cell_vip")]
		private Text _playerVip;

		[UIChildAttribute("Text_friend_cell_level")]
		private Text _playerLevel;

		[UIChildAttribute("Text_friend_cell_fightingPoint")]
		private Text _playerFightingPoint;

		[UIChildAttribute("Text_friend_cell_loginTime")]
		private Text _lastLoginTime;
		

		private void Awake()
		{
			this.InitAllChildren();
			// The row click is bound on the cell itself; each button below gets its own handler.
			gameObject.AddComponent<PointerClickComponent>().OnClick = ClickFriendCell;
			PointerClickComponent.Get(_getPhysical).OnClick = GetPhysical;
			PointerClickComponent.Get(_sendPhysical).OnClick = SendPhysical;
			PointerClickComponent.Get(_apply).OnClick = Apply;
			PointerClickComponent.Get(_agree).OnClick = Agree;
			PointerClickComponent.Get(_refuse).OnClick = Refuse;
			PointerClickComponent.Get(_remove).OnClick = Remove;
		}

		
		private void ClickFriendCell(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			// Reports the index first, then opens the detail panel with the whole cell data.
			_friendCellData.cellClicked(_friendCellData.index);
			FriendDetailModel friendDetailModel = new FriendDetailModel();
			friendDetailModel.friendCellData = _friendCellData;
			jalvonia.game.common.manager.DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendDetailView, friendDetailModel);
		}

		private void HideAllBtn()
		{
			// Clears every button and label, so a reused cell keeps nothing from its previous data
			// before RefreshUI enables the ones for the new type.
			_getPhysical.SetActive(false);
			_sendPhysical.SetActive(false);
			_apply.SetActive(false);
			_agree.SetActive(false);
			_refuse.SetActive(false);
			_remove.SetActive(false);

			_alreadyGet.SetActive(false);
			_alreadySend.SetActive(false);
			_alreadyApply.SetActive(false);
		}

		//领取体力
		private void GetPhysical(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			FriendDataManager.Instance.RequestTakeEnergyMethod(_friendCellData.relationInfo.extend_info.base_info.id, MsgPb.EnergyType.EnergyType_GameInside);
		}

		//赠送体力
		private void SendPhysical(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			FriendDataManager.Instance.RequestPresentEnergyMethod(_friendCellData.relationInfo.extend_info.base_info.id, MsgPb.EnergyType.EnergyType_GameInside);
		}

		//申请添加好友
		private void Apply(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			// Local checks come first: an id that is already a friend or is blacklisted gets a tip
			// and no request.
			if (FriendTools.IsFriend(_friendCellData.relationInfo.extend_info.base_info.id))
			{
				AlertPup.Instance().AlertOfTextID("Tips_friend_allreadfriend");
				return;
			}
			else if (FriendTools.IsBlackList(_friendCellData.relationInfo.extend_info.base_info.id))
			{
				AlertPup.Instance().AlertOfTextID("Tips_friend_allreadblacklist");
				return;
			}
            
			FriendDataManager.Instance.RequestAddRelationshipMethod(
				new System.Collections.Generic.List<ulong>() { _friendCellData.relationInfo.extend_info.base_info.id },
				MsgPb.RelationshipType.RelationshipType_Friend,
				() =>
				{
					// When the add request completes, the search result is shown again if one is
					// on screen; otherwise the recommend list is refreshed.
					if (FriendDataManager.Instance.IsShowSeachResultNow)
					{
						EventBus.Instance.Dispatch("INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST");
					}
					else
					{
						EventBus.Instance.Dispatch("INFORM_REFRESH_RECOMMEND_LIST");
					}
				});
		}

		//同意添加好友
		private void Agree(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			
			// Agree and Refuse differ only in the FriendApplyResponse value; both refresh the
			// apply list when done.
			FriendDataManager.Instance.FriendInviteResultMethod(_friendCellData.relationInfo.extend_info.base_info.id, FriendApplyResponse.Agree, () =>
			{
				EventBus.Instance.Dispatch("INFORM_REFRESH_APPLY_LIST");
				
			});
		}

		//拒绝添加好友
		private void Refuse(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			
			FriendDataManager.Instance.FriendInviteResultMethod(_friendCellData.relationInfo.extend_info.base_info.id, FriendApplyResponse.Refuse, () =>
			{
				EventBus.Instance.Dispatch("INFORM_REFRESH_APPLY_LIST");
			});
		}

		//移除黑名单
		private void Remove(GameObject obj)
		{
			SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
			_friendCellData.cellClicked(_friendCellData.index);
			
			// Deletes the blacklist relationship for this id and refreshes the blacklist on
			// completion.
			FriendDataManager.Instance.RequestDeleteRelationshipMethod(_friendCellData.relationInfo.extend_info.base_info.id, MsgPb.RelationshipType.RelationshipType_Blacklist, () =>
			{
				EventBus.Instance.Dispatch("INFORM_REFRESH_BLACK_LIST");
			});

		}
		
		public override bool SetData(object _data)
		{
			// RefreshUI runs before base.SetData.
			_friendCellData = _data as FriendCellData;

			RefreshUI();

			return base.SetData(_data);
		}

		private void RefreshUI()
		{
			//刷新头像
			UserHeadObj userHeadObj = StaticData.GetData<UserHeadObj>((int)_friendCellData.relationInfo.extend_info.base_info.portrait);
			// The portrait id from base_info selects a UserHeadObj config row, whose icon is
			// loaded.
			TextureUtil.SetImageWithPng(_headIcon, userHeadObj.user_head_icon, GameUIPath.GoodsIcon);

			_playerName.text = _friendCellData.relationInfo.extend_info.base_info.name;

			_playerVip.text =  _friendCellData.relationInfo.extend_info.vip_level.ToString();
			// The VIP text's parent object is hidden when the VIP level is 0.
			_playerVip.transform.parent.gameObject.SetActive(_friendCellData.relationInfo.extend_info.vip_level != 0);
			
			_playerLevel.text = _friendCellData.relationInfo.extend_info.level.ToString();

			_playerFightingPoint.text = _friendCellData.relationInfo.extend_info.fight_point.ToString();
			
			uint logout_time = _friendCellData.relationInfo.extend_info.base_info.logout_time;

			if (logout_time == 0) //在线
			{
				_lastLoginTime.text = TextCsv.Load("UI_time_public0");
			}
			else
			{
				// A nonzero logout time is cast to int and formatted by
				// TimeUtils.GetLastLoginTime.
				_lastLoginTime.text = TimeUtils.GetLastLoginTime((int)logout_time);
			}
			
			HideAllBtn();

			switch (_friendCellData.relationshipType)
			{
				case MsgPb.RelationshipType.RelationshipType_Friend: //好友
					// is_take and is_present are cast straight to the state enums. A state the
					// helpers do not handle leaves its controls hidden by HideAllBtn.
					FriendPhysicalGetState friendPhysicalGetState = (FriendPhysicalGetState)_friendCellData.relationInfo.is_take;
					RefreshFriendGetPart(friendPhysicalGetState);

					FriendPhysicalSendState friendPhysicalSendState = (FriendPhysicalSendState)_friendCellData.relationInfo.is_present;
					RefreshFriendSendPart(friendPhysicalSendState);

					break;
				case MsgPb.RelationshipType.RelationshipType_Blacklist: //黑名单
					_remove.SetActive(true);
					break;
				case MsgPb.RelationshipType.RelationshipType_ApplyList: //申请列表
					_agree.SetActive(true);
					_refuse.SetActive(true);
					break;
				case MsgPb.RelationshipType.RelationshipType_SystemRecommendFriend: //系统推荐
					// A recommended row shows either the apply button or the already-applied
					// label, depending on alreadyApply.
					if (_friendCellData.alreadyApply)
					{
						_alreadyApply.SetActive(true);
					}
					else
					{
						_apply.SetActive(true);
					}
					break;
				default:
					SuperDebug.LogError("不存在的关系列表类型" + _friendCellData.relationshipType);
					break;
			}
		}
		
		private void RefreshFriendGetPart(FriendPhysicalGetState relationshipType)
		{
			switch (relationshipType)
			{
				case FriendPhysicalGetState.NotShow:
					_getPhysical.SetActive(false);
					// The click component is disabled as well as hidden.
					PointerClickComponent.Get(_getPhysical).enabled = false;
					break;
				case FriendPhysicalGetState.CanGet:
					_getPhysical.SetActive(true);
					PointerClickComponent.Get(_getPhysical).enabled = true;
					// CanGet: the button is shown, made clickable and passed to
					// UiUtils.SetGaryMask.
					UiUtils.SetGaryMask(_getPhysical);
					break;
			}
		}
		
		private void RefreshFriendSendPart(FriendPhysicalSendState friendPhysicalSendState)
		{
			switch (friendPhysicalSendState)
			{
				case FriendPhysicalSendState.CanSend :
					_sendPhysical.SetActive(true);
					break;
				case FriendPhysicalSendState.AlreadySend:
					// AlreadySend shows the label instead of the button.
					_alreadySend.gameObject.SetActive(true);
					break;
			}
			
		}
		
	}

	public  class FriendCellData
	{
		/// <summary>
		/// Row position, passed back through cellClicked.
		/// </summary>
		public int index;
		public Action<int> cellClicked;
		public MsgPb.RelationshipType relationshipType;
		/// <summary>
		/// Read only for system-recommended rows.
		/// </summary>
		public bool alreadyApply;
		public MsgPb.RelationInfo relationInfo;
	}
}
