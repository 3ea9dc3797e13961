/*
 * Declares three protobuf-net contracts that report a change to one hero, each keyed by typeID at
 * tag 1 with the changed values at later tags. HeroExpChg and HeroFexpChg share field names and
 * tags, but exp is uint in the first and int in the second, so only HeroFexpChg can hold a
 * negative value. A field left at 0 is not written, so a receiver cannot tell a value of 0 from
 * one that was not sent.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Pushed when a hero's experience changes; typeID is the hero config id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroExpChg")]
  public class HeroExpChg : global::ProtoBuf.IExtensible
  {
    public HeroExpChg() {}

    private int _typeID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }
    /// <summary>
    /// uint exp is written as an unsigned varint: 300 encodes as 0xAC 0x02 after the key byte 0x10.
    /// A value of 0 is not written at all, and an int source has to be cast before it can be
    /// assigned here.
    /// </summary>
    private uint _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(uint))]
    public uint exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pushed when a hero's firstly (cultivate) experience changes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFexpChg")]
  public class HeroFexpChg : global::ProtoBuf.IExtensible
  {
    public HeroFexpChg() {}

    private int _typeID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }
    /// <summary>
    /// This exp is a signed int in TwosComplement format, so a negative value costs ten bytes on
    /// the wire. A value of 0 is omitted and decodes back as 0.
    /// </summary>
    private int _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pushed when a hero's firstly level and quality change.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroFlvChg")]
  public class HeroFlvChg : global::ProtoBuf.IExtensible
  {
    public HeroFlvChg() {}

    private int _typeID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int typeID
    {
      get { return _typeID; }
      set { _typeID = value; }
    }
    private int _lv;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    /// <summary>
    /// fquality at tag 3 is independent of lv at tag 2. A message that sets only fquality leaves lv
    /// at 0 on the receiver, which looks the same as an lv actually sent as 0.
    /// </summary>
    private int _fquality;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fquality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fquality
    {
      get { return _fquality; }
      set { _fquality = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Tags received in any of these three messages that the class does not declare are kept in
    /// extensionObject through this method rather than dropped.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
