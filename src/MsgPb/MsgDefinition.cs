/*
 * Defines the protobuf-net message contracts for room settlement results, score rankings, season
 * and room-change notices, heartbeats, and a seven-day sign-in and target feature. The classes
 * hold no shared state and run no logic; each is a plain property bag that protobuf-net reads and
 * writes by the numeric tags in its ProtoMember attributes. Composite messages nest the simpler
 * ones: SettlementInfo entries travel in lists inside RqRoomSettlementInfo and
 * RetRoomSettlementInfoBcast, UserInfo and ConsortiaInfo entries travel inside RetRoomScoreRank,
 * and SevenSignedInfo entries travel inside SyncSevenSignList. Several Rq-prefixed request types
 * have no fields at all, so the message kind must be conveyed outside these bytes. The only order
 * a caller needs is to fill the list properties before serializing.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using st = global::System;
using stc = global::System.Collections;
using scg = global::System.Collections.Generic;

namespace MsgPb {
  #region Messages

  /// <summary>
  /// One user's settlement record with sixteen tagged members. Tags 1 to 15 are scalars or a
  /// string, and tag 16 is a repeated nested message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SettlementInfo")]
  public class SettlementInfo : pb::IExtensible {
    /// <summary>
    /// protobuf-net builds each instance through this parameterless constructor and then assigns
    /// the decoded fields.
    /// </summary>
    public SettlementInfo() {}
    /// <summary>
    /// Every numeric backing field starts at zero, which matches its DefaultValue. A new instance
    /// with only userId set to 7 therefore serializes to two bytes: the key 0x08, which is tag 1
    /// shifted left three places with wire type 0, followed by 0x07.
    /// </summary>
    private ulong _userId;
    private int _isWin;
    private int _killNum;
    private int _aliveNum;
    private int _failReason;
    private int _score;
    private long _chgScore;
    private int _level;
    private int _smallLevel;
    private long _awardBeginTm;
    private long _awardEndTm;
    private long _status;
    /// <summary>
    /// Starts as "" to match DefaultValue(""). An unset name is then left off the wire, and on
    /// decode it reads back as "" rather than null.
    /// </summary>
    private string _name = "";
    private uint _icon;
    private uint _title;
    /// <summary>
    /// Readonly and exposed without a setter, so protobuf-net adds decoded entries into this same
    /// list. Deserializing into a reused instance appends to entries that are already there instead
    /// of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetAward> _retAward = new global::System.Collections.Generic.List<RetAward>();
    /// <summary>
    /// The tag number alone identifies the member on the wire, and Name only affects schema text.
    /// Renaming the property keeps compatibility, but changing the number does not. With IsRequired
    /// false and a matching DefaultValue, a zero is omitted on write, and a missing tag leaves the
    /// field at zero on read.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// Plain int with no range check in the setter. Any non-zero value is written, and the numbers
    /// it may take are defined outside this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isWin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isWin {
      get { return _isWin; }
      set { _isWin = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"killNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int killNum {
      get { return _killNum; }
      set { _killNum = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"aliveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int aliveNum {
      get { return _aliveNum; }
      set { _aliveNum = value; }
    }
    /// <summary>
    /// Stored and sent as given. A value of zero cannot be told apart from the field being absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"failReason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int failReason {
      get { return _failReason; }
      set { _failReason = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// TwosComplement is a plain varint, so the sign matters for size. A change of +5 encodes in
    /// one byte, while -5 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"chgScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long chgScore {
      get { return _chgScore; }
      set { _chgScore = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"smallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int smallLevel {
      get { return _smallLevel; }
      set { _smallLevel = value; }
    }
    /// <summary>
    /// The begin and end times are independent longs. Nothing here checks that begin is not after
    /// end, and the time unit is set by whoever fills them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"awardBeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awardBeginTm {
      get { return _awardBeginTm; }
      set { _awardBeginTm = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"awardEndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awardEndTm {
      get { return _awardEndTm; }
      set { _awardEndTm = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// DataFormat.Default for a string means length-prefixed UTF-8. For example, name "abc" is
    /// written as key 0x6A (tag 13 shifted left three places, plus wire type 2), then length 3,
    /// then three bytes, five bytes in total.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Declared uint here, while UserInfo uses int and ConsortiaInfo uses long for their icon
    /// members. All three are varints on the wire, so non-negative values are encoded the same way.
    /// </summary>
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint icon {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Tag 15 is the highest tag whose key fits in one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint title {
      get { return _title; }
      set { _title = value; }
    }
    /// <summary>
    /// Tag 16 needs a two-byte key (16 shifted left three places plus 2 gives 130). The list is not
    /// packed, so each RetAward is written as its own length-delimited tag-16 entry in list order.
    /// An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, Name=@"retAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetAward> retAward {
      get { return _retAward; }
    }
  
    /// <summary>
    /// Stays null until protobuf-net meets tags this class does not declare, or until it is asked
    /// with createIfMissing set.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation that hands the lazy creation to pb::Extensible. Unknown
    /// tags captured here are written back out when the object is serialized again, so passing a
    /// message through this class keeps fields it does not model.
    /// </summary>
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its only content is the list of settlement records. An empty list serializes to a zero-length
  /// message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomSettlementInfo")]
  public class RqRoomSettlementInfo : pb::IExtensible {
    public RqRoomSettlementInfo() {}
    private readonly global::System.Collections.Generic.List<SettlementInfo> _settlementInfo = new global::System.Collections.Generic.List<SettlementInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"settlementInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SettlementInfo> settlementInfo {
      get { return _settlementInfo; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its only member is retcode. A retcode of zero is omitted, so it encodes to exactly the same
  /// empty bytes as a message that never set the field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomSettlementInfo")]
  public class RetRoomSettlementInfo : pb::IExtensible {
    public RetRoomSettlementInfo() {}
    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reuses SettlementInfo under tag 1 and adds roomId and retcode under tags 2 and 3. Entries can
  /// be moved between this list and the list in RqRoomSettlementInfo without conversion.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomSettlementInfoBcast")]
  public class RetRoomSettlementInfoBcast : pb::IExtensible {
    public RetRoomSettlementInfoBcast() {}
    /// <summary>
    /// Readonly list with a getter only, so decoding appends into it in the same way as
    /// SettlementInfo.retAward.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SettlementInfo> _settlementInfo = new global::System.Collections.Generic.List<SettlementInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"settlementInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SettlementInfo> settlementInfo {
      get { return _settlementInfo; }
    }
  
    /// <summary>
    /// A roomId of zero is not written and reads back as zero.
    /// </summary>
    private ulong _roomId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }

    private int _retcode;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields. Its bytes are empty unless extension data was captured, so the receiver
  /// has to learn the message type from framing outside this class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomScoreRank")]
  public class RqRoomScoreRank : pb::IExtensible {
    public RqRoomScoreRank() {}
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One ranked user's profile and record, with twelve optional tagged members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
  public class UserInfo : pb::IExtensible {
    public UserInfo() {}
    /// <summary>
    /// Each backing field starts at its type's zero or "", which matches its DefaultValue, so only
    /// members that were set take up wire space.
    /// </summary>
    private ulong _userid;
    /// <summary>
    /// Declared int here, while SettlementInfo.icon is uint. A negative value set here encodes in
    /// ten bytes and cannot be held by the uint member.
    /// </summary>
    private int _icon;
    private int _lv;
    /// <summary>
    /// The name and guild strings both start at "". Their DefaultValue("") means an empty name or
    /// guild is omitted and reads back as "".
    /// </summary>
    private string _name = "";
    private string _guild = "";
    private int _wincnt;
    private int _losecnt;
    private int _bigLevel;
    private int _smallLevel;
    private int _score;
    /// <summary>
    /// A signed 64-bit value sent as a plain varint, so negative values take ten bytes.
    /// </summary>
    private long _archive;
    private long _updateTm;
    /// <summary>
    /// Tag 1 as an unsigned varint. A userid of zero is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userid {
      get { return _userid; }
      set { _userid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv {
      get { return _lv; }
      set { _lv = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guild {
      get { return _guild; }
      set { _guild = value; }
    }
    /// <summary>
    /// The win and loss counts are separate fields. Nothing here ties them to score or checks that
    /// they are non-negative.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"wincnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wincnt {
      get { return _wincnt; }
      set { _wincnt = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"losecnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int losecnt {
      get { return _losecnt; }
      set { _losecnt = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"bigLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bigLevel {
      get { return _bigLevel; }
      set { _bigLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"smallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int smallLevel {
      get { return _smallLevel; }
      set { _smallLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"archive", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long archive {
      get { return _archive; }
      set { _archive = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"updateTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long updateTm {
      get { return _updateTm; }
      set { _updateTm = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A guild-like entry in the ranking, with seven optional members and no user identifier of its
  /// own.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaInfo")]
  public class ConsortiaInfo : pb::IExtensible {
    public ConsortiaInfo() {}
    /// <summary>
    /// A long here, unlike the int and uint icon members in the other messages.
    /// </summary>
    private long _icon;
    private string _name = "";
    private int _wincnt;
    private int _losecnt;
    private int _score;
    private long _updateTm;
    /// <summary>
    /// An int flag with no restriction on its values in this class. Zero is left off the wire.
    /// </summary>
    private int _isMine;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long icon {
      get { return _icon; }
      set { _icon = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wincnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wincnt {
      get { return _wincnt; }
      set { _wincnt = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"losecnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int losecnt {
      get { return _losecnt; }
      set { _losecnt = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"updateTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long updateTm {
      get { return _updateTm; }
      set { _updateTm = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isMine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isMine {
      get { return _isMine; }
      set { _isMine = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries two independent repeated lists plus a retcode. Nothing in this class links a UserInfo
  /// entry to a ConsortiaInfo entry by position.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomScoreRank")]
  public class RetRoomScoreRank : pb::IExtensible {
    public RetRoomScoreRank() {}
    /// <summary>
    /// Decoded entries are appended to this readonly list, and their order follows the order of
    /// tag-1 entries on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<UserInfo> _userInfo = new global::System.Collections.Generic.List<UserInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"userInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<UserInfo> userInfo {
      get { return _userInfo; }
    }
  
    /// <summary>
    /// Receives the tag-2 entries, which are kept separate from the tag-1 user list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaInfo> _consortiaInfo = new global::System.Collections.Generic.List<ConsortiaInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"consortiaInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaInfo> consortiaInfo {
      get { return _consortiaInfo; }
    }
  
    /// <summary>
    /// Placed at tag 3, after the two lists. Zero is omitted as in the other retcode members.
    /// </summary>
    private int _retcode;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only gameType. A gameType of zero produces an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomGameTypeChg")]
  public class RetRoomGameTypeChg : pb::IExtensible {
    public RetRoomGameTypeChg() {}
    private int _gameType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gameType {
      get { return _gameType; }
      set { _gameType = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, like the other empty request types, and depends on external framing to be
  /// recognised.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomPlayerSeasonInfo")]
  public class RqRoomPlayerSeasonInfo : pb::IExtensible {
    public RqRoomPlayerSeasonInfo() {}
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a nested roomBaseInfo, a gameType, two pairs of begin and end times, and a retcode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerSeasonInfo")]
  public class RetRoomPlayerSeasonInfo : pb::IExtensible {
    public RetRoomPlayerSeasonInfo() {}
    /// <summary>
    /// A nested message field. Its DefaultValue(null) means a null value is left off the wire, and
    /// when tag 1 is absent it stays null after decoding, so readers must check for null before
    /// using it.
    /// </summary>
    private roomBaseInfo _roominfo;
    private int _gameType;
    /// <summary>
    /// The season and cycle time pairs are plain longs. Their units and their ordering are not
    /// enforced here.
    /// </summary>
    private long _seasonBeginTm;
    private long _seasonEndTm;
    private long _cycleBeginTm;
    private long _cycleEndTm;
    /// <summary>
    /// Placed at tag 7 in this message, unlike the tag positions retcode has in the other messages.
    /// </summary>
    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roominfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public roomBaseInfo roominfo {
      get { return _roominfo; }
      set { _roominfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gameType {
      get { return _gameType; }
      set { _gameType = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"seasonBeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seasonBeginTm {
      get { return _seasonBeginTm; }
      set { _seasonBeginTm = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"seasonEndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long seasonEndTm {
      get { return _seasonEndTm; }
      set { _seasonEndTm = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cycleBeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cycleBeginTm {
      get { return _cycleBeginTm; }
      set { _cycleBeginTm = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cycleEndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cycleEndTm {
      get { return _cycleEndTm; }
      set { _cycleEndTm = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a nested roomBaseInfo with a retcode under tags 1 and 2. A null roominfo is omitted and
  /// reads back as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomInfoChg")]
  public class RetRoomInfoChg : pb::IExtensible {
    public RetRoomInfoChg() {}
    private roomBaseInfo _roominfo;
    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roominfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public roomBaseInfo roominfo {
      get { return _roominfo; }
      set { _roominfo = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, and its serialized form is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomPlayerHeartBeat")]
  public class RqRoomPlayerHeartBeat : pb::IExtensible {
    public RqRoomPlayerHeartBeat() {}
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its only member is retcode, and a zero retcode encodes to an empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerHeartBeat")]
  public class RetRoomPlayerHeartBeat : pb::IExtensible {
    public RetRoomPlayerHeartBeat() {}
    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode {
      get { return _retcode; }
      set { _retcode = value; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single day number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSevenSignRetroactive")]
  public class RequestSevenSignRetroactive : pb::IExtensible {
    public RequestSevenSignRetroactive() {}
    private uint _day;
    /// <summary>
    /// IsRequired true with no DefaultValue, so day is written even when it is 0. A request for day
    /// 0 still has its tag on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day {
      get { return _day; }
      set { _day = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One day's entry: a day number and a state, both marked required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenSignedInfo")]
  public class SevenSignedInfo : pb::IExtensible {
    public SevenSignedInfo() {}
    private uint _day;
    /// <summary>
    /// Written even when zero, because it is marked required.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day {
      get { return _day; }
      set { _day = value; }
    }
    private uint _state;
    /// <summary>
    /// An unsigned state code with no range check. Its values are defined outside this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Despite its name, the day list holds whole SevenSignedInfo entries, and each entry carries its
  /// own day and state.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncSevenSignList")]
  public class SyncSevenSignList : pb::IExtensible {
    public SyncSevenSignList() {}
    /// <summary>
    /// Readonly list, so decoding appends each tag-1 entry in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SevenSignedInfo> _day = new global::System.Collections.Generic.List<SevenSignedInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SevenSignedInfo> day {
      get { return _day; }
    }
  
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same shape as RequestSevenSignRetroactive: one required uint day at tag 1. The two
  /// produce identical bytes for the same day, so only external framing tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSevenSignGetAward")]
  public class RequestSevenSignGetAward : pb::IExtensible {
    public RequestSevenSignGetAward() {}
    private uint _day;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint day {
      get { return _day; }
      set { _day = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseSevenSignOperateResult")]
  public class ResponseSevenSignOperateResult : pb::IExtensible {
    public ResponseSevenSignOperateResult() {}
    private uint _result;
    /// <summary>
    /// A required uint, written even when 0, so a zero result is always present on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint result {
      get { return _result; }
      set { _result = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One target's progress: an id, a count and a state, all three required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SevenTarget")]
  public class SevenTarget : pb::IExtensible {
    public SevenTarget() {}
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id; }
      set { _id = value; }
    }
    private ulong _count;
    /// <summary>
    /// An unsigned 64-bit count sent as a varint. Small counts take one byte, and the largest
    /// values take up to ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong count {
      get { return _count; }
      set { _count = value; }
    }
    private uint _state;
    /// <summary>
    /// A required state, written even when it is zero. Its meaning is defined outside this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint state {
      get { return _state; }
      set { _state = value; }
    }
    private pb::IExtension extensionObject;
    global::ProtoBuf.IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
      { return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  #endregion
  
}

#endregion Designer generated code
