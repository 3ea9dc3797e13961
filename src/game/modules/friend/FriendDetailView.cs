/*
 * Shows one other player's profile card in the friend module and offers only the actions that fit
 * that player's relationship with the user. Open takes a FriendDetailModel, and ReFreshUI fills in
 * the portrait, title, name, level, VIP, last login, id and signature from its friendCellData,
 * then shows the button set for the cell's relationshipType. Each button handler reads the same
 * player id from the model and sends its request through FriendDataManager. In the success
 * callback it dispatches an EventBus event so the matching list redraws, then closes the card.
 * Deleting a friend and blacklisting first ask for confirmation through a common dialog.
 */
using System;
using System.Collections.Generic;
using MsgPb;
using UnityEngine;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using game.common;
using game.common.manager;
using game.common.ui.events;
using Assets.Scripts.lib.eventBus;
using AssemblyCSharp;
using UnityEngine.UI;
using jalvonia.game.common.manager;

namespace game.modules.friend
{
    public class FriendDetailView : ViewBase
    {
        //数据
        private FriendDetailModel _friendDetailModel;

        //按钮组定义
        [UIChild("Image_friend_detail_clickEmpty")] private GameObject _clickEmpty;
        [UIChild("Image_friend_detail_headIcon")] private GameObject _headIcon;
        [UIChild("Text_friend_detail_titleName")] private GameObject _titleName;
        [UIChild("Image_friend_detail_delete")] private GameObject _delete;
        [UIChild("Image_friend_detail_inBlacklist")] private GameObject _inBlacklist;
        [UIChild("Image_friend_detail_chat")] private GameObject _chat;
        [UIChild("Image_friend_detail_fight")] private GameObject _fight;
        [UIChild("Image_friend_detail_apply")] private GameObject _apply;
        /// <summary>
        /// This is a text, not a button: ReFreshUI shows it in place of _apply when a recommended
        /// player already has a pending request from the user.
        /// </summary>
        [UIChild("Text_friend_detail_alreadyApply")] private Text _alreadyApply;
        [UIChild("Image_friend_detail_agree")] private GameObject _agree;
        [UIChild("Image_friend_detail_refuse")] private GameObject _refuse;
        [UIChild("Image_friend_detail_remove")] private GameObject _remove;
        [UIChild("Image_friend_detail_close")] private GameObject _close;
        [UIChild("Text_friend_detail_name")] private Text _playerName;
        [UIChild("Text_friend_detail_level")] private Text _playerLevel;
        [UIChild("Text_friend_detail_vip")] private Text _playerVip;
        [UIChild("Text_friend_detail_loginTime")] private Text _lastLoginTime;
        [UIChild("Text_friend_detail_uidNumber")] private Text _uidNumber;
        [UIChild("Text_friend_detail_personalizedContent")] private Text _personalizedContent;

        /// <summary>
        /// ReFreshUI shows this layout for the recommend, apply-list and blacklist cases and the
        /// two-line layout below only for friends, setting both each time so just one of them is
        /// active.
        /// </summary>
        [UIChild("LayoutElement_friend_detail_bottomOneLine")]
        private GameObject _oneLineBtnlayout;

        [UIChild("LayoutElement_friend_detail_bottomTowLine")]
        private GameObject _towLineBtnlayout;


        private void Awake()
        {
            // The UIChild fields are passed to UIEventListener.Get right below, so binding them
            // has to come first.
            this.InitAllChildren();
            UIEventListener.Get(_delete).onClick = Delete; //删除
            UIEventListener.Get(_inBlacklist).onClick = InBlacklist; //加入黑名单
            UIEventListener.Get(_chat).onClick = Chat; //聊天
            UIEventListener.Get(_fight).onClick = Fight; //切磋
            UIEventListener.Get(_apply).onClick = Apply; //申请
            UIEventListener.Get(_agree).onClick = Agree; //同意
            UIEventListener.Get(_refuse).onClick = Refuse; //拒绝
            UIEventListener.Get(_remove).onClick = Remove; //移除黑名单
            // Both the backdrop around the card and the close cross go to CloseDetail, which
            // ignores its GameObject argument.
            UIEventListener.Get(_clickEmpty).onClick = CloseDetail; //空白处隐藏自己
            UIEventListener.Get(_close).onClick = CloseDetail; //叉叉隐藏自己
        }

        public override void Open(PanelModelBase model)
        {
            base.Open(model);
            // The model must be a FriendDetailModel: with `as`, any other type gives null, and
            // ReFreshUI dereferences it at once.
            _friendDetailModel = model as FriendDetailModel;
            ReFreshUI();
        }

