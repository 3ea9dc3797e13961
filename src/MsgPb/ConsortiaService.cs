/*
 * Defines protobuf-net message classes for consortia boss battle results, auto and manual battle
 * requests, a position award exchange and hongbao state; they only hold data and have no logic
 * beyond storage. The caller or ProtoBuf.Serializer fills each instance, and encoding goes by the
 * tag numbers in ProtoMember, so those numbers are the wire contract while property names and
 * declaration order are not. RetConsortiaBossBattleResult nests a ConsortiaBossBattleResult, and
 * RetConsortiaHongbaoInfo nests two lists of HongbaoInfo. Every class implements IExtensible, so
 * unknown incoming fields are kept in extensionObject and written back out when the same instance
 * is encoded again.
 */
namespace MsgPb
{
  /// <summary>
  /// Carries a status code, an optional nested result and a counter. Each member has IsRequired
  /// false and a DefaultValue equal to the field's starting value, so protobuf-net writes a member
  /// only when it differs from that default. As a result, a reader cannot tell an explicit 0 from
  /// an absent field.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBossBattleResult")]
  [global::System.Serializable]
  public class RetConsortiaBossBattleResult : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// TwosComplement means a plain varint. A retcode of 1 goes out as key byte 0x08 (field 1, wire
    /// type 0) followed by 0x01. A negative value such as -1 is sign-extended to 64 bits and takes
    /// ten varint bytes.
    /// </summary>
    private int _retcode;
    /// <summary>
    /// Stays null when field 2 is absent from the payload, and a null value is not written. Readers
    /// of result must check for null before walking its lists.
    /// </summary>
    private ConsortiaBossBattleResult _result = null;
    
    /// <summary>
    /// Plain varint under tag 3. A count of 0 is not written and decodes back as 0.
    /// </summary>
    private int _boss_challenge_times;
    /// <summary>
    /// Holds fields read from the wire under tags this class does not declare. It stays null until
    /// a read meets such a tag.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public RetConsortiaBossBattleResult() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }

