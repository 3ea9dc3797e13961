#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MsgPb
{

    /// <summary>
    /// Result codes for shop operations, numbered 0 to 11 with no gaps. In every member the
    /// ProtoEnum Value equals the C# constant, and protobuf encodes an enum by that integer, not by
    /// its name. Renumbering a member therefore changes what peers built against the old numbers
    /// decode. Reusing a number gives one wire value two meanings. New codes stay compatible only
    /// when they take unused numbers.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ShopError")]
    public enum ShopError
    {
            
        /// <summary>
        /// Success is zero, which is also default(ShopError) in C#. A ShopError that was never
        /// assigned reads as success rather than as a failure code.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_Success", Value = 0)]
        ShopError_Success = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_InvalidPos", Value = 1)]
        ShopError_InvalidPos = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_NotEnoughCount", Value = 2)]
        ShopError_NotEnoughCount = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_InternalError", Value = 3)]
        ShopError_InternalError = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_NotEnoughMoney", Value = 4)]
        ShopError_NotEnoughMoney = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_DecreaseMoneyFail", Value = 5)]
        ShopError_DecreaseMoneyFail = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_NotEnoughLevel", Value = 6)]
        ShopError_NotEnoughLevel = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_DontOpen", Value = 7)]
        ShopError_DontOpen = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_InvalidShopType", Value = 8)]
        ShopError_InvalidShopType = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_LimitRefreshCount", Value = 9)]
        ShopError_LimitRefreshCount = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_Failure", Value = 10)]
        ShopError_Failure = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopError_NotEnoughCrossCoin", Value = 11)]
        ShopError_NotEnoughCrossCoin = 11
    }
  
    /// <summary>
    /// Shop kinds, numbered 0 to 18 without gaps, with zero kept for ShopType_None. The member
    /// names and numbers must match on both ends of the serialized message, because only the
    /// integer travels.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ShopType")]
    public enum ShopType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_None", Value = 0)]
        ShopType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Grocery", Value = 1)]
        ShopType_Grocery = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Arena", Value = 2)]
        ShopType_Arena = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_ClimbTower", Value = 3)]
        ShopType_ClimbTower = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Club", Value = 4)]
        ShopType_Club = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Mysterious", Value = 5)]
        ShopType_Mysterious = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Score", Value = 6)]
        ShopType_Score = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_EquipmentWakeup", Value = 7)]
        ShopType_EquipmentWakeup = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Title", Value = 8)]
        ShopType_Title = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Exp", Value = 9)]
        ShopType_Exp = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_Chip", Value = 10)]
        ShopType_Chip = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_SkyLadder", Value = 11)]
        ShopType_SkyLadder = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_ClubTrade", Value = 12)]
        ShopType_ClubTrade = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_ClubWar", Value = 13)]
        ShopType_ClubWar = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_StarStoneScore", Value = 14)]
        ShopType_StarStoneScore = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_CrossServer", Value = 15)]
        ShopType_CrossServer = 15,
            
        /// <summary>
        /// ShopType_End is 16, but two members follow it at 17 and 18. Code that treats End as the
        /// bound of the range, for example looping from 1 while the value is below End, covers 1 to
        /// 15 and never reaches AncientScroll or EquipmentCard.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_End", Value = 16)]
        ShopType_End = 16,
        /// <summary>
        /// AncientScroll and EquipmentCard take numbers above End. A check such as value less than
        /// ShopType_End is false for 17 and 18.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_AncientScroll", Value = 17)]
        ShopType_AncientScroll = 17,
        [global::ProtoBuf.ProtoEnum(Name = @"ShopType_EquipmentCard", Value = 18)]
        ShopType_EquipmentCard = 18
    }
  
    /// <summary>
    /// Result codes for the seven-target feature. Success is zero, so a default value reads as
    /// success. The other four codes run from 1 to 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SevenTargetErrorCode")]
    public enum SevenTargetErrorCode
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetErrorCode_Success", Value = 0)]
        SevenTargetErrorCode_Success = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetErrorCode_Failure", Value = 1)]
        SevenTargetErrorCode_Failure = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetErrorCode_GotAward", Value = 2)]
        SevenTargetErrorCode_GotAward = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetErrorCode_DontGetAward", Value = 3)]
        SevenTargetErrorCode_DontGetAward = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetErrorCode_InvalidDate", Value = 4)]
        SevenTargetErrorCode_InvalidDate = 4
    }
  
    /// <summary>
    /// Progress states for a seven-target entry, numbered 0 to 3 in the order the names list them.
    /// Zero is SevenTargetState_None, so a default value of this type means None, not Uncompleted.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SevenTargetState")]
    public enum SevenTargetState
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetState_None", Value = 0)]
        SevenTargetState_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetState_Uncompleted", Value = 1)]
        SevenTargetState_Uncompleted = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetState_CanGetAward", Value = 2)]
        SevenTargetState_CanGetAward = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenTargetState_Completed", Value = 3)]
        SevenTargetState_Completed = 3
    }

    /// <summary>
    /// Result codes for seven-day sign-in. Success is zero, which is also the C# default. The four
    /// failure codes take 1 to 4. The member name spelling matches its ProtoEnum Name exactly, and
    /// both strings must stay the same if either is edited.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SevenSignErrorCode")]
    public enum SevenSignErrorCode
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignErrorCode_Success", Value = 0)]
        SevenSignErrorCode_Success = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignErrorCode_Failure", Value = 1)]
        SevenSignErrorCode_Failure = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignErrorCode_InvalidDate", Value = 2)]
        SevenSignErrorCode_InvalidDate = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignErrorCode_GotAward", Value = 3)]
        SevenSignErrorCode_GotAward = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignErrorCode_NotEnoughtDiamond", Value = 4)]
        SevenSignErrorCode_NotEnoughtDiamond = 4
    }
  
    /// <summary>
    /// Per-day sign-in states, numbered 0 to 4, with None at zero and End at 4 as the last and
    /// largest member. The four real states therefore occupy 0 to 3, and End minus one gives 3, the
    /// highest of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SevenSignState")]
    public enum SevenSignState
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignState_None", Value = 0)]
        SevenSignState_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignState_CanGetAward", Value = 1)]
        SevenSignState_CanGetAward = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignState_GotAward", Value = 2)]
        SevenSignState_GotAward = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignState_CanRetroactive", Value = 3)]
        SevenSignState_CanRetroactive = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignState_End", Value = 4)]
        SevenSignState_End = 4
    }
  
    /// <summary>
    /// Days of the seven-day sign-in, numbered 1 to 7 with no member at zero. default(SevenSignDay)
    /// is 0, which matches no name. A zero-based day index i maps to (SevenSignDay)(i + 1): index 0
    /// gives SevenSignDay_First and index 6 gives SevenSignDay_Seventh.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SevenSignDay")]
    public enum SevenSignDay
    {
            
        /// <summary>
        /// The first day is 1, not 0. A zero-based index cast straight to this type lands one day
        /// early, and index 0 gives an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_First", Value = 1)]
        SevenSignDay_First = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Second", Value = 2)]
        SevenSignDay_Second = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Third", Value = 3)]
        SevenSignDay_Third = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Fourth", Value = 4)]
        SevenSignDay_Fourth = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Fifth", Value = 5)]
        SevenSignDay_Fifth = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Sixth", Value = 6)]
        SevenSignDay_Sixth = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SevenSignDay_Seventh", Value = 7)]
        SevenSignDay_Seventh = 7
    }
  
    /// <summary>
    /// Sign states for a single sign-in slot, numbered 0 to 3. NotSign is zero and so is the
    /// default. NormalAward and VipAward are separate values, not flags, so a slot holds exactly
    /// one of them and they cannot be combined.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SignState")]
    public enum SignState
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"SignState_NotSign", Value = 0)]
        SignState_NotSign = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SignState_NormalAward", Value = 1)]
        SignState_NormalAward = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SignState_VipAward", Value = 2)]
        SignState_VipAward = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"SignState_Expired", Value = 3)]
        SignState_Expired = 3
    }
  
    /// <summary>
    /// VIP feature identifiers. VipFuncType_None is zero, and values 1 to 34 are contiguous
    /// features. Code that loops over all features can run from 1 while the value is below
    /// VipFuncType_End, which is 35.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"VipFuncType")]
    public enum VipFuncType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_None", Value = 0)]
        VipFuncType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_BuyPhyCount", Value = 1)]
        VipFuncType_BuyPhyCount = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_EliteCopyResetCount", Value = 2)]
        VipFuncType_EliteCopyResetCount = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_SignDoubleAward", Value = 3)]
        VipFuncType_SignDoubleAward = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_AutoSignLadder", Value = 4)]
        VipFuncType_AutoSignLadder = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ConsortiaTrainningSocketLimitCount", Value = 5)]
        VipFuncType_ConsortiaTrainningSocketLimitCount = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_BuyFund", Value = 6)]
        VipFuncType_BuyFund = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_DailyTaskGetDiamond1", Value = 7)]
        VipFuncType_DailyTaskGetDiamond1 = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_DailyTaskGetDiamond2", Value = 8)]
        VipFuncType_DailyTaskGetDiamond2 = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_DailyConsumeGetDiamond", Value = 9)]
        VipFuncType_DailyConsumeGetDiamond = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_Potential", Value = 10)]
        VipFuncType_Potential = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_UniversalFragments", Value = 11)]
        VipFuncType_UniversalFragments = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ChatFontColor", Value = 12)]
        VipFuncType_ChatFontColor = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_BuyEquipmentMaterial", Value = 13)]
        VipFuncType_BuyEquipmentMaterial = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_GoldIslandCooldownTime", Value = 14)]
        VipFuncType_GoldIslandCooldownTime = 14,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_GoldIslandAddCount", Value = 15)]
        VipFuncType_GoldIslandAddCount = 15,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_StrikeLibraryCooldownTime", Value = 16)]
        VipFuncType_StrikeLibraryCooldownTime = 16,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_StrikeLibraryAddCount", Value = 17)]
        VipFuncType_StrikeLibraryAddCount = 17,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_GoddessFightCooldownTime", Value = 18)]
        VipFuncType_GoddessFightCooldownTime = 18,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_GoddessFightAddCount", Value = 19)]
        VipFuncType_GoddessFightAddCount = 19,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_SlideCooldownTime", Value = 20)]
        VipFuncType_SlideCooldownTime = 20,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_SlideAddCount", Value = 21)]
        VipFuncType_SlideAddCount = 21,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_SwimmingPoolPartyCooldownTime", Value = 22)]
        VipFuncType_SwimmingPoolPartyCooldownTime = 22,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_SwimmingPoolPartyAddCount", Value = 23)]
        VipFuncType_SwimmingPoolPartyAddCount = 23,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_VirtualWarCooldownTime", Value = 24)]
        VipFuncType_VirtualWarCooldownTime = 24,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_VirtualWarAddCount", Value = 25)]
        VipFuncType_VirtualWarAddCount = 25,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ArenaSkipFighting", Value = 26)]
        VipFuncType_ArenaSkipFighting = 26,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ArenaFailureAddTwoScore", Value = 27)]
        VipFuncType_ArenaFailureAddTwoScore = 27,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ArenaCooldownTime", Value = 28)]
        VipFuncType_ArenaCooldownTime = 28,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ClimbTowerSkipFighting", Value = 29)]
        VipFuncType_ClimbTowerSkipFighting = 29,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ClimbTowerArrivedHistoryHighestLayer", Value = 30)]
        VipFuncType_ClimbTowerArrivedHistoryHighestLayer = 30,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ClimbTowerAdditionalScorePrecent", Value = 31)]
        VipFuncType_ClimbTowerAdditionalScorePrecent = 31,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ExchangeGold", Value = 32)]
        VipFuncType_ExchangeGold = 32,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ConsortiaExchangeSendTimes", Value = 33)]
        VipFuncType_ConsortiaExchangeSendTimes = 33,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_ArrowBuyTimes", Value = 34)]
        VipFuncType_ArrowBuyTimes = 34,
            
        /// <summary>
        /// End is 35, the last and largest member. End minus one gives 34, which is the count of
        /// named features between None and End.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"VipFuncType_End", Value = 35)]
        VipFuncType_End = 35
    }
  
    /// <summary>
    /// Kinds of VIP operation, with None at zero and End at 3. The two real operations, BuyVipItem
    /// and GetVipItem, are 1 and 2, so a valid operation lies strictly between None and End.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"VipOperateType")]
    public enum VipOperateType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateType_None", Value = 0)]
        VipOperateType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateType_BuyVipItem", Value = 1)]
        VipOperateType_BuyVipItem = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateType_GetVipItem", Value = 2)]
        VipOperateType_GetVipItem = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateType_End", Value = 3)]
        VipOperateType_End = 3
    }
  
    /// <summary>
    /// Results of a VIP operation, numbered 0 to 5 with Success at zero, which is also the C#
    /// default. The codes form one list, not flags, so a result carries exactly one of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"VipOperateResult")]
    public enum VipOperateResult
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_Success", Value = 0)]
        VipOperateResult_Success = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_Failure", Value = 1)]
        VipOperateResult_Failure = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_BoughtVipItem", Value = 2)]
        VipOperateResult_BoughtVipItem = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_GotVipItem", Value = 3)]
        VipOperateResult_GotVipItem = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_NotEnoughtMoney", Value = 4)]
        VipOperateResult_NotEnoughtMoney = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"VipOperateResult_NotEnoughtVipLevel", Value = 5)]
        VipOperateResult_NotEnoughtVipLevel = 5
    }

    /// <summary>
    /// Relationship list kinds, with None at zero and members 1 to 6 before End at 7. One member,
    /// SearchResult, sits after End.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RelationshipType")]
    public enum RelationshipType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_None", Value = 0)]
        RelationshipType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_Friend", Value = 1)]
        RelationshipType_Friend = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_Blacklist", Value = 2)]
        RelationshipType_Blacklist = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_ApplyList", Value = 3)]
        RelationshipType_ApplyList = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_SystemRecommendFriend", Value = 4)]
        RelationshipType_SystemRecommendFriend = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_WeiChat", Value = 5)]
        RelationshipType_WeiChat = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_QQ", Value = 6)]
        RelationshipType_QQ = 6,
            
        /// <summary>
        /// End is 7, but SearchResult follows it at 8. A range check against End leaves
        /// SearchResult out. For example, iterating 1 through End minus one visits 1 to 6 only.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_End", Value = 7)]
        RelationshipType_End = 7,

        /// <summary>
        /// SearchResult is 8, one above End. Any array sized by RelationshipType_End, which holds 7
        /// slots for indexes 0 to 6, has no slot for it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipType_SearchResult", Value = 8)]
        RelationshipType_SearchResult = 8
    }
  
    /// <summary>
    /// Outcomes of relationship operations, numbered 1 to 13 with no member at zero.
    /// default(RelationshipOperatorType) is 0 and matches no name. A freshly created or never-set
    /// value is therefore neither None nor Success.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RelationshipOperatorType")]
    public enum RelationshipOperatorType
    {
            
        /// <summary>
        /// None is 1 and Success is 2, unlike the other result enums in this file, where zero means
        /// success. A comparison against zero does not test for success here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_None", Value = 1)]
        RelationshipOperatorType_None = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_Success", Value = 2)]
        RelationshipOperatorType_Success = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_Failure", Value = 3)]
        RelationshipOperatorType_Failure = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_FriendLimitCount", Value = 4)]
        RelationshipOperatorType_FriendLimitCount = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_OppositeFriendLimitCount", Value = 5)]
        RelationshipOperatorType_OppositeFriendLimitCount = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_PowerLimit", Value = 6)]
        RelationshipOperatorType_PowerLimit = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_NotExistCharacter", Value = 7)]
        RelationshipOperatorType_NotExistCharacter = 7,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_InOppositeBlacklist", Value = 8)]
        RelationshipOperatorType_InOppositeBlacklist = 8,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_YouAreFriend", Value = 9)]
        RelationshipOperatorType_YouAreFriend = 9,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_NotOpen", Value = 10)]
        RelationshipOperatorType_NotOpen = 10,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_TookEnergy", Value = 11)]
        RelationshipOperatorType_TookEnergy = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_NoFriendToPresentEnergy", Value = 12)]
        RelationshipOperatorType_NoFriendToPresentEnergy = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RelationshipOperatorType_End", Value = 13)]
        RelationshipOperatorType_End = 13
    }
  
    /// <summary>
    /// Broadcast category indexes, with EQUIP at 0 and HERO at 1, followed by NUM at 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"UserBroadcastTypeIndex")]
    public enum UserBroadcastTypeIndex
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"EQUIP", Value = 0)]
        EQUIP = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"HERO", Value = 1)]
        HERO = 1,
            
        /// <summary>
        /// NUM's value, 2, equals the number of members declared before it, EQUIP and HERO. An
        /// array of length NUM therefore has exactly one slot per category, at indexes 0 and 1.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"NUM", Value = 2)]
        NUM = 2
    }

    /// <summary>
    /// A single source kind, numbered 1, with no member at zero. default(SourceType) is 0 and has
    /// no name. Any value other than 1 is unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"SourceType")]
    public enum SourceType
    {
            
        /// <summary>
        /// The ProtoEnum Name here is lower case with underscores, like the C# identifier. The two
        /// must stay identical, since this file pairs each identifier with a schema name of the
        /// same spelling.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"source_type_mail", Value = 1)]
        source_type_mail = 1
    }
  
    /// <summary>
    /// Ranking list kinds. Values run 0 to 8 and then 11 to 14, for 13 members in all. Because 9
    /// and 10 are unused, the largest value plus one, 15, is not the member count, and arrays
    /// indexed by this enum need 15 slots.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RankListType")]
    public enum RankListType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_TotalPower", Value = 0)]
        RankListType_TotalPower = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_FormatPower", Value = 1)]
        RankListType_FormatPower = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_HeroPower", Value = 2)]
        RankListType_HeroPower = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_UserLevel", Value = 3)]
        RankListType_UserLevel = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ConsortiaLevel", Value = 4)]
        RankListType_ConsortiaLevel = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_HeroNum", Value = 5)]
        RankListType_HeroNum = 5,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ConsortiaBattleScore", Value = 6)]
        RankListType_ConsortiaBattleScore = 6,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_CkScore", Value = 7)]
        RankListType_CkScore = 7,
            
        /// <summary>
        /// RankListType_2048 is 8, and the next member is 11. The numbers 9 and 10 have no names in
        /// this enum.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_2048", Value = 8)]
        RankListType_2048 = 8,
            
        /// <summary>
        /// ArrowServer starts the second block at 11. These numbers are what go on the wire, so
        /// closing the gap by renumbering would change the encoded values.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ArrowServer", Value = 11)]
        RankListType_ArrowServer = 11,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ArrowFriend", Value = 12)]
        RankListType_ArrowFriend = 12,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ConsortiaHongbaoSend", Value = 13)]
        RankListType_ConsortiaHongbaoSend = 13,
            
        [global::ProtoBuf.ProtoEnum(Name = @"RankListType_ConsortiaHongbaoGrab", Value = 14)]
        RankListType_ConsortiaHongbaoGrab = 14
    }

    /// <summary>
    /// Mail operations, with None at zero, Take at 1, Read at 2 and End at 3 as the last and
    /// largest member. A valid operation is greater than None and less than End.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OperateMailType")]
    public enum OperateMailType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"OperateMailType_None", Value = 0)]
        OperateMailType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OperateMailType_Take", Value = 1)]
        OperateMailType_Take = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OperateMailType_Read", Value = 2)]
        OperateMailType_Read = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OperateMailType_End", Value = 3)]
        OperateMailType_End = 3
    }
    
    /// <summary>
    /// Results of title operations, numbered 0 to 4 with Success at zero, which is also the C#
    /// default. The failure reasons follow as 1 to 4 with no gaps.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"TitleOperateType")]
    public enum TitleOperateType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleOperateType_Success", Value = 0)]
        TitleOperateType_Success = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleOperateType_Failure", Value = 1)]
        TitleOperateType_Failure = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleOperateType_NotExist", Value = 2)]
        TitleOperateType_NotExist = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleOperateType_NotIndate", Value = 3)]
        TitleOperateType_NotIndate = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleOperateType_IsSame", Value = 4)]
        TitleOperateType_IsSame = 4
    }
  
    /// <summary>
    /// Validity kinds for a title, numbered 0 to 3, with None at zero as the default. Permanent,
    /// Use and Get are separate values, not flags, so a title carries only one of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"TitleIndateType")]
    public enum TitleIndateType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleIndateType_None", Value = 0)]
        TitleIndateType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleIndateType_Permanent", Value = 1)]
        TitleIndateType_Permanent = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleIndateType_Use", Value = 2)]
        TitleIndateType_Use = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"TitleIndateType_Get", Value = 3)]
        TitleIndateType_Get = 3
    }
  
    /// <summary>
    /// Training kinds, with None at zero, Normal at 1, Higher at 2 and End at 3, the largest value.
    /// The two real kinds are the values strictly between None and End.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MartialArtsTrainingType")]
    public enum MartialArtsTrainingType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingType_None", Value = 0)]
        MartialArtsTrainingType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingType_Normal", Value = 1)]
        MartialArtsTrainingType_Normal = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingType_Higher", Value = 2)]
        MartialArtsTrainingType_Higher = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingType_End", Value = 3)]
        MartialArtsTrainingType_End = 3
    }
  
    /// <summary>
    /// Training batch sizes as codes: One is 1 and Ten is 2. The numbers are positions in the list,
    /// not repeat counts, so a count of ten must not be cast to this type.
    /// (MartialArtsTrainingSubType)10 has no name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"MartialArtsTrainingSubType")]
    public enum MartialArtsTrainingSubType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingSubType_None", Value = 0)]
        MartialArtsTrainingSubType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingSubType_One", Value = 1)]
        MartialArtsTrainingSubType_One = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingSubType_Ten", Value = 2)]
        MartialArtsTrainingSubType_Ten = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"MartialArtsTrainingSubType_End", Value = 3)]
        MartialArtsTrainingSubType_End = 3
    }

    /// <summary>
    /// Workday welfare results, numbered 1 to 3, with Success at 1 and no member at zero.
    /// default(WorkdayWelfareErrorCode) is 0 and names nothing, so an unset value is not Success.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"WorkdayWelfareErrorCode")]
    public enum WorkdayWelfareErrorCode
    {
            
        /// <summary>
        /// Success is 1 here, where most result enums in this file use zero. Code that tests a
        /// result for zero gets the wrong answer for this type.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"WorkdayWelfareErrorCode_Success", Value = 1)]
        WorkdayWelfareErrorCode_Success = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"WorkdayWelfareErrorCode_Failure", Value = 2)]
        WorkdayWelfareErrorCode_Failure = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"WorkdayWelfareErrorCode_DontOpenFunction", Value = 3)]
        WorkdayWelfareErrorCode_DontOpenFunction = 3
    }
  
    /// <summary>
    /// Batch operation kinds, with None at zero and End at 5. Accept, Refuse, Present and Take take
    /// 1 to 4. End is the largest value, so a valid kind lies strictly between None and End.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OneKeyOperatorType")]
    public enum OneKeyOperatorType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_None", Value = 0)]
        OneKeyOperatorType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_Accept", Value = 1)]
        OneKeyOperatorType_Accept = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_Refuse", Value = 2)]
        OneKeyOperatorType_Refuse = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_Present", Value = 3)]
        OneKeyOperatorType_Present = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_Take", Value = 4)]
        OneKeyOperatorType_Take = 4,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorType_End", Value = 5)]
        OneKeyOperatorType_End = 5
    }
  
    /// <summary>
    /// Subkinds for batch operations, with None at zero and End at 4 as the last and largest
    /// member. The three real subkinds are 1 to 3, and End minus one gives 3, the highest of them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"OneKeyOperatorSubType")]
    public enum OneKeyOperatorSubType
    {
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorSubType_None", Value = 0)]
        OneKeyOperatorSubType_None = 0,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorSubType_WeiChat", Value = 1)]
        OneKeyOperatorSubType_WeiChat = 1,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorSubType_QQ", Value = 2)]
        OneKeyOperatorSubType_QQ = 2,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorSubType_GameInside", Value = 3)]
        OneKeyOperatorSubType_GameInside = 3,
            
        [global::ProtoBuf.ProtoEnum(Name = @"OneKeyOperatorSubType_End", Value = 4)]
        OneKeyOperatorSubType_End = 4
    }
  
}
