/*
 * Protobuf-net wire enum of daily target kinds, with Min at 0 and Max at 8 bounding the seven real
 * targets 1 through 7.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"DailyTargetType")]
	public enum DailyTargetType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_Min", Value = 0)]
		DailyTargetType_Min = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_NormalCopyPassed", Value = 1)]
		DailyTargetType_NormalCopyPassed = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_ArenaRanking", Value = 2)]
		DailyTargetType_ArenaRanking = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_ClimbingTowerLayer", Value = 3)]
		DailyTargetType_ClimbingTowerLayer = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_EliteCopyPassed", Value = 4)]
		DailyTargetType_EliteCopyPassed = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_FighterCountByStarLevel", Value = 5)]
		DailyTargetType_FighterCountByStarLevel = 5,
		/// <summary>
		/// Some names echo CounterType members but the numbers differ:
		/// FighterSpecialEquipmentWakeup is 6 here and 11 there, FightTeamLevel 7 here and 43
		/// there, so casting between the two enums by value mismatches them.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_FighterSpecialEquipmentWakeup", Value = 6)]
		DailyTargetType_FighterSpecialEquipmentWakeup = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_FightTeamLevel", Value = 7)]
		DailyTargetType_FightTeamLevel = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"DailyTargetType_Max", Value = 8)]
		DailyTargetType_Max = 8
	}
}
