/*
 * Reply with a list of ulong role_id values at tag 1 and an int retcode at tag 2. The list is
 * written unpacked, one varint per id in list order, and an empty list writes nothing for tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowSendRandom")]
  public class RetArrowSendRandom : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// No setter, so decoding adds ids to this existing list; duplicates are not removed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _role_id = new global::System.Collections.Generic.List<ulong>();
    private int _retcode;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowSendRandom() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<ulong> role_id
    {
      get { return _role_id; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
