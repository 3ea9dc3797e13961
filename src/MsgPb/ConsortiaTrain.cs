/*
 * Declares Protocol Buffers message contracts for the training feature, serialized by protobuf-net
 * from their attributes. Req classes carry the outgoing parameters. Every Ret class except the
 * notify carries an int retcode as field 1, and three of them add repeated entries.
 * RetConsortiaTrainInfo.items holds ConsortiaTrainInfo, RetConsortiaTrainSkill.skill holds
 * ConsortiaTrainSkillData, and RetConsortiaTrainAccelerateList.items holds
 * ConsortiaTrainAccelerateItem. All classes share one pattern: scalar fields default to zero or
 * the empty string and are left off the wire at that default. Each class also keeps an extension
 * slot that holds unknown fields.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// ProtoContract Name fixes the message name, so renaming the C# class does not change the
  /// contract, but changing the Name does. Instances arrive as entries of
  /// RetConsortiaTrainSkill.skill.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaTrainSkillData")]
  public class ConsortiaTrainSkillData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor while deserializing,
    /// so removing it breaks reads unless another construction path is configured.
    /// </summary>
    public ConsortiaTrainSkillData() {}

    private int _id;
    /// <summary>
    /// Field 1 uses plain varint encoding (TwosComplement). Because of DefaultValue(0), an id of 0
    /// is not written at all. For example, id 5 encodes as key byte 0x08 followed by 0x05, while a
    /// negative id always costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _type;
    /// <summary>
    /// Field 2 has key byte 0x10. A type of 0 is omitted and reads back as 0, so "unset" and "zero"
    /// cannot be told apart.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Storage for fields whose numbers this class does not declare. It stays null until
    /// protobuf-net asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to Extensible.GetExtensionObject, which allocates the extension store into the ref
    /// field on first demand. Unknown fields read from a peer are kept here and written back when
    /// the object is serialized again.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One training position (id); hero_id 0 means the position is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaTrainInfo")]
  public class ConsortiaTrainInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required by protobuf-net to build each list entry of RetConsortiaTrainInfo.items during
    /// deserialization.
    /// </summary>
    public ConsortiaTrainInfo() {}

    private int _id;
    /// <summary>
    /// Position number as field 1. A position numbered 0 is omitted from the wire like any default
    /// int.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _hero_id;
    /// <summary>
    /// Since 0 matches DefaultValue, an empty position carries no hero_id bytes at all. The entry
    /// then holds only its id, or nothing if id is also 0, and both fields read back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no declared fields, so a fresh instance serializes to zero bytes; only extension data
  /// could add content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainInfo")]
  public class ReqConsortiaTrainInfo : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTrainInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply holding a status code and the list of training positions.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainInfo")]
  public class RetConsortiaTrainInfo : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainInfo() {}

    private int _retcode;
    /// <summary>
    /// A retcode of 0 is not transmitted, and the receiver sees 0 from the field's default, the
    /// same as if the sender never set it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter. protobuf-net adds decoded entries to
    /// it, so merging into an already filled instance appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaTrainInfo> _items = new global::System.Collections.Generic.List<ConsortiaTrainInfo>();
    /// <summary>
    /// Each entry is written as a length-delimited submessage with key byte 0x12, one per element.
    /// An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaTrainInfo> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same field numbers and encodings as ConsortiaTrainInfo: id is field 1 and hero_id is
  /// field 2. Equal values therefore produce identical bytes in both messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainJoin")]
  public class ReqConsortiaTrainJoin : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTrainJoin() {}

    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _hero_id;
    /// <summary>
    /// A hero_id of 0 is left off the wire, so the receiver reads it as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int hero_id
    {
      get { return _hero_id; }
      set { _hero_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply carrying only the status code for the join request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainJoin")]
  public class RetConsortiaTrainJoin : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainJoin() {}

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
  /// Request carrying a single position id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainPositionUnlock")]
  public class ReqConsortiaTrainPositionUnlock : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTrainPositionUnlock() {}

    private int _id;
    /// <summary>
    /// An id of 0 produces an empty message body, since the only field is at its default.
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

  /// <summary>
  /// Reply with a status code only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainPositionUnlock")]
  public class RetConsortiaTrainPositionUnlock : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainPositionUnlock() {}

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
  /// Fieldless request; encodes to zero bytes unless extension data was attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainSkill")]
  public class ReqConsortiaTrainSkill : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTrainSkill() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a status code and a repeated list of skill entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainSkill")]
  public class RetConsortiaTrainSkill : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainSkill() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// Read-only list filled by Add during deserialization. Entries keep their wire order, and each
    /// is a submessage under key 0x12.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaTrainSkillData> _skill = new global::System.Collections.Generic.List<ConsortiaTrainSkillData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaTrainSkillData> skill
    {
      get { return _skill; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Describes one role in the accelerate list: a 64-bit id, display name, icon, level and a count
  /// of received accelerations.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaTrainAccelerateItem")]
  public class ConsortiaTrainAccelerateItem : global::ProtoBuf.IExtensible
  {
    public ConsortiaTrainAccelerateItem() {}

    private ulong _role_id;
    /// <summary>
    /// Unsigned 64-bit varint, so values at or above 2^63 take the full ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Starts as the empty string to match DefaultValue(""). An empty name is not written, and a
    /// null name is skipped as well, so the receiver sees "" in both cases.
    /// </summary>
    private string _name = "";
    /// <summary>
    /// Strings are UTF-8, length-prefixed under key byte 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon;
    /// <summary>
    /// Field 3, key byte 0x18; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _level;
    /// <summary>
    /// Field 4, key byte 0x20; 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _be_accelerate_times;
    /// <summary>
    /// Field 5, key byte 0x28. A count of 0 is omitted and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"be_accelerate_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int be_accelerate_times
    {
      get { return _be_accelerate_times; }
      set { _be_accelerate_times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainAccelerateList")]
  public class ReqConsortiaTrainAccelerateList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Needed so the request can be built and decoded through protobuf-net.
    /// </summary>
    public ReqConsortiaTrainAccelerateList() {}

    private int _page_nr;
    /// <summary>
    /// A page_nr of 0 is not serialized, so a request for page 0 is empty on the wire and identical
    /// to an unset page number.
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
  /// Paged reply: status, a total, one page of items, and two lists of role ids.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainAccelerateList")]
  public class RetConsortiaTrainAccelerateList : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainAccelerateList() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _total;
    /// <summary>
    /// Field 2. Zero is omitted, and nothing in this class ties it to items.Count.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }
    /// <summary>
    /// One page of entries, appended on decode just like the other read-only lists.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaTrainAccelerateItem> _items = new global::System.Collections.Generic.List<ConsortiaTrainAccelerateItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaTrainAccelerateItem> items
    {
      get { return _items; }
    }
    /// <summary>
    /// Repeated unsigned 64-bit ids. Without IsPacked, each element gets its own key byte 0x20. For
    /// example, ids 1 and 2 encode as 20 01 20 02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _accelerate_role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(4, Name=@"accelerate_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> accelerate_role_id
    {
      get { return _accelerate_role_id; }
    }
    private readonly global::System.Collections.Generic.List<ulong> _be_accelerate_role_id = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// Field 5, written the same unpacked way with key byte 0x28 before each id. An empty list
    /// writes no bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"be_accelerate_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> be_accelerate_role_id
    {
      get { return _be_accelerate_role_id; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request naming one role by a 64-bit id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaTrainAccelerate")]
  public class ReqConsortiaTrainAccelerate : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaTrainAccelerate() {}

    private long _role_id;
    /// <summary>
    /// Signed 64-bit, varint encoded. Any negative value takes ten bytes, and 0 is omitted, leaving
    /// the message empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with only a status code, which is 0 when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainAccelerate")]
  public class RetConsortiaTrainAccelerate : global::ProtoBuf.IExtensible
  {
    public RetConsortiaTrainAccelerate() {}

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
  /// Push: a guild member blessed the player's training.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaTrainAccelerateNotify")]
  public class RetConsortiaTrainAccelerateNotify : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Fieldless push message, so its serialized body is empty apart from any extension data.
    /// </summary>
    public RetConsortiaTrainAccelerateNotify() {}

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same lazily created extension store as the other classes, keeping fields this version does
    /// not declare.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
