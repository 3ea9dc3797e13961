/*
 * Protobuf-net wire enum listing counter kinds, which by name run from fighter and equipment stats
 * through copy progress, arena and tower results, currency totals, shop refreshes and activity
 * participation. Values run 0 through 79 with no gap, and each attribute Value equals its C#
 * value, so a numeric cast maps straight to a member. None at 0 is the C# default and End at 79
 * closes the list; because 0 through 78 are all used, End equals the count of members before it.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"CounterType")]
	public enum CounterType
	{
		/// <summary>
		/// None (0) is what an unassigned CounterType field holds, since C# enums default to 0.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_None", Value = 0)]
		CounterType_None = 0,
		/// <summary>
		/// Values 1 through 14 pair Using counters with Highest ones for fighter quality, level and
		/// star level and for equipment level, quality and wakeup star; the two forms are separate
		/// members with separate numbers, for example UsingFighterLevel is 3 and
		/// FighterHighestLevel is 4.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterQuality", Value = 1)]
		CounterType_UsingFighterQuality = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterHighestQuality", Value = 2)]
		CounterType_FighterHighestQuality = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterLevel", Value = 3)]
		CounterType_UsingFighterLevel = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterHighestLevel", Value = 4)]
		CounterType_FighterHighestLevel = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterCount", Value = 5)]
		CounterType_FighterCount = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterHighestStarLevel", Value = 6)]
		CounterType_FighterHighestStarLevel = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterStarLevel", Value = 7)]
		CounterType_UsingFighterStarLevel = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EquipmentHighestLevel", Value = 8)]
		CounterType_EquipmentHighestLevel = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterEquipmentLevel", Value = 9)]
		CounterType_UsingFighterEquipmentLevel = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterHighestEquipmentQuality", Value = 10)]
		CounterType_FighterHighestEquipmentQuality = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterSpecialEquipmentWakeup", Value = 11)]
		CounterType_FighterSpecialEquipmentWakeup = 11,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterEquipmentQuality", Value = 12)]
		CounterType_UsingFighterEquipmentQuality = 12,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterEquipmentWakeupHighestStar", Value = 13)]
		CounterType_FighterEquipmentWakeupHighestStar = 13,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingFighterEquipmentWakeupHighestStar", Value = 14)]
		CounterType_UsingFighterEquipmentWakeupHighestStar = 14,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_UsingSkillCount", Value = 15)]
		CounterType_UsingSkillCount = 15,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountGetTalent", Value = 16)]
		CounterType_TotalCountGetTalent = 16,
		/// <summary>
		/// 17 through 22 cover normal and elite copies, but not in matching order: star count goes
		/// 17 to 20 (+3), chapter 19 to 21 (+2) and challenge success 18 to 22 (+4), so no fixed
		/// offset pairs a normal member with its elite one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_NormalCopyStarCount", Value = 17)]
		CounterType_NormalCopyStarCount = 17,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ChallengeSuccessNormalCopyCount", Value = 18)]
		CounterType_ChallengeSuccessNormalCopyCount = 18,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_NormalCopyChapter", Value = 19)]
		CounterType_NormalCopyChapter = 19,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EliteCopyStarCount", Value = 20)]
		CounterType_EliteCopyStarCount = 20,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EliteCopyChapter", Value = 21)]
		CounterType_EliteCopyChapter = 21,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ChallengeSuccessEliteCopyCount", Value = 22)]
		CounterType_ChallengeSuccessEliteCopyCount = 22,
		/// <summary>
		/// 23 and 24 count wins in arena and sky ladder; ArenaChallengeCount is a separate member
		/// at 36, so win and challenge counters are not adjacent.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ArenaChallengeWinCount", Value = 23)]
		CounterType_ArenaChallengeWinCount = 23,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_SkyLadderChallengeWinCount", Value = 24)]
		CounterType_SkyLadderChallengeWinCount = 24,
		/// <summary>
		/// 25 through 28 count repeated actions: climb tower resets, mysterious shop refreshes,
		/// daily login signs and PointGoldHandCount.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ClimbTowerResetCount", Value = 25)]
		CounterType_ClimbTowerResetCount = 25,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_MysteriousShopRefreshCount", Value = 26)]
		CounterType_MysteriousShopRefreshCount = 26,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EverydayLoginSignCount", Value = 27)]
		CounterType_EverydayLoginSignCount = 27,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_PointGoldHandCount", Value = 28)]
		CounterType_PointGoldHandCount = 28,
		/// <summary>
		/// 29 through 34 are running totals of currencies gained; the gold and diamond spending
		/// members sit at 41 and 42, so each gain and cost pair differs by 12 (29 vs 41, 30 vs 42).
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountGetGold", Value = 29)]
		CounterType_TotalCountGetGold = 29,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountGetDiamond", Value = 30)]
		CounterType_TotalCountGetDiamond = 30,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountArenaCoin", Value = 31)]
		CounterType_TotalCountArenaCoin = 31,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountClimbTowerCoin", Value = 32)]
		CounterType_TotalCountClimbTowerCoin = 32,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountSkyLadderCoin", Value = 33)]
		CounterType_TotalCountSkyLadderCoin = 33,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_TotalCountLaborUnionCoin", Value = 34)]
		CounterType_TotalCountLaborUnionCoin = 34,
		/// <summary>
		/// 35 through 44 are single counters with no shared pattern, so each must be looked up by
		/// name rather than by position.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ThrowDiamondCard", Value = 35)]
		CounterType_ThrowDiamondCard = 35,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ArenaChallengeCount", Value = 36)]
		CounterType_ArenaChallengeCount = 36,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FirstHand", Value = 37)]
		CounterType_FirstHand = 37,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ClimbTowerHighestLayer", Value = 38)]
		CounterType_ClimbTowerHighestLayer = 38,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_CloneTeamCount", Value = 39)]
		CounterType_CloneTeamCount = 39,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ChipTreasureCount", Value = 40)]
		CounterType_ChipTreasureCount = 40,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_CostGold", Value = 41)]
		CounterType_CostGold = 41,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_CostDiamond", Value = 42)]
		CounterType_CostDiamond = 42,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FightTeamLevel", Value = 43)]
		CounterType_FightTeamLevel = 43,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FightPoint", Value = 44)]
		CounterType_FightPoint = 44,
		/// <summary>
		/// 45 and 46 count equipment by quality, green then blue; no other quality color has a
		/// member here.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EquipmentQualityCountByGreen", Value = 45)]
		CounterType_EquipmentQualityCountByGreen = 45,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_EquipmentQualityCountByBlue", Value = 46)]
		CounterType_EquipmentQualityCountByBlue = 46,
		/// <summary>
		/// Climb tower members are spread over 25, 32, 38, 47, 48 and 64, so code gathering every
		/// tower counter cannot use one contiguous range.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ClimbTowerFinishCount", Value = 47)]
		CounterType_ClimbTowerFinishCount = 47,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ClimbTowerFoundFighterCount", Value = 48)]
		CounterType_ClimbTowerFoundFighterCount = 48,
		/// <summary>
		/// ShopRefreshCount (49) is distinct from the per-shop refresh counters at 62 through 65
		/// and from MysteriousShopRefreshCount at 26, so a check for shop refreshes has to name the
		/// exact member it means.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ShopRefreshCount", Value = 49)]
		CounterType_ShopRefreshCount = 49,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_AddExpCountToOtherPlayerFighter", Value = 50)]
		CounterType_AddExpCountToOtherPlayerFighter = 50,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_DailyTaskFinishCount", Value = 51)]
		CounterType_DailyTaskFinishCount = 51,
		/// <summary>
		/// The three Consortia members are adjacent at 52, 53 and 54.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ConsortiaContributeCount", Value = 52)]
		CounterType_ConsortiaContributeCount = 52,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ConsortiaLotteryMaryCount", Value = 53)]
		CounterType_ConsortiaLotteryMaryCount = 53,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ConsortiaTreasureCount", Value = 54)]
		CounterType_ConsortiaTreasureCount = 54,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FighterEatFoodCount", Value = 55)]
		CounterType_FighterEatFoodCount = 55,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_CommonFragmentUseCount", Value = 56)]
		CounterType_CommonFragmentUseCount = 56,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_FightTeamScourThreeNegativeCount", Value = 57)]
		CounterType_FightTeamScourThreeNegativeCount = 57,
		/// <summary>
		/// 58 through 61 count fighters by star level, quality and equipment quality suit, and
		/// fighter equipment by star level; GetEquipmentCountByStarLevel at 75 is a separate member
		/// from the fighter equipment one at 61.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GetFighterCountByStarLevel", Value = 58)]
		CounterType_GetFighterCountByStarLevel = 58,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GetFighterCountByQuality", Value = 59)]
		CounterType_GetFighterCountByQuality = 59,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GetFighterCountByEquipmentQualitySuit", Value = 60)]
		CounterType_GetFighterCountByEquipmentQualitySuit = 60,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GetFighterEquipmentCountByStarLevel", Value = 61)]
		CounterType_GetFighterEquipmentCountByStarLevel = 61,
		/// <summary>
		/// 62 through 65 are refresh counters for grocery, arena, climb tower and club shops, one
		/// member per shop.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_RefreshGroceryCount", Value = 62)]
		CounterType_RefreshGroceryCount = 62,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_RefreshArenaShopCount", Value = 63)]
		CounterType_RefreshArenaShopCount = 63,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_RefreshClimbTowerShopCount", Value = 64)]
		CounterType_RefreshClimbTowerShopCount = 64,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_RefreshClubShopCount", Value = 65)]
		CounterType_RefreshClubShopCount = 65,
		/// <summary>
		/// 66 through 74 count participation: friends added, SwimmingPoolParty, Slide,
		/// StrikeLibrary, GoddessFight, VirtualWar and GoldIsland, shop purchases and daily
		/// activity joins.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_AddFriendCount", Value = 66)]
		CounterType_AddFriendCount = 66,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_SwimmingPoolPartyCount", Value = 67)]
		CounterType_SwimmingPoolPartyCount = 67,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_SlideCount", Value = 68)]
		CounterType_SlideCount = 68,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_StrikeLibraryCount", Value = 69)]
		CounterType_StrikeLibraryCount = 69,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GoddessFightCount", Value = 70)]
		CounterType_GoddessFightCount = 70,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_VirtualWarCount", Value = 71)]
		CounterType_VirtualWarCount = 71,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GoldIslandCount", Value = 72)]
		CounterType_GoldIslandCount = 72,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_ShopBuyItemCount", Value = 73)]
		CounterType_ShopBuyItemCount = 73,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_DailyActivityJoinCount", Value = 74)]
		CounterType_DailyActivityJoinCount = 74,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_GetEquipmentCountByStarLevel", Value = 75)]
		CounterType_GetEquipmentCountByStarLevel = 75,
		/// <summary>
		/// 76 through 78 break from the CamelCase names with upper-case STARSTONE suffixes, and
		/// each attribute Name repeats that spelling exactly, so a rename has to change both.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_STARSTONE_FINISH", Value = 76)]
		CounterType_STARSTONE_FINISH = 76,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_STARSTONE_ATTACK", Value = 77)]
		CounterType_STARSTONE_ATTACK = 77,
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_STARSTONE_HELP", Value = 78)]
		CounterType_STARSTONE_HELP = 78,
		/// <summary>
		/// End (79) is one past the last real counter, STARSTONE_HELP at 78; inserting a counter
		/// before End means giving it 79 and End a higher number, which changes End's value on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"CounterType_End", Value = 79)]
		CounterType_End = 79
	}
}
