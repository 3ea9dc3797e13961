/*
 * Defines protobuf-net message contracts: paired Req and Ret messages, plus a few notification and
 * change messages, with no logic beyond storing values. Each class maps private backing fields to
 * public properties tagged with ProtoMember numbers, and protobuf-net reads and writes the wire
 * format by those numbers, not by the property names. Every scalar member is optional and has a
 * DefaultValue, so a value equal to that default is not written, and a field missing on read keeps
 * its initializer. Every class also implements IExtensible, so fields whose numbers it does not
 * declare are kept rather than dropped. The classes share no state: a caller builds one, sets
 * properties and passes it to the serializer, or receives one already filled.
 */
namespace MsgPb
{
  /// <summary>
  /// Declares no members, so an instance serializes to zero bytes and only its type carries
  /// meaning. Any field that arrives on read goes to the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaApplyClear")]
  public class RetConsortiaApplyClear : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts null. protobuf-net fills it through GetExtensionObject when it meets field numbers
    /// this class does not declare, and writes those fields back out when the instance is
    /// serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaApplyClear() {}
    
    /// <summary>
    /// Passes the field by ref so the shared Extensible helper can create and store the extension
    /// object on first use when createIfMissing is true. With false, the helper only reports the
    /// object that already exists, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The two properties are independent optional fields, so a sender can set either one alone. A
  /// message with apply_level 0 and need_review false encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaApplyLevel")]
  public class ReqConsortiaApplyLevel : global::ProtoBuf.IExtensible
  {
    private int _apply_level;
    private bool _need_review;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaApplyLevel() {}
    
