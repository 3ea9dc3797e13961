/*
 * Defines the protobuf-net contracts for the guild group-buy shop. They are a field-less request
 * for the shop state, a reply with ret_code, a time_beg to time_end window, current_integral and
 * two repeated lists, and two request/reply pairs that each name an activity_id and an index. Each
 * class is a plain data holder with no shared state. protobuf-net maps every property to its tag
 * number and skips fields left at their defaults. The two claim pairs use the same field layout
 * and tags, so the message type chosen by the caller tells them apart, not the payload bytes.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// One goods row of the guild group-buy shop.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaBuyUnit")]
  public class ConsortiaBuyUnit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of a row is an optional int varint, so a row with all zeros encodes to an empty
    /// nested message.
    /// </summary>
    public ConsortiaBuyUnit() {}

    /// <summary>
    /// index is tag 1. An index of 0 is omitted, and the reader still gets 0, so 0 remains a usable
    /// value.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _item_id;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _item_num;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    /// <summary>
    /// need_cost_item_id and need_cost_item_num (tags 4 and 5) are written as separate fields. One
    /// can therefore arrive while the other falls back to 0.
    /// </summary>
    private int _need_cost_item_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"need_cost_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int need_cost_item_id
    {
      get { return _need_cost_item_id; }
      set { _need_cost_item_id = value; }
    }
    private int _need_cost_item_num;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"need_cost_item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int need_cost_item_num
    {
      get { return _need_cost_item_num; }
      set { _need_cost_item_num = value; }
    }
    /// <summary>
    /// get_integral is tag 6. Under TwosComplement a negative value would cost ten bytes on the
    /// wire.
    /// </summary>
    private int _get_integral;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"get_integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int get_integral
    {
      get { return _get_integral; }
      set { _get_integral = value; }
    }
    /// <summary>
    /// award_state is a bare int with no enum in this contract, so what each value means is set by
    /// the code that reads it.
    /// </summary>
    private int _award_state;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"award_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int award_state
    {
      get { return _award_state; }
      set { _award_state = value; }
    }
    /// <summary>
    /// Unknown tags in a row are kept here for round trips; protobuf-net creates the holder only
    /// when asked.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so it encodes to an empty payload unless extension data was kept. The message
  /// type alone carries the request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBuyInfo")]
  public class ReqConsortiaBuyInfo : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaBuyInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBuyInfo")]
  public class RetConsortiaBuyInfo : global::ProtoBuf.IExtensible
  {
    public RetConsortiaBuyInfo() {}

    /// <summary>
    /// A ret_code of 0 is not written, so an empty reply and one with ret_code 0 decode the same.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// time_beg and time_end are 32-bit ints, so a value above 2^31-1 cannot be carried. Each
    /// defaults to 0 when absent.
    /// </summary>
    private int _time_beg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time_beg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_beg
    {
      get { return _time_beg; }
      set { _time_beg = value; }
    }
    private int _time_end;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int time_end
    {
      get { return _time_end; }
      set { _time_end = value; }
    }
    /// <summary>
    /// current_integral is tag 4. Like the other scalars here, it reads as 0 when the sender left
    /// it at 0.
    /// </summary>
    private int _current_integral;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"current_integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int current_integral
    {
      get { return _current_integral; }
      set { _current_integral = value; }
    }
    /// <summary>
    /// The list is readonly and created with the object, so the getter cannot return null and there
    /// is no setter: a sender fills it with Add. Each ConsortiaBuyUnit becomes its own
    /// length-prefixed tag-5 entry with key byte 5*8+2 = 42. Merging into a reused instance appends
    /// to rows already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaBuyUnit> _buy_units = new global::System.Collections.Generic.List<ConsortiaBuyUnit>();
    [global::ProtoBuf.ProtoMember(5, Name=@"buy_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaBuyUnit> buy_units
    {
      get { return _buy_units; }
    }
    /// <summary>
    /// Follows the same pattern as buy_units under tag 6, with each element written as its own
    /// tag-6 entry in list order. The getter cannot return null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardUnit> _integral_units = new global::System.Collections.Generic.List<AwardUnit>();
    [global::ProtoBuf.ProtoMember(6, Name=@"integral_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardUnit> integral_units
    {
      get { return _integral_units; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// activity_id and index are both optional. A request for activity 0 and index 0 encodes to zero
  /// bytes, and the receiver sees both as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBuyGetAward")]
  public class ReqConsortiaBuyGetAward : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaBuyGetAward() {}

    private int _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    /// <summary>
    /// index is tag 2. The value 5 goes out as the bytes 0x10 0x05, where 16 = 2*8+0 is the key.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// index uses tag 2 in both this reply and ReqConsortiaBuyGetAward, and ret_code takes tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBuyGetAward")]
  public class RetConsortiaBuyGetAward : global::ProtoBuf.IExtensible
  {
    public RetConsortiaBuyGetAward() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has the same field layout and tags as ReqConsortiaBuyGetAward. For equal values the two encode
  /// to identical bytes, so only the message type separates them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBuyGetIntegralAward")]
  public class ReqConsortiaBuyGetIntegralAward : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaBuyGetIntegralAward() {}

    private int _activity_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mirrors RetConsortiaBuyGetAward field for field, with ret_code at tag 1 and index at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBuyGetIntegralAward")]
  public class RetConsortiaBuyGetIntegralAward : global::ProtoBuf.IExtensible
  {
    public RetConsortiaBuyGetIntegralAward() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// An index of 0 is omitted here as in the request, so it reads back as 0.
    /// </summary>
    private int _index;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Unknown tags on this reply are held here across a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
