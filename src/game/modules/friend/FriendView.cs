/*
 * Shows the friend panel as tabs: a tab click turns its index into a RelationshipType, sets up
 * that tab's widgets, asks FriendDataManager for the list and fills the matching SuperList when
 * the reply comes back. Each Refresh* method updates its counters and bulk-action buttons, then
 * rebuilds _allFriendCellDataList through SaveAllCellData and shows one page through
 * SetNowPageCellData. Bulk buttons and EventBus handlers end up back in those Refresh* methods.
 * The handlers only act when their list is the tab on screen, and they keep the scroll position.
 * The tab, page number, page count and cell list are fields shared by all of these steps.
 */
using Assets.Scripts.lib.eventBus;
using Assets.Scripts.lib.superList;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using jalvonia.game.common.ui.model;
using jalvonia.game.common.ui.tabButton;
using game.common.manager;
using game.modules.share;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace game.modules.friend
{
    /// <summary>
    /// MonoBehaviour-style view: Awake wires it once, Open runs on each show, Close and OnDestroy
    /// tear it down.
    /// </summary>
    public class FriendView : ViewBase
    {
        /// <summary>
        /// Sets the InputField's typing limit and is also the length Search rejects above, so the
        /// two always agree.
        /// </summary>
        private const int searchCharLimit = 14;

        /// <summary>
        /// Assigned in Open; its defaultRelationshipType decides which tab opens first.
        /// </summary>
        private FriendModel _friendModel;
        /// <summary>
        /// Tab on screen, cast from the tab index; every event handler and SetNowPageCellData
        /// branch on it.
        /// </summary>
        private RelationshipType _nowRelationshipType;
        /// <summary>
        /// Written by CellClicked, the callback handed to every FriendCellData.
        /// </summary>
        private int _lastClickCellIndex;
        /// <summary>
        /// Computed in SetNowPageCellData and never below 1; PageDown stops at this value.
        /// </summary>
        private int _pageAmount;
        /// <summary>
        /// First row of the static FriendObj table, so Awake needs that table to hold at least one
        /// row; limit_count, receive_times and value come from it.
        /// </summary>
        private FriendObj _friendObj;

        /// <summary>
        /// Awake calls InitAllChildren before it touches any of these UIChild fields, so none of
        /// them may be read before Awake.
        /// </summary>
        [UIChild("Panel_friend_tab_controller")]
        private TabController _tabController;
        [UIChild("Text_friend_noFriend")]
        private Text _noFriend;
        [UIChild("Text_friend_numCount")]
        private Text _friendCount;
        [UIChild("Text_friend_getCount")]
        private Text _getCount;
        [UIChild("Text_friend_uidNumber")]
        private Text _myUidText;
        [UIChild("Text_friend_applyCount")]
        private Text _applyCount;
        [UIChild("Text_friend_pageCount")]
        private Text _pageCount;
        /// <summary>
        /// Blacklist size label, only shown on the Blacklist tab.
        /// </summary>
        [UIChild("Text_friend_blacklist_numCount")]
        private Text _blacllistCount;
        [UIChild("InputField_friend_input")]
        private InputField _inputField;
        [UIChild("Image_friend_getAllPhysical")]
        private GameObject _getAllPhysical;
        [UIChild("Image_friend_sendAllPhysical")]
        private GameObject _sendAllPhysical;
        [UIChild("Image_friend_search")]
        private GameObject _search;
        [UIChild("Image_friend_agreeAll")]
        private GameObject _agreeAll;
        [UIChild("Image_friend_refuseAll")]
        private GameObject _refuseAll;
        [UIChild("Image_friend_inviteFriend")]
        private GameObject _inviteFriend;
        [UIChild("Image_friend_pageUp")]
        private GameObject _pageUp;
        [UIChild("Image_friend_pageDown")]
        private GameObject _pageDown;
        /// <summary>
        /// Asks for a new batch of recommended players on the recommend tab.
        /// </summary>
        [UIChild("Image_friend_switchBatch")]
        private GameObject _switchBatch;
        [UIChild("Image_friend_applyAll")]
        private GameObject _applyAll;
        /// <summary>
        /// Label text switches between UI_friend_18 (recommend batch) and UI_friend_19 (after a
        /// search).
        /// </summary>
        [UIChild("Text_friend_tempDesc")]
        private Text _tempDesc;
        /// <summary>
        /// Shared by the Friend and ApplyList tabs; Blacklist and recommend each have their own
        /// list below.
        /// </summary>
        [UIChild("Panel_friend_superList")]
        private SuperList _superList;
        [UIChild("Panel_friend_superList_recommendedList")]
        private SuperList _recommendedSuperList;
        [UIChild("Panel_friend_superList_blacklist")]
        private SuperList _blacklistSuperList;
        /// <summary>
        /// Shown for the Friend, ApplyList and recommend tabs; hidden for Blacklist.
        /// </summary>
        [UIChild("LayoutElement_friend_top")]
        private GameObject _topLayout;
        /// <summary>
        /// Only the recommend tab turns this on.
        /// </summary>
        [UIChild("LayoutElement_friend_temp")]
        private GameObject _tempLayout;

        #region 按鈕狀態
        /// <summary>
        /// Setting false still makes the button visible, but greyed and with clicks disabled;
        /// SetGaryMask gets 0 when enabled and 1 when disabled. RefreshPanel uses false to show the
        /// button inert until the list data arrives.
        /// </summary>
        private bool BtnGetAllPhysicalEnable
        {
            set
            {
                _getAllPhysical.SetActive(true);
                utils.UiUtils.SetGaryMask(_getAllPhysical, value ? 0 : 1);
                PointerClickComponent.Get(_getAllPhysical).enabled = value;
            }
        }

        /// <summary>
        /// Same visible-but-greyed pattern as BtnGetAllPhysicalEnable, for the send-all button.
        /// </summary>
        private bool BtnSendAllPhysicalEnable
        {
            set
            {
                _sendAllPhysical.SetActive(true);
                utils.UiUtils.SetGaryMask(_sendAllPhysical, value ? 0 : 1);
                PointerClickComponent.Get(_sendAllPhysical).enabled = value;
            }
        }

        /// <summary>
        /// Enabled by RefreshApplyList only when the apply list has entries.
        /// </summary>
        private bool BtnAgreeAllEnable
        {
            set
            {
                _agreeAll.SetActive(true);
                utils.UiUtils.SetGaryMask(_agreeAll, value ? 0 : 1);
                PointerClickComponent.Get(_agreeAll).enabled = value;
            }
        }

        /// <summary>
        /// Always set together with BtnAgreeAllEnable, from the same count.
        /// </summary>
        private bool BtnRefuseAllEnable
        {
            set
            {
                _refuseAll.SetActive(true);
                utils.UiUtils.SetGaryMask(_refuseAll, value ? 0 : 1);
                PointerClickComponent.Get(_refuseAll).enabled = value;
            }
        }

        /// <summary>
        /// Enabled only when a recommend batch fills a whole page.
        /// </summary>
        private bool BtnSwitchEnable
        {
            set
            {
                _switchBatch.SetActive(true);
                utils.UiUtils.SetGaryMask(_switchBatch, value ? 0 : 1);
                PointerClickComponent.Get(_switchBatch).enabled = value;
            }
        }

        /// <summary>
        /// Enabled by SetNowPageCellData when the current recommend page has a player not yet
        /// applied to.
        /// </summary>
        private bool BtnApplyAllEnable
        {
            set
            {
                _applyAll.SetActive(true);
                utils.UiUtils.SetGaryMask(_applyAll, value ? 0 : 1);
                PointerClickComponent.Get(_applyAll).enabled = value;
            }
        }
        #endregion

        /// <summary>
        /// Open skips _tabController.Reset on the very first call and calls it on every later one.
        /// </summary>
        private bool _isFirstOpen = true;
        /// <summary>
        /// Page size and also the batch size asked for with GetNeewRecommendPlayer.
        /// </summary>
        private int _cellCountPerPage = 10;
        /// <summary>
        /// 1-based; OnButtonClicked resets it to 1 and SetNowPageCellData clamps it into
        /// 1.._pageAmount.
        /// </summary>
        private int _nowPageNumber = 1;

        /// <summary>
        /// All cells of the current tab, rebuilt by SaveAllCellData; pages are slices of this list.
        /// </summary>
        private List<FriendCellData> _allFriendCellDataList = new List<FriendCellData>();

        /// <summary>
        /// Runs once; each button gets one click handler, and the seven EventBus names here match
        /// the seven removed in OnDistroy.
        /// </summary>
        private void Awake()
        {
            this.InitAllChildren();
            // Indexing [0] throws if the FriendObj table is empty.
            _friendObj = StaticData.GetList<FriendObj>()[0];
            // Tab clicks drive everything: OnButtonClicked sets the tab, the layout and the list
            // request.
            _tabController.OnButtonClicked += OnButtonClicked;
            PointerClickComponent.Get(_getAllPhysical).OnClick = GetAllPhysical;
            PointerClickComponent.Get(_sendAllPhysical).OnClick = SendAllPhysical;
            PointerClickComponent.Get(_search).OnClick = Search;
            PointerClickComponent.Get(_agreeAll).OnClick = AgreeAll;
            PointerClickComponent.Get(_refuseAll).OnClick = RefuseAll;
            PointerClickComponent.Get(_pageUp).OnClick = PageUp;
            PointerClickComponent.Get(_pageDown).OnClick = PageDown;
            PointerClickComponent.Get(_switchBatch).OnClick = SwitchBatch;
            PointerClickComponent.Get(_applyAll).OnClick = ApplyAll;
            // Clicking the input field only plays the button sound.
            PointerClickComponent.Get(_inputField.gameObject).OnClick = OnClickInputField;

            // Caps typed input at searchCharLimit characters, 14.
            _inputField.characterLimit = searchCharLimit;

            // Each handler checks _nowRelationshipType first, so events for a hidden tab are
            // ignored.
            EventBus.Instance.Add("INFORM_REFRESH_FRIEND_LIST", RefreshFriendListEvent);
            EventBus.Instance.Add("INFORM_REFRESH_RECOMMEND_LIST", RefreshSystemRecommendListEvent);
            EventBus.Instance.Add("INFORM_REFRESH_APPLY_LIST", RefreshApplyListEvent);
            EventBus.Instance.Add("INFORM_REFRESH_BLACK_LIST", RefreshBlacklistEvent);
            EventBus.Instance.Add("INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST", ShowSearchPlayerInfoEvent);
            EventBus.Instance.Add("INFORM_CAN_GET_PHYSICAL_CHANGE", RefreshCanGetPhysical);
            EventBus.Instance.Add("DELETE_PLAYER_ON_RELATION_LIST", DeletePlayer);
        }

        /// <summary>
        /// Reacts to a removal only when the removed player's list is the tab on screen; the
        /// refresh handlers ignore their event argument, so null is passed.
        /// </summary>
        private void DeletePlayer(SimpleEvent obj)
        {
            // data[0] must hold a RelationshipType, or this cast throws.
            RelationshipType deleteType = (RelationshipType)obj.data[0];

            if (_nowRelationshipType == deleteType)
            {
                switch (_nowRelationshipType)
                {
                    case RelationshipType.RelationshipType_Friend:
                        RefreshFriendListEvent(null);
                        break;
                    case RelationshipType.RelationshipType_Blacklist:
                        RefreshBlacklistEvent(null);
                        break;
                    case RelationshipType.RelationshipType_ApplyList:
                        RefreshApplyListEvent(null);
                        break;
                    // Deleting on the recommend, WeiChat or QQ tabs refreshes nothing.
                    case RelationshipType.RelationshipType_SystemRecommendFriend:
                        break;
                    case RelationshipType.RelationshipType_WeiChat:
                        break;
                    case RelationshipType.RelationshipType_QQ:
                        break;
                }
            }
        }

        private void OnClickInputField(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
        }

        #region btn event
        /// <summary>
        /// Collects from all friends at once; it sends no request when the friend list is empty.
        /// </summary>
        private void GetAllPhysical(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            // AllRelationDic must already hold a Friend entry, or the dictionary indexer throws
            // KeyNotFoundException.
            if (FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count < 1)
                return;

            // After the reply, RefreshFriendListEvent re-renders the friend list in place, keeping
            // the scroll position, but only if the Friend tab is still on screen.
            FriendDataManager.Instance.OneKeyOperator(
                OneKeyOperatorType.OneKeyOperatorType_Take,
                OneKeyOperatorSubType.OneKeyOperatorSubType_GameInside,
                () =>
                {
                    RefreshFriendListEvent(null);
                });
        }

        /// <summary>
        /// Same flow as GetAllPhysical, with the Present operation instead of Take.
        /// </summary>
        private void SendAllPhysical(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count < 1)
                return;

            FriendDataManager.Instance.OneKeyOperator(
                OneKeyOperatorType.OneKeyOperatorType_Present,
                OneKeyOperatorSubType.OneKeyOperatorSubType_GameInside,
                () =>
                {
                    RefreshFriendListEvent(null);
                });
        }

        /// <summary>
        /// Only shows a localized alert.
        /// </summary>
        private void InviteFriend(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            AlertPup.Instance().Alert(TextCsv.Load("Localize_Text_Manual_Replace_43"));
        }

        /// <summary>
        /// Stops at page 1; SetNowPageCellData then re-slices _allFriendCellDataList with no server
        /// request.
        /// </summary>
        private void PageUp(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            if (_nowPageNumber <= 1)
                return;

            _nowPageNumber--;

            SetNowPageCellData();
        }

        /// <summary>
        /// Stops at _pageAmount; with 25 cells and 10 per page that is page 3.
        /// </summary>
        private void PageDown(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(5);
            if (_nowPageNumber >= _pageAmount)
                return;

            _nowPageNumber++;

            SetNowPageCellData();
        }

        /// <summary>
        /// Checks in this order: empty text, too long, then the player's own name or id, each with
        /// its own alert. Only text that passes all three is searched.
        /// </summary>
        private void Search(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (string.IsNullOrEmpty(_inputField.text))
            {
                AlertPup.Instance().AlertOfTextID("Tips_makename_error01");
                return;
            }

            if (_inputField.text.Length > searchCharLimit)
            {
                AlertPup.Instance().Alert(TextCsv.Load("Tips_makename_error06", searchCharLimit));
                return;
            }

            // Rejects both the own charname and the own charid typed as digits, so a player cannot
            // find themselves either way.
            if(_inputField.text == UserManager.Instance.UserInfo.charname || _inputField.text == UserManager.Instance.UserInfo.charid.ToString())
            {
                AlertPup.Instance().AlertOfTextID("Tips_makename_error07");
                return;
            }

            // The label switches to search wording before the request returns.
            _tempDesc.text = TextCsv.Load("UI_friend_19");

            // All-digit text is also parsed as a character id, so "12345" sends id 12345 along
            // with the text. Any other text sends id 0. With at most 14 characters, the digits
            // always fit in a ulong.
            if (StringUtil.IsNumeric(_inputField.text))
            {
                // On success the input is cleared and NowSeachResult is shown. On failure an empty
                // list is shown, and RefreshSystemRecommendFriend picks the empty-text key from
                // IsShowSeachResultNow.
                FriendDataManager.Instance.RequestSearchCharacterInfoMethod(_inputField.text, ulong.Parse(_inputField.text), (bool result)=> {
                    if(result)
                    {
                        _inputField.text = string.Empty;
                        ShowSearchPlayerInfoEvent(null);
                    }
                    else
                    {
                        List<RelationInfo> fakeInfoList = new List<RelationInfo>();
                        RefreshSystemRecommendFriend(fakeInfoList, true);
                    }
                });
            }
            else
            {
                FriendDataManager.Instance.RequestSearchCharacterInfoMethod(_inputField.text, 0, (bool result)=> {
                    if (result)
                    {
                        _inputField.text = string.Empty;
                        ShowSearchPlayerInfoEvent(null);
                    }
                    else
                    {
                        List<RelationInfo> fakeInfoList = new List<RelationInfo>();
                        RefreshSystemRecommendFriend(fakeInfoList, true);
                    }
                });
            }
            
        }

        /// <summary>
        /// Hides the recommend list first; SetNowPageCellData turns it back on once the new batch
        /// of _cellCountPerPage players is set.
        /// </summary>
        private void SwitchBatch(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            _tempDesc.text = TextCsv.Load("UI_friend_18");
            _recommendedSuperList.gameObject.SetActive(false);
            RefreshSystemRecommendFriend(FriendDataManager.Instance.GetNeewRecommendPlayer(_cellCountPerPage), false);
        }

        /// <summary>
        /// Builds the id list from the search result or the current recommend batch, depending on
        /// IsShowSeachResultNow. Players already applied to are left out.
        /// </summary>
        private void ApplyAll(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            List<ulong> charIDList = new List<ulong>();

            if(FriendDataManager.Instance.IsShowSeachResultNow)
            {
                // Returns without a request when the chosen source is empty.
                if (FriendDataManager.Instance.NowSeachResult.Count < 1)
                    return;

                List<RelationInfo> needApplyList = FriendDataManager.Instance.NowSeachResult;
                for(int i = 0; i < needApplyList.Count; i++)
                {
                    if (FriendDataManager.Instance.IsAlreadyApplyPlayer(needApplyList[i].extend_info.base_info.id))
                        continue;

                    charIDList.Add(needApplyList[i].extend_info.base_info.id);
                }
            }
            else
            {
                if (FriendDataManager.Instance.GetNoowRecommendPlayer().Count < 1)
                    return;

                List<RelationInfo> needApplyList = FriendDataManager.Instance.GetNoowRecommendPlayer();
                for (int i = 0; i < needApplyList.Count; i++)
                {
                    if (FriendDataManager.Instance.IsAlreadyApplyPlayer(needApplyList[i].extend_info.base_info.id))
                        continue;

                    charIDList.Add(needApplyList[i].extend_info.base_info.id);
                }
            }

            // The callback re-renders the same source, keeping the scroll position, so the fresh
            // alreadyApply flags grey out the players just applied to.
            FriendDataManager.Instance.RequestAddRelationshipMethod(charIDList, RelationshipType.RelationshipType_Friend,
                () =>
                {
                    if (FriendDataManager.Instance.IsShowSeachResultNow)
                        RefreshSystemRecommendFriend(FriendDataManager.Instance.NowSeachResult, true);
                    else
                        RefreshSystemRecommendFriend(FriendDataManager.Instance.GetNoowRecommendPlayer(), true);
                }, null, null);
        }

        /// <summary>
        /// Accepts every pending application. The callback passes false, so SetData redraws the
        /// apply list without keeping the scroll position.
        /// </summary>
        private void AgreeAll(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_ApplyList].Count < 1)
                return;

            FriendDataManager.Instance.OneKeyOperator(
                OneKeyOperatorType.OneKeyOperatorType_Accept,
                OneKeyOperatorSubType.OneKeyOperatorSubType_GameInside,
                () =>
                {
                    RefreshApplyList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_ApplyList), false);
                });
        }

        /// <summary>
        /// Refuses every pending application, with the same guard and redraw as AgreeAll.
        /// </summary>
        private void RefuseAll(GameObject obj)
        {
            SoundPlay.Instance.PlayEffectByID(SoundKey.UI_NORMAL_BUTTON);
            if (FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_ApplyList].Count < 1)
                return;

            FriendDataManager.Instance.OneKeyOperator(
                OneKeyOperatorType.OneKeyOperatorType_Refuse,
                OneKeyOperatorSubType.OneKeyOperatorSubType_GameInside,
                () =>
                {
                    RefreshApplyList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_ApplyList), false);
                });
        }
        #endregion

        #region base methods
        /// <summary>
        /// model must be a FriendModel; otherwise the as-cast gives null and the next line throws.
        /// </summary>
        public override void Open(PanelModelBase model)
        {
            base.Open(model);

            _friendModel = model as FriendModel;
            // The tab index equals the enum value; OnButtonClicked casts the index back to
            // RelationshipType.
            _tabController.DefaultIndex = (int)_friendModel.defaultRelationshipType;

            if (!_isFirstOpen)
                _tabController.Reset();

            _isFirstOpen = false;

            // Red dots on the tab buttons are refreshed on every open.
            FriendDataManager.Instance.UpdateTabBtnRedDot();
        }
        #endregion

        #region CellClicked
        /// <summary>
        /// Every cell built by SaveAllCellData reports its index here.
        /// </summary>
        private void CellClicked(int index)
        {
            _lastClickCellIndex = index;
        }
        #endregion

        #region tabtButton
        /// <summary>
        /// Resets to page 1 and hides all three lists, so the old tab's rows are not shown while
        /// the request is pending. The layout for the new tab appears at once.
        /// </summary>
        private void OnButtonClicked(int index)
        {
            _nowPageNumber = 1;
            _superList.gameObject.SetActive(false);
            _recommendedSuperList.gameObject.SetActive(false);
            _blacklistSuperList.gameObject.SetActive(false);

            _nowRelationshipType = (RelationshipType)index;

            RefreshPanel(_nowRelationshipType);

            // The callback reads _nowRelationshipType when it runs, not when it was made, so a tab
            // switched during the request gets its own list refreshed.
            FriendDataManager.Instance.ReqRelationShipList(_nowRelationshipType, () =>
            {
                RefreshList(_nowRelationshipType);
            });
        }

        /// <summary>
        /// HideAll clears everything, then only the chosen tab's containers and inert bulk buttons
        /// are turned on. The Refresh* methods enable the labels and buttons once data arrives.
        /// </summary>
        private void RefreshPanel(RelationshipType type)
        {
            HideAll();
            switch (type)
            {
                case RelationshipType.RelationshipType_Friend:
                    _topLayout.SetActive(true);
                    _friendCount.transform.parent.gameObject.SetActive(true);
                    _getCount.transform.parent.gameObject.SetActive(true);
                    BtnGetAllPhysicalEnable = false;
                    BtnSendAllPhysicalEnable = false;
                    _pageCount.transform.parent.gameObject.SetActive(true);
                    break;
                case RelationshipType.RelationshipType_Blacklist:
                    _blacllistCount.transform.parent.gameObject.SetActive(true);
                    _pageCount.transform.parent.gameObject.SetActive(true);
                    break;
                case RelationshipType.RelationshipType_ApplyList:
                    _topLayout.SetActive(true);
                    _friendCount.transform.parent.gameObject.SetActive(true);
                    // For ApplyList the _getCount label itself is turned on here; for Friend only
                    // its parent is, and RefreshCanGetPhysical turns on the label.
                    _getCount.gameObject.SetActive(true);
                    _applyCount.transform.parent.gameObject.SetActive(true);
                    BtnAgreeAllEnable = false;
                    BtnRefuseAllEnable = false;
                    _pageCount.transform.parent.gameObject.SetActive(true);
                    break;
                case RelationshipType.RelationshipType_SystemRecommendFriend:
                    _topLayout.SetActive(true);
                    _tempLayout.SetActive(true);
                    _tempDesc.text = TextCsv.Load("UI_friend_18");
                    _friendCount.transform.parent.gameObject.SetActive(true);
                    _inputField.gameObject.SetActive(true);
                    _search.SetActive(true);
                    _myUidText.transform.parent.gameObject.SetActive(true);
                    _myUidText.text = UserManager.Instance.UserInfo.charid.ToString();
                    BtnSwitchEnable = false;
                    BtnApplyAllEnable = false;
                    break;
                // WeiChat and QQ tabs show nothing after HideAll.
                case RelationshipType.RelationshipType_WeiChat:
                    break;
                case RelationshipType.RelationshipType_QQ:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Hides each label and its parent separately. The show paths turn on the parent in
        /// RefreshPanel and the label in a Refresh* method, so both must be reset.
        /// </summary>
        private void HideAll()
        {
            _topLayout.SetActive(false);
            _tempLayout.SetActive(false);
            _friendCount.transform.parent.gameObject.SetActive(false);
            _friendCount.gameObject.SetActive(false);
            _getCount.transform.parent.gameObject.SetActive(false);
            _getCount.gameObject.SetActive(false);
            _myUidText.transform.parent.gameObject.SetActive(false);
            _myUidText.gameObject.SetActive(false);
            _applyCount.transform.parent.gameObject.SetActive(false);
            _applyCount.gameObject.SetActive(false);
            _pageCount.transform.parent.gameObject.SetActive(false);
            _pageCount.gameObject.SetActive(false);
            _blacllistCount.transform.parent.gameObject.SetActive(false);
            _blacllistCount.gameObject.SetActive(false);
            _inputField.gameObject.SetActive(false);

            _getAllPhysical.SetActive(false);
            _sendAllPhysical.SetActive(false);
            _search.SetActive(false);
            _agreeAll.SetActive(false);
            _refuseAll.SetActive(false);
            _inviteFriend.SetActive(false);
            // Pager arrows stay hidden until SetNowPageCellData decides them.
            _pageUp.SetActive(false);
            _pageDown.SetActive(false);
            _switchBatch.SetActive(false);
            _applyAll.SetActive(false);
            _noFriend.gameObject.SetActive(false);
        }

        #endregion

        #region refresh methods
        /// <summary>
        /// Runs after ReqRelationShipList answers; only the recommend tab asks for a new batch of
        /// _cellCountPerPage players.
        /// </summary>
        private void RefreshList(RelationshipType type)
        {
            switch (type)
            {
                case RelationshipType.RelationshipType_Friend:
                    RefreshFriendList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Friend));
                    break;
                case RelationshipType.RelationshipType_Blacklist:
                    RefreshBlacklist(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Blacklist));
                    break;
                case RelationshipType.RelationshipType_ApplyList:
                    RefreshApplyList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_ApplyList));
                    break;
                case RelationshipType.RelationshipType_SystemRecommendFriend:
                    RefreshSystemRecommendFriend(FriendDataManager.Instance.GetNeewRecommendPlayer(_cellCountPerPage));
                    break;
                case RelationshipType.RelationshipType_WeiChat:
                    break;
                case RelationshipType.RelationshipType_QQ:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The friend counter reads AllRelationDic, not infoList, as count/limit_count; 37 friends
        /// with limit_count 100 shows "37/100".
        /// </summary>
        private void RefreshFriendList(List<RelationInfo> infoList, bool isKeepLocation = false)
        {
            _friendCount.gameObject.SetActive(true);
            _friendCount.text = FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count + "/" + _friendObj.limit_count.ToString();

            // Updates the daily collect label before the buttons are re-enabled from CheckIsCanGet
            // and CheckIsCanSend.
            RefreshCanGetPhysical(null);

            BtnGetAllPhysicalEnable = FriendDataManager.Instance.CheckIsCanGet();
            BtnSendAllPhysicalEnable = FriendDataManager.Instance.CheckIsCanSend();

            if (infoList.Count < 1)
            {
                _noFriend.text = TextCsv.Load("Tips_friend_empty1");
                _noFriend.gameObject.SetActive(true);
            }
            else
            {
                _noFriend.gameObject.SetActive(false);
            }

            SaveAllCellData(infoList);
            SetNowPageCellData(isKeepLocation);
        }

        /// <summary>
        /// The friend counter and the own charid stay visible on the recommend tab, as on the
        /// Friend tab.
        /// </summary>
        private void RefreshSystemRecommendFriend(List<RelationInfo> infoList, bool isKeepLocation = false)
        {
            _friendCount.gameObject.SetActive(true);
            _friendCount.text = FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count + "/" + _friendObj.limit_count.ToString();

            _myUidText.gameObject.SetActive(true);
            _myUidText.text = UserManager.Instance.UserInfo.charid.ToString();

            // A full page enables the switch button; 10 players with page size 10 enables it, 7
            // leaves it greyed.
            BtnSwitchEnable = infoList.Count >= _cellCountPerPage;

            if (infoList.Count < 1)
            {
                // Which empty text appears depends on whether a search result is on screen.
                if (FriendDataManager.Instance.IsShowSeachResultNow)
                    _noFriend.text = TextCsv.Load("Tips_friend_empty4");
                else
                    _noFriend.text = TextCsv.Load("Tips_friend_empty5");

                _noFriend.gameObject.SetActive(true);
            }
            else
            {
                _noFriend.gameObject.SetActive(false);
            }

            SaveAllCellData(infoList);
            SetNowPageCellData(isKeepLocation);
        }

        /// <summary>
        /// The apply counter counts infoList, while the friend counter still counts friends.
        /// </summary>
        private void RefreshApplyList(List<RelationInfo> infoList, bool isKeepLocation = false)
        {
            _friendCount.gameObject.SetActive(true);
            _friendCount.text = FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count + "/" + _friendObj.limit_count.ToString();

            RefreshCanGetPhysical(null);

            _applyCount.gameObject.SetActive(true);
            _applyCount.text = infoList.Count.ToString();

            // Both bulk buttons turn on together whenever any application exists.
            BtnAgreeAllEnable = infoList.Count > 0;
            BtnRefuseAllEnable = infoList.Count > 0;

            if (infoList.Count < 1)
            {
                _noFriend.text = TextCsv.Load("Tips_friend_empty2");
                _noFriend.gameObject.SetActive(true);
            }
            else
            {
                _noFriend.gameObject.SetActive(false);
            }

            SaveAllCellData(infoList);
            SetNowPageCellData(isKeepLocation);
        }

        /// <summary>
        /// Shows the blacklist size and an empty text; there is no bulk button here.
        /// </summary>
        private void RefreshBlacklist(List<RelationInfo> infoList, bool isKeepLocation = false)
        {
            _blacllistCount.gameObject.SetActive(true);
            _blacllistCount.text = infoList.Count.ToString();
            if (infoList.Count < 1)
            {
                _noFriend.text = TextCsv.Load("Tips_friend_empty3");
                _noFriend.gameObject.SetActive(true);
            }
            else
                _noFriend.gameObject.SetActive(false);

            SaveAllCellData(infoList);
            SetNowPageCellData(isKeepLocation);
        }

        /// <summary>
        /// Rebuilds the whole cell list from infoList, so any earlier cells are dropped. Each
        /// cell's index is its position in infoList before any reversal.
        /// </summary>
        private void SaveAllCellData(List<RelationInfo> infoList)
        {
            _allFriendCellDataList.Clear();

            for (int i = 0; i < infoList.Count; i++)
            {
                FriendCellData fcd = new FriendCellData();
                fcd.index = i;
                fcd.cellClicked = CellClicked;
                // Every cell takes the type of the first entry; an empty infoList never reaches
                // here because the loop doesn't run.
                fcd.relationshipType = (RelationshipType)infoList[0].extend_info.type;
                fcd.alreadyApply = FriendDataManager.Instance.IsAlreadyApplyPlayer(infoList[i].extend_info.base_info.id);
                fcd.relationInfo = infoList[i];
                _allFriendCellDataList.Add(fcd);
            }

            // With zero or one entry there is nothing to reverse, which also keeps infoList[0]
            // from being read on an empty list.
            if (infoList.Count <= 1)
                return;

            // Blacklist and apply lists are shown in reverse source order; 3 entries show indexes
            // 2, 1, 0.
            if (infoList[0].extend_info.type == (int)RelationshipType.RelationshipType_Blacklist ||
                infoList[0].extend_info.type == (int)RelationshipType.RelationshipType_ApplyList)
            {
                _allFriendCellDataList.Reverse();
            }
        }

        /// <summary>
        /// Picks the tab's SuperList, recomputes the page count and clamps the page. It then slices
        /// the page and hands it to the list.
        /// </summary>
        private void SetNowPageCellData(bool isKeepLocation = false)
        {
            SuperList superList = null;
            switch (_nowRelationshipType)
            {
                case RelationshipType.RelationshipType_Friend:
                    superList = _superList;
                    break;
                case RelationshipType.RelationshipType_Blacklist:
                    superList = _blacklistSuperList;
                    break;
                case RelationshipType.RelationshipType_ApplyList:
                    superList = _superList;
                    break;
                case RelationshipType.RelationshipType_SystemRecommendFriend:
                    superList = _recommendedSuperList;
                    break;
                case RelationshipType.RelationshipType_WeiChat:
                    break;
                case RelationshipType.RelationshipType_QQ:
                    break;
                default:
                    break;
            }

            // superList is still null for WeiChat, QQ and other types, so the next access throws
            // on those tabs.
            superList.gameObject.SetActive(true);

            // Ceiling division: 25 cells give 25/10+1 = 3 pages, 20 give 2, and 0 gives 0.
            _pageAmount = _allFriendCellDataList.Count % _cellCountPerPage != 0 ? _allFriendCellDataList.Count / _cellCountPerPage + 1 : _allFriendCellDataList.Count / _cellCountPerPage;
            // Raises the 0-page case to 1, so an empty list shows "1/1".
            _pageAmount = Mathf.Clamp(_pageAmount, 1, int.MaxValue);
            // Pulls the page back when the list shrinks; on page 3 with 18 cells left (2 pages) it
            // moves to page 2.
            _nowPageNumber = Mathf.Clamp(_nowPageNumber, 1, _pageAmount);
            _pageCount.text = _nowPageNumber + "/" + _pageAmount;
            _pageCount.gameObject.SetActive(true);
            _pageUp.SetActive(_nowPageNumber > 1);
            _pageDown.SetActive(_nowPageNumber < _pageAmount);

            List<FriendCellData> nearPageData = new List<FriendCellData>();
            // Page 2 covers indexes 10 to 19; the break below ends the loop early on a short last
            // page.
            for (int i = (_nowPageNumber - 1) * _cellCountPerPage; i < _nowPageNumber * _cellCountPerPage; i++)
            {
                if (i >= _allFriendCellDataList.Count)
                    break;

                //推荐名单需要做个排除
                if (_nowRelationshipType == RelationshipType.RelationshipType_SystemRecommendFriend &&
                    !FriendDataManager.Instance.IsShowSeachResultNow &&
                   (FriendTools.IsFriend(_allFriendCellDataList[i].relationInfo.extend_info.base_info.id) ||
                   FriendTools.IsBlackList(_allFriendCellDataList[i].relationInfo.extend_info.base_info.id)))
                    continue;

                // Skipped recommend entries still count toward _pageAmount, so a page can hold
                // fewer than _cellCountPerPage rows.
                nearPageData.Add(_allFriendCellDataList[i]);
            }

            // Event-driven refreshes pass true, keeping the scroll position; tab switches and bulk
            // accept or refuse pass false.
            if(isKeepLocation)
                superList.SetDataAndKeepLocation(nearPageData);
            else
                superList.SetData(nearPageData);

            // Apply-all turns on if any player on this page is not yet applied to; an empty page
            // leaves it disabled.
            if(_nowRelationshipType == RelationshipType.RelationshipType_SystemRecommendFriend)
            {
                bool isEnableBtn = false;

                for(int i = 0; i < nearPageData.Count; i++)
                {
                    if(!nearPageData[i].alreadyApply)
                    {
                        isEnableBtn = true;
                        break;
                    }
                }

                BtnApplyAllEnable = isEnableBtn;
            }
        }
        #endregion

        #region eventbus methods
        /// <summary>
        /// Shows FriendDataManager's NowSeachResult, only when the recommend tab is on screen; the
        /// list is hidden first and turned back on by SetNowPageCellData.
        /// </summary>
        private void ShowSearchPlayerInfoEvent(SimpleEvent simpleEvent)
        {
            if (_nowRelationshipType == RelationshipType.RelationshipType_SystemRecommendFriend)
            {
                _recommendedSuperList.gameObject.SetActive(false);
                RefreshSystemRecommendFriend(FriendDataManager.Instance.NowSeachResult, true);
            }            
        }

        /// <summary>
        /// Also called directly, with null, by the bulk physical callbacks and DeletePlayer.
        /// </summary>
        private void RefreshFriendListEvent(SimpleEvent simpleEvent)
        {
            if (_nowRelationshipType == RelationshipType.RelationshipType_Friend)
                RefreshFriendList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Friend), true);
        }

        /// <summary>
        /// Re-renders the current recommend batch rather than asking for a new one.
        /// </summary>
        private void RefreshSystemRecommendListEvent(SimpleEvent simpleEvent)
        {
            if (_nowRelationshipType == RelationshipType.RelationshipType_SystemRecommendFriend)
                RefreshSystemRecommendFriend(FriendDataManager.Instance.GetNoowRecommendPlayer(), true);
        }

        private void RefreshApplyListEvent(SimpleEvent simpleEvent)
        {
            if (_nowRelationshipType == RelationshipType.RelationshipType_ApplyList)
                RefreshApplyList(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_ApplyList), true);
        }

        private void RefreshBlacklistEvent(SimpleEvent simpleEvent)
        {
            if (_nowRelationshipType == RelationshipType.RelationshipType_Blacklist)
                RefreshBlacklist(FriendDataManager.Instance.GetInfoList(RelationshipType.RelationshipType_Blacklist), true);
        }

        /// <summary>
        /// Runs on the Friend and ApplyList tabs only. It shows collected/total for today:
        /// receive_times 5 and value 2 give total 10, and 4 still collectable gives "6/10".
        /// </summary>
        private void RefreshCanGetPhysical(SimpleEvent simpleEvent)
        {
            if(_nowRelationshipType == RelationshipType.RelationshipType_Friend || _nowRelationshipType == RelationshipType.RelationshipType_ApplyList)
            {
                int total = _friendObj.receive_times * _friendObj.value;
                // TodayCanGetPhysical must hold an EnergyType_GameInside entry, or the indexer
                // throws.
                int used = total - (int)FriendDataManager.Instance.TodayCanGetPhysical[EnergyType.EnergyType_GameInside];
                _getCount.gameObject.SetActive(true);
                _getCount.text = used + "/" + total;
            }
        }
        #endregion

        /// <summary>
        /// Clears the already-applied set, so alreadyApply flags start empty on the next open, then
        /// refreshes the main red dot.
        /// </summary>
        public override void Close()
        {
            FriendDataManager.Instance.ClearAlreadyApplyList();

            FriendDataManager.Instance.UpdateMainRedDot();
        }

        /// <summary>
        /// Unity destroy message; the unregistering lives in OnDistroy.
        /// </summary>
        private void OnDestroy()
        {
            OnDistroy();
        }

        /// <summary>
        /// Unregisters the seven event names that Awake subscribed to.
        /// </summary>
        private void OnDistroy()
        {
            EventBus.Instance.RemoveAllEventsByName("INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST");
            EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_FRIEND_LIST");
            EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_RECOMMEND_LIST");
            EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_APPLY_LIST");
            EventBus.Instance.RemoveAllEventsByName("INFORM_REFRESH_BLACK_LIST");
            EventBus.Instance.RemoveAllEventsByName("INFORM_CAN_GET_PHYSICAL_CHANGE");
            EventBus.Instance.RemoveAllEventsByName("DELETE_PLAYER_ON_RELATION_LIST");
        }
    }
}
