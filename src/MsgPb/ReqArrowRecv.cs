/*
 * Request carrying a list of ulong role ids at tag 1. The list is written unpacked, one
 * tag-and-varint pair per id, and duplicates are kept as given.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowRecv")]
  public class ReqArrowRecv : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Appended to on decode, never replaced, since the property has no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _role_id = new global::System.Collections.Generic.List<ulong>();
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowRecv() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<ulong> role_id
    {
      get { return _role_id; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