    /// <summary>
    /// Written length-delimited under key byte 0x12 (field 2, wire type 2), with the encoded
    /// ConsortiaBossBattleResult as its body.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ConsortiaBossBattleResult result
    {
      get { return _result; }
      set { _result = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int boss_challenge_times
    {
      get { return _boss_challenge_times; }
      set { _boss_challenge_times = value; }
    }
    #region IExtensible
    /// <summary>
    /// protobuf-net calls this with createIfMissing true while reading an undeclared tag, storing
    /// those bytes in extensionObject. It calls it with false while writing, so the stored fields
    /// are emitted again. With false and nothing stored, it returns null and no extra bytes are
    /// written.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Three optional scalars. An instance left at 0, 0 and false encodes to an empty byte sequence.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBossAutoBattle")]
  [global::System.Serializable]
  public class ReqConsortiaBossAutoBattle : global::ProtoBuf.IExtensible
  {
    private int _mission_id;
    private int _challenge_times;
    
    /// <summary>
    /// Bools use DataFormat.Default, a varint of 0 or 1. True is written as key byte 0x18 (field 3)
    /// followed by 0x01, and false is dropped as the default.
    /// </summary>
    private bool _manual_exit;
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaBossAutoBattle() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mission_id
    {
      get { return _mission_id; }
      set { _mission_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int challenge_times
    {
      get { return _challenge_times; }
      set { _challenge_times = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"manual_exit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool manual_exit
    {
      get { return _manual_exit; }
      set { _manual_exit = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Holds only mission_id under tag 1. A mission_id of 0 is not written, so the encoded message is
  /// empty.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBossManualBattleStart")]
  [global::System.Serializable]
  public class ReqConsortiaBossManualBattleStart : global::ProtoBuf.IExtensible
  {
    private int _mission_id;
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaBossManualBattleStart() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mission_id
    {
      get { return _mission_id; }
      set { _mission_id = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Three int fields under tags 1 to 3, all plain varints, so any negative value here costs ten
  /// bytes.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBossManualBattleStart")]
  [global::System.Serializable]
  public class RetConsortiaBossManualBattleStart : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    /// <summary>
    /// A reset_times of 0 is omitted and reads back as 0, the same as a missing field.
    /// </summary>
    private int _reset_times;
    private int _left_hp;
    private global::ProtoBuf.IExtension extensionObject;
    public RetConsortiaBossManualBattleStart() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reset_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reset_times
    {
      get { return _reset_times; }
      set { _reset_times = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int left_hp
    {
      get { return _left_hp; }
      set { _left_hp = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Pairs mission_id with hurt_hp as tags 1 and 2. hurt_hp is a 32-bit int, so the value it can
  /// carry is limited to the Int32 range.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBossManualBattleEnd")]
  [global::System.Serializable]
  public class ReqConsortiaBossManualBattleEnd : global::ProtoBuf.IExtensible
  {
    private int _mission_id;
    private int _hurt_hp;
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaBossManualBattleEnd() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mission_id
    {
      get { return _mission_id; }
      set { _mission_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hurt_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hurt_hp
    {
      get { return _hurt_hp; }
      set { _hurt_hp = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Declares no members. Without stored extension data it serializes to zero bytes, and decoding
  /// any payload into it only fills extensionObject.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaPositionAward")]
  [global::System.Serializable]
  public class ReqConsortiaPositionAward : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaPositionAward() {}
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Holds only a retcode. A retcode of 0 produces an empty payload, identical to that of an unset
  /// instance.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaPositionAward")]
  [global::System.Serializable]
  public class RetConsortiaPositionAward : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    private global::ProtoBuf.IExtension extensionObject;
    public RetConsortiaPositionAward() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// One hongbao entry, the element type of both HongbaoInfo lists in RetConsortiaHongbaoInfo. Its
  /// tags run from 1 to 9 but are not declared in tag order.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"HongbaoInfo")]
  [global::System.Serializable]
  public class HongbaoInfo : global::ProtoBuf.IExtensible
  {
    private int _char_id;
    private int _id;
    private int _state;
    private int _res_type;
    private int _res_num;
    private int _hongbao_left;
    
    /// <summary>
    /// Both name fields start as "", so an entry decoded without tag 8 or 9 reads back as an empty
    /// string rather than null. An empty value is also not written.
    /// </summary>
    private string _ower_name = "";
    private string _lucky_name = "";
    private int _hongbao_total;
    private global::ProtoBuf.IExtension extensionObject;
    public HongbaoInfo() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"char_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int char_id
    {
      get { return _char_id; }
      set { _char_id = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"res_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res_type
    {
      get { return _res_type; }
      set { _res_type = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"res_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res_num
    {
      get { return _res_num; }
      set { _res_num = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hongbao_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hongbao_left
    {
      get { return _hongbao_left; }
      set { _hongbao_left = value; }
    }

    /// <summary>
    /// Tag 8, written as a length-prefixed UTF-8 string under key byte 0x42.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"ower_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string ower_name
    {
      get { return _ower_name; }
      set { _ower_name = value; }
    }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"lucky_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string lucky_name
    {
      get { return _lucky_name; }
      set { _lucky_name = value; }
    }

    /// <summary>
    /// Declared after tags 8 and 9 but carries tag 7 (key byte 0x38). protobuf-net orders members
    /// by tag when writing, so moving this declaration changes nothing on the wire. Renumbering it,
    /// however, would make existing payloads decode into the wrong member.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hongbao_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int hongbao_total
    {
      get { return _hongbao_total; }
      set { _hongbao_total = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaHongbaoInfo")]
  [global::System.Serializable]
  public class ReqConsortiaHongbaoInfo : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaHongbaoInfo() {}
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Combines eight scalar counters and states under tags 1 to 8 with three repeated fields under
  /// tags 9 to 11. Every scalar follows the rule that 0 is omitted.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"RetConsortiaHongbaoInfo")]
  [global::System.Serializable]
  public class RetConsortiaHongbaoInfo : global::ProtoBuf.IExtensible
  {
    private int _retcode;
    /// <summary>
    /// The send and grab counters are independent fields; nothing in this class keeps send_times at
    /// or below send_total_times, or grab_times at or below grab_total_times.
    /// </summary>
    private int _send_times;
    private int _send_total_times;
    private int _grab_times;
    private int _grab_total_times;
    private int _gold_hongbao_state;
    private int _ticket_hongbao_state;
    private int _keyan_hongbao_state;
    private global::ProtoBuf.IExtension extensionObject;
    
    /// <summary>
    /// These lists are readonly and created with the instance, so they are never null. protobuf-net
    /// adds decoded elements to the existing lists, so deserializing into a reused instance appends
    /// to what the lists already hold rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<HongbaoInfo> _consortia_hongbao_info = new global::System.Collections.Generic.List<HongbaoInfo>();
    private readonly global::System.Collections.Generic.List<HongbaoInfo> _person_hongbao_info = new global::System.Collections.Generic.List<HongbaoInfo>();
    private readonly global::System.Collections.Generic.List<FormatText> _grab_list = new global::System.Collections.Generic.List<FormatText>();
    public RetConsortiaHongbaoInfo() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"send_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int send_times
    {
      get { return _send_times; }
      set { _send_times = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"send_total_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int send_total_times
    {
      get { return _send_total_times; }
      set { _send_total_times = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"grab_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grab_times
    {
      get { return _grab_times; }
      set { _grab_times = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"grab_total_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int grab_total_times
    {
      get { return _grab_total_times; }
      set { _grab_total_times = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"gold_hongbao_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold_hongbao_state
    {
      get { return _gold_hongbao_state; }
      set { _gold_hongbao_state = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ticket_hongbao_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket_hongbao_state
    {
      get { return _ticket_hongbao_state; }
      set { _ticket_hongbao_state = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"keyan_hongbao_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int keyan_hongbao_state
    {
      get { return _keyan_hongbao_state; }
      set { _keyan_hongbao_state = value; }
    }

    /// <summary>
    /// A repeated field with no setter. Each element is written as its own length-prefixed
    /// HongbaoInfo under tag 9, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"consortia_hongbao_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HongbaoInfo> consortia_hongbao_info
    {
      get { return _consortia_hongbao_info; }
    }

    [global::ProtoBuf.ProtoMember(10, Name=@"person_hongbao_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<HongbaoInfo> person_hongbao_info
    {
      get { return _person_hongbao_info; }
    }

    /// <summary>
    /// Holds FormatText elements under tag 11, encoded the same way as the HongbaoInfo lists.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, Name=@"grab_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<FormatText> grab_list
    {
      get { return _grab_list; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

  /// <summary>
  /// Two ints, type and index, under tags 1 and 2. With both at 0 the payload is empty, so the
  /// receiver reads 0 for either field whether or not it was set.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaSendHongbao")]
  [global::System.Serializable]
  public class ReqConsortiaSendHongbao : global::ProtoBuf.IExtensible
  {
    private int _type;
    private int _index;
    private global::ProtoBuf.IExtension extensionObject;
    public ReqConsortiaSendHongbao() {}
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
  }

}
