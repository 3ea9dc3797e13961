/*
 * Declares protobuf-net message contracts for activity data; the classes hold state only and run
 * no logic of their own. A protobuf-net serializer reads the ProtoContract and ProtoMember
 * attributes and writes each property under its tag number. To rebuild an object it calls the
 * public parameterless constructor, then the setters, and appends repeated values to the lists
 * returned by the getters. The classes compose by containment. ActivityBuyResourceData holds
 * ActivityBuyResourceTypeData, which holds AwardUnit lists, and each AwardUnit holds
 * DynamicActivityItem lists. RetDynamicActivity reuses AwardUnit, and RetDynamicActivityList and
 * NtfDynamicActivity both carry DynamicActivityListUnitSpecial. Every class keeps tags it does not
 * declare in its own extension object, so a read-then-write round trip carries them through.
 */
namespace MsgPb
{
  /// <summary>
  /// Ten members under tags 1 to 10: five ulong id lists, two int counters, an int list, a bool and
  /// an optional ActivityArrowResult. The Name given here, not the C# class name, is the message
  /// name protobuf-net reports for this contract.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityArrowData")]
  public class ActivityArrowData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor before filling
    /// members. The field initializers therefore fix the starting state of anything absent on the
    /// wire: empty lists, zero ints, false and null.
    /// </summary>
    public ActivityArrowData() {}
    
    /// <summary>
    /// Readonly and getter-only: protobuf-net fills repeated fields by adding to the list the
    /// getter returns, so this list object is never replaced. To drop old entries, callers must
    /// Clear it or start from a fresh instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _get_role_id = new global::System.Collections.Generic.List<ulong>();
    /// <summary>
    /// TwosComplement on a ulong writes each id as a plain base-128 varint, so id 300 takes two
    /// bytes. Without IsPacked, each element gets its own tag 1 field key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"get_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> get_role_id
    {
      get { return _get_role_id; }
    }
  
