/*
 * Reply carrying one int res_code at tag 1. Because 0 is the DefaultValue, a res_code of 0 is not
 * written and a decoder reads a missing field as 0. The meaning of each code is not defined here.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumBreak")]
  public class RespAlbumBreak : global::ProtoBuf.IExtensible
  {
    
    private int _res_code;
    private global::ProtoBuf.IExtension extensionObject;

    public RespAlbumBreak() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
