/*
 * Batches ArrowAction messages into one request: protobuf-net writes each list item as its own
 * length-delimited sub-message under tag 1 and reads them back in the same order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowAction")]
  public class ReqArrowAction : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// No setter; decoding appends to this list, and an empty batch simply leaves it empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArrowAction> _action = new global::System.Collections.Generic.List<ArrowAction>();
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowAction() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArrowAction> action
    {
      get { return _action; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
