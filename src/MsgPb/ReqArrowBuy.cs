/*
 * Has no fields of its own, so sending it is the whole request; it serializes to zero bytes unless
 * extension data was kept from an earlier read.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowBuy")]
  public class ReqArrowBuy : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowBuy() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
