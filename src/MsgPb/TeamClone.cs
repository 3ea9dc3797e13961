/*
 * Declares the protobuf-net message contracts for team clone traffic: requests named req* and
 * replies named ret*, most replies starting with an int retcode in field 1. retTeamClone is the
 * shared team snapshot and is nested as field 2 of retNewTeam, retTeamCheckcg and retQuitTeam,
 * while Teamuser describes one member both inside that snapshot and alone in retTeamModHero. The
 * classes hold no logic and share no state; protobuf-net builds them through their parameterless
 * constructors, sets scalars through the setters and fills list fields through their getters. Four
 * requests declare no fields and encode to zero bytes unless extension data was attached.
 */
using System;
using ProtoBuf;
using game.data;

namespace MsgPb
{
  /// <summary>
  /// One member of a team clone run: the hero they brought and finish, the stages they cleared (3: all).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Teamuser")]
  public class Teamuser : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor when decoding, so field initializers such
    /// as _name's empty string are in place before any field is read.
    /// </summary>
    public Teamuser() {}

    private ulong _userid;
    /// <summary>
    /// TwosComplement on a ulong is a plain varint of the unsigned value, seven bits per byte:
    /// userid 300 is written as 0xAC 0x02 after the tag byte 0x08, and the largest ids take ten
    /// bytes. DefaultValue(0) means an id of 0 is never written, so it cannot be told from an
    /// absent one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    /// <summary>
    /// The initializer and DefaultValue("") must stay equal: an empty name is skipped on write and
    /// a message without field 2 leaves this "", so decoding never yields null here; were they to
    /// differ, an empty name would decode as the initializer's value.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _hero;
    /// <summary>
    /// Signed ints use TwosComplement varints without ZigZag, so 0 to 127 take one byte but a
    /// negative hero such as -1 takes ten; the same holds for every int field in these classes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _star;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _quality;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _fashion;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fashion
    {
      get { return _fashion; }
      set { _fashion = value; }
    }
    private int _finish;
    /// <summary>
    /// finish is a plain int, not a bool; protobuf-net writes it only when it is non-zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"finish", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int finish
    {
      get { return _finish; }
      set { _finish = value; }
    }
    /// <summary>
    /// Holds fields on the wire that this contract does not declare, so decoding and then
    /// re-encoding the object passes them through; it stays null until something asks for it with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, so it does not appear among the class's public members;
    /// Extensible.GetExtensionObject creates the store on demand only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The team snapshot; teamid 0: no team; forbid not 0: others may not join.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamClone")]
  public class retTeamClone : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unlike Teamuser, every scalar here starts at its type default; only the two lists are
    /// created by initializers, so users and stage_hero are never null.
    /// </summary>
    public retTeamClone() {}

    private int _teamid;
    /// <summary>
    /// Because teamid 0 is the default it is left off the wire, so a no-team snapshot can arrive
    /// without field 1 at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int teamid
    {
      get { return _teamid; }
      set { _teamid = value; }
    }
    private int _cur_stage;
    /// <summary>
    /// cur_stage 0 is omitted in the same way; a decoded snapshot with no field 2 reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cur_stage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cur_stage
    {
      get { return _cur_stage; }
      set { _cur_stage = value; }
    }
    /// <summary>
    /// Created once and exposed without a setter: protobuf-net adds each decoded Teamuser to this
    /// same list, so decoding or merging into an instance that already has members appends instead
    /// of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Teamuser> _users = new global::System.Collections.Generic.List<Teamuser>();
    /// <summary>
    /// Repeated members take no DefaultValue; an empty list writes nothing, and each Teamuser goes
    /// out as its own length-prefixed field 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Teamuser> users
    {
      get { return _users; }
    }
    private readonly global::System.Collections.Generic.List<int> _stage_hero = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Not packed, so each int carries its own tag byte 0x20 (field 4, varint): stage_hero [5, 7]
    /// encodes as 20 05 20 07, four bytes, and an empty list as nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"stage_hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> stage_hero
    {
      get { return _stage_hero; }
    }
    private int _forbid;
    /// <summary>
    /// forbid is written only when non-zero, so a snapshot with forbid 0 sends no field 5.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"forbid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int forbid
    {
      get { return _forbid; }
      set { _forbid = value; }
    }
    private long _timestamp;
    /// <summary>
    /// Same long type and varint encoding as reqTeamCheckcg.timestamp, so a value read here fits
    /// that request without conversion.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request with no fields: it encodes to zero bytes unless extension data was attached, and the
  /// same holds for reqTeambt, reqTeamEnd and reqTeamInvList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamClone")]
  public class reqTeamClone : global::ProtoBuf.IExtensible
  {
    public reqTeamClone() {}

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Even with no declared fields, the extension store lets undeclared fields received in this
    /// message survive a decode and re-encode.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqNewTeam")]
  public class reqNewTeam : global::ProtoBuf.IExtensible
  {
    public reqNewTeam() {}

    private int _heroid;
    /// <summary>
    /// heroid 0 is the default and is omitted, so a request with heroid 0 is an empty message;
    /// heroid 12 would be written as 08 0C.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retNewTeam")]
  public class retNewTeam : global::ProtoBuf.IExtensible
  {
    public retNewTeam() {}

