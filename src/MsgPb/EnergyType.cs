/*
 * Lists energy source kinds for protobuf messages with values 0 to 2, then EnergyType_End at 3,
 * which equals the count of members before it and so can bound a loop starting at 0.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"EnergyType")]
  public enum EnergyType
  {
    
    [global::ProtoBuf.ProtoEnum(Name=@"EnergyType_WeiChat", Value=0)]
    EnergyType_WeiChat = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EnergyType_QQ", Value=1)]
    EnergyType_QQ = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EnergyType_GameInside", Value=2)]
    EnergyType_GameInside = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EnergyType_End", Value=3)]
    EnergyType_End = 3
  }
}
#pragma warning restore CS1591, CS0612, CS3021
