/*
 * Keeps the client's copy of the player's social relationships (friends, applications, blacklist,
 * system recommendations, search result) and the daily energy-gift counters, and reports changes
 * to the UI through EventBus. Each outgoing request goes through DOAService.CallRemote, and its
 * callback only receives a RelationshipOperateResult code, which OperatorResultInform turns into
 * an alert and a pass/fail. The actual data arrives separately as server pushes wired up in
 * RegisterServerPush, which fill _allRelationDic, _todayCanGetPhysical and
 * _lastTimeGetPhysicalCount. Some request callbacks read values those pushes set, so they rely on
 * the push arriving before the result. After most changes, UpdateTabBtnRedDot and UpdateMainRedDot
 * recompute the red-dot flags from the stored lists and dispatch them.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.eventBus;
using jalvonia.game.common.network;
using jalvonia.game.common.manager;
using UnityEngine;
using game.modules.gamemain;

namespace game.common.manager
{
    public class FriendDataManager
    {
        /// <summary>
        /// Event names dispatched on EventBus; the ones sent with SimpleEvent carry their payload
        /// in data as an object[], noted on each such constant below.
        /// </summary>
        public const string INFORM_SHOW_RED_POINT = "INFORM_SHOW_RED_POINT";
        public const string INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST = "INFORM_SHOW_SEACH_INFO_IN_RECOMMEND_LIST"; // 搜索结果出现在推荐列表中
        public const string INFORM_REFRESH_FRIEND_LIST = "INFORM_REFRESH_FRIEND_LIST"; // 刷新好友列表信息
        public const string INFORM_REFRESH_RECOMMEND_LIST = "INFORM_REFRESH_RECOMMEND_LIST"; // 刷新推荐玩家列表
        public const string INFORM_REFRESH_APPLY_LIST = "INFORM_REFRESH_APPLY_LIST"; // 刷新好友申请列表
        public const string INFORM_REFRESH_BLACK_LIST = "INFORM_REFRESH_BLACK_LIST"; // 刷新黑名单列表
        public const string INFORM_CAN_GET_PHYSICAL_CHANGE = "INFORM_CAN_GET_PHYSICAL_CHANGE"; // 今日可以获取的体力数量发生变化
        /// <summary>
        /// Dispatched once per blacklisted id by ApplyAddRelationSucceed with data = { id }.
        /// </summary>
        public const string INFORM_PLAYER_BE_BLACKLIST = "INFORM_PLAYER_BE_BLACKLIST"; // 这个玩家被加入了黑名单
        /// <summary>
        /// Payload is { RelationshipType, bool }, sent for the apply-list tab and the friend tab by
        /// UpdateTabBtnRedDot.
        /// </summary>
        public const string SET_FRIEND_TAB_BUTTON_RED_DOT_STATE = "SET_FRIEND_TAB_BUTTON_RED_DOT_STATE"; // 设置好友页面对应按钮的红点状态
        /// <summary>
        /// Payload is { RelationshipType, id }, sent by ResponseDeleteRelationshipMethod even when
        /// the id was not in the local list.
        /// </summary>
        public const string DELETE_PLAYER_ON_RELATION_LIST = "DELETE_PLAYER_ON_RELATION_LIST";

        /// <summary>
        /// Per relationship type, a map from player id (extend_info.base_info.id) to that player's
        /// info. A type's inner map is created only when ReponseRelationshipListMethod receives
        /// that type's list, and many methods index _allRelationDic[type] directly, which throws
        /// KeyNotFoundException until that list has arrived.
        /// </summary>
        Dictionary<MsgPb.RelationshipType, Dictionary<ulong, MsgPb.RelationInfo>> _allRelationDic =
            new Dictionary<MsgPb.RelationshipType, Dictionary<ulong, MsgPb.RelationInfo>>();

        /// <summary>
        /// Ids the player has sent a friend application to; filled by ApplyAddRelationSucceed and
        /// emptied by ClearAlreadyApplyList or Reset.
        /// </summary>
        private HashSet<ulong> _alreadyApplyPlayerList = new HashSet<ulong>();
        /// <summary>
        /// The recommendation page last handed out by GetNeewRecommendPlayer; callers get this same
        /// list object back, and blacklisting a player removes them from it.
        /// </summary>
        private List<MsgPb.RelationInfo> _lastRandomRecommendPlayer = new List<MsgPb.RelationInfo>();
        private List<MsgPb.RelationInfo> _nowSeachResult = new List<MsgPb.RelationInfo>();
        /// <summary>
        /// Remaining energy takes per energy type, as last reported by a take-result push. A
        /// missing key means no report yet, and the limit checks in OneKeyOperator and
        /// RequestTakeEnergyMethod then let the request through.
        /// </summary>
        private Dictionary<MsgPb.EnergyType, uint> _todayCanGetPhysical = new Dictionary<MsgPb.EnergyType, uint>();
        private List<MsgPb.RelationInfo> _oneKeyAddFriendList = new List<MsgPb.RelationInfo>();

        private bool _nowIsShowSeachResult = false;
        /// <summary>
        /// Read by the success alerts of RequestTakeEnergyMethod and of a one-key Take, so it shows
        /// the amount from the push that came just before the result.
        /// </summary>
        private uint _lastTimeGetPhysicalCount; // 上一次领取体力奖励的体力数量

        private static FriendDataManager _instance;
        /// <summary>
        /// Created on first access; Reset swaps in a fresh instance.
        /// </summary>
        public static FriendDataManager Instance { get { return _instance ?? (_instance = new FriendDataManager()); } }

        public int RedDotState { get; private set; }

        /// <summary>
        /// Returns the live dictionary, so changes a caller makes land directly in this manager's
        /// state.
        /// </summary>
        public Dictionary<MsgPb.RelationshipType, Dictionary<ulong, MsgPb.RelationInfo>> AllRelationDic
        {
            get { return _allRelationDic; }
        }

        /// <summary>
        /// Each search response assigns a new list, so a reference taken earlier keeps showing the
        /// previous result.
        /// </summary>
        public List<MsgPb.RelationInfo> NowSeachResult
        {
            get { return _nowSeachResult; }
        }

        /// <summary>
        /// Set to true when a search result comes back, and to false whenever the recommendation
        /// page is fetched.
        /// </summary>
        public bool IsShowSeachResultNow
        {
            get { return _nowIsShowSeachResult; }
        }

        public Dictionary<MsgPb.EnergyType, uint> TodayCanGetPhysical
        {
            get { return _todayCanGetPhysical; }
        }

        /// <summary>
        /// Value last computed by UpdateMainRedDot.
        /// </summary>
        public bool FriendMainRedDotState { get; private set; }

        /// <summary>
        /// The new instance starts with empty collections; delegates registered earlier through
        /// RegisterServerPush or InitEvent stay bound to the instance they were called on, not to
        /// the replacement.
        /// </summary>
        public void Reset()
        {
            _instance = new FriendDataManager();
        }

        public void InitEvent()
        {
            EventBus.Instance.Add("EVERYDAY_DATA_RESET", EveryDayReset);
        }

        private void EveryDayReset(SimpleEvent obj)
        {
        }

        /// <summary>
        /// Each handler here updates local state from a server push and is independent of the
        /// request callbacks below; calling this twice registers the same instance's handlers twice
        /// with NetService.
        /// </summary>
        public void RegisterServerPush()
        {
            NetService.Instance().RegisterFeedback(Command.RESPONSE_RELATIONSHIP_LIST,
                ReponseRelationshipListMethod);
            NetService.Instance().RegisterFeedback(Command.RESPONSE_SEARCH_CHARACTER_INFO,
                ResponseSearchCharacterInfoMethod);
            NetService.Instance().RegisterFeedback(Command.RESPONSE_ADD_RELATIONSHIP,
                ResponseAddRelationshipMethod);
            NetService.Instance().RegisterFeedback(Command.REPONSE_APPLY_RELATIONSHIP_INFO,
                ResponseApplyPersonInfoMethod);
            NetService.Instance().RegisterFeedback(Command.RESPONSE_TAKE_ENERGY_RESULT,
                ResponseTakeEnergyResultMethod);
            NetService.Instance().RegisterFeedback(Command.RESPONSE_DELETE_RELATIONSHIP,
                ResponseDeleteRelationshipMethod);
        }

        /// <summary>
        /// Replaces the whole stored list for msg.type with a freshly built map, so entries absent
        /// from the push disappear locally. Dictionary.Add throws ArgumentException if one push
        /// carries the same player id twice.
        /// </summary>
        private void ReponseRelationshipListMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ReponseRelationshipList>(obj);
            Dictionary<ulong, MsgPb.RelationInfo> dic = new Dictionary<ulong, MsgPb.RelationInfo>();
            for (int i = 0; i < msg.friend_list.Count; i++)
            {
                dic.Add(msg.friend_list[i].extend_info.base_info.id, msg.friend_list[i]);
            }
            if (_allRelationDic.ContainsKey((MsgPb.RelationshipType)msg.type))
            {
                _allRelationDic[(MsgPb.RelationshipType)msg.type] = dic;
            }
            else
            {
                _allRelationDic.Add((MsgPb.RelationshipType)msg.type, dic);
            }
        }

        /// <summary>
        /// Always produces a one-element list whose type is overwritten to SearchResult, letting
        /// the UI tell it apart from the real relationship lists; the extend_info object from the
        /// message is assigned, not copied, before its type is changed.
        /// </summary>
        private void ResponseSearchCharacterInfoMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ResponseSearchCharacterInfo>(obj);
            _nowSeachResult = new List<MsgPb.RelationInfo>()
            {
                new MsgPb.RelationInfo()
            };
            _nowSeachResult[0].extend_info = msg.extend_info;
            _nowSeachResult[0].extend_info.type = (uint)MsgPb.RelationshipType.RelationshipType_SearchResult;
        }

        private void ResponseAddRelationshipMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ResponseAddRelationship>(obj);
            // The target list is chosen by the type inside the pushed info, and LocalAddInfo needs
            // that list to have been loaded already.
            LocalAddInfo(msg.info, (MsgPb.RelationshipType)msg.info.extend_info.type);

            // _nowOneKey is Accept only between a one-key Accept request and its result callback,
            // so adds pushed in that window are collected and later removed from the apply list by
            // OneKeyOperator's callback.
            switch (_nowOneKey)
            {
                case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Accept:
                    _oneKeyAddFriendList.Add(msg.info);
                    break;
                case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Take:
                    break;
                default:
                    break;
            }

            EventBus.Instance.Dispatch(INFORM_REFRESH_FRIEND_LIST);
            UpdateTabBtnRedDot();
            UpdateMainRedDot();
        }

        /// <summary>
        /// Wraps the pushed person info in a new RelationInfo and files it under its own type; only
        /// apply-list and blacklist entries trigger a list refresh event, while other types only
        /// update the red dots.
        /// </summary>
        private void ResponseApplyPersonInfoMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ResponseApplyPersonInfo>(obj);
            var info = new MsgPb.RelationInfo();
            info.extend_info = msg.person_info;
            var type = (MsgPb.RelationshipType) info.extend_info.type;
            LocalAddInfo(info, type);
            if (type == MsgPb.RelationshipType.RelationshipType_ApplyList)
            {
                EventBus.Instance.Dispatch(INFORM_REFRESH_APPLY_LIST);
            }
            else if (type == MsgPb.RelationshipType.RelationshipType_Blacklist)
            {
                EventBus.Instance.Dispatch(INFORM_REFRESH_BLACK_LIST);
            }
            UpdateTabBtnRedDot();
            UpdateMainRedDot();
        }

        /// <summary>
        /// Stores how many takes remain for the energy type and how much the last take gave, then
        /// tells the UI the counter changed; the red dots depend on the GameInside counter through
        /// CheckIsCanGet.
        /// </summary>
        private void ResponseTakeEnergyResultMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ResponseTakeEnergyResult>(obj);
            if (_todayCanGetPhysical.ContainsKey((MsgPb.EnergyType)msg.type))
            {
                _todayCanGetPhysical[(MsgPb.EnergyType)msg.type] = msg.left_count;
            }
            else
            {
                _todayCanGetPhysical.Add((MsgPb.EnergyType)msg.type, msg.left_count);
            }
            _lastTimeGetPhysicalCount = msg.count;
            EventBus.Instance.Dispatch(INFORM_CAN_GET_PHYSICAL_CHANGE);
            UpdateTabBtnRedDot();
            UpdateMainRedDot();
        }

        private void ResponseDeleteRelationshipMethod(byte[] obj)
        {
            var msg = ProtobufHelper.DeSerialize<MsgPb.ResponseDeleteRelationship>(obj);
            var relationShipType = (MsgPb.RelationshipType) msg.type;
            // Indexes the type's map directly, so the type's list must already be loaded; a
            // missing id is skipped, but the delete event is still dispatched.
            if (_allRelationDic[relationShipType].ContainsKey(msg.id))
            {
                _allRelationDic[relationShipType].Remove(msg.id);
            }

            var event1 = new SimpleEvent(DELETE_PLAYER_ON_RELATION_LIST);
            event1.data = new object[] { relationShipType, msg.id };
            EventBus.Instance.Dispatch(event1);
            UpdateTabBtnRedDot();
            UpdateMainRedDot();
        }

        /// <summary>
        /// The callback only tells whether the request was accepted; the list itself comes back
        /// through the RESPONSE_RELATIONSHIP_LIST push, and succeedCallback runs only on a Success
        /// result.
        /// </summary>
        public void ReqRelationShipList(MsgPb.RelationshipType type, Action succeedCallback)
        {
            MsgPb.RequestRelationshipList msg = new MsgPb.RequestRelationshipList();
            msg.type = (int) type;
            DOAService.Instance.CallRemote<MsgPb.RequestRelationshipList>(Command.REQUEST_RELATIONSHIP_LIST, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT,
                (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg) && succeedCallback != null)
                    {
                        succeedCallback();
                    }
                });
        }

        /// <summary>
        /// An empty or null name returns at once without calling callback, so callers waiting on it
        /// get nothing in that case.
        /// </summary>
        public void RequestSearchCharacterInfoMethod(string name, ulong id = 0, Action<bool> callback = null)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            
            MsgPb.RequestSearchCharacterInfo msg = new MsgPb.RequestSearchCharacterInfo();
            msg.id = id;
            msg.name = name;
            DOAService.Instance.CallRemote<MsgPb.RequestSearchCharacterInfo>(Command.REQUEST_SEARCH_CHARACTER_INFO, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT,
                (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    // Set before checking the result, so the search view flag turns on even when
                    // the search fails.
                    _nowIsShowSeachResult = true;
                    if (OperatorResultInform(resultMsg))
                    {
                        if (callback != null)
                        {
                            callback(true);
                        }
                    }
                    else
                    {
                        if (callback != null)
                        {
                            callback(false);
                        }
                    }
                });
        }

        /// <summary>
        /// Checks run in order: any id equal to the player's own charid logs and aborts the whole
        /// request, an empty list aborts silently, and a locked friend function shows the unlock
        /// message. All three return without calling any callback.
        /// </summary>
        public void RequestAddRelationshipMethod(List<ulong> idLIst, MsgPb.RelationshipType relationshipType,
            Action succeedCallback = null, Action<bool> externalCallback = null,
            Action<int> externalCallbackByErrorCode = null)
        {
            for (int i = 0; i < idLIst.Count; i++)
            {
                if (idLIst[i] == UserManager.Instance.UserInfo.charid)
                {
                    SuperDebug.LogErrorFormat("不能对自己进行添加关系操作,relationshipType:{0}", relationshipType);
                    return;
                }
            }
            if (idLIst.Count < 1)
            {
                return;
            }

            string str = string.Empty;
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFriend, out str))
            {
                game.modules.AlertPup.Instance().Alert(str);
                return;
            }

            MsgPb.RequestAddRelationship msg = new MsgPb.RequestAddRelationship();
            for (int i = 0; i < idLIst.Count; i++)
            {
                msg.id_list.Add(idLIst[i]);
            }
            msg.type = (uint) relationshipType;
            // idLIst is captured by the callback and read again by ApplyAddRelationSucceed when
            // the result arrives, so changing the list after this call changes which ids get
            // marked locally.
            DOAService.Instance.CallRemote<MsgPb.RequestAddRelationship>(Command.REQUEST_ADD_RELATIONSHIP, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT,
                (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    // When this callback is supplied, the raw result code goes to the caller and
                    // OperatorResultInform is not called, so no alert appears. An
                    // OppositeFriendLimitCount result then runs the same success steps as the
                    // branch below, and any other code passes false to externalCallback.
                    if (externalCallbackByErrorCode != null) // 这个回调是用来处理申请的人数超过上限的情况
                    {
                        externalCallbackByErrorCode((int) resultMsg.result);
                        if (resultMsg.result ==
                            (uint) MsgPb.RelationshipOperatorType.RelationshipOperatorType_OppositeFriendLimitCount)
                        {
                            ApplyAddRelationSucceed(idLIst, relationshipType);
                            if (succeedCallback != null)
                            {
                                succeedCallback();
                            }
                            if (externalCallback != null)
                            {
                                externalCallback(true);
                            }
                        }
                        else
                        {
                            if (externalCallback != null)
                            {
                                externalCallback(false);
                            }
                        }
                    }
                    else
                    {
                        // Without the error-code callback, the code is mapped through
                        // OperatorResultInform, which shows the alert, and only Success runs the
                        // local update and the success callbacks.
                        if (OperatorResultInform(resultMsg))
                        {
                            ApplyAddRelationSucceed(idLIst, relationshipType);
                            if (succeedCallback != null)
                            {
                                succeedCallback();
                            }
                            if (externalCallback != null)
                            {
                                externalCallback(true);
                            }
                        }
                        else
                        {
                            if (externalCallback != null)
                            {
                                externalCallback(false);
                            }
                        }
                    }
                });
        }
        
        /// <summary>
        /// The request carries only the id; relationshipType decides which local list is updated
        /// once the server accepts it.
        /// </summary>
        public void RequestDeleteRelationshipMethod(ulong id, MsgPb.RelationshipType relationshipType,
            Action succeedCallback = null)
        {
            MsgPb.RequestDeleteRelationship msg = new MsgPb.RequestDeleteRelationship();
            msg.id = id;
            DOAService.Instance.CallRemote<MsgPb.RequestDeleteRelationship>(Command.REQUEST_DELETE_RELATIONSHIP, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT,
                (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg))
                    {
                        // Only Friend and Blacklist have a local removal and alert; for any other
                        // type the red dots and succeedCallback still run, but no list changes
                        // here.
                        switch (relationshipType)
                        {
                            case MsgPb.RelationshipType.RelationshipType_Friend:
                                _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].Remove(id);
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_del1");
                                break;
                            case MsgPb.RelationshipType.RelationshipType_Blacklist:
                                _allRelationDic[MsgPb.RelationshipType.RelationshipType_Blacklist].Remove(id);
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_del2");
                                break;
                        }
                        UpdateTabBtnRedDot();
                        UpdateMainRedDot();
                        if (succeedCallback != null)
                        {
                            succeedCallback();
                        }
                    }
                });
        }

        /// <summary>
        /// Records which one-key operation is in flight so ResponseAddRelationshipMethod can
        /// collect the friends added by a one-key Accept.
        /// </summary>
        private MsgPb.OneKeyOperatorType _nowOneKey;
        private bool _nowGetEnergy;

        /// <summary>
        /// Runs a client-side precheck for Present and Take, then sends one request for the whole
        /// friend list. On success each operation type gets its own local update and alert, and in
        /// every case the collected one-key add list is cleared at the end.
        /// </summary>
        public void OneKeyOperator(MsgPb.OneKeyOperatorType oneKeyOperatorType,
            MsgPb.OneKeyOperatorSubType oneKeyOperatorSubType, Action succeedCallback = null)
        {
            switch (oneKeyOperatorType)
            {
                case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Present:
                    if (!IsCanOneKeySend())
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_nobodygive");
                        return;
                    }                    
                    break;
                case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Take:
                    // The limit check applies only once a take-result push has reported a count
                    // for this energy type; since the count is a uint, "<= 0" means exactly zero.
                    // Without a count, only the friend check below applies.
                    if (_todayCanGetPhysical.ContainsKey(OneKeySubTypeToEnergyType(oneKeyOperatorSubType)) &&
                        _todayCanGetPhysical[OneKeySubTypeToEnergyType(oneKeyOperatorSubType)] <= 0)
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_engineExceed"); // 体力已达每日上限，无法领取
                        return;
                    }                    
                    else if (!IsCanOneKeyGet())
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_nobodyuse");
                        return;
                    }                    
                    break;
            }

            MsgPb.OneKeyOperateFriend msg = new MsgPb.OneKeyOperateFriend();
            msg.type = (uint) oneKeyOperatorType;
            // Present and Take send the energy type value mapped from the subtype, while other
            // operations send the subtype value unchanged; a subtype outside the three mapped ones
            // becomes EnergyType_End.
            if (oneKeyOperatorType == MsgPb.OneKeyOperatorType.OneKeyOperatorType_Present || oneKeyOperatorType == MsgPb.OneKeyOperatorType.OneKeyOperatorType_Take)
            {
                msg.sub_type = (uint) OneKeySubTypeToEnergyType(oneKeyOperatorSubType);
            }
            else
            {
                msg.sub_type = (uint)oneKeyOperatorSubType;
            }
            // Must be set before CallRemote so add pushes that arrive before the result are
            // recognised as part of this Accept; the callback resets it first.
            _nowOneKey = oneKeyOperatorType;
            DOAService.Instance.CallRemote<MsgPb.OneKeyOperateFriend>(Command.ONE_KEY_OPERATE_FRIEND, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT, (obj) =>
                {
                    _nowOneKey = MsgPb.OneKeyOperatorType.OneKeyOperatorType_None;
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg))
                    {
                        switch (oneKeyOperatorType)
                        {
                            case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Accept:
                                // Removes from the apply list exactly the players pushed back as
                                // added during this request, not every applicant.
                                for (int i = 0; i < _oneKeyAddFriendList.Count; i++)
                                {
                                    LocalDeleteInfo(_oneKeyAddFriendList[i].extend_info.base_info.id, MsgPb.RelationshipType.RelationshipType_ApplyList);
                                }
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_Onekeyagree");
                                break;
                            case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Refuse:
                                // Refuse empties the local apply list entirely; this throws if the
                                // apply list was never loaded.
                                _allRelationDic[MsgPb.RelationshipType.RelationshipType_ApplyList].Clear();
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_Onekeyrefuse");
                                break;
                            case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Present:
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_OnekeyGive");
                                break;
                            case MsgPb.OneKeyOperatorType.OneKeyOperatorType_Take:
                                game.modules.AlertPup.Instance().Alert("+" + _lastTimeGetPhysicalCount,
                                    "icon_vitality", "Assets/UIResource/UITexture/Common/",
                                   TextCsv.Load("Tips_friend_Onekeyuse"));
                                break;
                            default:
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_successhandle");
                                break;
                        }
                        UpdateTabBtnRedDot();
                        UpdateMainRedDot();
                        if (succeedCallback != null)
                        {
                            succeedCallback();
                        }
                    }
                    // Runs whether or not the operation succeeded, so a failed Accept also
                    // discards the collected adds.
                    _oneKeyAddFriendList.Clear();
                });
        }

        /// <summary>
        /// On success only the alert and callback run; no local counters or red dots change here.
        /// </summary>
        public void RequestPresentEnergyMethod(ulong id, MsgPb.EnergyType energyType, Action succeedCallback = null)
        {
            MsgPb.RequestPresentEnergy msg = new MsgPb.RequestPresentEnergy();
            msg.id = id;
            msg.type = (uint)energyType;
            DOAService.Instance.CallRemote<MsgPb.RequestPresentEnergy>(Command.REQUEST_PRESENT_ENERGY, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT, (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg))
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_give"); // 赠送成功
                        if (succeedCallback != null)
                        {
                            succeedCallback();
                        }
                    }
                });
        }

        /// <summary>
        /// Uses the same remaining-count precheck as a one-key Take, but for the given energy type;
        /// an unreported type is not blocked.
        /// </summary>
        public void RequestTakeEnergyMethod(ulong id, MsgPb.EnergyType energyType, Action succeedCallback = null)
        {
            if (_todayCanGetPhysical.ContainsKey(energyType) && _todayCanGetPhysical[energyType] <= 0)
            {
                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_engineExceed"); // 体力已达每日上限，无法领取
                return;
            }

            MsgPb.RequestTakeEnergy msg = new MsgPb.RequestTakeEnergy();
            msg.id = id;
            msg.type = (uint)energyType;
            _nowGetEnergy = true;
            DOAService.Instance.CallRemote<MsgPb.RequestTakeEnergy>(Command.REQUEST_TAKE_ENERGY, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT, (obj) =>
                {
                    _nowGetEnergy = false;
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg))
                    {
                        UpdateTabBtnRedDot();
                        UpdateMainRedDot();
                        // _lastTimeGetPhysicalCount comes from the take-result push, so this alert
                        // shows the amount this take gave only if that push came before this
                        // result.
                        game.modules.AlertPup.Instance().Alert("+" + _lastTimeGetPhysicalCount, "icon_vitality",
                            "Assets/UIResource/UITexture/Common/", TextCsv.Load("Tips_friend_use"));
                        if (succeedCallback != null)
                        {
                            succeedCallback();
                        }
                    }
                });
        }

        /// <summary>
        /// Sends the player's answer to one application. On success, Refuse drops the applicant
        /// from the apply list, and Agree also drops them from the recommendation list and
        /// blacklist. Each removal needs that list loaded, and the new friend is not added to the
        /// friend list here.
        /// </summary>
        public void FriendInviteResultMethod(ulong id, FriendApplyResponse friendApplyResponse,
            Action succeedCallback = null)
        {
            MsgPb.FriendInviteResult msg = new MsgPb.FriendInviteResult();
            msg.id = id;
            msg.result = (uint) friendApplyResponse;
            DOAService.Instance.CallRemote<MsgPb.FriendInviteResult>(Command.REQUEST_FRIEND_INVITE_RESULT, msg,
                Command.RELATIONSHIP_OPERATRE_RESULT,
                (obj) =>
                {
                    var resultMsg = ProtobufHelper.DeSerialize<MsgPb.RelationshipOperateResult>(obj);
                    if (OperatorResultInform(resultMsg))
                    {
                        switch (friendApplyResponse)
                        {
                            case FriendApplyResponse.Refuse:
                                LocalDeleteInfo(id, MsgPb.RelationshipType.RelationshipType_ApplyList);
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_refuse");
                                break;
                            case FriendApplyResponse.Agree:
                                LocalDeleteInfo(id, MsgPb.RelationshipType.RelationshipType_SystemRecommendFriend);
                                LocalDeleteInfo(id, MsgPb.RelationshipType.RelationshipType_Blacklist);
                                LocalDeleteInfo(id, MsgPb.RelationshipType.RelationshipType_ApplyList);
                                game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_agree");
                                break;
                        }

                        UpdateTabBtnRedDot();
                        UpdateMainRedDot();
                        if (succeedCallback != null)
                        {
                            succeedCallback();
                        }
                    }
                });
        }

        /// <summary>
        /// Maps a server result code to its alert text and returns true only for Success. Every
        /// failure code shows an alert, while an unknown code is only logged, so the user sees
        /// nothing for it.
        /// </summary>
        private bool OperatorResultInform(MsgPb.RelationshipOperateResult relationshipOperateResult)
        {
            switch ((MsgPb.RelationshipOperatorType) relationshipOperateResult.result)
            {
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_Success:
                    return true;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_Failure:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_handlefail");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_FriendLimitCount:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_numExceed");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_OppositeFriendLimitCount:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_numExceed1");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_PowerLimit:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_engineExceed");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_NotExistCharacter:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_Nonexistent");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_InOppositeBlacklist:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_inblacklist");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_YouAreFriend:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_allreadfriend");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_NotOpen:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_noOpen");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_TookEnergy:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_alreadyresent");
                    return false;
                case MsgPb.RelationshipOperatorType.RelationshipOperatorType_NoFriendToPresentEnergy:
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_nobodygive");
                    return false;
                default:
                    SuperDebug.Log("未知的操作结果类型");
                    return false;
            }
        }

        /// <summary>
        /// Local follow-up after the server accepts an add. Friend applications only mark the ids
        /// as applied and show a single or bulk invite alert, chosen by whether more than one id
        /// was sent. Blacklisting removes each id from the friend, apply and recommendation lists,
        /// notifies listeners, and drops it from the current recommendation page.
        /// </summary>
        private void ApplyAddRelationSucceed(List<ulong> idLIst, MsgPb.RelationshipType relationshipType)
        {
            switch (relationshipType)
            {
                case MsgPb.RelationshipType.RelationshipType_Friend:
                    for (int i = 0; i < idLIst.Count; i++)
                    {
                        // HashSet.Add already ignores duplicates; the Contains check does not
                        // change the outcome.
                        if (!_alreadyApplyPlayerList.Contains(idLIst[i]))
                        {
                            _alreadyApplyPlayerList.Add(idLIst[i]);
                        }
                    }
                    if(idLIst.Count > 1)
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_Onekeyinvite");
                    }
                    else
                    {
                        game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_sendinvite");
                    }                    
                    break;
                case MsgPb.RelationshipType.RelationshipType_Blacklist:
                    for (int i = 0; i < idLIst.Count; i++)
                    {
                        LocalDeleteInfo(idLIst[i], MsgPb.RelationshipType.RelationshipType_Friend);
                        LocalDeleteInfo(idLIst[i], MsgPb.RelationshipType.RelationshipType_ApplyList);
                        LocalDeleteInfo(idLIst[i], MsgPb.RelationshipType.RelationshipType_SystemRecommendFriend);
                        SimpleEvent simpleEvent = new SimpleEvent(INFORM_PLAYER_BE_BLACKLIST);
                        simpleEvent.data = new object[] {idLIst[i]};
                        EventBus.Instance.Dispatch(simpleEvent);
                        // Removes only the first matching entry from the shown page, which is
                        // enough because each page holds each player once.
                        for (int j = 0; j < _lastRandomRecommendPlayer.Count; j++)
                        {
                            if (_lastRandomRecommendPlayer[j].extend_info.base_info.id == idLIst[i])
                            {
                                _lastRandomRecommendPlayer.RemoveAt(j);
                                break;
                            }
                        }
                    }
                    game.modules.AlertPup.Instance().AlertOfTextID("Tips_friend_addblacklist");
                    break;
                default:
                    SuperDebug.LogError("添加关系时无法处理的关系类型" + relationshipType);
                    break;
            }
        }

        public bool IsAlreadyGet(ulong id)
        {
            return false;
        }

        /// <summary>
        /// True only for ids recorded by a successful friend application since the last
        /// ClearAlreadyApplyList or Reset.
        /// </summary>
        public bool IsAlreadyApplyPlayer(ulong id)
        {
            if (_alreadyApplyPlayerList.Contains(id))
            {
                return true;
            }
            return false;
        }

        public void ClearAlreadyApplyList()
        {
            _alreadyApplyPlayerList.Clear();
        }

        /// <summary>
        /// Builds a new recommendation page. With fewer recommendations than cellCountPerPage, the
        /// whole list is used in dictionary order. Otherwise cellCountPerPage distinct indices are
        /// drawn without replacement: with 5 players and 3 cells, the pool [0..4] loses one random
        /// index per draw, e.g. 3, then 0, then 4, giving players 3, 0 and 4. This throws if the
        /// recommendation list was never loaded.
        /// </summary>
        public List<MsgPb.RelationInfo> GetNeewRecommendPlayer(int cellCountPerPage)
        {
            List<MsgPb.RelationInfo> tempList = new List<MsgPb.RelationInfo>();
            tempList = GetInfoList(MsgPb.RelationshipType.RelationshipType_SystemRecommendFriend);
            if (tempList.Count < cellCountPerPage)
            {
                _lastRandomRecommendPlayer = tempList;
                return PackageRecPlayerInfo();
            }

            List<int> tempIndexList = new List<int>();
            int i;
            for (i = 0; i < tempList.Count; i++)
            {
                tempIndexList.Add(i);
            }

            List<int> result = new List<int>();
            // Each drawn index is removed from the pool, so no player appears twice; Random.Range
            // with int arguments excludes the upper bound, which keeps the index inside the pool.
            for (i = 0; i < cellCountPerPage; i++)
            {
                int tempRandom = UnityEngine.Random.Range(0, tempIndexList.Count);
                result.Add(tempIndexList[tempRandom]);
                tempIndexList.RemoveAt(tempRandom);
            }

            _lastRandomRecommendPlayer.Clear();
            for (int j = 0; j < result.Count; j++)
            {
                _lastRandomRecommendPlayer.Add(tempList[result[j]]);
            }

            return PackageRecPlayerInfo();
        }

        /// <summary>
        /// Returns the last page without drawing again.
        /// </summary>
        public List<MsgPb.RelationInfo> GetNoowRecommendPlayer()
        {
            return PackageRecPlayerInfo();
        }

        /// <summary>
        /// Showing recommendations turns the search view flag off; the returned list is the stored
        /// field itself, not a copy.
        /// </summary>
        private List<MsgPb.RelationInfo> PackageRecPlayerInfo()
        {
            _nowIsShowSeachResult = false;
            return _lastRandomRecommendPlayer;
        }

        /// <summary>
        /// Forces the info's type to match the list it is stored in, then inserts it or replaces it
        /// by player id. Returns true when an existing entry was replaced and false when a new one
        /// was added. The type's list must already exist.
        /// </summary>
        private bool LocalAddInfo(MsgPb.RelationInfo info, MsgPb.RelationshipType type)
        {
            info.extend_info.type = (uint) type;
            if (_allRelationDic[type].ContainsKey(info.extend_info.base_info.id))
            {
                _allRelationDic[type][info.extend_info.base_info.id] = info;
                return true;
            }
            else
            {
                _allRelationDic[type].Add(info.extend_info.base_info.id,info);
                return false;
            }
        }

        private void LocalDeleteInfo(ulong id)
        {
            foreach (var relationshipType in _allRelationDic.Keys)
            {
                if (_allRelationDic[relationshipType].ContainsKey(id))
                {
                    _allRelationDic[relationshipType].Remove(id);
                }
            }
        }

        /// <summary>
        /// Returns whether the id was present and removed; the type's list must exist or the
        /// indexer throws.
        /// </summary>
        private bool LocalDeleteInfo(ulong id, MsgPb.RelationshipType type)
        {
            if (_allRelationDic[type].ContainsKey(id))
            {
                _allRelationDic[type].Remove(id);
                return true;
            }
            return false;
        }

        private MsgPb.RelationInfo LocalGetInfo(ulong id,
            MsgPb.RelationshipType type = MsgPb.RelationshipType.RelationshipType_None)
        {
            if (type != MsgPb.RelationshipType.RelationshipType_None && _allRelationDic[type].ContainsKey(id))
            {
                return _allRelationDic[type][id];
            }
            foreach (var relationshipType in _allRelationDic.Keys)
            {
                if (_allRelationDic[relationshipType].ContainsKey(id))
                {
                    return _allRelationDic[relationshipType][id];
                }
            }
            return null;
        }

        /// <summary>
        /// Copies the stored entries into a new list, so sorting or changing the list does not
        /// touch the dictionary, though the entries themselves are shared. This throws if that
        /// type's list was never loaded.
        /// </summary>
        public List<MsgPb.RelationInfo> GetInfoList(MsgPb.RelationshipType relationshipType)
        {
            List<MsgPb.RelationInfo> tempList = new List<MsgPb.RelationInfo>();
            var enumerator = _allRelationDic[relationshipType].GetEnumerator();
            while (enumerator.MoveNext())
            {
                tempList.Add(enumerator.Current.Value);
            }
            switch (relationshipType)
            {
                case MsgPb.RelationshipType.RelationshipType_Friend:
                    // Friends are ordered by logout_time ascending; ties put is_take == 1 first.
                    // For example, logout times 500 and 0 give 0 first, and with equal times a
                    // friend with is_take 1 sorts before one with is_take 0.
                    tempList.Sort((x, y) =>
                    {
                        if (x.extend_info.base_info.logout_time != y.extend_info.base_info.logout_time)
                        {
                            return x.extend_info.base_info.logout_time >= y.extend_info.base_info.logout_time ? 1 : -1;
                        }
                        else
                        {
                            if (x.is_take != y.is_take)
                            {
                                return x.is_take != 1 ? 1 : -1;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    });
                    break;
                default:
                    break;
            }
            return tempList;
        }

        /// <summary>
        /// True when at least one friend has is_present == 1; a one-key Present uses this to decide
        /// whether anyone can be given energy.
        /// </summary>
        private bool IsCanOneKeySend()
        {
            foreach (var info in _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].Values)
            {
                if (info.is_present == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when at least one friend has is_take == 1, the same test HaveCanGetFriendPhy uses,
        /// but this one requires the friend list to be loaded.
        /// </summary>
        private bool IsCanOneKeyGet()
        {
            foreach (var info in _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].Values)
            {
                if (info.is_take == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Maps the three known one-key subtypes to the matching energy type; any other subtype
        /// yields EnergyType_End.
        /// </summary>
        private MsgPb.EnergyType OneKeySubTypeToEnergyType(MsgPb.OneKeyOperatorSubType oneKeyOperatorSubType)
        {
            switch (oneKeyOperatorSubType)
            {
                case MsgPb.OneKeyOperatorSubType.OneKeyOperatorSubType_WeiChat:
                    return MsgPb.EnergyType.EnergyType_WeiChat;
                case MsgPb.OneKeyOperatorSubType.OneKeyOperatorSubType_QQ:
                    return MsgPb.EnergyType.EnergyType_QQ;
                case MsgPb.OneKeyOperatorSubType.OneKeyOperatorSubType_GameInside:
                    return MsgPb.EnergyType.EnergyType_GameInside;
                default:
                    return MsgPb.EnergyType.EnergyType_End;
            }
        }

        /// <summary>
        /// 检查是否可领取友情体力
        /// </summary>
        /// <returns></returns>
        public bool CheckIsCanGet()
        {
            // Only the GameInside counter is considered, and before any take-result push it has no
            // entry, so this stays false until the server reports a remaining count.
            return _todayCanGetPhysical.ContainsKey(MsgPb.EnergyType.EnergyType_GameInside) && _todayCanGetPhysical[MsgPb.EnergyType.EnergyType_GameInside] > 0 && HaveCanGetFriendPhy();
        }
        
        /// <summary>
        /// 检查好友列表中是否可领取体力
        /// </summary>
        /// <returns></returns>
        public bool HaveCanGetFriendPhy()
        {
            // Checks that the key exists first, so this returns false instead of throwing before
            // the friend list arrives.
            if (_allRelationDic.ContainsKey(MsgPb.RelationshipType.RelationshipType_Friend))
            {
                var dicEnumerator = _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].GetEnumerator();
                while (dicEnumerator.MoveNext())
                {
                    if (dicEnumerator.Current.Value.is_take == 1)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same test as IsCanOneKeySend, exposed publicly; it throws if the friend list was never
        /// loaded.
        /// </summary>
        public bool CheckIsCanSend()
        {
            foreach (MsgPb.RelationInfo value in _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].Values)
            {
                if (value.is_present == 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the friend count is below limit_count from the first FriendObj row and at
        /// least one application is waiting. With a limit of 50, 49 friends and 2 applications give
        /// true, while 50 friends give false. Both lists are checked with ContainsKey, so this does
        /// not throw before they load.
        /// </summary>
        private bool CheckIsCanAgree()
        {
            if (_allRelationDic.ContainsKey(MsgPb.RelationshipType.RelationshipType_Friend) &&
                _allRelationDic[MsgPb.RelationshipType.RelationshipType_Friend].Count < StaticData.GetList<FriendObj>()[0].limit_count &&
                _allRelationDic.ContainsKey(MsgPb.RelationshipType.RelationshipType_ApplyList) &&
                _allRelationDic[MsgPb.RelationshipType.RelationshipType_ApplyList].Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A locked friend function always hides the main red dot; otherwise it shows when energy
        /// can be taken or an application can be accepted.
        /// </summary>
        private bool GetMainRedState()
        {
            if (!UserManager.Instance.CheckFuncUnlock(EFuncUnlockType.FuncFriend))
            {
                return false;
            }
            return CheckIsCanGet() || CheckIsCanAgree();
        }

        /// <summary>
        /// Stores the flag for FriendMainRedDotState and then broadcasts it, so the property and
        /// the main view agree after each update.
        /// </summary>
        public void UpdateMainRedDot()
        {
            FriendMainRedDotState = GetMainRedState();
            SetMainRedDotState(FriendMainRedDotState);
        }

        public void SetMainRedDotState(bool state)
        {
            // The main view receives { FriendRedDot, state } as the event data.
            var eve = new SimpleEvent(GameMainViewEvent.MAIN_VIEW_RED_DOT_STATE_CHANGE);
            eve.data = new object[] { MainViewRedDotType.FriendRedDot, state };
            EventBus.Instance.Dispatch(eve);
        }

        /// <summary>
        /// The apply-list tab follows CheckIsCanAgree and the friend tab follows CheckIsCanGet,
        /// which together make up the same conditions as the main red dot.
        /// </summary>
        public void UpdateTabBtnRedDot()
        {
            SetTabBtnRedDotState(MsgPb.RelationshipType.RelationshipType_ApplyList, CheckIsCanAgree());
            SetTabBtnRedDotState(MsgPb.RelationshipType.RelationshipType_Friend, CheckIsCanGet());
        }

        public void SetTabBtnRedDotState(MsgPb.RelationshipType relationshipType, bool state)
        {
            SimpleEvent e = new SimpleEvent(FriendDataManager.SET_FRIEND_TAB_BUTTON_RED_DOT_STATE);
            e.data = new object[] { relationshipType, state };
            EventBus.Instance.Dispatch(e);
        }
    }
}
