/*
 * Protobuf-net wire enum reporting whether an achievement operation succeeded (0) or failed (1);
 * being 0, success is also the C# default.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name = @"AchievementOperateResult")]
	public enum AchievementOperateResult
	{
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementOperateResult_Success", Value = 0)]
		AchievementOperateResult_Success = 0,
		[global::ProtoBuf.ProtoEnum(Name = @"AchievementOperateResult_Failure", Value = 1)]
		AchievementOperateResult_Failure = 1
	}
}
