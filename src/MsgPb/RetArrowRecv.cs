/*
 * Reply with a retcode, an add_arrow_cnt, a left_arrow_cnt and a list of ulong get_role_id values.
 * Tags 1, 2 and 4 hold the ints, and tag 3 holds the unpacked list, one varint per id. The class
 * keeps no relation between the list's length and add_arrow_cnt.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowRecv")]
  public class RetArrowRecv : global::ProtoBuf.IExtensible
  {
    
    private int _retcode;
    private int _add_arrow_cnt;
    /// <summary>
    /// Declared between the int fields but identified only by tag 3; it has no setter, and decoding
    /// appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _get_role_id = new global::System.Collections.Generic.List<ulong>();
    private int _left_arrow_cnt;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowRecv() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// Zero is the default and is not sent, so a count of 0 and an absent count decode alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int add_arrow_cnt
    {
      get { return _add_arrow_cnt; }
      set { _add_arrow_cnt = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"get_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<ulong> get_role_id
    {
      get { return _get_role_id; }
    }
  
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_arrow_cnt
    {
      get { return _left_arrow_cnt; }
      set { _left_arrow_cnt = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
