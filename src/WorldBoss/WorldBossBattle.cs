/*
 * protobuf-net message contracts for world boss battles. AwardItem pairs an id with a count, and
 * ReqBattle and ReqBattleReport carry no fields. RespBattle returns a result code, damage, a fight
 * cd, a repeated list of AwardItem and an AutoBtSeq, while NtfAutoBattle carries a single damage
 * value. Each class keeps unread wire fields in its extension object, so they survive a read and
 * rewrite.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardItem")]
  public class AwardItem : global::ProtoBuf.IExtensible
  {
    public AwardItem() {}

    private int _id;
    /// <summary>
    /// The number 1 is the field's identity on the wire: renaming the property keeps compatibility,
    /// but renumbering it does not. An id equal to its DefaultValue of 0 is not written and reads
    /// back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net stores fields it does not recognise here, creating the holder only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBattle")]
  public class ReqBattle : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no members, so a serialized ReqBattle is zero bytes long.
    /// </summary>
    public ReqBattle() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// damage below 0: no hit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespBattle")]
  public class RespBattle : global::ProtoBuf.IExtensible
  {
    public RespBattle() {}

    private int _res_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
    private int _damage;
    /// <summary>
    /// TwosComplement writes a plain varint, so a negative damage such as -1 takes ten bytes on the
    /// wire, while small positive values take one or two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private int _fight_cd;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fight_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_cd
    {
      get { return _fight_cd; }
      set { _fight_cd = value; }
    }
    /// <summary>
    /// The list is created once and has no setter. protobuf-net appends each decoded AwardItem to
    /// it, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardItem> _awards = new global::System.Collections.Generic.List<AwardItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardItem> awards
    {
      get { return _awards; }
    }
    /// <summary>
    /// Null by default; a null abs is left out of the message entirely.
    /// </summary>
    private global::MsgPb.AutoBtSeq _abs = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"abs", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public global::MsgPb.AutoBtSeq abs
    {
      get { return _abs; }
      set { _abs = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Push: a trusteeship battle was fought; damage below 0: no hit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfAutoBattle")]
  public class NtfAutoBattle : global::ProtoBuf.IExtensible
  {
    public NtfAutoBattle() {}

    private int _damage;
    /// <summary>
    /// This is field 1 here but field 2 in RespBattle. Field numbers are per message, so the two
    /// damage fields are read independently.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBattleReport")]
  public class ReqBattleReport : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Like ReqBattle, this carries no fields and serializes to zero bytes.
    /// </summary>
    public ReqBattleReport() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
