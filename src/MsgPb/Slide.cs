/*
 * Defines two exchanges as protobuf-net contracts. ReqSlide sends an actid and RetSlide carries
 * retcode, max_mine and max_symtem. ReqSlideRank has no fields, and RetSlideRank carries
 * rank_self, pt and a repeated list of Sliderank rows. Every scalar is optional with a default of
 * 0 or "", so protobuf-net writes it only when it differs, and a reader gets the default for
 * anything absent. Only tag numbers reach the wire, and each type keeps unknown tags in its
 * extension object so a read-then-write round trip keeps them.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSlide")]
  public class ReqSlide : global::ProtoBuf.IExtensible
  {
    public ReqSlide() {}

    /// <summary>
    /// An actid of 0 is not sent; any other value rides on tag 1 as an int32 varint, for example
    /// actid 300 as 08 AC 02.
    /// </summary>
    private int _actid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int actid
    {
      get { return _actid; }
      set { _actid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSlide")]
  public class RetSlide : global::ProtoBuf.IExtensible
  {
    public RetSlide() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// max_mine and max_symtem are independent ints on tags 2 and 3. Either one left at 0 is
    /// dropped, so a reply with retcode 0 and both maxima 0 is zero bytes long.
    /// </summary>
    private int _max_mine;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_mine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int max_mine
    {
      get { return _max_mine; }
      set { _max_mine = value; }
    }
    private int _max_symtem;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"max_symtem", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int max_symtem
    {
      get { return _max_symtem; }
      set { _max_symtem = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One row of the slide ranking; data is the score.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sliderank")]
  public class Sliderank : global::ProtoBuf.IExtensible
  {
    public Sliderank() {}

    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// icon and level are plain ints on tags 2 and 3; nothing here limits their range, and a
    /// negative value costs ten bytes.
    /// </summary>
    private int _icon;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// A score of 0 is omitted like any other default, so such a row carries only its non-default
    /// fields.
    /// </summary>
    private int _data;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so the request is empty on the wire and its meaning comes from the message type
  /// alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSlideRank")]
  public class ReqSlideRank : global::ProtoBuf.IExtensible
  {
    public ReqSlideRank() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// rank_self 0: not ranked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSlideRank")]
  public class RetSlideRank : global::ProtoBuf.IExtensible
  {
    public RetSlideRank() {}

    /// <summary>
    /// Because 0 is also the DefaultValue, an unranked reply leaves tag 1 out entirely, and a
    /// reader sees 0 either way.
    /// </summary>
    private int _rank_self;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank_self", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank_self
    {
      get { return _rank_self; }
      set { _rank_self = value; }
    }
    private int _pt;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int pt
    {
      get { return _pt; }
      set { _pt = value; }
    }
    /// <summary>
    /// Sliderank rows on tag 3, written as one length-delimited block each in list order and read
    /// back through Add in that same order, so a reader gets rows in the sender's order; the list
    /// is never null and has no setter.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Sliderank> _rank_data = new global::System.Collections.Generic.List<Sliderank>();
    [global::ProtoBuf.ProtoMember(3, Name=@"rank_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Sliderank> rank_data
    {
      get { return _rank_data; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
