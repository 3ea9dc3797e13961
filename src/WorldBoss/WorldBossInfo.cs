/*
 * protobuf-net message contracts for world boss status. ReqInfo, ReqHp and ReqFlushCD are empty
 * requests. RespInfo reports the boss, hit points, trusteeship flag, cooldowns and last kill, and
 * RespHp carries only the remaining hp. ReqTrusteeship sends a bool, while RespTrusteeship and
 * RespFlushCD return result codes, the latter with a cooldown. Optional fields equal to their
 * DefaultValue are not written, so a receiver cannot tell a zero or false from an absent field,
 * and each class keeps unknown fields in its extension object.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqInfo")]
  public class ReqInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields, so a ReqInfo serializes to zero bytes.
    /// </summary>
    public ReqInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The boss (boss_id, state, hp), the player's state (trusteeship, cds) and the last kill.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespInfo")]
  public class RespInfo : global::ProtoBuf.IExtensible
  {
    public RespInfo() {}

    private int _res_code;
    /// <summary>
    /// Every field here is optional, so a reply that omits res_code reads as 0, the same as a sent
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
    private int _boss_id;
    /// <summary>
    /// boss_id and state are plain ints with DefaultValue 0, so an id or state of 0 never appears
    /// on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"boss_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_id
    {
      get { return _boss_id; }
      set { _boss_id = value; }
    }
    private int _state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// left_hp and total_hp are 64-bit and can carry values an int cannot hold. For example,
    /// 3,000,000,000 exceeds int.MaxValue of 2,147,483,647. As TwosComplement varints they take up
    /// to ten bytes.
    /// </summary>
    private long _left_hp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long left_hp
    {
      get { return _left_hp; }
      set { _left_hp = value; }
    }
    private long _total_hp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long total_hp
    {
      get { return _total_hp; }
      set { _total_hp = value; }
    }
    private bool _trusteeship;
    /// <summary>
    /// A bool is written as a varint of 0 or 1. False is the default, so it is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"trusteeship", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool trusteeship
    {
      get { return _trusteeship; }
      set { _trusteeship = value; }
    }
    private int _flush_cd_times;
    /// <summary>
    /// flush_cd_times and flush_cd are separate fields, 7 and 12, and both default to 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"flush_cd_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flush_cd_times
    {
      get { return _flush_cd_times; }
      set { _flush_cd_times = value; }
    }
    private bool _has_red_point;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"has_red_point", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool has_red_point
    {
      get { return _has_red_point; }
      set { _has_red_point = value; }
    }
    private int _kill_sec;
    /// <summary>
    /// kill_sec is a 32-bit int like the cooldowns, and like them it reads as 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"kill_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int kill_sec
    {
      get { return _kill_sec; }
      set { _kill_sec = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, matching its DefaultValue. A message without
    /// field 10 therefore leaves killer_name empty, and reading it needs no null check unless a
    /// caller assigns null.
    /// </summary>
    private string _killer_name = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"killer_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string killer_name
    {
      get { return _killer_name; }
      set { _killer_name = value; }
    }
    private int _fight_cd;
    /// <summary>
    /// fight_cd is field 11 here but field 3 in RespBattle; the numbers only have to agree with the
    /// sender of each message type.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fight_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fight_cd
    {
      get { return _fight_cd; }
      set { _fight_cd = value; }
    }
    private int _flush_cd;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"flush_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flush_cd
    {
      get { return _flush_cd; }
      set { _flush_cd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHp")]
  public class ReqHp : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields, like ReqInfo.
    /// </summary>
    public ReqHp() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespHp")]
  public class RespHp : global::ProtoBuf.IExtensible
  {
    public RespHp() {}

    /// <summary>
    /// This is field 1 in this message and field 4 in RespInfo. Both are 64-bit, so an hp value can
    /// be copied between them without loss.
    /// </summary>
    private long _left_hp;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long left_hp
    {
      get { return _left_hp; }
      set { _left_hp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTrusteeship")]
  public class ReqTrusteeship : global::ProtoBuf.IExtensible
  {
    public ReqTrusteeship() {}

    private bool _state;
    /// <summary>
    /// This is the only field. Sending false writes nothing, so an empty message decodes as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespTrusteeship")]
  public class RespTrusteeship : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same shape as RespFlushCD, without the cooldown field.
    /// </summary>
    public RespTrusteeship() {}

    private int _res_code;
    /// <summary>
    /// res_code is the only field, so a missing value and 0 cannot be told apart.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFlushCD")]
  public class ReqFlushCD : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields and serializes to zero bytes.
    /// </summary>
    public ReqFlushCD() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// flush_cd: the remaining cd when res_code says the flush is not yet possible.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespFlushCD")]
  public class RespFlushCD : global::ProtoBuf.IExtensible
  {
    public RespFlushCD() {}

    private int _res_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int res_code
    {
      get { return _res_code; }
      set { _res_code = value; }
    }
    private int _flush_cd;
    /// <summary>
    /// A value of 0 is the default and is not written, so a reply without field 2 reads as a
    /// cooldown of 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flush_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flush_cd
    {
      get { return _flush_cd; }
      set { _flush_cd = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Push: the fight cd ended.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfCdOk")]
  public class NtfCdOk : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries no data; receiving the message type is the whole signal.
    /// </summary>
    public NtfCdOk() {}

    /// <summary>
    /// protobuf-net keeps fields it does not recognise here, so a newer sender's extra fields
    /// survive a read and rewrite.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
