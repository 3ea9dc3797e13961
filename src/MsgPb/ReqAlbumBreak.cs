/*
 * Request message with a single int id at tag 1. An id of 0 is not written, so the receiver cannot
 * tell 0 from an absent id. Unknown fields survive in the extension object.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumBreak")]
  public class ReqAlbumBreak : global::ProtoBuf.IExtensible
  {
    
    private int _id;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqAlbumBreak() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
