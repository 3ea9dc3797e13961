/*
 * Enumerates the three award states carried in protobuf messages, numbered 0 to 2; the C# zero
 * default makes an unassigned state read as DynamicAward_not_reach.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"DynamicAwardState")]
  public enum DynamicAwardState
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicAward_not_reach", Value=0)]
    DynamicAward_not_reach = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicAward_not_get", Value=1)]
    DynamicAward_not_get = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicAward_has_get", Value=2)]
    DynamicAward_has_get = 2
  }
}
#pragma warning restore CS1591, CS0612, CS3021
