/*
 * Protobuf-net wire enum with a single resource kind, Phy at 0, and Max at 1, one past it.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"ActivityBuyResourceType")]
	public enum ActivityBuyResourceType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"ActivityBuyResourceType_Phy", Value = 0)]
		ActivityBuyResourceType_Phy = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"ActivityBuyResourceType_Max", Value = 1)]
		ActivityBuyResourceType_Max = 1
	}
}
