/*
 * Request with one optional ulong role_id at tag 1. A role_id of 0 is omitted on write and reads
 * back as 0, so 0 cannot be told apart from an unset field.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowSend")]
  public class ReqArrowSend : global::ProtoBuf.IExtensible
  {
    
    private ulong _role_id;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowSend() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
