/*
 * Defines protobuf-net contracts for the stage before a room battle: cancelling a room, match
 * replies and broadcasts, room status changes, hero pick actions, hero confirmation and in-room
 * dialog. Integer properties are bound to field numbers as plain varints, and any scalar equal to
 * its default is not written. Repeated members are read-only lists filled in place, and undeclared
 * fields go to a lazily created extension object. Two requests declare no fields at all, so they
 * encode to zero bytes unless extension data was attached.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Declares no fields, so a newly created instance serializes to zero bytes. Any fields found
  /// while decoding are stored in the extension object instead of being dropped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqCancelRoom")]
  public class RqCancelRoom : global::ProtoBuf.IExtensible
  {
    public RqCancelRoom() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only. With retcode 0 it is empty on the wire, the same as RqCancelRoom.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCancelRoom")]
  public class RetCancelRoom : global::ProtoBuf.IExtensible
  {
    public RetCancelRoom() {}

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
  /// Push: the server cancelled the match room.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetAutoCancelRoom")]
  public class RetAutoCancelRoom : global::ProtoBuf.IExtensible
  {
    public RetAutoCancelRoom() {}

    private ulong _roomId;
    /// <summary>
    /// roomId is field 1 here, while other messages in this file put it in field 2 after retcode.
    /// This push has no retcode, so a roomId of 0 makes the whole message empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode in field 1 and roomId in field 2, both dropped when 0. A reply with retcode
  /// 0 and roomId 7 encodes as 10 07, and one with both at 0 is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetMatchRoom")]
  public class RetMatchRoom : global::ProtoBuf.IExtensible
  {
    public RetMatchRoom() {}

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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Push: both players are in the room; turnUserId picks heroes next, selectHeroNum of them, from selectStartTime.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetMatchRoomBcast")]
  public class RetMatchRoomBcast : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both lists start empty and are filled in place by protobuf-net, and all scalars start at 0.
    /// Reusing an instance for a second decode appends to the lists rather than replacing them.
    /// </summary>
    public RetMatchRoomBcast() {}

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
    /// Field 3 holds one length-delimited entry per roomplayerinfo under key 0x1a. Entries keep the
    /// order in which they were added, and that list order is the only ordering this message gives
    /// between players.
    /// </summary>
    private readonly global::System.Collections.Generic.List<roomplayerinfo> _roomplayerinfos = new global::System.Collections.Generic.List<roomplayerinfo>();
    [global::ProtoBuf.ProtoMember(3, Name=@"roomplayerinfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<roomplayerinfo> roomplayerinfos
    {
      get { return _roomplayerinfos; }
    }
    private readonly global::System.Collections.Generic.List<roomHeroInfo> _roomHeroInfos = new global::System.Collections.Generic.List<roomHeroInfo>();
    /// <summary>
    /// Field 4 uses key 0x22, that is (4 &lt;&lt; 3) | 2, repeated once per roomHeroInfo. An empty
    /// list writes nothing and decodes back to an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"roomHeroInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<roomHeroInfo> roomHeroInfos
    {
      get { return _roomHeroInfos; }
    }
    private ulong _turnUserId;
    /// <summary>
    /// Field 5 uses key 0x28. A turnUserId of 0 is not written, so a message with no turn holder
    /// and one naming user 0 are identical on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"turnUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong turnUserId
    {
      get { return _turnUserId; }
      set { _turnUserId = value; }
    }
    private int _selectHeroNum;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"selectHeroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int selectHeroNum
    {
      get { return _selectHeroNum; }
      set { _selectHeroNum = value; }
    }
    private long _selectStartTime;
    /// <summary>
    /// A long with TwosComplement: a negative value is written as ten bytes, and 0 is omitted.
    /// Nothing in this class fixes its unit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"selectStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long selectStartTime
    {
      get { return _selectStartTime; }
      set { _selectStartTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only retcode and roomId, with the same numbers and types as RetMatchRoom, so the two
  /// encode identically for equal values. The message has no field that says which status changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomStatusChg")]
  public class RetRoomStatusChg : global::ProtoBuf.IExtensible
  {
    public RetRoomStatusChg() {}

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
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// flag 1: select selectHeroid (and drop cancelHeroid); flag 2: drop cancelHeroid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomHeroAction")]
  public class RqRoomHeroAction : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The fields are plain ints, so a flag value outside those listed in the summary still decodes
    /// without error. This class performs no check.
    /// </summary>
    public RqRoomHeroAction() {}

    private int _flag;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _selectHeroid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"selectHeroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int selectHeroid
    {
      get { return _selectHeroid; }
      set { _selectHeroid = value; }
    }
    private int _cancelHeroid;
    /// <summary>
    /// selectHeroid and cancelHeroid are independent fields 2 and 3, and either is omitted when it
    /// is 0. A flag 2 request with cancelHeroid 9 encodes as 08 02 18 09, where 0x18 is (3 &lt;&lt;
    /// 3) | 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cancelHeroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cancelHeroid
    {
      get { return _cancelHeroid; }
      set { _cancelHeroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroAction")]
  public class RetRoomHeroAction : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroAction() {}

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
  /// The broadcast adds roomId and userId as fields 2 and 3, which moves selectHeroid and
  /// cancelHeroid to fields 4 and 5. It carries no flag, only the two ids, each of which reads back
  /// as 0 when it was not sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroActionBcast")]
  public class RetRoomHeroActionBcast : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroActionBcast() {}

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
    private int _selectHeroid;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectHeroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int selectHeroid
    {
      get { return _selectHeroid; }
      set { _selectHeroid = value; }
    }
    private int _cancelHeroid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"cancelHeroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int cancelHeroid
    {
      get { return _cancelHeroid; }
      set { _cancelHeroid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, like RqCancelRoom, so both requests produce the same zero-byte encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomHeroConfirm")]
  public class RqRoomHeroConfirm : global::ProtoBuf.IExtensible
  {
    public RqRoomHeroConfirm() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroConfirm")]
  public class RetRoomHeroConfirm : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroConfirm() {}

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
  /// Repeats turnUserId, selectHeroNum and selectStartTime from RetMatchRoomBcast with the same
  /// names and types. Here they are fields 3 to 5 instead of 5 to 7, and the player and hero lists
  /// are left out. State can be copied property by property, but the bytes of the two messages
  /// differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomHeroConfirmBcast")]
  public class RetRoomHeroConfirmBcast : global::ProtoBuf.IExtensible
  {
    public RetRoomHeroConfirmBcast() {}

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
    private ulong _turnUserId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"turnUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong turnUserId
    {
      get { return _turnUserId; }
      set { _turnUserId = value; }
    }
    private int _selectHeroNum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"selectHeroNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int selectHeroNum
    {
      get { return _selectHeroNum; }
      set { _selectHeroNum = value; }
    }
    private long _selectStartTime;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"selectStartTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long selectStartTime
    {
      get { return _selectStartTime; }
      set { _selectStartTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RqRoomPlayerDialog")]
  public class RqRoomPlayerDialog : global::ProtoBuf.IExtensible
  {
    public RqRoomPlayerDialog() {}

    /// <summary>
    /// dialogType is the only field. A request with dialogType 0 is empty on the wire, and the
    /// class places no range on the value.
    /// </summary>
    private int _dialogType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dialogType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int dialogType
    {
      get { return _dialogType; }
      set { _dialogType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with retcode only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerDialog")]
  public class RetRoomPlayerDialog : global::ProtoBuf.IExtensible
  {
    public RetRoomPlayerDialog() {}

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
  /// The broadcast places dialogType in field 4, after retcode, roomId and userId, so it uses key
  /// 0x20 here rather than the 0x08 it has in RqRoomPlayerDialog.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoomPlayerDialogBcast")]
  public class RetRoomPlayerDialogBcast : global::ProtoBuf.IExtensible
  {
    public RetRoomPlayerDialogBcast() {}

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
    private int _dialogType;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dialogType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int dialogType
    {
      get { return _dialogType; }
      set { _dialogType = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
