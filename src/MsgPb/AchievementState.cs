/*
 * Protobuf-net wire enum for an achievement's state, numbered 0 through 4 in the order listed.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"AchievementState")]
	public enum AchievementState
	{
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementState_None", Value = 0)]
		AchievementState_None = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementState_Uncompleted", Value = 1)]
		AchievementState_Uncompleted = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementState_Completed", Value = 2)]
		AchievementState_Completed = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementState_CanGetAward", Value = 3)]
		AchievementState_CanGetAward = 3,
		/// <summary>
		/// End, at 4, sits one above CanGetAward and closes the range; each attribute Value must
		/// equal the C# value beside it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementState_End", Value = 4)]
		AchievementState_End = 4
	}
}
