/*
 * Defines protobuf-net contracts for the messages of a room battle: hero placement, placement
 * confirmation, per-turn battle payloads and the end of the battle. Each property is bound to a
 * protobuf field number through ProtoMember, so the field number and data format decide the
 * encoding and the property name does not. Integer scalars are written as plain varints and are
 * left off the wire when they equal their default. Repeated members are read-only lists that are
 * filled in place, and nested payloads start as null. Each class implements IExtensible, so fields
 * it does not declare are kept and written back out on re-serialization.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// userType 0: the room owner, 1: the opponent; pos: the role ids of the six places.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomHeroEmbattle")]
  public class RqRoomHeroEmbattle : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to create an instance before it fills the
    /// fields from the stream. A fresh instance has userType 0 and an empty pos list, and it
    /// encodes to zero bytes.
    /// </summary>
    public RqRoomHeroEmbattle() {}

    private int _userType;
    /// <summary>
    /// Field 1 uses wire type varint, so its key byte is (1 &lt;&lt; 3) | 0 = 0x08, and a userType
    /// of 1 is written as 08 01. The default is 0 and the member is not required, so a value of 0
    /// is not written at all. A reader that finds no field 1 leaves the property at 0, which means
    /// 0 and absent cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int userType
    {
      get { return _userType; }
      set { _userType = value; }
    }
    /// <summary>
    /// The list is created once with the object, and the property has no setter. Callers therefore
    /// fill it with Add or Clear instead of assigning a new list. protobuf-net also appends decoded
    /// values to this same instance, so deserializing into an object that already holds entries
    /// adds to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _pos = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Repeated field 2 is not packed, so each element gets its own key. A pos of [3, 5] is written
    /// as 10 03 10 05, where 0x10 is (2 &lt;&lt; 3) | 0. An empty list writes nothing.
    /// TwosComplement means a negative element is written as a ten-byte varint rather than being
    /// zigzag-encoded.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> pos
    {
      get { return _pos; }
    }
    /// <summary>
    /// Holds fields read from the wire that this class does not declare. It stays null until such a
    /// field arrives, or until GetExtensionObject is called with createIfMissing true. Whatever it
    /// holds is written out again when the object is serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply whose only field is retcode. With retcode 0 nothing is written, so the whole encoded
  /// message is zero bytes long and still decodes to a RetRoomHeroEmbattle with retcode 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroEmbattle")]
  public class RetRoomHeroEmbattle : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroEmbattle() {}

    private int _retcode;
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
  /// Broadcast form of a placement. It carries the same kind of pos list as RqRoomHeroEmbattle, but
  /// places retcode, roomId and userId in fields 1 to 3 first. It carries a userId where the
  /// request carried userType.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroEmbattleBcast")]
  public class RetRoomHeroEmbattleBcast : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroEmbattleBcast() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    /// <summary>
    /// roomId and userId are ulong but marked TwosComplement, which for unsigned types is the plain
    /// varint. A roomId of 300 is written as 10 ac 02, and values of 2^63 or more take ten bytes
    /// after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private ulong _userId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _pos = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// The element rules are the same as for the request's pos, but the key is 0x20, that is (4
    /// &lt;&lt; 3) | 0. So [3, 5] is written as 20 03 20 05 here and as 10 03 10 05 in
    /// RqRoomHeroEmbattle.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> pos
    {
      get { return _pos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Confirmation request that holds nothing but userType in field 1. A confirm with userType 0
  /// therefore encodes to an empty message, the same bytes as any other message whose fields are
  /// all at their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomHeroEmbattleConfirm")]
  public class RqRoomHeroEmbattleConfirm : global::ProtoBuf.IExtensible
  {
    public RqRoomHeroEmbattleConfirm() {}

    private int _userType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int userType
    {
      get { return _userType; }
      set { _userType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single-field layout as RetRoomHeroEmbattle and RetRoomPlayerPvtattack. A protobuf message
  /// does not carry its contract name, so the receiver must know from context which of these it is
  /// decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroEmbattleConfirm")]
  public class RetRoomHeroEmbattleConfirm : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroEmbattleConfirm() {}

    private int _retcode;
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
  /// Per-user entry that is sent only inside RetRoomHeroEmbattleConfirmBcast.infos. It pairs a
  /// userId with status, curEmbattleStep and that user's pos list. status and curEmbattleStep are
  /// bare ints with no range enforced here, and each is omitted when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"roomHeroEmbattleConfirmInfo")]
  public class roomHeroEmbattleConfirmInfo : global::ProtoBuf.IExtensible
  {
    public roomHeroEmbattleConfirmInfo() {}

    private ulong _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private int _status;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _curEmbattleStep;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curEmbattleStep", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int curEmbattleStep
    {
      get { return _curEmbattleStep; }
      set { _curEmbattleStep = value; }
    }
    /// <summary>
    /// Like the other pos lists, this field is repeated and unpacked and is written under key 0x20
    /// for each element. It is nested inside each info entry, so every user in the broadcast
    /// carries a separate list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _pos = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(4, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> pos
    {
      get { return _pos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reports confirmation state for the whole room. Instead of a single userId it carries a list of
  /// per-user entries, so one message can describe every player at once.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroEmbattleConfirmBcast")]
  public class RetRoomHeroEmbattleConfirmBcast : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroEmbattleConfirmBcast() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// Each entry is a nested message written as length-delimited field 3 with key 0x1a, one per
    /// list element and in list order. An entry whose fields are all default is written as 1a 00
    /// and still decodes to a new roomHeroEmbattleConfirmInfo, so the number of entries survives
    /// the round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<roomHeroEmbattleConfirmInfo> _infos = new global::System.Collections.Generic.List<roomHeroEmbattleConfirmInfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<roomHeroEmbattleConfirmInfo> infos
    {
      get { return _infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sent by a player and broadcast to the room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomPlayerPvtattack")]
  public class RoomPlayerPvtattack : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The nested payload is not created here: attackInfo starts null and must be assigned before
    /// it can be filled, unlike the lists in other messages that exist from construction.
    /// </summary>
    public RoomPlayerPvtattack() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private ulong _userId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// Nested pvtattack payload in field 4. Because its default is null, a null value is simply not
    /// written. A receiver gets null whenever the sender left it unset, so it must check before
    /// reading any member.
    /// </summary>
    private pvtattack _attackInfo = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"attackInfo", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public pvtattack attackInfo
    {
      get { return _attackInfo; }
      set { _attackInfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only; an instance with retcode 0 encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerPvtattack")]
  public class RetRoomPlayerPvtattack : global::ProtoBuf.IExtensible
  {
    public RetRoomPlayerPvtattack() {}

    private int _retcode;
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
  /// Sent by a player and broadcast to the room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomPlayerSkillseq")]
  public class RoomPlayerSkillseq : global::ProtoBuf.IExtensible
  {
    public RoomPlayerSkillseq() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// Same optional nested-message pattern as attackInfo: the value is null when absent on the
    /// wire. Unlike RoomPlayerPvtattack, this message has no userId, only retcode and roomId around
    /// the SkillSeq payload.
    /// </summary>
    private SkillSeq _skillSeq = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skillSeq", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public SkillSeq skillSeq
    {
      get { return _skillSeq; }
      set { _skillSeq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only, the same bytes as the other retcode-only replies.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerSkillseq")]
  public class RetRoomPlayerSkillseq : global::ProtoBuf.IExtensible
  {
    public RetRoomPlayerSkillseq() {}

    private int _retcode;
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
  /// Sent by a player and broadcast to the room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomPvtChangeRound")]
  public class RoomPvtChangeRound : global::ProtoBuf.IExtensible
  {
    public RoomPvtChangeRound() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// Field 3 holds the nested PvtChangeRound as a length-delimited value with key 0x1a. It stays
    /// null when the field is missing, so callers must check for null.
    /// </summary>
    private PvtChangeRound _pvtChangeRound = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pvtChangeRound", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public PvtChangeRound pvtChangeRound
    {
      get { return _pvtChangeRound; }
      set { _pvtChangeRound = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPvtChangeRound")]
  public class RetRoomPvtChangeRound : global::ProtoBuf.IExtensible
  {
    public RetRoomPvtChangeRound() {}

    private int _retcode;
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
  /// Sent by a player and broadcast to the room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomBtHalfSeq")]
  public class RoomBtHalfSeq : global::ProtoBuf.IExtensible
  {
    public RoomBtHalfSeq() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    /// <summary>
    /// Nested BtHalfSeq in field 3, encoded and defaulted exactly like pvtChangeRound and skillSeq.
    /// A message read from bytes holding only retcode and roomId leaves it null.
    /// </summary>
    private BtHalfSeq _btHalfSeq = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"btHalfSeq", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public BtHalfSeq btHalfSeq
    {
      get { return _btHalfSeq; }
      set { _btHalfSeq = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomBtHalfSeq")]
  public class RetRoomBtHalfSeq : global::ProtoBuf.IExtensible
  {
    public RetRoomBtHalfSeq() {}

    private int _retcode;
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
  /// Carries a userId in field 1 and nothing else. A userId of 0 is dropped on write, so the
  /// message then decodes the same as one that named no user.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomBattleOver")]
  public class RqRoomBattleOver : global::ProtoBuf.IExtensible
  {
    public RqRoomBattleOver() {}

    private ulong _userId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomBattleOver")]
  public class RetRoomBattleOver : global::ProtoBuf.IExtensible
  {
    public RetRoomBattleOver() {}

    private int _retcode;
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
  /// Uses retcode, roomId and userId in fields 1 to 3, the same numbers and types as the first
  /// three fields of RetRoomHeroEmbattleBcast and RoomPlayerPvtattack. Decoding either of those
  /// with this class would fill these three properties and keep their field 4 as extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomBattleOverBcast")]
  public class RqRoomBattleOverBcast : global::ProtoBuf.IExtensible
  {
    public RqRoomBattleOverBcast() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private ulong _userId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
