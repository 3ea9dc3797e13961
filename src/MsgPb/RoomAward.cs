/*
 * Defines protobuf-net request and reply messages for room rewards, named for timer, extra,
 * fail-recover and vitality awards. Every request except RqRoomGetVitalityAward has no fields and
 * serializes to zero bytes. Each reply puts an int retcode at tag 1 and then its own data, with
 * reward lists made of RetAward entries. Every class keeps fields with unknown tags in its
 * extension object, so they survive a read followed by a re-write.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// With no fields, an instance writes zero bytes, and any bytes read into it land only in the
  /// extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomGetTimerAward")]
  public class RqRoomGetTimerAward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This public parameterless constructor lets protobuf-net create the instance before filling
    /// its fields.
    /// </summary>
    public RqRoomGetTimerAward() {}

    /// <summary>
    /// This stays null until unknown fields are read or GetExtensionObject is called with
    /// createIfMissing true. protobuf-net stores fields with unknown tags there and writes them
    /// back on serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomGetTimerAward")]
  public class RetRoomGetTimerAward : global::ProtoBuf.IExtensible
  {
    public RetRoomGetTimerAward() {}

    private int _retcode;
    /// <summary>
    /// A retcode of 0 equals the declared DefaultValue and is left out of the output. A reply with
    /// every field at its default and an empty list therefore encodes as zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private long _awardBeginTm;
    /// <summary>
    /// For example, an awardBeginTm of 300 goes out as tag byte 0x10 (field 2, varint) and then
    /// 0xAC 0x02. The long is neither scaled nor converted, so it keeps whatever unit the sender
    /// used.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awardBeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long awardBeginTm
    {
      get { return _awardBeginTm; }
      set { _awardBeginTm = value; }
    }
    private long _awardEndTm;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awardEndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long awardEndTm
    {
      get { return _awardEndTm; }
      set { _awardEndTm = value; }
    }
    private long _extraBegintm;
    /// <summary>
    /// extraBegintm is tag 4 here but tag 2 in RetRoomBuyExtraAward. Tags belong to each class, so
    /// the two replies cannot be read as each other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extraBegintm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long extraBegintm
    {
      get { return _extraBegintm; }
      set { _extraBegintm = value; }
    }
    /// <summary>
    /// Each RetAward is written as its own length-delimited field with tag byte 0x2A (5&lt;&lt;3 |
    /// 2). Reading into an instance that was already used appends to the old entries instead of
    /// replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetAward> _retAward = new global::System.Collections.Generic.List<RetAward>();
    [global::ProtoBuf.ProtoMember(5, Name=@"retAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetAward> retAward
    {
      get { return _retAward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Like the other field-less requests, this serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomBuyExtraAward")]
  public class RqRoomBuyExtraAward : global::ProtoBuf.IExtensible
  {
    public RqRoomBuyExtraAward() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomBuyExtraAward")]
  public class RetRoomBuyExtraAward : global::ProtoBuf.IExtensible
  {
    public RetRoomBuyExtraAward() {}

    private int _retcode;
    /// <summary>
    /// Same retcode layout as the other replies: tag 1, varint, and omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private long _extraBegintm;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"extraBegintm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long extraBegintm
    {
      get { return _extraBegintm; }
      set { _extraBegintm = value; }
    }
    private long _extraEndtm;
    /// <summary>
    /// The class enforces no ordering between extraEndtm and extraBegintm, so an end value smaller
    /// than the beginning passes through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extraEndtm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long extraEndtm
    {
      get { return _extraEndtm; }
      set { _extraEndtm = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This is a field-less request; the reply RetRoomFailRecoverScore returns the resulting score,
  /// level and smallLevel.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomFailRecoverScore")]
  public class RqRoomFailRecoverScore : global::ProtoBuf.IExtensible
  {
    public RqRoomFailRecoverScore() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomFailRecoverScore")]
  public class RetRoomFailRecoverScore : global::ProtoBuf.IExtensible
  {
    public RetRoomFailRecoverScore() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _score;
    /// <summary>
    /// score, level and smallLevel are independent ints, and each is omitted when 0. A negative
    /// score, such as -1, takes ten bytes because of TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _smallLevel;
    /// <summary>
    /// smallLevel sits at tag 4 after level at tag 3. The class does not check either one against a
    /// range.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"smallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int smallLevel
    {
      get { return _smallLevel; }
      set { _smallLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomGetVitalityAward")]
  public class RqRoomGetVitalityAward : global::ProtoBuf.IExtensible
  {
    public RqRoomGetVitalityAward() {}

    private int _id;
    /// <summary>
    /// id is the only request field in this file. Because 0 is not written, a request for id 0 and
    /// a request with id unset produce the same empty bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomGetVitalityAward")]
  public class RetRoomGetVitalityAward : global::ProtoBuf.IExtensible
  {
    public RetRoomGetVitalityAward() {}

    private int _retcode;
    /// <summary>
    /// This reply carries only retcode, unlike RetRoomGetVitalityAllAward, which also returns ids
    /// and awards.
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
  /// This is a field-less request for every vitality award at once, answered by
  /// RetRoomGetVitalityAllAward.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomGetVitalityAllAward")]
  public class RqRoomGetVitalityAllAward : global::ProtoBuf.IExtensible
  {
    public RqRoomGetVitalityAllAward() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomGetVitalityAllAward")]
  public class RetRoomGetVitalityAllAward : global::ProtoBuf.IExtensible
  {
    public RetRoomGetVitalityAllAward() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private readonly global::System.Collections.Generic.List<int> _vitalityId = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// vitalityId is repeated and not packed, so each element gets its own tag. For example, ids 3
    /// and 7 are written as 0x10 0x03 0x10 0x07, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"vitalityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> vitalityId
    {
      get { return _vitalityId; }
    }
    private readonly global::System.Collections.Generic.List<RetAward> _retAward = new global::System.Collections.Generic.List<RetAward>();
    /// <summary>
    /// retAward is tag 3 here but tag 5 in RetRoomGetTimerAward. It is a separate field from
    /// vitalityId, and this class sets no link between the lengths or order of the two lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"retAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetAward> retAward
    {
      get { return _retAward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
