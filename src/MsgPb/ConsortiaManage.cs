/*
 * Declares the protobuf-net message contracts for guild management. Most actions pair a Req
 * message that carries the inputs with a Ret message that carries an int retcode and any result.
 * There are also push messages with no payload and one enum that names retcode values for the icon
 * change. Every scalar member starts at the same value its DefaultValue declares, so protobuf-net
 * leaves it out of the encoding while unchanged, and a reader that finds it absent gets that value
 * back. Repeated members are get-only lists that decoding fills in place, and every class keeps an
 * extension slot so that unknown fields survive a read followed by a rewrite.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// Request to create a guild from a name and an icon id. Both fields are optional on the wire, so
  /// a reader that receives neither sees an empty name and icon 0, the same as a request that set
  /// nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaCreate")]
  public class ReqConsortiaCreate : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaCreate() {}

    /// <summary>
    /// Starts as "" to match the DefaultValue on the property, so a new instance never holds null
    /// here. An empty name is left out of the encoding entirely.
    /// </summary>
    private string _name = "";
    /// <summary>
    /// Field 1 is length-delimited: the key byte is (1&lt;&lt;3)|2 = 0x0A, then the UTF-8 byte
    /// count, then the bytes, so "Ab" encodes as 0A 02 41 62. Peers match on the tag number, not
    /// the property name, so renumbering a member breaks compatibility with anything already
    /// encoding it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon;
    /// <summary>
    /// TwosComplement means a plain varint. Icon 5 encodes as key (2&lt;&lt;3)|0 = 0x10 followed by
    /// 0x05, and a negative icon is sign-extended and takes ten bytes. Icon 0 is not written at
    /// all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they are written
    /// back out if the same instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation keeps this off the public surface of the class.
    /// protobuf-net calls it, and when createIfMissing is true the helper allocates the storage in
    /// the ref field on first use; when it is false, an unallocated slot stays empty.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to a create request: the retcode plus the id of the new guild. A retcode of 0 is omitted
  /// from the encoding and reads back as 0, so a zero code and a missing code look the same to the
  /// reader.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaCreate")]
  public class RetConsortiaCreate : global::ProtoBuf.IExtensible
  {
    public RetConsortiaCreate() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private ulong _consortia_id;
    /// <summary>
    /// An unsigned varint: id 300 encodes as key 0x10 followed by AC 02. Any 64-bit value fits in
    /// at most ten bytes, and no sign handling applies. Id 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong consortia_id
    {
      get { return _consortia_id; }
      set { _consortia_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no members, so an instance encodes to zero bytes and the message type alone carries the
  /// request. Any fields that arrive for it are kept only in the extension slot.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaDissolve")]
  public class ReqConsortiaDissolve : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaDissolve() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a retcode, so a reply whose retcode is 0 encodes to an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaDissolve")]
  public class RetConsortiaDissolve : global::ProtoBuf.IExtensible
  {
    public RetConsortiaDissolve() {}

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
  /// Push: the player's guild was dissolved.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaDissolveNotify")]
  public class RetConsortiaDissolveNotify : global::ProtoBuf.IExtensible
  {
    public RetConsortiaDissolveNotify() {}

    /// <summary>
    /// Apart from this extension slot the push has no fields, so its body is empty on the wire.
    /// Unknown tags from a peer that sends more are kept here rather than dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the requested new name as field 1. An empty string is not transmitted, so it
  /// cannot be told apart from a request that never set the name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaChangeName")]
  public class ReqConsortiaChangeName : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaChangeName() {}

    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to a rename: the retcode as field 1 and a count as field 2. Both are varints omitted
  /// when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaChangeName")]
  public class RetConsortiaChangeName : global::ProtoBuf.IExtensible
  {
    public RetConsortiaChangeName() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _change_name_times;
    /// <summary>
    /// Field 2 with key byte 0x10. A count of 3 encodes as 10 03, and a count of 0 writes nothing
    /// and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"change_name_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int change_name_times
    {
      get { return _change_name_times; }
      set { _change_name_times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The icon id sits in field 1 here (key 0x08), while ReqConsortiaCreate puts its icon in field
  /// 2. Tag numbers are scoped to each message and must not be assumed to line up across types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaChangeIcon")]
  public class ReqConsortiaChangeIcon : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaChangeIcon() {}

    private int _icon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The retcode is declared as a plain int rather than as EReqConsortiaChangeIconRetType, so
  /// callers cast between the two when they compare.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaChangeIcon")]
  public class RetConsortiaChangeIcon : global::ProtoBuf.IExtensible
  {
    public RetConsortiaChangeIcon() {}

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
  /// retcode of RetConsortiaChangeIcon.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"EReqConsortiaChangeIconRetType")]
  public enum EReqConsortiaChangeIconRetType
  {
    /// <summary>
    /// Success shares the value 0 with the retcode default, so a successful reply sends no retcode
    /// field at all and decodes to Success.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"Success", Value=0)]
    Success = 0,
    /// <summary>
    /// A retcode other than 0 or 1 has no named member here. Casting it to this enum still succeeds
    /// in C# and yields an unnamed value.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"NodePermission", Value=1)]
    NodePermission = 1
  }

  /// <summary>
  /// No members: the request is empty on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaIconList")]
  public class ReqConsortiaIconList : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaIconList() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// icon: the badge ids the guild owns.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaIconList")]
  public class RetConsortiaIconList : global::ProtoBuf.IExtensible
  {
    public RetConsortiaIconList() {}

    /// <summary>
    /// Readonly and get-only, so protobuf-net appends decoded elements to this existing list
    /// instead of replacing it, and merging into an instance that already holds ids adds to them.
    /// The list is not packed, so each id carries its own key: [3, 7] encodes as 08 03 08 07, and
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _icon = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> icon
    {
      get { return _icon; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One icon id in field 1. Icon 0 is never written, so a reader sees the same 0 as it would for
  /// an unset request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaIconBuy")]
  public class ReqConsortiaIconBuy : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaIconBuy() {}

    private int _icon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode; a zero code produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaIconBuy")]
  public class RetConsortiaIconBuy : global::ProtoBuf.IExtensible
  {
    public RetConsortiaIconBuy() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaChangeNotice")]
  public class ReqConsortiaChangeNotice : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaChangeNotice() {}

    /// <summary>
    /// Starts as "" to match its DefaultValue. Strings are length-prefixed with a varint, so a
    /// notice longer than 127 UTF-8 bytes needs a two-byte length: a 200-byte notice writes 0A C8
    /// 01 before its text.
    /// </summary>
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode as field 1, omitted on the wire when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaChangeNotice")]
  public class RetConsortiaChangeNotice : global::ProtoBuf.IExtensible
  {
    public RetConsortiaChangeNotice() {}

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
  /// Push: the guild notice changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaChangeNoticeNotify")]
  public class RetConsortiaChangeNoticeNotify : global::ProtoBuf.IExtensible
  {
    public RetConsortiaChangeNoticeNotify() {}

    /// <summary>
    /// The push has no declared fields, so an instance encodes to zero bytes. Only this extension
    /// slot can hold anything it receives.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No members; the request body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaReadNotice")]
  public class ReqConsortiaReadNotice : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaReadNotice() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaReadNotice")]
  public class RetConsortiaReadNotice : global::ProtoBuf.IExtensible
  {
    public RetConsortiaReadNotice() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaChangeIntroduce")]
  public class ReqConsortiaChangeIntroduce : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaChangeIntroduce() {}

    /// <summary>
    /// Field 1 is a length-delimited string. Leaving it at "" sends nothing, and a reader gets ""
    /// back from the field initializer, never null.
    /// </summary>
    private string _introduce = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"introduce", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string introduce
    {
      get { return _introduce; }
      set { _introduce = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaChangeIntroduce")]
  public class RetConsortiaChangeIntroduce : global::ProtoBuf.IExtensible
  {
    public RetConsortiaChangeIntroduce() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaRecruit")]
  public class ReqConsortiaRecruit : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaRecruit() {}

    /// <summary>
    /// The recruit text as field 1, key byte 0x0A. Its length prefix grows by one byte for every
    /// seven bits of UTF-8 length.
    /// </summary>
    private string _text = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaRecruit")]
  public class RetConsortiaRecruit : global::ProtoBuf.IExtensible
  {
    public RetConsortiaRecruit() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaImpeachmentVote")]
  public class ReqConsortiaImpeachmentVote : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaImpeachmentVote() {}

    private bool _agree;
    /// <summary>
    /// A bool is a varint 0 or 1, so true encodes as 08 01. Because of DefaultValue(false), a false
    /// vote writes no bytes, and a decoder cannot tell "disagree" apart from a request that never
    /// set the field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a retcode, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaImpeachmentVote")]
  public class RetConsortiaImpeachmentVote : global::ProtoBuf.IExtensible
  {
    public RetConsortiaImpeachmentVote() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaLogger")]
  public class ReqConsortiaLogger : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaLogger() {}

    private int _page_nr;
    /// <summary>
    /// Sent as field 1 with key 0x08. Page 0 is omitted and reads back as 0, so whatever page 0
    /// denotes is also what an unset request asks for.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A paged reply: retcode, page number, page count and the rows for that page, in tags 1 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaLogger")]
  public class RetConsortiaLogger : global::ProtoBuf.IExtensible
  {
    public RetConsortiaLogger() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _page_nr;
    /// <summary>
    /// Field 2 (key 0x10). It is an independent value that nothing here ties to the request's
    /// page_nr.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    /// <summary>
    /// Field 3, key (3&lt;&lt;3)|0 = 0x18. A count of 4 encodes as 18 04, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    /// <summary>
    /// Each entry is a nested message written as key (4&lt;&lt;3)|2 = 0x22, a varint length, then
    /// its own fields. The list is read-only and decoding appends to it, so the list always exists
    /// even when no items were sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FormatText> _items = new global::System.Collections.Generic.List<FormatText>();
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FormatText> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
