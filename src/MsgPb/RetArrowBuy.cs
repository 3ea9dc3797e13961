/*
 * Reply with three ints, retcode, buycnt and left_arrow_cnt, at tags 1 to 3, each optional with
 * default 0. Any of them equal to 0 is left out of the encoded message, so a decoder gets 0 for
 * it.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowBuy")]
  public class RetArrowBuy : global::ProtoBuf.IExtensible
  {
    
    private int _retcode;
    private int _buycnt;
    private int _left_arrow_cnt;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowBuy() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// buycnt and left_arrow_cnt are separate values; nothing here derives one from the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buycnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int buycnt
    {
      get { return _buycnt; }
      set { _buycnt = value; }
    }
    /// <summary>
    /// 0 is not written, so a reader cannot tell a count of zero from an absent count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_arrow_cnt
    {
      get { return _left_arrow_cnt; }
      set { _left_arrow_cnt = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
