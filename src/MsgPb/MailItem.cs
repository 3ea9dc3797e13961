/*
 * Describes one attached item as a protobuf-net message with three optional varint fields, nested
 * by MailData and MailItemList. Each member's DefaultValue is zero, so a zero value is left off
 * the wire. An item with all three fields at 0 serializes to no bytes, while one with only count
 * 300 writes key 0x10 followed by 0xAC 0x02.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailItem")]
  public class MailItem : global::ProtoBuf.IExtensible
  {
    public MailItem() {}
    
    private uint _itembaseid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itembaseid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint itembaseid
    {
      get { return _itembaseid; }
      set { _itembaseid = value; }
    }

    private uint _count = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint count
    {
      get { return _count; }
      set { _count = value; }
    }

    /// <summary>
    /// 64-bit, unlike the 32-bit create_time on MailData, so copying between the two can lose high
    /// bits.
    /// </summary>
    private ulong _create_time = default(ulong);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