    /// <summary>
    /// Same shape as get_role_id under tag 2. On read, entries from the wire are appended after
    /// whatever the list already holds: merging [7] into an instance holding [3] gives [3, 7].
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _recv_role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(2, Name=@"recv_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> recv_role_id
    {
      get { return _recv_role_id; }
    }
  
    /// <summary>
    /// Tag 3 list with the same append-on-read behaviour, so deserializing twice into one instance
    /// doubles its contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _send_role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(3, Name=@"send_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> send_role_id
    {
      get { return _send_role_id; }
    }
  
    private readonly global::System.Collections.Generic.List<ulong> _star_role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(4, Name=@"star_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> star_role_id
    {
      get { return _star_role_id; }
    }
  
    /// <summary>
    /// With IsRequired false and DefaultValue 0, a last_supply_time of 0 is not written at all, and
    /// a missing tag 5 leaves the field at 0. A receiver therefore cannot tell an explicit 0 from
    /// an absent field.
    /// </summary>
    private int _last_supply_time = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"last_supply_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int last_supply_time
    {
      get { return _last_supply_time; }
      set { _last_supply_time = value; }
    }
    /// <summary>
    /// Same default-skipping rule as last_supply_time. A negative int under TwosComplement is
    /// sign-extended to 64 bits, so -1 costs ten bytes on the wire instead of one.
    /// </summary>
    private int _arrow_buy_times = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"arrow_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int arrow_buy_times
    {
      get { return _arrow_buy_times; }
      set { _arrow_buy_times = value; }
    }
    /// <summary>
    /// Repeated int under tag 7, appended on read like the ulong lists. Each negative entry takes
    /// ten bytes, for the reason given at arrow_buy_times.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _score_has_award = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(7, Name=@"score_has_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> score_has_award
    {
      get { return _score_has_award; }
    }
  
    /// <summary>
    /// False is the default and is omitted, so only true is ever written, as the varint 1 under tag
    /// 8.
    /// </summary>
    private bool _has_join = default(bool);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"has_join", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_join
    {
      get { return _has_join; }
      set { _has_join = value; }
    }
    /// <summary>
    /// Null by default and then left off the wire. When tag 9 is present, protobuf-net fills an
    /// ActivityArrowResult, so readers of result must handle null when the sender never set it.
    /// </summary>
    private ActivityArrowResult _result = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ActivityArrowResult result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// Tag 10 still fits a one-byte field key, (10 &lt;&lt; 3) | 0 = 80, since varint-typed keys
    /// stay single-byte up to tag 15.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _view_send_role_id = new global::System.Collections.Generic.List<ulong>();
    [global::ProtoBuf.ProtoMember(10, Name=@"view_send_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<ulong> view_send_role_id
    {
      get { return _view_send_role_id; }
    }
  
    /// <summary>
    /// Stays null until protobuf-net needs it. Tags this class does not declare are stored here on
    /// read and written back on the next serialize, so forwarding an instance keeps fields it has
    /// no property for.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, reachable only through an IExtensible reference. With
    /// createIfMissing true, Extensible.GetExtensionObject allocates into the ref field, so later
    /// calls see the same store.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs a progress counter with an AwardUnit list; instances are the entries of
  /// ActivityBuyResourceData.types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityBuyResourceTypeData")]
  public class ActivityBuyResourceTypeData : global::ProtoBuf.IExtensible
  {
    public ActivityBuyResourceTypeData() {}
    
    /// <summary>
    /// Skipped on the wire when 0, read back as 0 when absent.
    /// </summary>
    private int _progress = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int progress
    {
      get { return _progress; }
      set { _progress = value; }
    }
    /// <summary>
    /// Each AwardUnit is written as its own length-prefixed sub-message under tag 2. An AwardUnit
    /// whose fields are all defaults and whose items list is empty still appears, as a zero-length
    /// entry, and keeps its position in the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardUnit> _units = new global::System.Collections.Generic.List<AwardUnit>();
    [global::ProtoBuf.ProtoMember(2, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardUnit> units
    {
      get { return _units; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wrapper whose only content is the types list. Serialized with an empty list it produces zero
  /// bytes, and reading zero bytes yields an instance with an empty list rather than null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityBuyResourceData")]
  public class ActivityBuyResourceData : global::ProtoBuf.IExtensible
  {
    public ActivityBuyResourceData() {}
    
    /// <summary>
    /// Entries go out in list order and come back in the same order, so any meaning a caller ties
    /// to position survives a round trip.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ActivityBuyResourceTypeData> _types = new global::System.Collections.Generic.List<ActivityBuyResourceTypeData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"types", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ActivityBuyResourceTypeData> types
    {
      get { return _types; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Three int fields under tags 1 to 3; in this code it appears only as an element of
  /// AwardUnit.items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DynamicActivityItem")]
  public class DynamicActivityItem : global::ProtoBuf.IExtensible
  {
    public DynamicActivityItem() {}
    
    /// <summary>
    /// All three members default to 0 and are skipped when 0. An item with item_id 5, item_num 0
    /// and extra 0 is written as just the two bytes 08 05: key (1 &lt;&lt; 3) | 0, then the value.
    /// </summary>
    private int _item_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _item_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    private int _extra = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"extra", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int extra
    {
      get { return _extra; }
      set { _extra = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pairs an id with a flag; used as the element type of RetDynamicActivityList.units.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DynamicActivityListUnit")]
  public class DynamicActivityListUnit : global::ProtoBuf.IExtensible
  {
    public DynamicActivityListUnit() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A bool here, while NtfDynamicActivityRedPoint.red_point is an int. Both go out as varints,
    /// but only this one limits the value to true or false.
    /// </summary>
    private bool _red_point = default(bool);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"red_point", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool red_point
    {
      get { return _red_point; }
      set { _red_point = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Ints and strings describing one entry. It is carried both as a list in
  /// RetDynamicActivityList.special_units and as a single value in
  /// NtfDynamicActivity.special_units, so the same members get filled from two different message
  /// types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DynamicActivityListUnitSpecial")]
  public class DynamicActivityListUnitSpecial : global::ProtoBuf.IExtensible
  {
    public DynamicActivityListUnitSpecial() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// param1 to param5 occupy tags 2 to 6 with nothing else distinguishing them here. protobuf-net
    /// writes members in tag order, so their wire order follows those numbers.
    /// </summary>
    private int _param1 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int param1
    {
      get { return _param1; }
      set { _param1 = value; }
    }
    private int _param2 = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int param2
    {
      get { return _param2; }
      set { _param2 = value; }
    }
    private int _param3 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"param3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int param3
    {
      get { return _param3; }
      set { _param3 = value; }
    }
    private int _param4 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int param4
    {
      get { return _param4; }
      set { _param4 = value; }
    }
    private int _param5 = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"param5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int param5
    {
      get { return _param5; }
      set { _param5 = value; }
    }
    /// <summary>
    /// Strings start empty and are written as length-prefixed UTF-8 only when they differ from the
    /// empty-string default, so an unset backgroud adds nothing to the message.
    /// </summary>
    private string _backgroud = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"backgroud", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string backgroud
    {
      get { return _backgroud; }
      set { _backgroud = value; }
    }
    private string _advertisement = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"advertisement", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string advertisement
    {
      get { return _advertisement; }
      set { _advertisement = value; }
    }
    /// <summary>
    /// Tag numbers jump from 8 to 10 here, and no member of this class declares tag 9. A tag 9
    /// arriving on the wire is therefore kept in the extension object rather than in a property.
    /// </summary>
    private int _endtime = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int endtime
    {
      get { return _endtime; }
      set { _endtime = value; }
    }
    private string _tab_bg = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"tab_bg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string tab_bg
    {
      get { return _tab_bg; }
      set { _tab_bg = value; }
    }
    private string _prefab = "";
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"prefab", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string prefab
    {
      get { return _prefab; }
      set { _prefab = value; }
    }
    /// <summary>
    /// Plain int with default 0 omitted, like param1 to param5; no range is enforced on it.
    /// </summary>
    private int _reset = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int reset
    {
      get { return _reset; }
      set { _reset = value; }
    }
    private int _rate = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rate
    {
      get { return _rate; }
      set { _rate = value; }
    }
    private string _hero_bg = "";
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"hero_bg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string hero_bg
    {
      get { return _hero_bg; }
      set { _hero_bg = value; }
    }
    /// <summary>
    /// Tag 16 is the first tag in this class whose field key needs two bytes: (16 &lt;&lt; 3) | 2 =
    /// 130, which does not fit in seven bits.
    /// </summary>
    private string _title = "";
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Award entry used in ActivityBuyResourceTypeData.units and RetDynamicActivity.units. It nests a
  /// DynamicActivityItem list, so one AwardUnit can carry several items.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardUnit")]
  public class AwardUnit : global::ProtoBuf.IExtensible
  {
    public AwardUnit() {}
    
    /// <summary>
    /// index, left, right and award_state carry no range rules in this code; whatever ints arrive,
    /// negatives included, are stored as they are.
    /// </summary>
    private int _index = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _left = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left
    {
      get { return _left; }
      set { _left = value; }
    }
    private int _right = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int right
    {
      get { return _right; }
      set { _right = value; }
    }
    private int _award_state = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"award_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int award_state
    {
      get { return _award_state; }
      set { _award_state = value; }
    }
    /// <summary>
    /// Nested repeated field. Writing a RetDynamicActivity with 2 units of 3 items each emits 6
    /// DynamicActivityItem sub-messages, each inside its parent unit's length-prefixed block.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DynamicActivityItem> _items = new global::System.Collections.Generic.List<DynamicActivityItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DynamicActivityItem> items
    {
      get { return _items; }
    }
  
    /// <summary>
    /// Both description strings default to empty and are skipped when empty, so a reader sees ""
    /// rather than null when the sender left them unset.
    /// </summary>
    private string _award_desc = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"award_desc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string award_desc
    {
      get { return _award_desc; }
      set { _award_desc = value; }
    }
    private string _award_desc_progress = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"award_desc_progress", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string award_desc_progress
    {
      get { return _award_desc_progress; }
      set { _award_desc_progress = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so a fresh instance serializes to an empty byte sequence; only extension
  /// data attached through IExtensible would add bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDynamicActivityList")]
  public class ReqDynamicActivityList : global::ProtoBuf.IExtensible
  {
    public ReqDynamicActivityList() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A ret_code plus two independent lists. Nothing here links an entry in units to one in
  /// special_units, even when their id values match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDynamicActivityList")]
  public class RetDynamicActivityList : global::ProtoBuf.IExtensible
  {
    public RetDynamicActivityList() {}
    
    /// <summary>
    /// A ret_code of 0 is omitted and reads back as 0, so a check against 0 gets the same result
    /// whether the field was sent as 0 or not sent at all.
    /// </summary>
    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private readonly global::System.Collections.Generic.List<DynamicActivityListUnit> _units = new global::System.Collections.Generic.List<DynamicActivityListUnit>();
    [global::ProtoBuf.ProtoMember(2, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DynamicActivityListUnit> units
    {
      get { return _units; }
    }
  
    private readonly global::System.Collections.Generic.List<DynamicActivityListUnitSpecial> _special_units = new global::System.Collections.Generic.List<DynamicActivityListUnitSpecial>();
    [global::ProtoBuf.ProtoMember(3, Name=@"special_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DynamicActivityListUnitSpecial> special_units
    {
      get { return _special_units; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two ints, activity_id and red_point, each skipped on the wire when 0; an instance with both at
  /// 0 serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfDynamicActivityRedPoint")]
  public class NtfDynamicActivityRedPoint : global::ProtoBuf.IExtensible
  {
    public NtfDynamicActivityRedPoint() {}
    
    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    /// <summary>
    /// Int-typed, unlike the bool of the same name in DynamicActivityListUnit, so values other than
    /// 0 and 1 can be carried and stored unchanged.
    /// </summary>
    private int _red_point = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"red_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int red_point
    {
      get { return _red_point; }
      set { _red_point = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A type number, an activity id and at most one DynamicActivityListUnitSpecial.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfDynamicActivity")]
  public class NtfDynamicActivity : global::ProtoBuf.IExtensible
  {
    public NtfDynamicActivity() {}
    
    private int _ntf_type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ntf_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ntf_type
    {
      get { return _ntf_type; }
      set { _ntf_type = value; }
    }
    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    /// <summary>
    /// A single message here, unlike the list of the same name in RetDynamicActivityList, and null
    /// when tag 3 is absent. If tag 3 occurs more than once on the wire, protobuf-net merges the
    /// occurrences into one object rather than keeping only the last.
    /// </summary>
    private DynamicActivityListUnitSpecial _special_units = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"special_units", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public DynamicActivityListUnitSpecial special_units
    {
      get { return _special_units; }
      set { _special_units = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One int member; an activity_id of 0 leaves the serialized message empty, since 0 is the
  /// skipped default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDynamicActivity")]
  public class ReqDynamicActivity : global::ProtoBuf.IExtensible
  {
    public ReqDynamicActivity() {}
    
    private int _activity_id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Times, descriptions, an AwardUnit list, a uint list and several optional sub-messages, each
  /// left null and unwritten unless set.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDynamicActivity")]
  public class RetDynamicActivity : global::ProtoBuf.IExtensible
  {
    public RetDynamicActivity() {}
    
    private int _ret_code = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// Plain ints with default 0. No relation between time_beg and time_end is enforced here, so
    /// readers must not assume time_end is at least time_beg.
    /// </summary>
    private int _time_beg = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_beg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_beg
    {
      get { return _time_beg; }
      set { _time_beg = value; }
    }
    private int _time_end = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_end
    {
      get { return _time_end; }
      set { _time_end = value; }
    }
    private string _time_desc = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time_desc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string time_desc
    {
      get { return _time_desc; }
      set { _time_desc = value; }
    }
    private string _activity_desc = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activity_desc", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string activity_desc
    {
      get { return _activity_desc; }
      set { _activity_desc = value; }
    }
    private readonly global::System.Collections.Generic.List<AwardUnit> _units = new global::System.Collections.Generic.List<AwardUnit>();
    [global::ProtoBuf.ProtoMember(6, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardUnit> units
    {
      get { return _units; }
    }
  
    /// <summary>
    /// Omitted when 0, like the other int members.
    /// </summary>
    private int _count_down = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"count_down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count_down
    {
      get { return _count_down; }
      set { _count_down = value; }
    }
    /// <summary>
    /// uint values under TwosComplement are written as plain varints without sign extension, so
    /// 4294967295 takes five bytes, not ten. Entries are appended on read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _extra_param = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(8, Name=@"extra_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> extra_param
    {
      get { return _extra_param; }
    }
  
    /// <summary>
    /// Tags 9 to 13 are each optional, and nothing in this class makes them exclusive, so a reader
    /// may find any combination of them set, including none.
    /// </summary>
    private RetGoldEggExtraParam _gold_egg_extra_param = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"gold_egg_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RetGoldEggExtraParam gold_egg_extra_param
    {
      get { return _gold_egg_extra_param; }
      set { _gold_egg_extra_param = value; }
    }
    private RetSellingWeek _selling_week_extra_param = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"selling_week_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RetSellingWeek selling_week_extra_param
    {
      get { return _selling_week_extra_param; }
      set { _selling_week_extra_param = value; }
    }
    private RetSellingPro _selling_pro_extra_param = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"selling_pro_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RetSellingPro selling_pro_extra_param
    {
      get { return _selling_pro_extra_param; }
      set { _selling_pro_extra_param = value; }
    }
    /// <summary>
    /// The only list among the tag 9 to 13 members. It is never null, so an absent tag 12 shows up
    /// as an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Ret7DayHappy> _day_happy_extra_param = new global::System.Collections.Generic.List<Ret7DayHappy>();
    [global::ProtoBuf.ProtoMember(12, Name=@"day_happy_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Ret7DayHappy> day_happy_extra_param
    {
      get { return _day_happy_extra_param; }
    }
  
    /// <summary>
    /// Null unless tag 13 was read or the property was set; a null value writes nothing.
    /// </summary>
    private RetClickGold _click_gold_extra_param = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"click_gold_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public RetClickGold click_gold_extra_param
    {
      get { return _click_gold_extra_param; }
      set { _click_gold_extra_param = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No fields. Like ReqDynamicActivityList, an instance without extension data serializes to zero
  /// bytes, so the bytes alone cannot tell it apart from any other empty message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Req2048Info")]
  public class Req2048Info : global::ProtoBuf.IExtensible
  {
    public Req2048Info() {}
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
