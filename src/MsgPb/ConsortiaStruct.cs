/*
 * Defines protobuf-net message classes for consortia boss pass rankings, hurt award lists, a kill
 * notice and battle drop results; they hold data only and are encoded by their ProtoMember tag
 * numbers. The two paged list messages carry total, total_page and page_nr next to an items list.
 * RetConsortiaBossPassRankList also carries an optional self_item of the same row type.
 * ConsortiaBossBattleResult nests ConsortiaBossBattleDropItem entries, each with two ItemStruct
 * lists, and serves as the result payload of RetConsortiaBossBattleResult. Every class keeps
 * unknown fields through IExtensible.
 */
namespace MsgPb
{
  /// <summary>
  /// One ranking row, used both for the entries in items and for self_item in
  /// RetConsortiaBossPassRankList.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ConsortiaBossPassRankItem")]
  [global::System.Serializable]
  public class ConsortiaBossPassRankItem : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// An unsigned 64-bit id written as a varint without sign handling. For example, 300 encodes as
    /// 0xAC 0x02, and the largest ulong takes ten bytes.
    /// </summary>
    private ulong _id;
    private int _icon;
    
    private string _name = "";
    /// <summary>
    /// A plain int varint. A pass_time of 0 is not written, so an unset value and a zero value
    /// decode alike.
    /// </summary>
    private int _pass_time;
    private int _rank;
    private global::ProtoBuf.IExtension extensionObject;
    public ConsortiaBossPassRankItem() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((ulong)0)]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pass_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pass_time
    {
      get { return _pass_time; }
      set { _pass_time = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// One page of ranking rows. Unlike RetConsortiaBossHurtAwardList, it has no retcode field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBossPassRankList")]
  [global::System.Serializable]
  public class RetConsortiaBossPassRankList : global::ProtoBuf.IExtensible
  {
    private int _total;
    private int _total_page;
    private int _page_nr;
    
    /// <summary>
    /// Readonly and never null, and decoding appends to it. Nothing here ties items.Count to total,
    /// total_page or page_nr; the sender sets each of them separately.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaBossPassRankItem> _items = new global::System.Collections.Generic.List<ConsortiaBossPassRankItem>();
    /// <summary>
    /// Null until tag 5 is decoded, and a null value is not written.
    /// </summary>
    private ConsortiaBossPassRankItem _self_item = null;
    private global::ProtoBuf.IExtension extensionObject;
    public RetConsortiaBossPassRankList() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }

    [global::ProtoBuf.ProtoMember(4, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaBossPassRankItem> items
    {
      get { return _items; }
    }

    /// <summary>
    /// Tag 5, length-prefixed. Because it is left null when absent, callers must check for null
    /// before reading its fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"self_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ConsortiaBossPassRankItem self_item
    {
      get { return _self_item; }
      set { _self_item = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// A single page_nr field. A page_nr of 0 is not written, so the receiver gets an empty message
  /// and reads page 0.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBossHurtAwardList")]
  [global::System.Serializable]
  public class ReqConsortiaBossHurtAwardList : global::ProtoBuf.IExtensible
  {
    private int _page_nr;
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaBossHurtAwardList() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// One award row, holding a ulong role_id, a name and an int timestamp under tags 1 to 3.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ConsortiaBossHurtAwardItem")]
  [global::System.Serializable]
  public class ConsortiaBossHurtAwardItem : global::ProtoBuf.IExtensible
  {
    private ulong _role_id;
    
    private string _name = "";
    /// <summary>
    /// Held as a 32-bit signed int under tag 3. A value of 0 is omitted and reads back as 0.
    /// </summary>
    private int _timestamp;
    private global::ProtoBuf.IExtension extensionObject;
    public ConsortiaBossHurtAwardItem() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((ulong)0)]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// One page of award rows plus a retcode. The scalars take tags 1 to 4 and the items list takes
  /// tag 5.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBossHurtAwardList")]
  [global::System.Serializable]
  public class RetConsortiaBossHurtAwardList : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private int _total;
    private int _total_page;
    private int _page_nr;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// Readonly and never null. Each ConsortiaBossHurtAwardItem is written as its own
    /// length-prefixed entry under tag 5, and decoding into a reused instance appends to the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaBossHurtAwardItem> _items = new global::System.Collections.Generic.List<ConsortiaBossHurtAwardItem>();
    public RetConsortiaBossHurtAwardList() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_page
    {
      get { return _total_page; }
      set { _total_page = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int page_nr
    {
      get { return _page_nr; }
      set { _page_nr = value; }
    }

    [global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaBossHurtAwardItem> items
    {
      get { return _items; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Since has_award false is not written, an instance with mission_id 0 and has_award false
  /// encodes to nothing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"NotifyConsortiaBossKilled")]
  [global::System.Serializable]
  public class NotifyConsortiaBossKilled : global::ProtoBuf.IExtensible
  {
    private int _mission_id;
    private bool _has_award;
    private global::ProtoBuf.IExtension extensionObject;
    public NotifyConsortiaBossKilled() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mission_id
    {
      get { return _mission_id; }
      set { _mission_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool has_award
    {
      get { return _has_award; }
      set { _has_award = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Two independent ItemStruct lists under tags 1 and 2. Either may be empty, and an empty list
  /// writes nothing.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ConsortiaBossBattleDropItem")]
  [global::System.Serializable]
  public class ConsortiaBossBattleDropItem : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    
    private readonly global::System.Collections.Generic.List<ItemStruct> _awards = new global::System.Collections.Generic.List<ItemStruct>();
    private readonly global::System.Collections.Generic.List<ItemStruct> _hp_awards = new global::System.Collections.Generic.List<ItemStruct>();
    public ConsortiaBossBattleDropItem() {}
    [global::ProtoBuf.ProtoMember(1, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemStruct> awards
    {
      get { return _awards; }
    }

    [global::ProtoBuf.ProtoMember(2, Name=@"hp_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ItemStruct> hp_awards
    {
      get { return _hp_awards; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// The nested payload that RetConsortiaBossBattleResult carries in its result field, under tag 2
  /// there.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ConsortiaBossBattleResult")]
  [global::System.Serializable]
  public class ConsortiaBossBattleResult : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// This class enforces no index relation between items and hurt_hp; the two lists are filled
    /// and counted independently.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaBossBattleDropItem> _items = new global::System.Collections.Generic.List<ConsortiaBossBattleDropItem>();
    /// <summary>
    /// A repeated int without IsPacked, so protobuf-net writes each value with its own key byte
    /// 0x10. For example, hurt_hp [5, 300] becomes 0x10 0x05 0x10 0xAC 0x02. Decoding appends to
    /// this list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _hurt_hp = new global::System.Collections.Generic.List<int>();
    public ConsortiaBossBattleResult() {}
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaBossBattleDropItem> items
    {
      get { return _items; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hurt_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> hurt_hp
    {
      get { return _hurt_hp; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

}