    /// <summary>
    /// retcode and main are independent on the wire: a reply may carry either, both or neither, and
    /// each must be checked on its own.
    /// </summary>
    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// _main starts null and DefaultValue(null) leaves a null main unwritten, so a reply decoded
    /// without field 2 has main == null; check it before reading main.users or main.teamid.
    /// </summary>
    private retTeamClone _main = null;
    /// <summary>
    /// A non-null retTeamClone is written as a length-prefixed field 2 even when every field is
    /// default (tag 0x12, length 0), which keeps it distinguishable from null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public retTeamClone main
    {
      get { return _main; }
      set { _main = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks whether the team changed since timestamp.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamCheckcg")]
  public class reqTeamCheckcg : global::ProtoBuf.IExtensible
  {
    public reqTeamCheckcg() {}

    private long _timestamp;
    /// <summary>
    /// A timestamp of 0 is not written, so the receiver cannot tell 0 from a missing timestamp.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamCheckcg")]
  public class retTeamCheckcg : global::ProtoBuf.IExtensible
  {
    public retTeamCheckcg() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private retTeamClone _chg = null;
    /// <summary>
    /// Follows the same null rule as retNewTeam.main: with no field 2 on the wire, chg stays null
    /// rather than becoming an empty snapshot.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public retTeamClone chg
    {
      get { return _chg; }
      set { _chg = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retQuitTeam")]
  public class retQuitTeam : global::ProtoBuf.IExtensible
  {
    public retQuitTeam() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private retTeamClone _main = null;
    /// <summary>
    /// main is null whenever the reply carries no field 2, as in retNewTeam.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public retTeamClone main
    {
      get { return _main; }
      set { _main = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamModHero")]
  public class reqTeamModHero : global::ProtoBuf.IExtensible
  {
    public reqTeamModHero() {}

    private int _heroid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int heroid
    {
      get { return _heroid; }
      set { _heroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamModHero")]
  public class retTeamModHero : global::ProtoBuf.IExtensible
  {
    public retTeamModHero() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private Teamuser _hero = null;
    /// <summary>
    /// This reply carries a single Teamuser rather than a whole retTeamClone; it stays null when
    /// field 2 is absent, so check it before reading hero.hero or hero.level.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public Teamuser hero
    {
      get { return _hero; }
      set { _hero = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqForbidTeam")]
  public class reqForbidTeam : global::ProtoBuf.IExtensible
  {
    public reqForbidTeam() {}

    private int _flag;
    /// <summary>
    /// flag 0 is the default and is omitted, so a request with flag 0 encodes to zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retForbidTeam")]
  public class retForbidTeam : global::ProtoBuf.IExtensible
  {
    public retForbidTeam() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _flag;
    /// <summary>
    /// The reply has its own flag as field 2 beside retcode, with the same int encoding as
    /// reqForbidTeam.flag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeambt")]
  public class reqTeambt : global::ProtoBuf.IExtensible
  {
    public reqTeambt() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// retcode and heros travel independently, so a decoded reply may hold heros with any retcode, or
  /// a retcode with an empty list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeambt")]
  public class retTeambt : global::ProtoBuf.IExtensible
  {
    public retTeambt() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private readonly global::System.Collections.Generic.List<offlineHeroData> _heros = new global::System.Collections.Generic.List<offlineHeroData>();
    /// <summary>
    /// Each offlineHeroData is written as its own length-prefixed field 2; on decoding they are
    /// appended to the list created in the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<offlineHeroData> heros
    {
      get { return _heros; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamEnd")]
  public class reqTeamEnd : global::ProtoBuf.IExtensible
  {
    public reqTeamEnd() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamEnd")]
  public class retTeamEnd : global::ProtoBuf.IExtensible
  {
    public retTeamEnd() {}

    private int _retcode;
    /// <summary>
    /// The only field is retcode, and 0 is its default, so a reply with retcode 0 encodes to zero
    /// bytes and a decoded empty body reads as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// How often (num) a player (userid) was invited.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamInviteItem")]
  public class TeamInviteItem : global::ProtoBuf.IExtensible
  {
    public TeamInviteItem() {}

    private ulong _userid;
    /// <summary>
    /// Same ulong varint as Teamuser.userid; an entry for userid 0 would have field 1 omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    private int _num;
    /// <summary>
    /// num 0 is omitted like every default int, so an entry with num 0 carries only its userid.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamInvList")]
  public class reqTeamInvList : global::ProtoBuf.IExtensible
  {
    public reqTeamInvList() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamInvList")]
  public class retTeamInvList : global::ProtoBuf.IExtensible
  {
    public retTeamInvList() {}

    /// <summary>
    /// The list is built in the initializer and only appended to, so a reply with no entries, which
    /// encodes to zero bytes, decodes to an empty list and never to null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TeamInviteItem> _invilist = new global::System.Collections.Generic.List<TeamInviteItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"invilist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamInviteItem> invilist
    {
      get { return _invilist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamInvite")]
  public class reqTeamInvite : global::ProtoBuf.IExtensible
  {
    public reqTeamInvite() {}

    private ulong _userid;
    /// <summary>
    /// userid 0 is the default and is omitted, so it is sent as an empty request.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userid
    {
      get { return _userid; }
      set { _userid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamInvite")]
  public class retTeamInvite : global::ProtoBuf.IExtensible
  {
    public retTeamInvite() {}

    private int _retcode;
    /// <summary>
    /// As in retTeamEnd, retcode is the only field, so a 0 result makes an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Opens one of the chests after a run (index 0 free, 1 paid).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqTeamDraw")]
  public class reqTeamDraw : global::ProtoBuf.IExtensible
  {
    public reqTeamDraw() {}

    private int _index;
    /// <summary>
    /// An index of 0 is the default and is left off, so the request for index 0 is an empty message
    /// while index 1 encodes as 08 01.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retTeamDraw")]
  public class retTeamDraw : global::ProtoBuf.IExtensible
  {
    public retTeamDraw() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private readonly global::System.Collections.Generic.List<passAward> _item = new global::System.Collections.Generic.List<passAward>();
    /// <summary>
    /// passAward entries are appended to this single list during decoding; with no entries the
    /// reply carries only a non-zero retcode or nothing at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<passAward> item
    {
      get { return _item; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
