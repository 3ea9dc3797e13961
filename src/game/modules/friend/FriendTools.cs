/*
 * Static helpers for the friend and blacklist features, all working through the shared
 * FriendDataManager singleton. OpenFriendView wraps the starting tab in a FriendModel and opens
 * the friend panel. The AddRelationship overloads forward one id to RequestAddRelationshipMethod,
 * and the overload is picked by the callback's type. The query methods read AllRelationDic, which
 * is keyed first by relationship type and then by character id.
 */
using System;
using System.Collections.Generic;
using jalvonia.game.common.manager;
using jalvonia.game.common.ui;
using game.common;
using game.common.manager;
using MsgPb;

namespace game.modules.friend
{
    public class FriendTools
    {
        #region 打开舞伴界面
        public static void OpenFriendView(RelationshipType defaultRelationshipType = RelationshipType.RelationshipType_Friend)
        {
            // The model carries which relationship tab the panel starts on, Friend by default.
            var model = new FriendModel();
            model.defaultRelationshipType = defaultRelationshipType;
            DOAUIPanelManager.Instance.OpenPanel(ModuleVoAssemble.friendView, model);
        }
        #endregion
        /// <summary>
        /// 添加我的舞伴
        /// </summary>
        public static void AddComputer(Action<bool> externalCallback = null)
        {
            // Only checks capacity and shows an alert; no request is sent here. The limit comes
            // from the first FriendObj row. For example, with a limit of 50, a count of 49 shows
            // the invite tip and reports true, while 50 shows the exceed tip and reports false.
            // The Friend entry must exist in AllRelationDic, or the indexer throws.
            if (FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].Count < StaticData.GetList<FriendObj>()[0].limit_count)
            {
                AlertPup.Instance().AlertOfTextID("Tips_friend_sendinvite");
                if (externalCallback != null) externalCallback(true);
            }
            else
            {
                AlertPup.Instance().AlertOfTextID("Tips_friend_numExceed");
                if (externalCallback != null) externalCallback(false);
            }
        }
        /// <summary>
        /// 添加关系
        /// </summary>
        public static void AddRelationship(ulong id, FriendAddRelationType addRelationType, Action<bool> externalCallback = null)
        {
            // Any other FriendAddRelationType value does nothing, and the callback is never
            // invoked.
            switch (addRelationType)
            {
                case FriendAddRelationType.AddFriend:
                    // The bool callback goes in the fourth argument slot, and the error-code slot
                    // is left null.
                    FriendDataManager.Instance.RequestAddRelationshipMethod(new List<ulong> { id }, RelationshipType.RelationshipType_Friend, null, externalCallback, null);
                    break;
                case FriendAddRelationType.GoBlacklist:
                    FriendDataManager.Instance.RequestAddRelationshipMethod(new List<ulong> { id }, RelationshipType.RelationshipType_Blacklist, null, externalCallback, null);
                    break;
            }
        }

        /// <summary>
        /// 添加关系,返回错误码
        /// </summary>
        public static void AddRelationship(ulong id, FriendAddRelationType addRelationType,Action<int> externalCallbackByErrorCode = null)
        {
            switch (addRelationType)
            {
                case FriendAddRelationType.AddFriend:
                    // Same request as the bool overload, but the callback sits in the error-code
                    // slot.
                    FriendDataManager.Instance.RequestAddRelationshipMethod(new List<ulong> { id }, RelationshipType.RelationshipType_Friend, null, null, externalCallbackByErrorCode);
                    break;
                case FriendAddRelationType.GoBlacklist:
                    FriendDataManager.Instance.RequestAddRelationshipMethod(new List<ulong> { id }, RelationshipType.RelationshipType_Blacklist, null, null, externalCallbackByErrorCode);
                    break;
            }
        }

        /// <summary>
        /// 是否是本地的舞伴
        /// </summary>
        public static bool IsFriend(ulong id)
        {
            // Checking the type key first makes a missing relationship type return false instead
            // of throwing.
            if (FriendDataManager.Instance.AllRelationDic.ContainsKey(RelationshipType.RelationshipType_Friend) && FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Friend].ContainsKey(id))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 是否是本地的黑名单
        /// </summary>
        public static bool IsBlackList(ulong id)
        {
            if (FriendDataManager.Instance.AllRelationDic.ContainsKey(RelationshipType.RelationshipType_Blacklist) && FriendDataManager.Instance.AllRelationDic[RelationshipType.RelationshipType_Blacklist].ContainsKey(id))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 通过ID获取相应的关系类型的实体
        /// </summary>
        public static RelationInfo GetLocalRelationInfoById(RelationshipType relationshipType, ulong charId)
        {
            // Throws KeyNotFoundException if either the type or the id is absent, so callers
            // should test with IsFriend or IsBlackList first.
            return FriendDataManager.Instance.AllRelationDic[relationshipType][charId];
        }

        /// <summary>
        /// 获取具体关系类型的人数
        /// </summary>
        public static int GetLocalRelationInfoCountByType(RelationshipType relationshipType)
        {
            // Unlike the Is* checks, this indexes directly and throws if the type has no entry
            // yet.
            return FriendDataManager.Instance.AllRelationDic[relationshipType].Count;
        }
    }
}
