/*
 * Hero id and power pair, used as the element type of roomplayerinfo.playerHeros and serialized by
 * protobuf-net as optional tags 1 and 2.
 */
namespace MsgPb {
  [global::ProtoBuf.ProtoContract(Name=@"roomPlayerHero")]
  [global::System.Serializable]
  public class roomPlayerHero : global::ProtoBuf.IExtensible {
    public roomPlayerHero() {}


    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }

    /// <summary>
    /// A power of 0 is not written and reads back as 0; a negative power costs ten bytes as a
    /// twos-complement varint.
    /// </summary>
    private int _power = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int power
    {
      get { return _power; }
      set { _power = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
