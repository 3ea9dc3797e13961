/*
 * Gives the result codes of a fight-team scour operation in protobuf messages: 0 for success, 1
 * for a generic failure, and 2 to 5 for the specific reasons each member names.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"FightTeamScourOperateResult")]
  public enum FightTeamScourOperateResult
  {
    
    /// <summary>
    /// Success is zero and therefore the C# default, so a result field left unassigned reads as
    /// success rather than failure.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_Success", Value=0)]
    FightTeamScourOperateResult_Success = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_Failure", Value=1)]
    FightTeamScourOperateResult_Failure = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_MartialArtsConditionLimit", Value=2)]
    FightTeamScourOperateResult_MartialArtsConditionLimit = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_MartialArtsUnlock", Value=3)]
    FightTeamScourOperateResult_MartialArtsUnlock = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_MartialArtsLock", Value=4)]
    FightTeamScourOperateResult_MartialArtsLock = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FightTeamScourOperateResult_NotEnoughCoin", Value=5)]
    FightTeamScourOperateResult_NotEnoughCoin = 5
  }
}
#pragma warning restore CS1591, CS0612, CS3021
