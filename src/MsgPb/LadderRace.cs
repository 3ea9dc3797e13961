/*
 * Message contracts for the ladder race: line-ups, the player's own schedule and results, a
 * self-review reply, battle replays and battle logs, all serialized by protobuf-net. Small shared
 * types are nested into larger ones. LadderHeroBrief sits in line-ups and detail rows, and
 * LadderMyRaceOneSide makes up the sides of each LadderMyRace. LadderMyRace in turn fills the
 * races lists of both RetLadderMyRace and RetLadderReviewSelfBtInfo, and LadderBattleLogUser is
 * the winner and loser of a log unit. Scalars equal to their DefaultValue are not written, nested
 * messages default to null, and repeated fields are read-only lists that deserialization appends
 * to. Unknown tags are kept through IExtensible.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// A hero of a ladder line-up; id 0 is an empty slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderHeroBrief")]
  public class LadderHeroBrief : global::ProtoBuf.IExtensible
  {
    public LadderHeroBrief() {}

    /// <summary>
    /// With id 0 as the default, an empty slot has an empty body. Inside a parent it still takes a
    /// key and a zero length, for example 0x2A 0x00 in LadderMyRaceOneSide.heroes, so slot
    /// positions survive.
    /// </summary>
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Default 0 is omitted. The code gives no meaning to the value; it is only stored and passed
    /// along.
    /// </summary>
    private int _fashion;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fashion
    {
      get { return _fashion; }
      set { _fashion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one hero brief with three ints. The result is kept in battle_ret as a plain int rather
  /// than as the enum.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderFormatDetailHero")]
  public class LadderFormatDetailHero : global::ProtoBuf.IExtensible
  {
    public LadderFormatDetailHero() {}

    /// <summary>
    /// Null until set or decoded. If tag 1 is absent on the wire it stays null, so readers must
    /// check it before using hero_brief.id.
    /// </summary>
    private LadderHeroBrief _hero_brief = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_brief", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderHeroBrief hero_brief
    {
      get { return _hero_brief; }
      set { _hero_brief = value; }
    }
    private int _first_val;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"first_val", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int first_val
    {
      get { return _first_val; }
      set { _first_val = value; }
    }
    private int _power;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }
    /// <summary>
    /// Holds ELadderBattleRet values as a plain int, so nothing stops values other than 0 to 2.
    /// NONE (0) is the default and is not written, which means only won or lost adds bytes.
    /// </summary>
    private int _battle_ret;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"battle_ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_ret
    {
      get { return _battle_ret; }
      set { _battle_ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result of one hero's battle (LadderFormatDetailHero.battle_ret).
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ELadderBattleRet")]
  public enum ELadderBattleRet
  {
    /// <summary>
    /// The zero member. protobuf-net uses it for an enum field that is absent, and here it matches
    /// the battle_ret default.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"LADDER_BATTLE_RET_NONE", Value=0)]
    LADDER_BATTLE_RET_NONE = 0,
    /// <summary>
    /// Same number 1 that LadderMyRace.battle_state uses for a won round.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"LADDER_BATTLE_RET_WON", Value=1)]
    LADDER_BATTLE_RET_WON = 1,
    /// <summary>
    /// Same number 2 that LadderMyRace.battle_state uses for a lost round.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"LADDER_BATTLE_RET_LOSS", Value=2)]
    LADDER_BATTLE_RET_LOSS = 2
  }

  /// <summary>
  /// One participant of a race: identity, level, an int is_robot and the line-up as a list of hero
  /// briefs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderMyRaceOneSide")]
  public class LadderMyRaceOneSide : global::ProtoBuf.IExtensible
  {
    public LadderMyRaceOneSide() {}

    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _user_lv;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"user_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_lv
    {
      get { return _user_lv; }
      set { _user_lv = value; }
    }
    /// <summary>
    /// An int rather than a bool. It is omitted at 0, and any other value is sent as is.
    /// </summary>
    private int _is_robot;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"is_robot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int is_robot
    {
      get { return _is_robot; }
      set { _is_robot = value; }
    }
    /// <summary>
    /// Line-up in slot order. Each element is length-prefixed behind key 0x2A, and empty slots stay
    /// in the list as id-0 briefs.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderHeroBrief> _heroes = new global::System.Collections.Generic.List<LadderHeroBrief>();
    [global::ProtoBuf.ProtoMember(5, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderHeroBrief> heroes
    {
      get { return _heroes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One round of the player's schedule; round -1 is not yet drawn; battle_state 0 waiting, 1 won, 2 lost; award_state 1 taken.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderMyRace")]
  public class LadderMyRace : global::ProtoBuf.IExtensible
  {
    public LadderMyRace() {}

    /// <summary>
    /// The -1 marker is not the default, so it is always written. Sign-extended, -1 takes 10 varint
    /// bytes plus key 0x08, 11 bytes in all. A round of 0 is omitted and reads back as 0.
    /// </summary>
    private int _round;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private int _battle_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"battle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_id
    {
      get { return _battle_id; }
      set { _battle_id = value; }
    }
    /// <summary>
    /// The waiting state 0 coincides with the default, so a waiting race sends no battle_state
    /// field. A won (1) or lost (2) race sends 2 bytes.
    /// </summary>
    private int _battle_state;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_state
    {
      get { return _battle_state; }
      set { _battle_state = value; }
    }
    /// <summary>
    /// Likewise 0 is omitted, so only the taken state 1 appears on the wire.
    /// </summary>
    private int _award_state;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int award_state
    {
      get { return _award_state; }
      set { _award_state = value; }
    }
    private int _award_item_id;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"award_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int award_item_id
    {
      get { return _award_item_id; }
      set { _award_item_id = value; }
    }
    /// <summary>
    /// Nothing here fixes the number of sides. Readers that index into it must check Count first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderMyRaceOneSide> _sides = new global::System.Collections.Generic.List<LadderMyRaceOneSide>();
    [global::ProtoBuf.ProtoMember(6, Name=@"sides", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderMyRaceOneSide> sides
    {
      get { return _sides; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No members; an instance encodes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderMyRace")]
  public class ReqLadderMyRace : global::ProtoBuf.IExtensible
  {
    public ReqLadderMyRace() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// is_out 1: the player is out.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderMyRace")]
  public class RetLadderMyRace : global::ProtoBuf.IExtensible
  {
    public RetLadderMyRace() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Tags 2 to 5 are varints omitted at 0. A player not out (is_out 0) and with no wins, losses
    /// or score sends only ret_code and races.
    /// </summary>
    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _win_cnt;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"win_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int win_cnt
    {
      get { return _win_cnt; }
      set { _win_cnt = value; }
    }
    private int _los_cnt;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"los_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int los_cnt
    {
      get { return _los_cnt; }
      set { _los_cnt = value; }
    }
    private int _is_out;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_out", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int is_out
    {
      get { return _is_out; }
      set { _is_out = value; }
    }
    /// <summary>
    /// Schedule rounds in wire order, including any entries whose round is -1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderMyRace> _races = new global::System.Collections.Generic.List<LadderMyRace>();
    [global::ProtoBuf.ProtoMember(6, Name=@"races", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderMyRace> races
    {
      get { return _races; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Another empty request: zero bytes unless extension data was kept.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderReviewSelfBtInfo")]
  public class ReqLadderReviewSelfBtInfo : global::ProtoBuf.IExtensible
  {
    public ReqLadderReviewSelfBtInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries the same counters as RetLadderMyRace but on different tags: score is tag 4 here and
  /// tag 2 there, with buff_id and rank filling tags 2 and 3. The two replies are therefore not
  /// interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderReviewSelfBtInfo")]
  public class RetLadderReviewSelfBtInfo : global::ProtoBuf.IExtensible
  {
    public RetLadderReviewSelfBtInfo() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Default 0 is skipped. The value is only stored and passed along.
    /// </summary>
    private int _buff_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int buff_id
    {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    private int _rank;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _win_cnt;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"win_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int win_cnt
    {
      get { return _win_cnt; }
      set { _win_cnt = value; }
    }
    private int _los_cnt;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"los_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int los_cnt
    {
      get { return _los_cnt; }
      set { _los_cnt = value; }
    }
    /// <summary>
    /// Reuses LadderMyRace, so its round, battle_state and award_state markers keep the same
    /// meaning here as in RetLadderMyRace.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderMyRace> _races = new global::System.Collections.Generic.List<LadderMyRace>();
    [global::ProtoBuf.ProtoMember(7, Name=@"races", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderMyRace> races
    {
      get { return _races; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A replay record: attacker and defender ids, names and hero lists, a ulong succ_user_id and a
  /// list of AutoBtSeq entries in bt_seqs.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderReplay")]
  public class LadderReplay : global::ProtoBuf.IExtensible
  {
    public LadderReplay() {}

    private ulong _atk_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"atk_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong atk_id
    {
      get { return _atk_id; }
      set { _atk_id = value; }
    }
    private string _atk_name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"atk_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string atk_name
    {
      get { return _atk_name; }
      set { _atk_name = value; }
    }
    /// <summary>
    /// Not marked packed, so each id is written with its own key 0x18 followed by a varint. For
    /// example, an id of 1001 takes 2 varint bytes, which makes 3 bytes per element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _atk_hero_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(3, Name=@"atk_hero_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> atk_hero_list
    {
      get { return _atk_hero_list; }
    }
    private ulong _def_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"def_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong def_id
    {
      get { return _def_id; }
      set { _def_id = value; }
    }
    private string _def_name = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"def_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string def_name
    {
      get { return _def_name; }
      set { _def_name = value; }
    }
    /// <summary>
    /// Same layout as atk_hero_list but behind key 0x30 (tag 6, wire type 0).
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _def_hero_list = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(6, Name=@"def_hero_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> def_hero_list
    {
      get { return _def_hero_list; }
    }
    /// <summary>
    /// A ulong varint omitted at 0. A replay with no value set reads back as 0.
    /// </summary>
    private ulong _succ_user_id;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"succ_user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong succ_user_id
    {
      get { return _succ_user_id; }
      set { _succ_user_id = value; }
    }
    /// <summary>
    /// Entries are written in list order, each length-prefixed under tag 8, and read back by
    /// appending in that same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AutoBtSeq> _bt_seqs = new global::System.Collections.Generic.List<AutoBtSeq>();
    [global::ProtoBuf.ProtoMember(8, Name=@"bt_seqs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AutoBtSeq> bt_seqs
    {
      get { return _bt_seqs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A name and a score, both skipped at their defaults "" and 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderBattleLogUser")]
  public class LadderBattleLogUser : global::ProtoBuf.IExtensible
  {
    public LadderBattleLogUser() {}

    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _score;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderBattleLogUnit")]
  public class LadderBattleLogUnit : global::ProtoBuf.IExtensible
  {
    public LadderBattleLogUnit() {}

    /// <summary>
    /// Both sides default to null and stay null if their tag is absent, so a log unit may arrive
    /// with either one missing.
    /// </summary>
    private LadderBattleLogUser _winner = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winner", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderBattleLogUser winner
    {
      get { return _winner; }
      set { _winner = value; }
    }
    private LadderBattleLogUser _loser = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loser", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderBattleLogUser loser
    {
      get { return _loser; }
      set { _loser = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderBattleLog")]
  public class LadderBattleLog : global::ProtoBuf.IExtensible
  {
    public LadderBattleLog() {}

    /// <summary>
    /// Round is omitted at 0. log_units holds one entry per fight, with no limit set by this code.
    /// </summary>
    private int _round;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private readonly global::System.Collections.Generic.List<LadderBattleLogUnit> _log_units = new global::System.Collections.Generic.List<LadderBattleLogUnit>();
    [global::ProtoBuf.ProtoMember(2, Name=@"log_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderBattleLogUnit> log_units
    {
      get { return _log_units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty request body: no declared members, so zero bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderBattleLog")]
  public class ReqLadderBattleLog : global::ProtoBuf.IExtensible
  {
    public ReqLadderBattleLog() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
