/*
 * Protobuf-net wire enum of dynamic activity result codes: Success is 0, and 1 through 8 each name
 * a distinct failure condition.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"DynamicActivityErrorCode")]
	public enum DynamicActivityErrorCode
	{
		/// <summary>
		/// Success is 0, the C# default, so an unassigned code reads as success rather than as an
		/// error.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_Success", Value = 0)]
		DynamicActivityErrorCode_Success = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_NotExist", Value = 1)]
		DynamicActivityErrorCode_NotExist = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_ConfigurationError", Value = 2)]
		DynamicActivityErrorCode_ConfigurationError = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_UnCompleted", Value = 3)]
		DynamicActivityErrorCode_UnCompleted = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_GotAward", Value = 4)]
		DynamicActivityErrorCode_GotAward = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_InvalidDate", Value = 5)]
		DynamicActivityErrorCode_InvalidDate = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_AwardIndexInvalid", Value = 6)]
		DynamicActivityErrorCode_AwardIndexInvalid = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_NotEnoughHammer", Value = 7)]
		DynamicActivityErrorCode_NotEnoughHammer = 7,
		/// <summary>
		/// Unlike most enums here there is no End or Max member; NotEnoughItem at 8 is the highest
		/// value, and 9 is the next unused one.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DynamicActivityErrorCode_NotEnoughItem", Value = 8)]
		DynamicActivityErrorCode_NotEnoughItem = 8
	}
}
