/*
 * Protobuf-net wire enum for a chat payload's form: two text kinds (0, 1) and two binary kinds,
 * voice and picture (2, 3); TEXT_NORMAL is the C# default.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"ChatContentType")]
	public enum ChatContentType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"TEXT_NORMAL", Value = 0)]
		TEXT_NORMAL = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"TEXT_INDEX", Value = 1)]
		TEXT_INDEX = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"BINARY_VOICE", Value = 2)]
		BINARY_VOICE = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"BINARY_PICTURE", Value = 3)]
		BINARY_PICTURE = 3
	}
}
