/*
 * Holds one mail record as a protobuf-net message: each scalar and string member is a get/set
 * property over a private field, and the attached items are nested MailItem messages under tag 10.
 * Every scalar and string member is marked required, so serializing writes it even when it is zero
 * or false. The item list writes one entry per element, and nothing at all when it is empty.
 * Unknown fields met while reading are kept in the extension object and written back out.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailData")]
  public class MailData : global::ProtoBuf.IExtensible
  {
    public MailData() {}
    
    private ulong _id;
    /// <summary>
    /// IsRequired puts the id on the wire even when it is 0. TwosComplement on an unsigned value is
    /// a plain varint, so an id of 300 costs one key byte plus the two value bytes 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong id
    {
      get { return _id; }
      set { _id = value; }
    }

    private ulong _from;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong from
    {
      get { return _from; }
      set { _from = value; }
    }

    private ulong _to;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"to", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong to
    {
      get { return _to; }
      set { _to = value; }
    }

    /// <summary>
    /// No initializer, so subject, name and content start null, unlike the empty-string defaults in
    /// MainUserData. A non-null value is written as a length prefix followed by its UTF-8 bytes.
    /// </summary>
    private string _subject;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subject
    {
      get { return _subject; }
      set { _subject = value; }
    }

    private string _name;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _content;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }

    /// <summary>
    /// A 32-bit value, narrower than the 64-bit create_time on MailItem.
    /// </summary>
    private uint _create_time;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"create_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint create_time
    {
      get { return _create_time; }
      set { _create_time = value; }
    }

    /// <summary>
    /// Being required, false is still written: is_read false serializes as key 0x40 followed by
    /// 0x00, and is_take false as 0x48 0x00.
    /// </summary>
    private bool _is_read;
    [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"is_read", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_read
    {
      get { return _is_read; }
      set { _is_read = value; }
    }

    private bool _is_take;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"is_take", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_take
    {
      get { return _is_take; }
      set { _is_take = value; }
    }

    /// <summary>
    /// The list is created with the instance and cannot be replaced, only added to or cleared. When
    /// data is merged into an existing instance, each tag-10 entry is appended after the items
    /// already held.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MailItem> _item_list = new global::System.Collections.Generic.List<MailItem>();
    [global::ProtoBuf.ProtoMember(10, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailItem> item_list
    {
      get { return _item_list; }
    }

    private uint _type;
    [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
