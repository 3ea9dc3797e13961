/*
 * Hero entry for a room, holding a hero id and two ints, isKnown and status, serialized by
 * protobuf-net as optional tags 1 to 3.
 */
namespace MsgPb {
  [global::ProtoBuf.ProtoContract(Name=@"roomHeroInfo")]
  [global::System.Serializable]
  public class roomHeroInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Parameterless constructor that protobuf-net uses to create instances during deserialization.
    /// </summary>
    public roomHeroInfo() {}


    private int _heroId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heroId
    {
      get { return _heroId; }
      set { _heroId = value; }
    }

    /// <summary>
    /// isKnown is an int, not a bool; any value round-trips, and only 0 is left out of the encoded
    /// message, reading back as 0 when absent.
    /// </summary>
    private int _isKnown = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isKnown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isKnown
    {
      get { return _isKnown; }
      set { _isKnown = value; }
    }

    /// <summary>
    /// A status of 0 is likewise omitted.
    /// </summary>
    private int _status = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
