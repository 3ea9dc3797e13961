/*
 * A protobuf-net message with one optional signed field; because its declared default is 0, a zero
 * value is left off the wire and an absent field reads back as 0.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Anti-addiction warning push; online_time is the time played, in seconds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AntiAddictionWarn")]
  public class AntiAddictionWarn : global::ProtoBuf.IExtensible
  {
    public AntiAddictionWarn() {}

    private int _online_time;
    /// <summary>
    /// At tag 1 as a varint, 3600 encodes as the bytes 08 90 1C.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"online_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int online_time
    {
      get { return _online_time; }
      set { _online_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
