/*
 * Defines the protobuf-net contracts for browsing and joining guilds. There are paged requests for
 * the guild list, a search and the ranking; their replies repeat page_nr, give total_page and
 * carry a list of rows. Fast-join, apply and apply-cancel pairs and an apply-count push complete
 * the set. ConsortiaItem rows serve both the list and search replies, while the ranking uses
 * ConsortiaRankItem, which drops apply_level and has_apply and numbers its later fields
 * differently. Each class is an independent data holder; protobuf-net maps every property to its
 * tag number and leaves out fields still at their defaults.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// One guild row of the guild list and of a search; has_apply says the player has applied to it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaItem")]
  public class ConsortiaItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All twelve fields are optional with defaults, so a row carrying only an id and a name writes
    /// just tags 1 and 2.
    /// </summary>
    public ConsortiaItem() {}

    /// <summary>
    /// The guild id is an unsigned 64-bit varint, and ReqConsortiaApply, ReqConsortiaApplyCancel
    /// and ReqConsortiaSearch take an id of the same ulong type. For example, id 300 goes out as
    /// the bytes 0xAC 0x02.
    /// </summary>
    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// An empty name is not written and reads back as "". A non-empty one is length-prefixed UTF-8
    /// under key byte 2*8+2 = 18.
    /// </summary>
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
    /// <summary>
    /// apply_level is tag 5 here, but ConsortiaRankItem gives tag 5 to people_count, so the two
    /// numberings must be kept separate.
    /// </summary>
    private int _apply_level;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"apply_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int apply_level
    {
      get { return _apply_level; }
      set { _apply_level = value; }
    }
    private int _people_count;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"people_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int people_count
    {
      get { return _people_count; }
      set { _people_count = value; }
    }
    /// <summary>
    /// introduce is free text sent as length-prefixed UTF-8. This contract puts no limit on its
    /// length.
    /// </summary>
    private string _introduce = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"introduce", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string introduce
    {
      get { return _introduce; }
      set { _introduce = value; }
    }
    private int _force_value;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int force_value
    {
      get { return _force_value; }
      set { _force_value = value; }
    }
    /// <summary>
    /// rank is tag 9 here, but the same field is tag 8 in ConsortiaRankItem. A rank of 0 is not
    /// written.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// chairman_role_id (tag 10) and chairman_name (tag 11) are separate fields. Either can be
    /// missing and fall back to 0 or "" on its own.
    /// </summary>
    private ulong _chairman_role_id;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chairman_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong chairman_role_id
    {
      get { return _chairman_role_id; }
      set { _chairman_role_id = value; }
    }
    private string _chairman_name = "";
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string chairman_name
    {
      get { return _chairman_name; }
      set { _chairman_name = value; }
    }
    /// <summary>
    /// Tag 12 still fits a one-byte key: 12*8+0 = 96. A value of true therefore goes out as 0x60
    /// 0x01, and false is left out. Tags up to 15 take one key byte; tags from 16 on take two.
    /// </summary>
    private bool _has_apply;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"has_apply", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(false)]
    public bool has_apply
    {
      get { return _has_apply; }
      set { _has_apply = value; }
    }
    /// <summary>
    /// Unknown tags on a row are held here so a decoded row can be re-encoded without losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for one page (page_nr) of the guild list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaList")]
  public class ReqConsortiaList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// page_nr 0 is the default and is not written, so a request for page 0 sends an empty payload.
    /// The receiver cannot tell it apart from a request that named no page.
    /// </summary>
    public ReqConsortiaList() {}

    private int _page_nr;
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaList")]
  public class RetConsortiaList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A reply with total_page 0 and no rows encodes to nothing, yet items still reads as an empty
    /// list, not null.
    /// </summary>
    public RetConsortiaList() {}

    private int _page_nr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    /// <summary>
    /// The list is readonly and created with the instance, so it cannot be null. ConsortiaItem rows
    /// are appended in the order sent, each a length-prefixed tag-3 entry with key byte 3*8+2 = 26.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaItem> _items = new global::System.Collections.Generic.List<ConsortiaItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Search by guild id (id) or by name (key_word).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaSearch")]
  public class ReqConsortiaSearch : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// All three fields are optional. A search with id 0 and an empty key_word carries at most
    /// page_nr, and this contract does not define how the receiver treats that.
    /// </summary>
    public ReqConsortiaSearch() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _key_word = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"key_word", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string key_word
    {
      get { return _key_word; }
      set { _key_word = value; }
    }
    /// <summary>
    /// page_nr is tag 3 here but tag 1 in ReqConsortiaList and ReqConsortiaRank. A search request
    /// decoded as a list request would therefore lose its page number.
    /// </summary>
    private int _page_nr;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaSearch")]
  public class RetConsortiaSearch : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has the same layout and tags as RetConsortiaList, so the two replies encode identically for
    /// equal contents; only the message type tells them apart.
    /// </summary>
    public RetConsortiaSearch() {}

    private int _page_nr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    /// <summary>
    /// This list is readonly and never null, with each ConsortiaItem written as its own tag-3
    /// entry. Merging into an existing reply appends rows instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaItem> _items = new global::System.Collections.Generic.List<ConsortiaItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaItem> items
    {
      get { return _items; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One guild row of the guild ranking.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaRankItem")]
  public class ConsortiaRankItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field of this row has a match in ConsortiaItem by name, but from people_count on each
    /// tag is one lower. For example, people_count is 5 versus 6 and chairman_name is 10 versus 11,
    /// so the two row types are not interchangeable on the wire.
    /// </summary>
    public ConsortiaRankItem() {}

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
    /// <summary>
    /// people_count is tag 5 here, while in ConsortiaItem tag 5 is apply_level. Decoding a rank row
    /// as a ConsortiaItem would put the people count into apply_level.
    /// </summary>
    private int _people_count;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"people_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int people_count
    {
      get { return _people_count; }
      set { _people_count = value; }
    }
    private string _introduce = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"introduce", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string introduce
    {
      get { return _introduce; }
      set { _introduce = value; }
    }
    private int _force_value;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int force_value
    {
      get { return _force_value; }
      set { _force_value = value; }
    }
    /// <summary>
    /// rank is tag 8 here; it is tag 9 in ConsortiaItem.
    /// </summary>
    private int _rank;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private ulong _chairman_role_id;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"chairman_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong chairman_role_id
    {
      get { return _chairman_role_id; }
      set { _chairman_role_id = value; }
    }
    /// <summary>
    /// chairman_name is tag 10 here and 11 in ConsortiaItem, and an empty name is not written.
    /// </summary>
    private string _chairman_name = "";
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string chairman_name
    {
      get { return _chairman_name; }
      set { _chairman_name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same single-field layout as ReqConsortiaList, with page_nr under tag 1. A request for
  /// page 0 is an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaRank")]
  public class ReqConsortiaRank : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaRank() {}

    private int _page_nr;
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
  /// self_rank counts from 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaRank")]
  public class RetConsortiaRank : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// self_rank follows the list under tag 4. A self_rank of 0 is not written, so an absent field
    /// reads as 0, which is also the first position.
    /// </summary>
    public RetConsortiaRank() {}

    private int _page_nr;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    private int _total_page;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }
    /// <summary>
    /// The list is readonly and never null, with each ConsortiaRankItem written as its own tag-3
    /// entry in the order given.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaRankItem> _items = new global::System.Collections.Generic.List<ConsortiaRankItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaRankItem> items
    {
      get { return _items; }
    }
    private int _self_rank;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int self_rank
    {
      get { return _self_rank; }
      set { _self_rank = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so fast join is requested by the message type alone. It encodes to an empty
  /// payload unless extension data was kept.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaFastJoin")]
  public class ReqConsortiaFastJoin : global::ProtoBuf.IExtensible
  {
    public ReqConsortiaFastJoin() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaFastJoin")]
  public class RetConsortiaFastJoin : global::ProtoBuf.IExtensible
  {
    public RetConsortiaFastJoin() {}

    /// <summary>
    /// A retcode of 0 is omitted. A negative retcode costs ten bytes as a TwosComplement varint.
    /// </summary>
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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaApply")]
  public class ReqConsortiaApply : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries one guild id under tag 1. An id of 0 is not written, so an apply with id 0 arrives
    /// as an empty payload.
    /// </summary>
    public ReqConsortiaApply() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaApply")]
  public class RetConsortiaApply : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has the same shape as RetConsortiaFastJoin: one retcode under tag 1, defaulting to 0 when
    /// absent.
    /// </summary>
    public RetConsortiaApply() {}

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

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaApplyCancel")]
  public class ReqConsortiaApplyCancel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// For the same id this encodes to the same bytes as ReqConsortiaApply, so the message type
    /// decides between apply and cancel.
    /// </summary>
    public ReqConsortiaApplyCancel() {}

    private ulong _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaApplyCancel")]
  public class RetConsortiaApplyCancel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Has no fields and so no return code. The arrival of the message is the only result it
    /// carries.
    /// </summary>
    public RetConsortiaApplyCancel() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Push: the player's number of open guild applications changed.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaApplyCountChg")]
  public class ConsortiaApplyCountChg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// count is tag 1. A push with count 0 encodes to an empty payload, and the receiver reads 0
    /// when the field is absent.
    /// </summary>
    public ConsortiaApplyCountChg() {}

    private int _count;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Unknown tags in the push are kept here so they survive a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
