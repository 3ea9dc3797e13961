/*
 * Lists four function status codes for protobuf messages, numbered 0 to 3; FunctionError_null is
 * 0, the value any unassigned field of this type holds, and forbidden, lock and canuse follow.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"FunctionError")]
  public enum FunctionError
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"FunctionError_null", Value=0)]
    FunctionError_null = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FunctionError_forbidden", Value=1)]
    FunctionError_forbidden = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FunctionError_lock", Value=2)]
    FunctionError_lock = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"FunctionError_canuse", Value=3)]
    FunctionError_canuse = 3
  }
}
#pragma warning restore CS1591, CS0612, CS3021
