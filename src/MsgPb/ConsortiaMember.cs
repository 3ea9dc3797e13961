/*
 * Describes guild roster data for protobuf-net: member rows, applicant rows, the heroes attached
 * to each row, and paged list requests and replies for both, plus one empty request. A list
 * request carries an id and a page number, and its reply carries a page number, a page count and a
 * get-only list of rows. Each row holds its own get-only hero list, so decoding fills lists nested
 * inside list elements. Scalar members left at 0 or "" are omitted from the encoding and read back
 * as those same values. Every class keeps an extension slot for fields whose tags it does not
 * declare.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// A hero shown on a member or applicant row.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaHeroItem")]
  public class ConsortiaHeroItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Five varint fields in tags 1 to 5. A hero whose values are all 0 encodes to an empty body,
    /// yet it still appears in a parent's hero list as a key plus a zero length, for example 72 00
    /// inside a member row.
    /// </summary>
    public ConsortiaHeroItem() {}

    private int _id;
    /// <summary>
    /// Field 1 with key 0x08, so hero id 12 encodes as 08 0C. There is no range check, and a
    /// negative id costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _star;
    /// <summary>
    /// Like level, quality and fashion, star accepts any int without checks. Star 3 encodes as 18
    /// 03, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private int _quality;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _fashion;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int fashion
    {
      get { return _fashion; }
      set { _fashion = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaMemberItem")]
  public class ConsortiaMemberItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A roster row with 17 fields. Tags 1 to 15 fit in a one-byte key, while tags 16 and 17 need
    /// two bytes, because a key of 128 or more takes a second varint byte.
    /// </summary>
    public ConsortiaMemberItem() {}

    private ulong _id;
    /// <summary>
    /// An unsigned 64-bit varint in field 1. Ids above 2^63 are carried unchanged, and id 0 is
    /// omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    /// <summary>
    /// Starts as "" to match DefaultValue(""), so an empty name sends nothing and decodes back to
    /// "" rather than null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _position;
    /// <summary>
    /// A raw int code with no enum in this file. Any value passes through, and 0 is omitted like
    /// every other default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _total_contribute;
    /// <summary>
    /// Field 7, key 0x38. The total and today counters are separate fields that nothing here
    /// derives from one another.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"total_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_contribute
    {
      get { return _total_contribute; }
      set { _total_contribute = value; }
    }
    private int _today_contribute;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"today_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int today_contribute
    {
      get { return _today_contribute; }
      set { _today_contribute = value; }
    }
    private int _today_exp;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"today_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int today_exp
    {
      get { return _today_exp; }
      set { _today_exp = value; }
    }
    private int _total_exp;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"total_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_exp
    {
      get { return _total_exp; }
      set { _total_exp = value; }
    }
    private int _last_login_time;
    /// <summary>
    /// A plain int rather than a timestamp type, so whatever unit the sender uses arrives
    /// unconverted. A value of 0 is not sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"last_login_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int last_login_time
    {
      get { return _last_login_time; }
      set { _last_login_time = value; }
    }
    private int _offlinetime;
    /// <summary>
    /// Field 12, key 0x60. It is independent of last_login_time, and no relation between the two is
    /// enforced here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"offlinetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int offlinetime
    {
      get { return _offlinetime; }
      set { _offlinetime = value; }
    }
    private int _force_value;
    /// <summary>
    /// Field 13, key 0x68. Being an int, any value above 2,147,483,647 cannot be held.
    /// </summary>
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int force_value
    {
      get { return _force_value; }
      set { _force_value = value; }
    }
    /// <summary>
    /// Field 14 holds nested ConsortiaHeroItem messages, each written with key (14&lt;&lt;3)|2 =
    /// 0x72 and a length. The list is get-only and decoding appends to it, so it is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaHeroItem> _heros = new global::System.Collections.Generic.List<ConsortiaHeroItem>();
    [global::ProtoBuf.ProtoMember(14, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaHeroItem> heros
    {
      get { return _heros; }
    }
    private int _title_id;
    /// <summary>
    /// Tag 15 is the last to fit a one-byte key: (15&lt;&lt;3)|0 = 120 = 0x78, so title 2 encodes
    /// as 78 02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int title_id
    {
      get { return _title_id; }
      set { _title_id = value; }
    }
    private int _battle_feat;
    /// <summary>
    /// Tag 16 gives key 128, which needs two varint bytes, 80 01. A battle_feat of 5 therefore
    /// encodes as 80 01 05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"battle_feat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_feat
    {
      get { return _battle_feat; }
      set { _battle_feat = value; }
    }
    private int _battle_position;
    /// <summary>
    /// Tag 17 gives key 136, written as 88 01, before the value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"battle_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int battle_position
    {
      get { return _battle_position; }
      set { _battle_position = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for one page of a roster by id and page number. When both are 0 neither field is written,
  /// and the request encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaMemberList")]
  public class ReqConsortiaMemberList : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaMemberList() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _page_nr;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
  /// A paged member reply. Besides the rows it carries totals and counts in tags 5 to 8, which are
  /// read as sent and not computed from the list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaMemberList")]
  public class RetConsortiaMemberList : global::ProtoBuf.IExtensible
  {
    public RetConsortiaMemberList() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _page_nr;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    private readonly global::System.Collections.Generic.List<ConsortiaMemberItem> _items = new global::System.Collections.Generic.List<ConsortiaMemberItem>();
    /// <summary>
    /// Rows as nested messages under key 0x22, appended in wire order to the get-only list. Each
    /// row's own hero list is filled the same way during the same decode.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaMemberItem> items
    {
      get { return _items; }
    }
    private int _total;
    /// <summary>
    /// Field 5, key 0x28. It is a separate value from items.Count and can differ from it, for
    /// example a total of 40 alongside one page of 10 rows.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }
    private int _elite_count;
    /// <summary>
    /// Field 6, key 0x30. The elite and sub_chairman counts are separate varints, each omitted when
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"elite_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int elite_count
    {
      get { return _elite_count; }
      set { _elite_count = value; }
    }
    private int _sub_chairman_count;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sub_chairman_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int sub_chairman_count
    {
      get { return _sub_chairman_count; }
      set { _sub_chairman_count = value; }
    }
    private int _force_value;
    /// <summary>
    /// Field 8, key 0x40. It is unrelated to the per-row force_value fields, which nothing here
    /// sums into this one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int force_value
    {
      get { return _force_value; }
      set { _force_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// An applicant row sharing ConsortiaHeroItem with ConsortiaMemberItem, but with its own tag
  /// numbering: name, icon, level and vip match tags 2 to 5, while heros moves to tag 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaApplyItem")]
  public class ConsortiaApplyItem : global::ProtoBuf.IExtensible
  {
    public ConsortiaApplyItem() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _vip;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _force_value;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int force_value
    {
      get { return _force_value; }
      set { _force_value = value; }
    }
    private int _apply_time;
    /// <summary>
    /// Field 7, key 0x38. It is a plain int copied as sent, and 0 is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"apply_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int apply_time
    {
      get { return _apply_time; }
      set { _apply_time = value; }
    }
    private readonly global::System.Collections.Generic.List<ConsortiaHeroItem> _heros = new global::System.Collections.Generic.List<ConsortiaHeroItem>();
    /// <summary>
    /// The hero list sits at field 8 here, so its key is (8&lt;&lt;3)|2 = 0x42 rather than the 0x72
    /// used in member rows. Decoding appends to the get-only list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaHeroItem> heros
    {
      get { return _heros; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as ReqConsortiaMemberList: a ulong id in field 1 and a page number in field 2, both
  /// left out when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaApplyList")]
  public class ReqConsortiaApplyList : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaApplyList() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _page_nr;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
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
  /// A paged applicant reply. Unlike RetConsortiaMemberList it carries no totals or counts beyond
  /// total_page.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaApplyList")]
  public class RetConsortiaApplyList : global::ProtoBuf.IExtensible
  {
    public RetConsortiaApplyList() {}

    private int _retcode;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    private int _page_nr;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    private readonly global::System.Collections.Generic.List<ConsortiaApplyItem> _items = new global::System.Collections.Generic.List<ConsortiaApplyItem>();
    /// <summary>
    /// Applicant rows under key 0x22, appended in wire order to this get-only list. An empty page
    /// writes no bytes for this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaApplyItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No members, so the request body is empty and the message type alone carries its meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaApplyClear")]
  public class ReqConsortiaApplyClear : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaApplyClear() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
