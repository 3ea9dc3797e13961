/*
 * Defines protobuf-net message contracts in the MsgPb namespace. Each class is a plain data holder
 * whose properties map to numbered protobuf fields: serializing an instance writes only its tagged
 * fields, and deserializing fills a new instance built by its parameterless constructor. Scalar
 * members with IsRequired = false and a DefaultValue are left off the wire while they hold that
 * default, so a receiver sees 0, false or an empty string whether the sender set that value or
 * omitted the field. Repeated members are read-only lists that the serializer appends to, and
 * changeHerostone nests a whole Itemstone as a sub-message. Every class implements IExtensible and
 * keeps any fields it does not map in a private extension object, so they can be written back out.
 */
namespace MsgPb
{
    
    /// <summary>
    /// Itemstone holds six scalars on fields 1 to 6 and a repeated sub-message list on field 7.
    /// changeHerostone embeds it whole as field 3. With every scalar at its default and props
    /// empty, an instance serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Itemstone")]
    public class Itemstone : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The serializer uses this parameterless constructor to create the instance it fills
        /// during deserialization. Field initializers run first, so props is already an empty list
        /// before any data is read.
        /// </summary>
        public Itemstone() {}
        
        /// <summary>
        /// uid is a ulong sent as an unsigned varint of one to ten bytes. For example, 300 becomes
        /// tag 0x08 followed by 0xAC 0x02. A value of 0 is not written at all, because it equals
        /// the declared default.
        /// </summary>
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        /// <summary>
        /// TwosComplement on an int writes the value as a plain varint. A small positive itemid
        /// takes one or two bytes, but a negative one is sign-extended to 64 bits and always takes
        /// ten bytes.
        /// </summary>
        private int _itemid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        /// <summary>
        /// Field numbers, not property names, identify members on the wire. A sender and receiver
        /// agree on level only while both keep it at number 3 with varint encoding, so renaming the
        /// property is harmless but renumbering it is not.
        /// </summary>
        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// pos is field 4 here, while reqUpStone puts its pos on field 3. Numbers belong to each
        /// class separately and must not be copied from one contract to another.
        /// </summary>
        private int _pos;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// A bool is written as varint 0 or 1. A true locked becomes 0x28 0x01, since (5 &lt;&lt;
        /// 3) | 0 = 40, and false is omitted like any other default.
        /// </summary>
        private bool _locked;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="locked", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool locked
        {
            get { return _locked; }
            set { _locked = value; }
        }
        private bool _new_flag;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="new_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool new_flag
        {
            get { return _new_flag; }
            set { _new_flag = value; }
        }
        /// <summary>
        /// The list is created once and the property has no setter, so the serializer adds each
        /// incoming field 7 entry to this same list. Merging into an instance that already holds
        /// entries keeps them and appends the new ones after. Each Itemprop goes out as its own
        /// length-delimited record under tag 0x3A, from (7 &lt;&lt; 3) | 2. An empty list writes
        /// nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.Itemprop> _props = new global::System.Collections.Generic.List<MsgPb.Itemprop>();
        [global::ProtoBuf.ProtoMember(7, Name="props", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.Itemprop> props
        {
            get { return _props; }
        }
  
        /// <summary>
        /// Holds any fields read from the wire that this class does not map.
        /// Extensible.GetExtensionObject creates it lazily, only when createIfMissing is true.
        /// Serialization writes the stored fields back out, so data from a peer with a wider
        /// contract survives a read followed by a write. The interface method is implemented
        /// explicitly, so it is reached only through an IExtensible reference.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// reqUseActcode carries a single string on field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqUseActcode")]
    public class reqUseActcode : global::ProtoBuf.IExtensible
    {
        public reqUseActcode() {}
        
        /// <summary>
        /// The initializer makes code an empty string rather than null when field 1 is absent. A
        /// non-empty value is written as tag 0x0A, a varint byte length and the UTF-8 bytes: "ab"
        /// becomes 0x0A 0x02 0x61 0x62. An empty string is skipped as the default.
        /// </summary>
        private string _code = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="code", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Pairs an int retcode on field 1 with a repeated ItemStruct list on field 2. A retcode of 0
    /// is not written, so a reply that carries only items has no field 1 at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retUseActcode")]
    public class retUseActcode : global::ProtoBuf.IExtensible
    {
        public retUseActcode() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// Each ItemStruct is written under tag 0x12, from (2 &lt;&lt; 3) | 2, with its own length
        /// prefix. As with props in Itemstone, this getter-only list is appended to when data is
        /// read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.ItemStruct> _items = new global::System.Collections.Generic.List<MsgPb.ItemStruct>();
        [global::ProtoBuf.ProtoMember(2, Name="items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.ItemStruct> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// reqCharge carries an int on field 1 and two strings on fields 2 and 3.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqCharge")]
    public class reqCharge : global::ProtoBuf.IExtensible
    {
        public reqCharge() {}

        private int _pay_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="pay_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }
        /// <summary>
        /// uin is a string on the wire rather than a number. Any characters pass through unchanged,
        /// and no numeric range applies to it.
        /// </summary>
        private string _uin = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string uin
        {
            get { return _uin; }
            set { _uin = value; }
        }
        /// <summary>
        /// type is an ordinary identifier in C#, not a keyword, so unlike lock in reqStonelock the
        /// property needs no @ prefix.
        /// </summary>
        private string _type = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Five fields: an int retcode on 1 and four strings on 2 to 5. Each string starts empty and is
    /// dropped from the output while empty, so a receiver cannot tell an empty orderid or msg from
    /// an omitted one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retCharge")]
    public class retCharge : global::ProtoBuf.IExtensible
    {
        public retCharge() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private string _orderid = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string orderid
        {
            get { return _orderid; }
            set { _orderid = value; }
        }
        private string _msg = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private string _ext1 = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="ext1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ext1
        {
            get { return _ext1; }
            set { _ext1 = value; }
        }
        private string _ext2 = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="ext2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ext2
        {
            get { return _ext2; }
            set { _ext2 = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// Three int fields numbered 1 to 3, all sent as varints. With paytype 2, num 0 and ticket 5,
    /// only two fields go out: 0x08 0x02 0x18 0x05. num is dropped as the default, and ticket uses
    /// tag (3 &lt;&lt; 3) | 0 = 0x18.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retChargeNum")]
    public class retChargeNum : global::ProtoBuf.IExtensible
    {
        public retChargeNum() {}
        
        private int _paytype;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="paytype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int paytype
        {
            get { return _paytype; }
            set { _paytype = value; }
        }
        private int _num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _ticket;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int ticket
        {
            get { return _ticket; }
            set { _ticket = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// reqShared carries one int index on field 1. An index of 0 produces an empty payload, which a
    /// receiver reads back as 0 because the backing field starts at zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqShared")]
    public class reqShared : global::ProtoBuf.IExtensible
    {
        public reqShared() {}
        
        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// The result member here is named ret_code, not retcode, and its contract Name follows that
    /// spelling. Only the number 1 and the varint type matter for decoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retShared")]
    public class retShared : global::ProtoBuf.IExtensible
    {
        public retShared() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// heroid is on field 1, uid on 2 and pos on 3. The uid number differs from Itemstone, where
    /// uid is field 1, so each class keeps its own numbering.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqUpStone")]
    public class reqUpStone : global::ProtoBuf.IExtensible
    {
        public reqUpStone() {}
        
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// retUpStone holds only retcode on field 1. A zero result leaves the serialized message empty,
    /// so an empty payload decodes to retcode 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retUpStone")]
    public class retUpStone : global::ProtoBuf.IExtensible
    {
        public retUpStone() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Shares its first two fields with reqUpStone (heroid on 1, uid on 2) but has no pos member. A
    /// pos field sent as number 3 would land in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqDownStone")]
    public class reqDownStone : global::ProtoBuf.IExtensible
    {
        public reqDownStone() {}
        
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// retcode, heroid and pos sit on fields 1 to 3. Each is an int sent as a varint and omitted
    /// when it is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retDownStone")]
    public class retDownStone : global::ProtoBuf.IExtensible
    {
        public retDownStone() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _heroid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// reqStrStone carries a single ulong uid on field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqStrStone")]
    public class reqStrStone : global::ProtoBuf.IExtensible
    {
        public reqStrStone() {}
        
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retStrStone")]
    public class retStrStone : global::ProtoBuf.IExtensible
    {
        public retStrStone() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// Repeated ints are written unpacked, because IsPacked is not set: each value carries its
        /// own tag 0x10, from (2 &lt;&lt; 3) | 0. For example, [3, 5] becomes 0x10 0x03 0x10 0x05.
        /// Element order is kept as written, and duplicate values stay in the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _propid = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name="propid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> propid
        {
            get { return _propid; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqDecStone")]
    public class reqDecStone : global::ProtoBuf.IExtensible
    {
        public reqDecStone() {}
        
        /// <summary>
        /// Here uid is a list rather than a single value. Each entry is written as its own field 1
        /// varint under tag 0x08, so uids 7 and 9 encode as 0x08 0x07 0x08 0x09. Nothing in this
        /// class removes duplicates, and an empty list sends nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _uid = new global::System.Collections.Generic.List<ulong>();
        [global::ProtoBuf.ProtoMember(1, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> uid
        {
            get { return _uid; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Four int fields on 1 to 4. exp is an int here, while RoleStoneExp declares exp as a ulong. A
    /// value decodes the same under both types only while it lies between 0 and int.MaxValue.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retDecStone")]
    public class retDecStone : global::ProtoBuf.IExtensible
    {
        public retDecStone() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _exp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _item_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _item_num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Numbering starts at 2, so field 1 is not mapped in this class. Any field 1 found in incoming
    /// data is kept only in the extension object.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="changeHerostone")]
    public class changeHerostone : global::ProtoBuf.IExtensible
    {
        public changeHerostone() {}
        
        private int _heroid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        /// <summary>
        /// With the null default, no field 3 is written while item is unset, and a reader leaves
        /// item null when field 3 is absent, so code reading item must handle null. When present,
        /// the Itemstone is written as a length-delimited sub-message under tag 0x1A, from (3
        /// &lt;&lt; 3) | 2, containing its own encoded fields.
        /// </summary>
        private MsgPb.Itemstone _item = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public MsgPb.Itemstone item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="delHerostone")]
    public class delHerostone : global::ProtoBuf.IExtensible
    {
        public delHerostone() {}
        
        /// <summary>
        /// This property is spelled heroId with a capital I, and its contract Name matches that
        /// spelling. Field 2 holds pos.
        /// </summary>
        private int _heroId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroId
        {
            get { return _heroId; }
            set { _heroId = value; }
        }
        private int _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// RoleStoneExp carries a single ulong exp on field 1. As an unsigned varint, it can hold up to
    /// 2^64 - 1 in at most ten bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RoleStoneExp")]
    public class RoleStoneExp : global::ProtoBuf.IExtensible
    {
        public RoleStoneExp() {}
        
        private ulong _exp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// reqChgStoneNew carries only a ulong uid on field 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqChgStoneNew")]
    public class reqChgStoneNew : global::ProtoBuf.IExtensible
    {
        public reqChgStoneNew() {}
        
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// uid comes first here and retcode is field 2, the same layout as retStonelock. Most other
    /// result classes in this namespace put retcode on field 1 instead.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retChgStoneNew")]
    public class retChgStoneNew : global::ProtoBuf.IExtensible
    {
        public retChgStoneNew() {}
        
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="reqStonelock")]
    public class reqStonelock : global::ProtoBuf.IExtensible
    {
        public reqStonelock() {}
        
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private bool _lock;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="lock", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool @lock
        {
            get { return _lock; }
            set { _lock = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Returns a uid and a locked flag beside retcode. A false locked is not written, so an absent
    /// field 3 reads back as false.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="retStonelock")]
    public class retStonelock : global::ProtoBuf.IExtensible
    {
        public retStonelock() {}
        
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private bool _locked;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="locked", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool locked
        {
            get { return _locked; }
            set { _locked = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance serializes to zero bytes unless its extension object
    /// holds unmapped data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqSkipClickGoldTips")]
    public class ReqSkipClickGoldTips : global::ProtoBuf.IExtensible
    {
        public ReqSkipClickGoldTips() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetSkipClickGoldTips")]
    public class RetSkipClickGoldTips : global::ProtoBuf.IExtensible
    {
        public RetSkipClickGoldTips() {}

        /// <summary>
        /// IsRequired = true with no DefaultValue means retcode is always written, even when 0, so
        /// the smallest output is the two bytes 0x08 0x00. It is the only member in this namespace
        /// marked required.
        /// </summary>
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ReqSetNickname")]
    public class ReqSetNickname : global::ProtoBuf.IExtensible
    {
        public ReqSetNickname() {}
        
        /// <summary>
        /// The nickname is written as UTF-8, so its byte length on the wire can exceed its
        /// character count. A character outside ASCII takes two to four bytes, and the length
        /// prefix counts bytes, not characters.
        /// </summary>
        private string _nickname = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// nickname is field 1 and retcode field 2. A reply with retcode 0 and an empty nickname
    /// serializes to nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetSetNickname")]
    public class RetSetNickname : global::ProtoBuf.IExtensible
    {
        public RetSetNickname() {}
        
        private string _nickname = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }
        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