        //删除
        private void Delete(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The delete request lives only inside this callback, so nothing is sent unless the
            // confirmation dialog invokes it.
            Action callBack = delegate
            {
                FriendDataManager.Instance.RequestDeleteRelationshipMethod(
                    this._friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id,
                    RelationshipType.RelationshipType_Friend,
                    delegate
                    {
                        // After the relation is removed, the friend list is told to redraw before
                        // the card closes.
                        EventBus.Instance.Dispatch("INFORM_REFRESH_FRIEND_LIST");
                        this.CloseDetail(gameObject);
                    });
            };
            string strContent = TextCsv.Load("Tips_friend_confirm1");
            CommonUITool.ShowCommonDialog("text_common_title", strContent, "UI_button_common_2", callBack, true, "UI_button_common_3", null, null);
        }

        //加入黑名单
        private void InBlacklist(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            Action callBack = delegate
            {
                // This uses the same add method as Apply; the blacklist type is what makes it
                // different. The id list holds just this one player.
                FriendDataManager.Instance.RequestAddRelationshipMethod(
                    new List<ulong>
                    {
                        _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id
                    },
                    RelationshipType.RelationshipType_Blacklist,
                    delegate
                    {
                        // The follow-up matches Delete: the friend list redraws and the card
                        // closes.
                        EventBus.Instance.Dispatch("INFORM_REFRESH_FRIEND_LIST");
                        this.CloseDetail(gameObject);
                    });
            };
            string strContent = TextCsv.Load("Tips_friend_confirm2");
            CommonUITool.ShowCommonDialog("text_common_title", strContent, "UI_button_common_2", callBack, true, "UI_button_common_3", null, null);
        }

        //聊天
        private void Chat(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // The private chat view is opened by player id only; the detail card stays as it is.
            game.modules.chat.ChatInterface.OpenChatPrivateView(_friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id);
        }

        //切磋
        private void Fight(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            FriendFightModel friendFightModel = new FriendFightModel();
            // The user's own charid becomes myUserId. FriendFightView then requests details for
            // both players from these two ids.
            friendFightModel.myUserId = UserManager.Instance.UserInfo.charid;
            friendFightModel.friendUserId = _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendQCView, friendFightModel);
        }

        //申请
        private void Apply(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Local checks stop a request for someone who is already a friend or already
            // blacklisted. Each case shows its own alert and makes no server call.
            if (FriendTools.IsFriend(this._friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id))
            {
                AlertPup.Instance().AlertOfTextID("Tips_friend_allreadfriend");
                return;
            }

            if (FriendTools.IsBlackList(this._friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id))
            {
                AlertPup.Instance().AlertOfTextID("Tips_friend_allreadblacklist");
                return;
            }

            FriendDataManager.Instance.RequestAddRelationshipMethod(
                new List<ulong>
                {
                    _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id
                },
                RelationshipType.RelationshipType_Friend,
                delegate
                {
                    // The refresh follows whichever view is on screen: search results get their
                    // own event, and otherwise the recommend list redraws.
                    if (FriendDataManager.Instance.IsShowSeachResultNow == true)
                    {
                        EventBus.Instance.Dispatch("INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST");
                    }
                    else
                    {
                        EventBus.Instance.Dispatch("INFORM_REFRESH_RECOMMEND_LIST");
                    }

                    this.CloseDetail(gameObject);
                });
        }

        //同意
        private void Agree(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Agree and Refuse make the same call with the same follow-up; only the
            // FriendApplyResponse value differs.
            FriendDataManager.Instance.FriendInviteResultMethod(
                _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id, FriendApplyResponse.Agree,
                () =>
                {
                    EventBus.Instance.Dispatch("INFORM_REFRESH_APPLY_LIST");
                    this.CloseDetail(gameObject);
                });
        }

        //拒绝
        private void Refuse(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            FriendDataManager.Instance.FriendInviteResultMethod(
                _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id, FriendApplyResponse.Refuse,
                () =>
                {
                    EventBus.Instance.Dispatch("INFORM_REFRESH_APPLY_LIST");
                    this.CloseDetail(gameObject);
                });
        }

        //移除黑名单
        private void Remove(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // Removing from the blacklist deletes the blacklist relation, then refreshes the black
            // list rather than the friend list.
            FriendDataManager.Instance.RequestDeleteRelationshipMethod(
                this._friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id,
                RelationshipType.RelationshipType_Blacklist,
                delegate
                {
                    EventBus.Instance.Dispatch("INFORM_REFRESH_BLACK_LIST");
                    this.CloseDetail(gameObject);
                });
        }

