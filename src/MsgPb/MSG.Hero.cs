#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MsgPb
{

    /// <summary>
    /// The Name given to ProtoContract is the message name used by protobuf-net's schema and type
    /// metadata. The bytes on the wire carry only the field numbers, so renaming a C# property
    /// keeps compatibility, but changing a ProtoMember number does not. This contract holds two
    /// varint ints at tags 1 and 2 and a string at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RqupSmqua")]
    [global::System.Serializable]
    public class RqupSmqua : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// TwosComplement writes the int as a plain varint whose key is (1 &lt;&lt; 3) | 0, which
        /// is 0x08. For example, typeID = 5 becomes the bytes 08 05. Because IsRequired is false
        /// and the DefaultValue is 0, a value of 0 is not written at all. The receiver therefore
        /// reads 0 both when the field was 0 and when it was absent.
        /// </summary>
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        /// <summary>
        /// The key for tag 2 as a varint is 0x10. Negative values are not zigzag-encoded under
        /// TwosComplement, so quaType = -1 costs ten bytes: 10 FF FF FF FF FF FF FF FF FF 01. Small
        /// positive values take one or two bytes. For example, 300 encodes as 10 AC 02.
        /// </summary>
        private int _quaType;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quaType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int quaType
        {
            get { return _quaType; }
            set { _quaType = value; }
        }

        /// <summary>
        /// The initializer "" matches the DefaultValue(""). An empty string is therefore skipped
        /// when writing, and a message without tag 3 leaves the property as "" rather than null. In
        /// this contract the field is tag 3, length-delimited with key 0x1A, so "ab" encodes as 1A
        /// 02 61 62. The other contracts below that have a guide_node field use tag 2 instead.
        /// </summary>
        private string _guide_node = "";

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }
        /// <summary>
        /// Holds the raw bytes of any incoming fields whose numbers this contract does not declare.
        /// protobuf-net writes them back out on serialization, so a newer sender's extra fields
        /// pass through an older copy of this class unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject, which stores its result in the field passed
        /// by ref. When createIfMissing is true, it creates the extension store on first use. When
        /// createIfMissing is false, it returns only what already exists, which may be null if no
        /// unknown field has been read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints, typeID at tag 1 and retcode at tag 2. Its field layout is identical
    /// to RetUpBgqua and RetUpStar, so one buffer decodes equally well as any of the three. The
    /// bytes do not record which of the three was sent, so the receiving code must know the type it
    /// expects.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetUpSmqua")]
    [global::System.Serializable]
    public class RetUpSmqua : global::ProtoBuf.IExtensible
    {
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        /// <summary>
        /// retcode = 0 is omitted on the wire, as in the other int fields. A reply whose only
        /// non-default value would be a 0 code can therefore arrive as an empty body, or as just
        /// the typeID bytes.
        /// </summary>
        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds typeID at tag 1 and guide_node at tag 2. Decoding these bytes as RqupSmqua would read
    /// the string as tag 2. Because tag 2 is declared as an int there, the wire types clash, so
    /// these contracts are not interchangeable even though their property names overlap.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RqupBgqua")]
    [global::System.Serializable]
    public class RqupBgqua : global::ProtoBuf.IExtensible
    {
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        /// <summary>
        /// Here guide_node uses tag 2 with key 0x12, so "ab" encodes as 12 02 61 62. Empty strings
        /// are skipped on write, and a missing field leaves "".
        /// </summary>
        private string _guide_node = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses the same two-int layout as RetUpSmqua. For typeID = 2 and retcode = 1, the encoding is
    /// 08 02 10 01 in both classes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetUpBgqua")]
    [global::System.Serializable]
    public class RetUpBgqua : global::ProtoBuf.IExtensible
    {
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has a single varint field at tag 1. With heroid = 0 the whole message serializes to zero
    /// bytes, and zero bytes decode back to heroid = 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqQuaOneKey")]
    [global::System.Serializable]
    public class ReqQuaOneKey : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The key for tag 1 is 0x08. For example, heroid = 1001 encodes as 08 E9 07, because 1001
        /// = 7 × 128 + 105 and 105 | 0x80 = 0xE9.
        /// </summary>
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has one int, resp_code, at tag 1. On the wire it has the same layout as retMainGeneLock,
    /// retSubGeneUp and ReqQuaOneKey, because property names do not appear in the encoding.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RespQuaOneKey")]
    [global::System.Serializable]
    public class RespQuaOneKey : global::ProtoBuf.IExtensible
    {
        private int _resp_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resp_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int resp_code
        {
            get { return _resp_code; }
            set { _resp_code = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same field numbers and types as RqupBgqua: typeID is a varint at tag 1, and
    /// guide_node is a string at tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RqUpStar")]
    [global::System.Serializable]
    public class RqUpStar : global::ProtoBuf.IExtensible
    {
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        private string _guide_node = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses the same typeID/retcode layout as the other two reply contracts above. Defaults of 0
    /// are omitted, so an all-zero instance encodes to nothing.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"RetUpStar")]
    [global::System.Serializable]
    public class RetUpStar : global::ProtoBuf.IExtensible
    {
        private int _typeID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }

        private int _retcode;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds seven scalar fields at tags 1 to 7, with keys 0x08, 0x10, 0x18, 0x20, 0x28, 0x30 and
    /// 0x38. Only fields whose value is not 0 take space. For example, an entry with just itemid =
    /// 3 and level = 1 set encodes as 10 03 20 01.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"heroequip")]
    [global::System.Serializable]
    public class heroequip : global::ProtoBuf.IExtensible
    {
        private int _heroID;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroID
        {
            get { return _heroID; }
            set { _heroID = value; }
        }

        private int _itemid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// A 64-bit unsigned value written as a varint at tag 3 with key 0x18. For example, uid = 1
        /// encodes as 18 01. Values at or above 2^63 use the full ten bytes, and 0 is not written.
        /// </summary>
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _quality;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }

        private int _star;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a repeated nested message at tag 1. Each heroequip is written as its own
    /// length-delimited block with key 0x0A. An entry whose fields are all 0 still appears, as 0A
    /// 00, so list order and count are preserved.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"heroequiplist")]
    [global::System.Serializable]
    public class heroequiplist : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created once and has no setter, so the property is never null. protobuf-net
        /// fills this existing list by calling Add. Serializer.Deserialize starts from a new
        /// instance, but merging into an existing instance appends to the current items instead of
        /// replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<heroequip> _eqlist = new global::System.Collections.Generic.List<heroequip>();
        [global::ProtoBuf.ProtoMember(1, Name=@"eqlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<heroequip> eqlist
        {
            get { return _eqlist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same shape as heroequiplist, but each element is an Itemstone. The layout of each
    /// entry comes from Itemstone's own contract, and each entry is nested under tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"herostonelist")]
    [global::System.Serializable]
    public class herostonelist : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This list is also read-only and non-null. An empty list writes no bytes, so an empty
        /// list and a missing field decode identically.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Itemstone> _stonelist = new global::System.Collections.Generic.List<Itemstone>();
        [global::ProtoBuf.ProtoMember(1, Name=@"stonelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Itemstone> stonelist
        {
            get { return _stonelist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints. endtime is stored and sent as a raw int with no conversion here. Any
    /// unit or epoch for it is set by whatever code fills or reads it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"herofashion")]
    [global::System.Serializable]
    public class herofashion : global::ProtoBuf.IExtensible
    {
        private int _fashionid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fashionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int fashionid
        {
            get { return _fashionid; }
            set { _fashionid = value; }
        }

        /// <summary>
        /// Tag 2 is a varint with key 0x10. A value of 0 is skipped, and negative values cost ten
        /// bytes because TwosComplement does not zigzag-encode them.
        /// </summary>
        private int _endtime;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"endtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int endtime
        {
            get { return _endtime; }
            set { _endtime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds three ints at tags 1 to 3. It has no list of its own; heroskillist below repeats it
    /// under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"heroskill")]
    [global::System.Serializable]
    public class heroskill : global::ProtoBuf.IExtensible
    {
        private int _skillid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Mixes scalars with a repeated int. fate_id is at tag 1, the condition list is at tag 2, and
    /// exp is at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"herofate")]
    [global::System.Serializable]
    public class herofate : global::ProtoBuf.IExtensible
    {
        private int _fate_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int fate_id
        {
            get { return _fate_id; }
            set { _fate_id = value; }
        }

        /// <summary>
        /// No IsPacked is set, so each int in the list is written as its own tag-2 varint. For
        /// example, {3, 300} encodes as 10 03 10 AC 02. Because the getter returns this same
        /// readonly list, merging into an existing instance appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _condition = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> condition
        {
            get { return _condition; }
        }

        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Repeats herofate entries under tag 1. Each entry carries its own nested condition list
    /// inside its length-delimited block.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"herofatelist")]
    [global::System.Serializable]
    public class herofatelist : global::ProtoBuf.IExtensible
    {
        private readonly global::System.Collections.Generic.List<herofate> _fate_item = new global::System.Collections.Generic.List<herofate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"fate_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<herofate> fate_item
        {
            get { return _fate_item; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds id at tag 1 and level at tag 2, both varints. An instance with both fields at 0 still
    /// occupies an entry when it sits inside herogenelist.imprint.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"heroimprint")]
    [global::System.Serializable]
    public class heroimprint : global::ProtoBuf.IExtensible
    {
        private int _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Combines a scalar id, a repeated nested message and a repeated int. Both lists are read-only
    /// and start empty. Their order is kept, because entries are written and read in list order.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"herogenelist")]
    [global::System.Serializable]
    public class herogenelist : global::ProtoBuf.IExtensible
    {
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        /// <summary>
        /// Each heroimprint is written as a length-delimited block under tag 2, with key 0x12.
        /// Deserializing into a fresh instance yields exactly the entries that were sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<heroimprint> _imprint = new global::System.Collections.Generic.List<heroimprint>();
        [global::ProtoBuf.ProtoMember(2, Name=@"imprint", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<heroimprint> imprint
        {
            get { return _imprint; }
        }

        /// <summary>
        /// This is an unpacked repeated varint at tag 3, key 0x18, with one tag per value.
        /// Duplicates are kept as separate entries, because a List does not remove them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _main_genelist = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(3, Name=@"main_genelist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> main_genelist
        {
            get { return _main_genelist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints, hero_id at tag 1 and main_geneid at tag 2. retMainGeneSync has the
    /// same numbers and formats, so their bytes are interchangeable even though the property names
    /// differ.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"reqMainGeneLock")]
    [global::System.Serializable]
    public class reqMainGeneLock : global::ProtoBuf.IExtensible
    {
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private int _main_geneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"main_geneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int main_geneid
        {
            get { return _main_geneid; }
            set { _main_geneid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has a single retcode at tag 1. When retcode is 0, the message body is empty.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"retMainGeneLock")]
    [global::System.Serializable]
    public class retMainGeneLock : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Its field is named heroid here rather than hero_id, but the wire uses only tag 1. For
    /// example, heroid = 7 with main_geneid = 2 encodes as 08 07 10 02, which is the same as
    /// reqMainGeneLock with those values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"retMainGeneSync")]
    [global::System.Serializable]
    public class retMainGeneSync : global::ProtoBuf.IExtensible
    {
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        private int _main_geneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"main_geneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int main_geneid
        {
            get { return _main_geneid; }
            set { _main_geneid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints at tags 1 and 2. These match the first two fields of retSubGeneChg.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"reqSubGeneUp")]
    [global::System.Serializable]
    public class reqSubGeneUp : global::ProtoBuf.IExtensible
    {
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private int _geneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"geneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int geneid
        {
            get { return _geneid; }
            set { _geneid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds one retcode at tag 1, which is omitted when 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"retSubGeneUp")]
    [global::System.Serializable]
    public class retSubGeneUp : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same first two fields as reqSubGeneUp, plus lv at tag 3. If these bytes are read as
    /// reqSubGeneUp, the tag-3 value is not lost. It lands in that object's extension store and is
    /// written back out when the object is reserialized.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"retSubGeneChg")]
    [global::System.Serializable]
    public class retSubGeneChg : global::ProtoBuf.IExtensible
    {
        private int _hero_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        private int _geneid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"geneid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int geneid
        {
            get { return _geneid; }
            set { _geneid = value; }
        }

        /// <summary>
        /// Tag 3 is a varint with key 0x18. For example, lv = 4 encodes as 18 04, and lv = 0 is not
        /// written.
        /// </summary>
        private int _lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds one varint at tag 1. With num = 0 the request body is empty, and an empty body decodes
    /// back to num = 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"reqBuyGene")]
    [global::System.Serializable]
    public class reqBuyGene : global::ProtoBuf.IExtensible
    {
        private int _num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints, retcode at tag 1 and buy_times at tag 2. Each is omitted when it is
    /// 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"retBuyGene")]
    [global::System.Serializable]
    public class retBuyGene : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// The key for tag 2 is 0x10. For example, buy_times = 3 with retcode = 0 encodes as 10 03
        /// alone.
        /// </summary>
        private int _buy_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int buy_times
        {
            get { return _buy_times; }
            set { _buy_times = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a heroid at tag 1 with a repeated heroskill at tag 2. Each skill is written as a
    /// nested length-delimited block with key 0x12.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"heroskillist")]
    [global::System.Serializable]
    public class heroskillist : global::ProtoBuf.IExtensible
    {
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        /// <summary>
        /// A read-only list that is never null. Merging a second message into the same instance
        /// adds its skills after the ones already held, instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<heroskill> _skillist = new global::System.Collections.Generic.List<heroskill>();
        [global::ProtoBuf.ProtoMember(2, Name=@"skillist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<heroskill> skillist
        {
            get { return _skillist; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two varint ints, heroid at tag 1 and skillid at tag 2. These are the same numbers and
    /// formats as reqSubGeneUp and reqMainGeneLock, so their encoded bytes have the same layout.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"reqUpSkill")]
    [global::System.Serializable]
    public class reqUpSkill : global::ProtoBuf.IExtensible
    {
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        private int _skillid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skillid
        {
            get { return _skillid; }
            set { _skillid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
