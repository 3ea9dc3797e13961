/*
 * Protobuf-net wire enum naming arrow actions: min is 0, and shooting, using a result, and opening
 * or ending a skill take 1 through 4.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"ArrowActionType")]
	public enum ArrowActionType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"ArrowActionType_min", Value = 0)]
		ArrowActionType_min = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"ArrowActionType_Shot_Arrow", Value = 1)]
		ArrowActionType_Shot_Arrow = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"ArrowActionType_Use_Arrow_Result", Value = 2)]
		ArrowActionType_Use_Arrow_Result = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"ArrowActionType_Open_Skill", Value = 3)]
		ArrowActionType_Open_Skill = 3,
		/// <summary>
		/// No member closes the range; End_Skill at 4 is simply the highest value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ArrowActionType_End_Skill", Value = 4)]
		ArrowActionType_End_Skill = 4
	}
}