        //隐藏自己
        private void CloseDetail(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_CLOSE);
            // Closing goes by the panel id, so the same call works from button handlers and from
            // request callbacks.
            DOAUIPanelManager.Instance.CloseAlert(ModuleVoAssemble.friendDetailView);
        }

        private void ReFreshUI()
        {
            // The portrait id is cast to int to look up the UserHeadObj, whose icon name is then
            // loaded onto the head image.
            UserHeadObj userHeadObj =
                StaticData.GetData<UserHeadObj>((int)_friendDetailModel.friendCellData.relationInfo.extend_info
                    .base_info.portrait);
            TextureUtil.SetImageWithPng(_headIcon, userHeadObj.user_head_icon, GameUIPath.GoodsIcon, null);

            string titleIconName =
                TitleDataManager.Instance.GetTilteIconNameById((int)_friendDetailModel.friendCellData.relationInfo
                    .extend_info.base_info.title_id);
            // An empty or null title icon name hides the title image, so a previous player's title
            // is not left showing.
            if (string.IsNullOrEmpty(titleIconName))
            {
                _titleName.SetActive(false);
            }
            else
            {
                TextureUtil.SetImageWithPng(_titleName, titleIconName, GameUIPath.GoodsIcon, null);
                _titleName.SetActive(true);
            }

            _playerName.text = _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.name;
            _playerLevel.text = _friendDetailModel.friendCellData.relationInfo.extend_info.level.ToString();
            _playerVip.text = _friendDetailModel.friendCellData.relationInfo.extend_info.vip_level.ToString();
            // The whole VIP row, the text's parent, is hidden at level 0. For example, vip_level 3
            // shows "3", while 0 hides the row.
            _playerVip.transform.parent.gameObject.SetActive(_friendDetailModel.friendCellData.relationInfo.extend_info
                .vip_level != 0);
            //上次登录时间
            uint lastLoginSec = _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.logout_time;
            // A zero logout_time uses the fixed text from TextCsv instead of a computed time; any
            // other value goes through TimeUtils after a cast to int.
            if (lastLoginSec == 0)
            {
                _lastLoginTime.text = TextCsv.Load("UI_time_public0");
            }
            else
            {
                _lastLoginTime.text = TimeUtils.GetLastLoginTime((int)lastLoginSec);
            }

            _uidNumber.text = _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.id.ToString();
            _personalizedContent.text =
                _friendDetailModel.friendCellData.relationInfo.extend_info.base_info.signature;

            //根据不同的relationshipType跟新按钮组
            HideAllBtn();
            // HideAllBtn runs just before this switch, so only the buttons turned on in the
            // matching case stay visible. A type with no case leaves every button hidden and both
            // layouts as they were.
            switch (_friendDetailModel.friendCellData.relationshipType)
            {
                case RelationshipType.RelationshipType_Friend:
                    _delete.SetActive(true);
                    _inBlacklist.SetActive(true);
                    _chat.SetActive(true);
                    _fight.SetActive(true);
                    // Only friends get the two-line layout, since this case turns on four buttons.
                    _towLineBtnlayout.SetActive(true);
                    _oneLineBtnlayout.SetActive(false);
                    break;
                case RelationshipType.RelationshipType_SystemRecommendFriend:
                    // A recommended player already applied to shows the "already applied" text
                    // instead of the apply button, so a second request can't be sent from here.
                    if (_friendDetailModel.friendCellData.alreadyApply == true)
                    {
                        _alreadyApply.gameObject.SetActive(true);
                    }
                    else
                    {
                        _apply.SetActive(true);
                    }

                    this._towLineBtnlayout.SetActive(false);
                    this._oneLineBtnlayout.SetActive(true);
                    break;
                case RelationshipType.RelationshipType_ApplyList:
                    _agree.SetActive(true);
                    _refuse.SetActive(true);
                    this._towLineBtnlayout.SetActive(false);
                    this._oneLineBtnlayout.SetActive(true);
                    break;
                case RelationshipType.RelationshipType_Blacklist:
                    _remove.SetActive(true);
                    this._towLineBtnlayout.SetActive(false);
                    this._oneLineBtnlayout.SetActive(true);
                    break;
            }
        }

        //隐藏所有按钮
        private void HideAllBtn()
        {
            // The layouts are not touched here; every case in ReFreshUI sets both of them itself.
            _delete.SetActive(false);
            _inBlacklist.SetActive(false); //加入黑名单
            _chat.SetActive(false); //聊天
            _fight.SetActive(false); //切磋
            _apply.SetActive(false); //申请
            _agree.SetActive(false); //同意
            _refuse.SetActive(false); //拒绝
            _remove.SetActive(false); //移除黑名单
            _alreadyApply.gameObject.SetActive(false); //已追加好友
        }
    }
}
