/*
 * Holds the two result codes of a fight-team training operation for protobuf messages; Success is
 * 0, so an unassigned result reads as success, and Failure is 1.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"FightTeamTrainingOperateResult")]
  public enum FightTeamTrainingOperateResult
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamTrainingOperateResult_Success", Value=0)]
    FightTeamTrainingOperateResult_Success = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamTrainingOperateResult_Failure", Value=1)]
    FightTeamTrainingOperateResult_Failure = 1
  }
}
#pragma warning restore CS1591, CS0612, CS3021
