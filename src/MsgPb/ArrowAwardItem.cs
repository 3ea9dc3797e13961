/*
 * Pairs an int id with an int right_value at tags 1 and 2 as a small protobuf-net message. A field
 * equal to 0 is left out when written and reads back as 0, so a zero and an absent field look the
 * same.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArrowAwardItem")]
  public class ArrowAwardItem : global::ProtoBuf.IExtensible
  {
    
    private int _id;
    private int _right_value;
    private global::ProtoBuf.IExtension extensionObject;

    public ArrowAwardItem() {}
    
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative id costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"right_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int right_value
    {
      get { return _right_value; }
      set { _right_value = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
