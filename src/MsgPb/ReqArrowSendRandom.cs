/*
 * Request with no fields: its only content is the message type itself, plus any unknown fields
 * protobuf-net stored in the extension object.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowSendRandom")]
  public class ReqArrowSendRandom : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowSendRandom() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
