/*
 * Protocol-buffer message contracts for ladder betting, the top-three showcase and the ladder
 * ranking, serialized through protobuf-net. Request and reply types come in Req/Ret pairs: each
 * Ret carries an int ret_code as tag 1, followed by its payload. Every scalar is tagged IsRequired
 * = false with a DefaultValue, so protobuf-net leaves out any field equal to its default (0, "" or
 * null). A receiver therefore cannot tell a zero from an absent field. Each class also keeps the
 * unknown fields it reads, so they survive a read-and-write round trip.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// One player to bet on; bet_rate in hundredths; flag 1: the player bet on this one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderBetUnit")]
  public class LadderBetUnit : global::ProtoBuf.IExtensible
  {
    public LadderBetUnit() {}

    /// <summary>
    /// Written as a plain varint after key byte 0x08. For example, an id of 123456789 fits in 27
    /// bits and takes 4 bytes, and an id of 0 is not written at all.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Starts as "" so a fresh instance never reads back null. The setter stores null as it is,
    /// though, so code that assigns name must not pass null if readers expect a string.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _user_icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_icon
    {
      get { return _user_icon; }
      set { _user_icon = value; }
    }
    private int _user_lv;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_lv
    {
      get { return _user_lv; }
      set { _user_lv = value; }
    }
    private int _power;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _win_cnt;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"win_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int win_cnt
    {
      get { return _win_cnt; }
      set { _win_cnt = value; }
    }
    private int _los_cnt;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"los_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int los_cnt
    {
      get { return _los_cnt; }
      set { _los_cnt = value; }
    }
    private int _champion_cnt;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"champion_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int champion_cnt
    {
      get { return _champion_cnt; }
      set { _champion_cnt = value; }
    }
    /// <summary>
    /// Varint behind key byte 0x50 (tag 10, wire type 0). A rate of 150, meaning 1.50 by the scale
    /// given above, encodes as 0x96 0x01, so the field takes 3 bytes. A rate of 0 is not sent.
    /// </summary>
    private int _bet_rate;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"bet_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_rate
    {
      get { return _bet_rate; }
      set { _bet_rate = value; }
    }
    /// <summary>
    /// Default 0 is skipped on the wire, so an unmarked unit carries no flag field. Only a value
    /// other than 0, such as 1, adds its 2 bytes.
    /// </summary>
    private int _flag;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// protobuf-net fills this lazily with fields whose tags this class does not declare. It
    /// creates the store only when createIfMissing is true, and it writes the store back out on the
    /// next serialize. Newer tags sent by the peer are therefore kept rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no members, so a fresh instance serializes to zero bytes. The only exception is
  /// extension data it picked up earlier.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderBetList")]
  public class ReqLadderBetList : global::ProtoBuf.IExtensible
  {
    public ReqLadderBetList() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderBetList")]
  public class RetLadderBetList : global::ProtoBuf.IExtensible
  {
    public RetLadderBetList() {}

    /// <summary>
    /// Default 0 is not written. A reply that carries no ret_code therefore reads back as 0, the
    /// same as one that sent 0 explicitly.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Read-only and created with the instance, so it is never null and has no setter. protobuf-net
    /// adds each decoded unit to this list, which means deserializing into an instance that already
    /// holds units appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderBetUnit> _units = new global::System.Collections.Generic.List<LadderBetUnit>();
    [global::ProtoBuf.ProtoMember(2, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderBetUnit> units
    {
      get { return _units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the target user id and an int bet_type. The code puts no check on bet_type; any int
  /// passes through.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderBet")]
  public class ReqLadderBet : global::ProtoBuf.IExtensible
  {
    public ReqLadderBet() {}

    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// An int varint. A negative value is sign-extended to 64 bits and costs 10 bytes plus its key,
    /// while 0 is omitted.
    /// </summary>
    private int _bet_type;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bet_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int bet_type
    {
      get { return _bet_type; }
      set { _bet_type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderBet")]
  public class RetLadderBet : global::ProtoBuf.IExtensible
  {
    public RetLadderBet() {}

    /// <summary>
    /// Tag 1, like every ret_code here. A bare reply with the default code encodes to an empty
    /// body.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs two names with a hero list of LadderHeroBrief, the type defined alongside the race
  /// messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderTopThree")]
  public class LadderTopThree : global::ProtoBuf.IExtensible
  {
    public LadderTopThree() {}

    /// <summary>
    /// Both strings default to "" and are skipped when empty. For example, user_name "abc" costs 5
    /// bytes: key 0x0A, length 3 and three UTF-8 bytes.
    /// </summary>
    private string _user_name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }
    private string _con_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"con_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string con_name
    {
      get { return _con_name; }
      set { _con_name = value; }
    }
    /// <summary>
    /// Each brief is written as key 0x1A (tag 3, wire type 2), a length and its body. An empty-slot
    /// brief with id 0 still costs those 2 bytes, so its position in the list is kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderHeroBrief> _heroes = new global::System.Collections.Generic.List<LadderHeroBrief>();
    [global::ProtoBuf.ProtoMember(3, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderHeroBrief> heroes
    {
      get { return _heroes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An empty request like ReqLadderBetList: zero bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderTopThree")]
  public class ReqLadderTopThree : global::ProtoBuf.IExtensible
  {
    public ReqLadderTopThree() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderTopThree")]
  public class RetLadderTopThree : global::ProtoBuf.IExtensible
  {
    public RetLadderTopThree() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Nothing here limits the count, so the list holds however many entries arrive, in wire order,
    /// appended as they are read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderTopThree> _top_three = new global::System.Collections.Generic.List<LadderTopThree>();
    [global::ProtoBuf.ProtoMember(2, Name=@"top_three", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderTopThree> top_three
    {
      get { return _top_three; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One row of the ladder ranking; rank 0 in self: not ranked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderRankUnit")]
  public class LadderRankUnit : global::ProtoBuf.IExtensible
  {
    public LadderRankUnit() {}

    /// <summary>
    /// Shares tag 1 with LadderBetUnit.user_id but the two messages differ from tag 2 on, so one
    /// cannot be parsed as the other.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private string _user_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"user_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string user_name
    {
      get { return _user_name; }
      set { _user_name = value; }
    }
    private int _user_icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_icon
    {
      get { return _user_icon; }
      set { _user_icon = value; }
    }
    private int _user_vip_lv;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_vip_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_vip_lv
    {
      get { return _user_vip_lv; }
      set { _user_vip_lv = value; }
    }
    /// <summary>
    /// Because 0 is also the DefaultValue, a self entry that is not ranked sends no rank field at
    /// all, and the receiver relies on the default.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Score and win_cnt are varints that are skipped at 0. A negative score would cost 10 bytes.
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _win_cnt;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"win_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int win_cnt
    {
      get { return _win_cnt; }
      set { _win_cnt = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderRank")]
  public class RetLadderRank : global::ProtoBuf.IExtensible
  {
    public RetLadderRank() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Stays null when the reply has no tag 2, so callers must check it before reading self.rank.
    /// </summary>
    private LadderRankUnit _self = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderRankUnit self
    {
      get { return _self; }
      set { _self = value; }
    }
    /// <summary>
    /// Ranking rows in the order received. Like every repeated field here, the list is never null
    /// and a repeated deserialize appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderRankUnit> _units = new global::System.Collections.Generic.List<LadderRankUnit>();
    [global::ProtoBuf.ProtoMember(3, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderRankUnit> units
    {
      get { return _units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
