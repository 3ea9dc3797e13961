/*
 * Reply with a single int res_code. protobuf-net omits it when it is 0, and a negative code is
 * written as a ten-byte varint because TwosComplement does not zigzag-encode.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumHeroLeave")]
  public class RespAlbumHeroLeave : global::ProtoBuf.IExtensible
  {
    
    private int _res_code;
    private global::ProtoBuf.IExtension extensionObject;

    public RespAlbumHeroLeave() {}
    
    /// <summary>
    /// Codes are plain ints; this class checks no range.
    /// </summary>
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
