/*
 * Declares the protobuf-net message contracts for a treasure-area feature.
 * ReqConsortiaTreasureInfo has no fields and is answered in shape by RetConsortiaTreasureInfo,
 * whose repeated items field nests one ConsortiaTreasureInfo per area, and each of those may nest
 * an Award. ReqConsortiaTreasureStart, ReqConsortiaTreasureEnd and ReqConsortiaTreasureBattle all
 * key on area_id at tag 1, and the start request adds hero_id and patrol_id. The classes share no
 * state: each instance owns its fields, its items list and its own store for unrecognized fields.
 * Callers need no call order beyond filling an instance before serializing it and reading it after
 * deserializing.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// One treasure area: hero_id on patrol (0: none), left_time of the patrol, boss_hp left, award of the patrol.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaTreasureInfo")]
  public class ConsortiaTreasureInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net uses this public parameterless constructor to create an instance before filling
    /// it from the wire. It leaves every number at 0 and award at null, which matches the
    /// DefaultValue attributes, so a field that was never sent reads the same as one sent as its
    /// default.
    /// </summary>
    public ConsortiaTreasureInfo() {}

    private int _area_id;
    /// <summary>
    /// Tag 1 is written as a plain varint: area_id 3 encodes as the key byte 0x08 followed by 0x03.
    /// Because 0 equals the declared default, an area_id of 0 is not written at all, and a negative
    /// id would take ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private int _hero_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    private int _left_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_time
    {
      get { return _left_time; }
      set { _left_time = value; }
    }
    private int _boss_hp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_hp
    {
      get { return _boss_hp; }
      set { _boss_hp = value; }
    }
    /// <summary>
    /// Stays null unless the incoming bytes contain tag 5, so readers must null-check before using
    /// the award. Assigning null again makes the serializer leave the field out.
    /// </summary>
    private Award _award = null;
    /// <summary>
    /// DataFormat.Default on a class-typed member writes Award as a length-prefixed sub-message
    /// with key byte 0x2A (tag 5, wire type 2). Its byte length comes before its contents, so a
    /// reader that does not know Award can still skip it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public Award award
    {
      get { return _award; }
      set { _award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This explicit IExtensible member hands the private field to Extensible.GetExtensionObject.
    /// That store holds fields whose tags this class does not declare and is created on first need
    /// when createIfMissing is true, so a message decoded and re-encoded here keeps them.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTreasureInfo")]
  public class ReqConsortiaTreasureInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no members, an instance encodes to zero bytes. The receiver can tell it from other
    /// empty requests only by the type it chooses to decode into.
    /// </summary>
    public ReqConsortiaTreasureInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTreasureInfo")]
  public class RetConsortiaTreasureInfo : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTreasureInfo() {}

    private int _retcode;
    /// <summary>
    /// retcode is omitted when 0. A reply whose items list is also empty and whose challenge_times
    /// is 0 therefore arrives as zero bytes and still decodes to retcode 0 with an empty list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _challenge_times;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int challenge_times
    {
      get { return _challenge_times; }
      set { _challenge_times = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so items is never null. protobuf-net adds
    /// decoded entries through the getter, so decoding into an instance that already holds entries
    /// appends to them instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaTreasureInfo> _items = new global::System.Collections.Generic.List<ConsortiaTreasureInfo>();
    /// <summary>
    /// This is a repeated field without packing. Each ConsortiaTreasureInfo is written in list
    /// order as its own tag-3 length-prefixed record with key byte 0x1A, and an empty list writes
    /// nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaTreasureInfo> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTreasureStart")]
  public class ReqConsortiaTreasureStart : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTreasureStart() {}

    private int _area_id;
    /// <summary>
    /// Same tag, type and format as ConsortiaTreasureInfo.area_id, so an area_id read from an entry
    /// of RetConsortiaTreasureInfo.items can be assigned here unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private int _hero_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    /// <summary>
    /// patrol_id uses tag 3, the tag that ConsortiaTreasureInfo uses for left_time. Tags are
    /// matched per message type, so the two never collide, but bytes of one type must not be
    /// decoded as the other.
    /// </summary>
    private int _patrol_id;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"patrol_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int patrol_id
    {
      get { return _patrol_id; }
      set { _patrol_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTreasureStart")]
  public class RetConsortiaTreasureStart : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTreasureStart() {}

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
  /// ReqConsortiaTreasureEnd and ReqConsortiaTreasureBattle each carry only area_id at tag 1, so
  /// for the same value their encoded bytes are identical: area_id 2 gives 0x08 0x02 for both. The
  /// receiver must already know which of the two it is decoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTreasureEnd")]
  public class ReqConsortiaTreasureEnd : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTreasureEnd() {}

    private int _area_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTreasureEnd")]
  public class RetConsortiaTreasureEnd : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTreasureEnd() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTreasureBattle")]
  public class ReqConsortiaTreasureBattle : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTreasureBattle() {}

    private int _area_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"area_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int area_id
    {
      get { return _area_id; }
      set { _area_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
