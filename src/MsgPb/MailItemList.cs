/*
 * Wraps a repeated MailItem field so a bare list of items can travel as one message. The list is
 * created with the instance and never replaced. Each tag-1 entry read is appended, and an empty
 * list writes nothing.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailItemList")]
  public class MailItemList : global::ProtoBuf.IExtensible
  {
    public MailItemList() {}
    
    private readonly global::System.Collections.Generic.List<MailItem> _item_list = new global::System.Collections.Generic.List<MailItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"item_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MailItem> item_list
    {
      get { return _item_list; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
