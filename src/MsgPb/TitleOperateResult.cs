/*
 * Wraps one int result for a title operation as a protobuf-net message, with the usual extension
 * store for undeclared fields.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Result of a title operation; result is a TitleOperateType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleOperateResult")]
  public class TitleOperateResult : global::ProtoBuf.IExtensible
  {
    public TitleOperateResult() {}

    private int _result;
    /// <summary>
    /// A result of 0 matches DefaultValue and is not written, so such a message encodes to zero
    /// bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
