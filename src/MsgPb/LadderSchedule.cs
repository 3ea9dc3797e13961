/*
 * Declares the protobuf-net contracts for a ladder competition: request and reply pairs for the
 * phase timetable, the player's ladder field, the previous season review, sign-up and the sign-up
 * count, plus a pushed state notice. Of the requests only ReqLadderSignUp carries data, its hero
 * list, and every reply puts ret_code at tag 1. LadderTopEightInfo wraps the bracket list and is
 * nested in both RetLadderField and RetLadderReview, so either reply can carry the same bracket.
 * Each class holds an extension object, so fields a reader does not know are kept rather than
 * dropped.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Push: the ladder season moved to another main state and sub state (LadderState, LadderSubState).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfLadderState")]
  public class NtfLadderState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to build an instance before it fills
    /// fields from the stream. Any field whose tag never appears keeps its initializer.
    /// </summary>
    public NtfLadderState() {}

    /// <summary>
    /// This reads 0 both when the sender wrote 0 and when tag 1 was absent. DefaultValue(0) makes
    /// protobuf-net leave zero off the wire, so a reader cannot tell the two apart.
    /// </summary>
    private int _main_state;
    /// <summary>
    /// TwosComplement is a plain varint. For example, main_state 3 goes out as key byte 0x08
    /// followed by 0x03, while a negative value such as -1 costs ten bytes because it is
    /// sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"main_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int main_state
    {
      get { return _main_state; }
      set { _main_state = value; }
    }
    private int _sub_state;
    /// <summary>
    /// Tag 2 has key byte 0x10 and follows the same zero rule as main_state. A push with both
    /// states at 0 therefore serializes to an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sub_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int sub_state
    {
      get { return _sub_state; }
      set { _sub_state = value; }
    }
    /// <summary>
    /// Stores fields read from the stream that this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation means the store is reached only through IExtensible.
    /// Extensible.GetExtensionObject creates the store through the ref field when asked to;
    /// otherwise it returns what is already there, which can be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Start and end time of one (main_state, sub_state) phase.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderTimeConfigUnit")]
  public class LadderTimeConfigUnit : global::ProtoBuf.IExtensible
  {
    public LadderTimeConfigUnit() {}

    /// <summary>
    /// Tags 1 and 2 and their types match NtfLadderState, so a state pair from the push compares
    /// directly by value against these units.
    /// </summary>
    private int _main_state;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"main_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int main_state
    {
      get { return _main_state; }
      set { _main_state = value; }
    }
    private int _sub_state;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sub_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int sub_state
    {
      get { return _sub_state; }
      set { _sub_state = value; }
    }
    /// <summary>
    /// Tag 3. Nothing in this class checks it against time_end, and an absent value reads as 0.
    /// </summary>
    private int _time_beg;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_beg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_beg
    {
      get { return _time_beg; }
      set { _time_beg = value; }
    }
    /// <summary>
    /// Tag 4, a signed 32-bit varint like time_beg. A value of 0 is not written and is also what a
    /// missing tag decodes to.
    /// </summary>
    private int _time_end;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_end
    {
      get { return _time_end; }
      set { _time_end = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This request declares no fields, so it serializes to zero bytes unless extension data has been
  /// attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderTimeConfig")]
  public class ReqLadderTimeConfig : global::ProtoBuf.IExtensible
  {
    public ReqLadderTimeConfig() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a result code with one LadderTimeConfigUnit per phase, in the order the sender added
  /// them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderTimeConfig")]
  public class RetLadderTimeConfig : global::ProtoBuf.IExtensible
  {
    public RetLadderTimeConfig() {}

    /// <summary>
    /// 0 is the default and is omitted, so a missing code and an explicit 0 read the same.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// The list is readonly and created here, so it is never null and callers fill it with Add
    /// instead of assigning. protobuf-net appends decoded units to this same instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderTimeConfigUnit> _times = new global::System.Collections.Generic.List<LadderTimeConfigUnit>();
    /// <summary>
    /// Each unit is written as its own length-delimited entry under tag 2 (key byte 0x12), in list
    /// order. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderTimeConfigUnit> times
    {
      get { return _times; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries no fields; the message type alone tells the receiver what is wanted.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderField")]
  public class ReqLadderField : global::ProtoBuf.IExtensible
  {
    public ReqLadderField() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One match of the top eight bracket; battle_state 1 or 2 means the battle has a replay (battle_id).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderTopEight")]
  public class LadderTopEight : global::ProtoBuf.IExtensible
  {
    public LadderTopEight() {}

    /// <summary>
    /// With TwosComplement, ulong becomes an unsigned varint, so large ids stay positive and take
    /// up to ten bytes.
    /// </summary>
    private ulong _user_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong user_id
    {
      get { return _user_id; }
      set { _user_id = value; }
    }
    /// <summary>
    /// Starting as "" keeps the getter from returning null on a new object or on a decoded one that
    /// lacked tag 2. DefaultValue("") keeps an empty name off the wire.
    /// </summary>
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
    private int _user_power;
    /// <summary>
    /// Tag 4, a signed varint. 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"user_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int user_power
    {
      get { return _user_power; }
      set { _user_power = value; }
    }
    private int _round;
    /// <summary>
    /// Tag 5. 0 is omitted, so an entry with round 0 and one sent without a round decode alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int round
    {
      get { return _round; }
      set { _round = value; }
    }
    private int _battle_state;
    /// <summary>
    /// Only the values 1 and 2 from the class summary tie this entry to a replay. 0, which is also
    /// what a missing tag 6 decodes to, falls outside that.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battle_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_state
    {
      get { return _battle_state; }
      set { _battle_state = value; }
    }
    private int _battle_id;
    /// <summary>
    /// Check battle_state before using this, because 0 here is also what an absent field decodes
    /// to.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"battle_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_id
    {
      get { return _battle_id; }
      set { _battle_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps the bracket list in its own message so each reply can hold it as one optional nested
  /// field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderTopEightInfo")]
  public class LadderTopEightInfo : global::ProtoBuf.IExtensible
  {
    public LadderTopEightInfo() {}

    /// <summary>
    /// Never null and filled in place. Decoding appends each LadderTopEight found under tag 1 to
    /// this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<LadderTopEight> _units = new global::System.Collections.Generic.List<LadderTopEight>();
    [global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<LadderTopEight> units
    {
      get { return _units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// signup_state 1: the player has signed up.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderField")]
  public class RetLadderField : global::ProtoBuf.IExtensible
  {
    public RetLadderField() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private int _signup_state;
    /// <summary>
    /// An absent field reads as 0, which is not the signed-up value 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"signup_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int signup_state
    {
      get { return _signup_state; }
      set { _signup_state = value; }
    }
    private int _buff_id;
    /// <summary>
    /// Tag 3. 0 is omitted, so a buff id of 0 and a missing field decode alike.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"buff_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int buff_id
    {
      get { return _buff_id; }
      set { _buff_id = value; }
    }
    private bool _buff_is_show;
    /// <summary>
    /// Tag 4 holds the bool as a varint of 0 or 1. false is the default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"buff_is_show", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool buff_is_show
    {
      get { return _buff_is_show; }
      set { _buff_is_show = value; }
    }
    /// <summary>
    /// Starts null and stays null when tag 5 is absent, so check it before reading units. When
    /// present it arrives as a length-delimited sub-message.
    /// </summary>
    private LadderTopEightInfo _top_eight_info = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"top_eight_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderTopEightInfo top_eight_info
    {
      get { return _top_eight_info; }
      set { _top_eight_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so the message type alone selects the review.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderReview")]
  public class ReqLadderReview : global::ProtoBuf.IExtensible
  {
    public ReqLadderReview() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderReview")]
  public class RetLadderReview : global::ProtoBuf.IExtensible
  {
    public RetLadderReview() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private bool _has_join_previous;
    /// <summary>
    /// Reads false when the sender omitted tag 2, because DefaultValue(false) drops false on write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_join_previous", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool has_join_previous
    {
      get { return _has_join_previous; }
      set { _has_join_previous = value; }
    }
    private LadderTopEightInfo _top_eight_info = null;
    /// <summary>
    /// The same LadderTopEightInfo type as RetLadderField uses at tag 5, but here it sits at tag 3.
    /// It is null when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"top_eight_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public LadderTopEightInfo top_eight_info
    {
      get { return _top_eight_info; }
      set { _top_eight_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This is the only request in this group that carries data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderSignUp")]
  public class ReqLadderSignUp : global::ProtoBuf.IExtensible
  {
    public ReqLadderSignUp() {}

    /// <summary>
    /// Created once and never null, so fill it with Add. Order and duplicates are kept exactly as
    /// added.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroes = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Without IsPacked, each id is written as its own tag-1 varint. For example, heroes 5 and 7
    /// give the bytes 08 05 08 07.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"heroes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroes
    {
      get { return _heroes; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the result code, at tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderSignUp")]
  public class RetLadderSignUp : global::ProtoBuf.IExtensible
  {
    public RetLadderSignUp() {}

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
  /// Declares no fields and serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLadderSignUpCount")]
  public class ReqLadderSignUpCount : global::ProtoBuf.IExtensible
  {
    public ReqLadderSignUpCount() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLadderSignUpCount")]
  public class RetLadderSignUpCount : global::ProtoBuf.IExtensible
  {
    public RetLadderSignUpCount() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private int _current_count;
    /// <summary>
    /// Tag 2. 0 is omitted, so a count of 0 and a missing count read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"current_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int current_count
    {
      get { return _current_count; }
      set { _current_count = value; }
    }
    private int _max_count;
    /// <summary>
    /// Tag 3. Nothing here relates it to current_count, and both decode to 0 when absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int max_count
    {
      get { return _max_count; }
      set { _max_count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
