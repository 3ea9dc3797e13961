/*
 * Reply whose only field is an int retcode at tag 1. A retcode of 0 is omitted on write and read
 * back as 0, and no code values are defined in this class.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowSend")]
  public class RetArrowSend : global::ProtoBuf.IExtensible
  {
    
    private int _retcode;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowSend() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
