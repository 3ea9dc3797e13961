/*
 * Encodes a reply to a friend application in protobuf messages; Refuse is 0, the C# default, so an
 * unset reply reads as a refusal, and Agree is 1.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"FriendApplyOperateResult")]
  public enum FriendApplyOperateResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"FriendApplyOperateResult_Refuse", Value=0)]
    FriendApplyOperateResult_Refuse = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FriendApplyOperateResult_Agree", Value=1)]
    FriendApplyOperateResult_Agree = 1
  }
}
#pragma warning restore CS1591, CS0612, CS3021
