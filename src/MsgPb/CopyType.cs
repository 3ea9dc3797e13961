/*
 * Protobuf-net wire enum of copy kinds: None is 0 and the C# default, Normal, Elite and Nightmare
 * are 1 to 3, and End at 4 is one past the last.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"CopyType")]
	public enum CopyType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"CopyType_None", Value = 0)]
		CopyType_None = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"CopyType_Normal", Value = 1)]
		CopyType_Normal = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"CopyType_Elite", Value = 2)]
		CopyType_Elite = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"CopyType_Nightmare", Value = 3)]
		CopyType_Nightmare = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"CopyType_End", Value = 4)]
		CopyType_End = 4
	}
}
