/*
 * Declares the protobuf-net message contracts for world boss rankings and damage awards: request
 * and response pairs (ReqRankInfo and RespRankInfo, ReqDamageAwardInfo and RespDamageAwardInfo,
 * ReqGetAward and RespGetAward), plus the row types RankItem and DamageAwardItem that the
 * responses carry in repeated fields. Each class is a plain property bag. The ProtoMember tag
 * numbers, not the C# names, fix the wire format, so the tags have to stay stable on both ends.
 * Optional scalars carry a DefaultValue equal to their field's initial value, so a field holding
 * that value is left off the wire and reads back as that value. Every class keeps an extension
 * object, so fields with undeclared tags can be held through a decode.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
  /// <summary>
  /// One rank row (a player or a guild); rank -1: not ranked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankItem")]
  public class RankItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Leaves every field at its initializer: rank, id, damage and vip_level at 0, and name at the
    /// empty string.
    /// </summary>
    public RankItem() {}

    /// <summary>
    /// Tag 1 is written as a plain varint (TwosComplement). A negative value such as the unranked
    /// -1 costs ten bytes on the wire, while a rank from 1 to 127 takes one byte.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private ulong _id;
    /// <summary>
    /// id is unsigned 64-bit, so it never carries a sign and can use the full ulong range. The
    /// value 0 equals the declared default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Starts as the empty string rather than null, so a message decoded without tag 3 still gives
    /// readers a non-null name that matches the DefaultValue on the property.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// A signed 64-bit total. With TwosComplement, a value like 1,000,000 (below 2^21) encodes as a
    /// three-byte varint after the tag byte.
    /// </summary>
    private long _damage;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    /// <summary>
    /// Tag 5 is a plain int with default 0, so a row whose vip_level is 0 sends no bytes for it.
    /// </summary>
    private int _vip_level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }
    /// <summary>
    /// Holds fields whose tags this contract does not declare. It stays null until
    /// Extensible.GetExtensionObject is asked to create it, so an ordinary message never allocates
    /// one.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation: the serializer reaches it through IExtensible, while the
    /// public surface of the class shows only the message fields.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request whose only content is the type selector at tag 1. A type of 0 is the default and is
  /// not written, so that request encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRankInfo")]
  public class ReqRankInfo : global::ProtoBuf.IExtensible
  {
    public ReqRankInfo() {}

    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Response holding a result code, a personal list with a separate personal self row, and a
  /// consortia list with its own self row, at tags 1 to 5 in that order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespRankInfo")]
  public class RespRankInfo : global::ProtoBuf.IExtensible
  {
    public RespRankInfo() {}

    private int _res_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
    /// <summary>
    /// The list is created at construction and exposed without a setter, so it is never null.
    /// Decoding appends into it, and callers fill it with Add.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankItem> _personal_rank_info = new global::System.Collections.Generic.List<RankItem>();
    /// <summary>
    /// Repeated field with no DefaultValue. An empty list writes nothing, and each element is
    /// written as its own tag-2 entry holding a RankItem sub-message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"personal_rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankItem> personal_rank_info
    {
      get { return _personal_rank_info; }
    }
    /// <summary>
    /// A nested message that defaults to null. When it is null the field is omitted, and a reader
    /// that sees no tag 3 gets null, so callers must null-check it before reading rank or name.
    /// </summary>
    private RankItem _personal_rank_info_self = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"personal_rank_info_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RankItem personal_rank_info_self
    {
      get { return _personal_rank_info_self; }
      set { _personal_rank_info_self = value; }
    }
    /// <summary>
    /// Same shape as the personal list but at tag 4. The two lists are independent, so one may be
    /// empty while the other has rows.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankItem> _consortia_rank_info = new global::System.Collections.Generic.List<RankItem>();
    [global::ProtoBuf.ProtoMember(4, Name=@"consortia_rank_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankItem> consortia_rank_info
    {
      get { return _consortia_rank_info; }
    }
    /// <summary>
    /// Tag 5, the consortia counterpart of personal_rank_info_self. It is null when absent from the
    /// message.
    /// </summary>
    private RankItem _consortia_rank_info_self = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"consortia_rank_info_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RankItem consortia_rank_info_self
    {
      get { return _consortia_rank_info_self; }
      set { _consortia_rank_info_self = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A personal damage award (id) for reaching damage; state 0 unfinished, 1 can get, 2 taken.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DamageAwardItem")]
  public class DamageAwardItem : global::ProtoBuf.IExtensible
  {
    public DamageAwardItem() {}

    /// <summary>
    /// The award's id at tag 1. An id of 0 is the default and goes unwritten.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The damage figure the award is tied to, a signed 64-bit value at tag 2.
    /// </summary>
    private long _damage;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    /// <summary>
    /// state at tag 3. Because 0 is the default, an item in state 0 arrives with no tag 3 at all
    /// and still reads back as 0.
    /// </summary>
    private int _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields of its own, so an instance encodes to zero bytes unless extension data was
  /// set on it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDamageAwardInfo")]
  public class ReqDamageAwardInfo : global::ProtoBuf.IExtensible
  {
    public ReqDamageAwardInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a damage total at tag 1 with the DamageAwardItem rows at tag 2. The row list is
  /// read-only and always present, and it is empty when no rows arrived.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespDamageAwardInfo")]
  public class RespDamageAwardInfo : global::ProtoBuf.IExtensible
  {
    public RespDamageAwardInfo() {}

    private long _damage;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    private readonly global::System.Collections.Generic.List<DamageAwardItem> _info = new global::System.Collections.Generic.List<DamageAwardItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DamageAwardItem> info
    {
      get { return _info; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGetAward")]
  public class ReqGetAward : global::ProtoBuf.IExtensible
  {
    public ReqGetAward() {}

    /// <summary>
    /// idx at tag 1 picks the award to claim. Since 0 is the default and is not written, a request
    /// with idx 0 encodes the same as one with idx left unset.
    /// </summary>
    private int _idx;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int idx
    {
      get { return _idx; }
      set { _idx = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespGetAward")]
  public class RespGetAward : global::ProtoBuf.IExtensible
  {
    public RespGetAward() {}

    /// <summary>
    /// res_code at tag 1 is the only field. A value of 0 equals the default and is left off the
    /// wire.
    /// </summary>
    private int _res_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
