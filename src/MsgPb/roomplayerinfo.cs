/*
 * Player entry for a room, holding user and room ids, score, name, icon and title ids, type,
 * status, the longs createTime and firstAct, an owner flag and a list of roomPlayerHero records,
 * serialized by protobuf-net under tags 1 to 12. Scalars are optional with zero or empty-string
 * defaults, so such values are omitted on the wire and missing tags read back as those defaults.
 * Nested heroes are written as length-prefixed sub-messages under tag 11.
 */
namespace MsgPb {
  [global::ProtoBuf.ProtoContract(Name=@"roomplayerinfo")]
  [global::System.Serializable]
  public class roomplayerinfo : global::ProtoBuf.IExtensible {
    public roomplayerinfo() {}


    /// <summary>
    /// userId and roomId are ulong values in plain varint encoding, taking up to ten bytes for the
    /// largest values.
    /// </summary>
    private ulong _userId = default(ulong);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong userId
    {
      get { return _userId; }
      set { _userId = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// Starts as an empty string rather than null, so reading an instance without tag 3 yields an
    /// empty string; an empty name is not written because it equals the declared default.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    /// <summary>
    /// icon and title are uint, so negative ids cannot be stored; values below 128 take one byte.
    /// </summary>
    private uint _icon = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    private uint _title = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint title
    {
      get { return _title; }
      set { _title = value; }
    }

    private int _userType = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"userType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int userType
    {
      get { return _userType; }
      set { _userType = value; }
    }

    private ulong _roomId = default(ulong);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"roomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong roomId
    {
      get { return _roomId; }
      set { _roomId = value; }
    }

    /// <summary>
    /// This status is a long, unlike the int status in roomHeroInfo; a negative value costs ten
    /// bytes.
    /// </summary>
    private long _status = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long status
    {
      get { return _status; }
      set { _status = value; }
    }

    /// <summary>
    /// createTime and firstAct are plain longs; no unit or relation between them is checked here.
    /// </summary>
    private long _createTime = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long createTime
    {
      get { return _createTime; }
      set { _createTime = value; }
    }

    private long _firstAct = default(long);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"firstAct", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long firstAct
    {
      get { return _firstAct; }
      set { _firstAct = value; }
    }
    
    /// <summary>
    /// Readonly and never null; protobuf-net adds each decoded tag 11 sub-message as a new
    /// roomPlayerHero, and merging into a filled instance appends rather than replaces.
    /// </summary>
    private readonly global::System.Collections.Generic.List<roomPlayerHero> _playerHeros = new global::System.Collections.Generic.List<roomPlayerHero>();
    [global::ProtoBuf.ProtoMember(11, Name=@"playerHeros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<roomPlayerHero> playerHeros
    {
      get { return _playerHeros; }
    }

    /// <summary>
    /// isOwner is an int flag; any nonzero value is written, and only 0 is dropped.
    /// </summary>
    private int _isOwner = default(int);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isOwner", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isOwner
    {
      get { return _isOwner; }
      set { _isOwner = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
