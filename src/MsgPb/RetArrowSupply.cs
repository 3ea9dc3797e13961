/*
 * Reply with three optional ints, retcode, supply_cnt and left_arrow_cnt, at tags 1 to 3.
 * protobuf-net drops any that equal 0 and writes the rest as plain varints, so a negative value
 * costs ten bytes.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowSupply")]
  public class RetArrowSupply : global::ProtoBuf.IExtensible
  {
    
    private int _retcode;
    private int _supply_cnt;
    private int _left_arrow_cnt;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowSupply() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// Sent separately from left_arrow_cnt; this class computes neither from the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"supply_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int supply_cnt
    {
      get { return _supply_cnt; }
      set { _supply_cnt = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_arrow_cnt
    {
      get { return _left_arrow_cnt; }
      set { _left_arrow_cnt = value; }
    }
  
    /// <summary>
    /// Returns the holder of unrecognised fields and creates it only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
