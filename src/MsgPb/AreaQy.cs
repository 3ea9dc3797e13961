/*
 * Three protobuf-net contracts share one scheme: areaQyReq has no fields of its own, areaQyRet
 * carries a repeated list of areaQyItem rows at tag 1 with two ints after it, and each row holds
 * seven optional scalars. Any scalar equal to its declared default (0 or the empty string) is left
 * off the wire, so a reader cannot tell a zero from an absent field. Every class keeps tags it
 * does not declare in its extension object, so those bytes survive a read and re-write.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Asks for the arena rank list (REQ_AREA_RANK).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"areaQyReq")]
  public class areaQyReq : global::ProtoBuf.IExtensible
  {
    public areaQyReq() {}

    /// <summary>
    /// With no members, an instance serializes to zero bytes unless unknown tags were stored here
    /// by an earlier read, so the body alone cannot identify the message type.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One arena rank row: the player, his guild (empty for none), head icon (UserHeadObj id, 0 for a robot), power, VIP level and level.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"areaQyItem")]
  public class areaQyItem : global::ProtoBuf.IExtensible
  {
    public areaQyItem() {}

    private ulong _userid;
    /// <summary>
    /// A ulong at tag 1 is written as key byte 08 and then 7 bits per byte, so ids up to 127 take
    /// one byte and the largest take ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    /// <summary>
    /// Starts as the empty string, which is also the declared default, so a row without tag 2 gives
    /// an empty name rather than null.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _guild = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string guild
    {
      get { return _guild; }
      set { _guild = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _viplv;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int viplv
    {
      get { return _viplv; }
      set { _viplv = value; }
    }
    private int _lv;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    /// <summary>
    /// Stays null until protobuf-net calls GetExtensionObject with createIfMissing true, which it
    /// does on meeting an unknown tag; the stored bytes are written back on the next serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The arena rank list in rank order, the player's own rank (0: not ranked) and head icon.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"areaQyRet")]
  public class areaQyRet : global::ProtoBuf.IExtensible
  {
    public areaQyRet() {}

    /// <summary>
    /// There is no setter: protobuf-net fills this list through the getter, appending each tag-1
    /// row in wire order, so deserializing into a reused instance adds rows after the old ones
    /// instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<areaQyItem> _items = new global::System.Collections.Generic.List<areaQyItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<areaQyItem> items
    {
      get { return _items; }
    }
    private int _rank_self;
    /// <summary>
    /// A rank of 5 is written as 10 05 (tag 2, varint), and 0 is not written at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_self", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank_self
    {
      get { return _rank_self; }
      set { _rank_self = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
