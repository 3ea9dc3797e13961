/*
 * Defines equipment quality grades for protobuf messages as one contiguous run from 0 to 25,
 * grouped by colour in the order White, Green, Blue, Purple, Orange, Red. Each colour's base
 * member is followed by numbered steps. A higher number therefore always sits in a later colour or
 * a later step of the same colour, so integer comparison of two grades follows that order.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"EquipmentQuality")]
  public enum EquipmentQuality
  {
    
    /// <summary>
    /// None is zero, the C# default for this type, so equipment whose quality field is never set
    /// reads as having no grade rather than White.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_None", Value=0)]
    EquipmentQuality_None = 0,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_White", Value=1)]
    EquipmentQuality_White = 1,
    
    /// <summary>
    /// Step counts grow by colour: Green has two steps after its base, Blue three, Purple four, and
    /// Orange and Red five each, while White has none. For example, Blue is 5, BlueThree is 8, and
    /// the next value, 9, is already Purple.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_Green", Value=2)]
    EquipmentQuality_Green = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_GreenOne", Value=3)]
    EquipmentQuality_GreenOne = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_GreenTwo", Value=4)]
    EquipmentQuality_GreenTwo = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_Blue", Value=5)]
    EquipmentQuality_Blue = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_BlueOne", Value=6)]
    EquipmentQuality_BlueOne = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_BlueTwo", Value=7)]
    EquipmentQuality_BlueTwo = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_BlueThree", Value=8)]
    EquipmentQuality_BlueThree = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_Purple", Value=9)]
    EquipmentQuality_Purple = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_PurpleOne", Value=10)]
    EquipmentQuality_PurpleOne = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_PurpleTwo", Value=11)]
    EquipmentQuality_PurpleTwo = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_PurpleThree", Value=12)]
    EquipmentQuality_PurpleThree = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_PurpleFour", Value=13)]
    EquipmentQuality_PurpleFour = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_Orange", Value=14)]
    EquipmentQuality_Orange = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_OrangeOne", Value=15)]
    EquipmentQuality_OrangeOne = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_OrangeTwo", Value=16)]
    EquipmentQuality_OrangeTwo = 16,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_OrangeThree", Value=17)]
    EquipmentQuality_OrangeThree = 17,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_OrangeFour", Value=18)]
    EquipmentQuality_OrangeFour = 18,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_OrangeFive", Value=19)]
    EquipmentQuality_OrangeFive = 19,
    
    /// <summary>
    /// Red occupies 20 to 25 and holds the highest value; a new grade above RedFive would take 26
    /// to keep the run contiguous.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_Red", Value=20)]
    EquipmentQuality_Red = 20,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_RedOne", Value=21)]
    EquipmentQuality_RedOne = 21,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_RedTwo", Value=22)]
    EquipmentQuality_RedTwo = 22,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_RedThree", Value=23)]
    EquipmentQuality_RedThree = 23,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_RedFour", Value=24)]
    EquipmentQuality_RedFour = 24,
    
    [global::ProtoBuf.ProtoEnum(Name=@"EquipmentQuality_RedFive", Value=25)]
    EquipmentQuality_RedFive = 25
  }
}
#pragma warning restore CS1591, CS0612, CS3021
