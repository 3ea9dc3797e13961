/*
 * Has no fields; an instance serializes to an empty payload unless the extension object holds
 * fields kept from decoding.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowStart")]
  public class ReqArrowStart : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowStart() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