    /// <summary>
    /// TwosComplement writes a plain varint. Tag 1 with wire type 0 gives key byte 0x08, so
    /// apply_level = 300 encodes as 0x08 0xAC 0x02. A negative value sign-extends to 64 bits and
    /// takes ten varint bytes, unlike a ZigZag format.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"apply_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int apply_level
    {
      get { return _apply_level; }
      set { _apply_level = value; }
    }
    /// <summary>
    /// A bool is written as a varint of 0 or 1 under key byte 0x10. Because the default is false,
    /// only true is ever written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"need_review", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool need_review
    {
      get { return _need_review; }
      set { _need_review = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Puts retcode at tag 1, which moves apply_level and need_review to tags 2 and 3. Their tags in
  /// ReqConsortiaApplyLevel were 1 and 2, so bytes of one message type cannot be read as the other
  /// and give the same values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaApplyLevel")]
  public class RetConsortiaApplyLevel : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private int _apply_level;
    private bool _need_review;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaApplyLevel() {}
    
    /// <summary>
    /// Tag 1 here and in the other messages with a retcode. A retcode of 0 equals the default, so
    /// it is not written at all, and a reader that finds no field 1 sees 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// Same name and type as in the request, but key byte 0x10 (tag 2) instead of 0x08. Changing
    /// either tag number breaks compatibility with peers that use the existing numbering.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"apply_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int apply_level
    {
      get { return _apply_level; }
      set { _apply_level = value; }
    }
    /// <summary>
    /// Tag 3 here, key byte 0x18. It is written only when true.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"need_review", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool need_review
    {
      get { return _need_review; }
      set { _need_review = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries an unsigned 64-bit apply_id and a bool. With apply_id 0 and agree false, nothing is
  /// written, so a reader cannot tell an explicit false from an omitted field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaAccept")]
  public class ReqConsortiaAccept : global::ProtoBuf.IExtensible
  {
    private ulong _apply_id;
    private bool _agree;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaAccept() {}
    
    /// <summary>
    /// For ulong, TwosComplement is an unsigned varint: values below 128 take one byte after the
    /// key, and the largest ulong takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"apply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong apply_id
    {
      get { return _apply_id; }
      set { _apply_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends back the apply_id at tag 2 after retcode at tag 1. The value is stored as given, and
  /// this class does not check it against any request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaAccept")]
  public class RetConsortiaAccept : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private ulong _apply_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaAccept() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// Key byte 0x10. An apply_id of 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"apply_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong apply_id
    {
      get { return _apply_id; }
      set { _apply_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has a single optional ulong and no retcode. With consortia_id 0 the message encodes to zero
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaAcceptNotify")]
  public class RetConsortiaAcceptNotify : global::ProtoBuf.IExtensible
  {
    private ulong _consortia_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaAcceptNotify() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong consortia_id
    {
      get { return _consortia_id; }
      set { _consortia_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// role_id is the only field and sits at tag 1, key byte 0x08. A zero value is omitted on write.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaLeave")]
  public class ReqConsortiaLeave : global::ProtoBuf.IExtensible
  {
    private ulong _role_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaLeave() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only retcode. A result of 0 therefore serializes to an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaLeave")]
  public class RetConsortiaLeave : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaLeave() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds two independent ulong fields at tags 1 and 2. Either can be absent, and an absent field
  /// reads as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaLeaveNotify")]
  public class RetConsortiaLeaveNotify : global::ProtoBuf.IExtensible
  {
    private ulong _consortia_id;
    private ulong _role_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaLeaveNotify() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong consortia_id
    {
      get { return _consortia_id; }
      set { _consortia_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// The single int is sent as a varint, with no range check in this class, so any int value,
  /// including a negative one, is accepted and written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaContribute")]
  public class ReqConsortiaContribute : global::ProtoBuf.IExtensible
  {
    private int _type;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaContribute() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has eight optional int counters at tags 1 to 8, each written only when nonzero. A reply that
  /// sets only retcode = 5 and total_exp = 200 encodes as 0x08 0x05 0x30 0xC8 0x01. The other six
  /// fields read back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaContribute")]
  public class RetConsortiaContribute : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each backing field starts at 0, and that value matches its DefaultValue, so an instance that
    /// was never set serializes to nothing.
    /// </summary>
    private int _retcode;
    private int _today_contribute;
    private int _today_contribute_times;
    private int _total_contribute;
    private int _today_exp;
    private int _total_exp;
    private int _extra_exp;
    private int _extra_consortia_coin;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaContribute() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// The key bytes run 0x10, 0x18, 0x20, 0x28, 0x30, 0x38, 0x40 for tags 2 to 8, each tag shifted
    /// left by three with wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"today_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_contribute
    {
      get { return _today_contribute; }
      set { _today_contribute = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"today_contribute_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_contribute_times
    {
      get { return _today_contribute_times; }
      set { _today_contribute_times = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"total_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_contribute
    {
      get { return _total_contribute; }
      set { _total_contribute = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"today_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_exp
    {
      get { return _today_exp; }
      set { _today_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"total_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int total_exp
    {
      get { return _total_exp; }
      set { _total_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extra_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extra_exp
    {
      get { return _extra_exp; }
      set { _extra_exp = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"extra_consortia_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extra_consortia_coin
    {
      get { return _extra_consortia_coin; }
      set { _extra_consortia_coin = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses tags 1, 2, 4, 6, 8, 9 and 10. Incoming fields numbered 3, 5 or 7 are not mapped to any
  /// property and end up in the extension object. Property order in the source does not affect
  /// encoding, because protobuf-net writes by tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaChg")]
  public class ConsortiaChg : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// These int backing fields start at 0, matching their defaults. Setting one to a nonzero value
    /// is the only way it appears on the wire.
    /// </summary>
    private int _today_contribute_people_chg;
    private int _today_contribute_chg;
    private int _exp_chg;
    private int _icon;
    private int _today_exp;
    /// <summary>
    /// Is readonly and created with the instance, so the list is never null and the property has no
    /// setter. protobuf-net deserializes a repeated field by adding items to this existing list, so
    /// reading into an object that already has items appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ConsortiaTrainSkillData> _train_skill_chg = new global::System.Collections.Generic.List<ConsortiaTrainSkillData>();
    /// <summary>
    /// Starts as an empty string to match DefaultValue(""), so an unnamed instance writes no name
    /// field.
    /// </summary>
    private string _name = string.Empty;
    
    private global::ProtoBuf.IExtension extensionObject;
    
    public ConsortiaChg() {}
    
    /// <summary>
    /// Key byte 0x08. Like every other scalar here, it is omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"today_contribute_people_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_contribute_people_chg
    {
      get { return _today_contribute_people_chg; }
      set { _today_contribute_people_chg = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"today_contribute_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_contribute_chg
    {
      get { return _today_contribute_chg; }
      set { _today_contribute_chg = value; }
    }
    /// <summary>
    /// Tag 4, key byte 0x20. A negative change value is valid for the type and costs ten varint
    /// bytes under TwosComplement.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp_chg
    {
      get { return _exp_chg; }
      set { _exp_chg = value; }
    }
    /// <summary>
    /// Has no IsRequired or DefaultValue, because a repeated field has no single default. Each
    /// ConsortiaTrainSkillData is written as its own length-delimited entry under key byte 0x32,
    /// and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, Name=@"train_skill_chg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ConsortiaTrainSkillData> train_skill_chg
    {
      // Callers change the contents through the returned list, for example with Add or Clear.
      // Replacing the list itself is not possible.
      get { return _train_skill_chg; }
    }
  
    /// <summary>
    /// A string is length-delimited: key byte 0x42 (tag 8, wire type 2), then the UTF-8 byte count,
    /// then the bytes. "ab" encodes as 0x42 0x02 0x61 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Tag 9, key byte 0x48. Written only when nonzero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// Tag 10, key byte 0x50. Because 10 &lt;&lt; 3 is 80, the key still fits in one byte; tags up
    /// to 15 do.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"today_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_exp
    {
      get { return _today_exp; }
      set { _today_exp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares no fields, so it serializes to zero bytes. Anything received for it is kept only in
  /// the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaEverydayResetChg")]
  public class ConsortiaEverydayResetChg : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    
    public ConsortiaEverydayResetChg() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// award_id is a plain varint at tag 1. An award_id of 0 is omitted, and the receiver sees the
  /// same value as an unset field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaContributeAward")]
  public class ReqConsortiaContributeAward : global::ProtoBuf.IExtensible
  {
    private int _award_id;
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaContributeAward() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"award_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int award_id
    {
      get { return _award_id; }
      set { _award_id = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds only retcode, so a reply with code 0 serializes to an empty payload, as
  /// RetConsortiaLeave does.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaContributeAward")]
  public class RetConsortiaContributeAward : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaContributeAward() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no fields of its own. Sending it puts no payload bytes on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaExp")]
  public class ReqConsortiaExp : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaExp() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// exp sits at tag 2 after retcode. A message with retcode 0 and exp 7 encodes as 0x10 0x07 only.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaExp")]
  public class RetConsortiaExp : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private int _exp;
    private global::ProtoBuf.IExtension extensionObject;
    
    public RetConsortiaExp() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    /// <summary>
    /// An int counter written as a varint. Values from 0 to 127 take one byte after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// An empty contract like ReqConsortiaExp: it has no properties, and any fields it receives go
  /// only to the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaInfo")]
  public class ReqConsortiaInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    
    public ReqConsortiaInfo() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
