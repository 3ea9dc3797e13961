/*
 * Defines protobuf-net message contracts for item, pack, stone and use-item traffic. Each class
 * maps its properties to numbered protobuf fields, which Serializer.Serialize and Deserialize use
 * to convert between these objects and wire bytes. Small records such as Iteminfo, Delitem,
 * Additem and Changeitem are nested inside larger messages like Package, ReqUseItem and
 * ItemUseChg, and ItemUseChg is itself carried by RetUseItem and RetComposeItem. Scalar fields
 * carry DefaultValue attributes, so a field holding that default is left off the wire, and a
 * reader cannot tell an explicit zero, false or empty string from an absent field. Repeated fields
 * are get-only lists created once per instance and filled in place. Every class implements
 * IExtensible, so fields it does not declare are kept in a lazily created extension store and
 * survive a decode and re-encode.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace MsgPb
{

    /// <summary>
    /// Carries a signed typeID and an optional herogenelist sub-message; the contract Name sets the
    /// message name protobuf-net reports for this type, independent of the C# class name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetGeneReset")]
    [global::System.Serializable]
    public class RetGeneReset : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0, which is also the declared default, so a fresh instance and one decoded
        /// from a payload without field 1 look the same.
        /// </summary>
        private int _typeID;
        private herogenelist _gene;

        /// <summary>
        /// Field 1 is written as a plain varint because of TwosComplement, so a negative typeID
        /// costs ten bytes; a value of 0 equals the DefaultValue and is not written at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
        /// <summary>
        /// Field 2 is a length-delimited nested message; a null gene is skipped on write, and a
        /// payload without field 2 leaves gene null, so readers must null-check it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gene", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public herogenelist gene
        {
            get { return _gene; }
            set { _gene = value; }
        }
        /// <summary>
        /// Holds the raw bytes of any fields this class does not declare; it stays null until
        /// protobuf-net needs to store such data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Delegates to Extensible.GetExtensionObject, which creates the store only when
        /// createIfMissing is true; with false it can return null, so callers on read paths must
        /// allow for that.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two independent repeated int fields; nothing in the class keeps itemid and num the
    /// same length, so any pairing by index is left to the code that fills them.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ItemVector")]
    [global::System.Serializable]
    public class ItemVector : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is created with the instance and has no setter, so protobuf-net adds decoded
        /// elements to it; merging a payload into an existing instance appends to the old entries
        /// instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _itemid = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// No IsPacked is set, so each element is written with its own field-1 key; an empty list
        /// writes nothing and decodes as an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> itemid
        {
            get { return _itemid; }
        }

        private readonly global::System.Collections.Generic.List<int> _num = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Field 2 follows the same rules as itemid; a negative count in this list takes ten bytes
        /// per element on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> num
        {
            get { return _num; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a single signed pack type number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Req_pack")]
    [global::System.Serializable]
    public class Req_pack : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        /// <summary>
        /// Worked example: packtype 3 encodes as the two bytes 0x08 0x03, since the key is (1
        /// &lt;&lt; 3) | 0 = 8 for a varint in field 1; packtype 0 is the default and encodes as
        /// zero bytes, the same as an empty Req_pack.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Reports one pack's contents: its type, a list of Iteminfo entries and a flag, each under its
    /// own tag.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Package")]
    [global::System.Serializable]
    public class Package : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        /// <summary>
        /// Each element is encoded as a separate length-delimited Iteminfo sub-message under field
        /// 2; the readonly list is appended to on decode.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Iteminfo> _items = new global::System.Collections.Generic.List<Iteminfo>();
        private bool _has_compose_item_notify;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Iteminfo> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Field 3 is a varint bool; true encodes as 0x18 0x01, with key (3 &lt;&lt; 3) | 0 = 24,
        /// and false is the default, so it is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"has_compose_item_notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool has_compose_item_notify
        {
            get { return _has_compose_item_notify; }
            set { _has_compose_item_notify = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Uses the same tags 1 and 2 as Package, with Itemstone elements in place of Iteminfo and no
    /// flag field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"PackStone")]
    [global::System.Serializable]
    public class PackStone : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        /// <summary>
        /// Elements decode as Itemstone sub-messages under field 2 and are appended to this list,
        /// which is never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Itemstone> _items = new global::System.Collections.Generic.List<Itemstone>();

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Itemstone> items
        {
            get { return _items; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one item entry; it is reused inside Package, Additem, ReqUseItem, ItemUseChg and
    /// ReqUseExpItemBatch, so changing its tags changes all of those messages at once.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Iteminfo")]
    [global::System.Serializable]
    public class Iteminfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// An unsigned 64-bit value written as a varint, up to ten bytes; 0 is the default and is
        /// not sent.
        /// </summary>
        private ulong _uid;
        private int _itemid;
        private int _num;
        private readonly global::System.Collections.Generic.List<int> _param = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Worked example: uid 300 encodes as 0x08 0xAC 0x02, because 300 splits into the low seven
        /// bits 0x2C, sent with the continuation bit as 0xAC, followed by the remaining bits 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        /// <summary>
        /// A signed count, so negative values are representable and cost ten bytes each; 0 is not
        /// written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Field 4 is an unpacked repeated int, written once per element with its own key; the
        /// class places no limit on how many entries it holds.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> param
        {
            get { return _param; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a pack type with a single Iteminfo, used inside ItemUseChg.add_item.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Additem")]
    [global::System.Serializable]
    public class Additem : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        private Iteminfo _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        /// <summary>
        /// A null item is skipped on write, and decoding a payload without field 2 leaves item
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Iteminfo item
        {
            get { return _item; }
            set { _item = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps one Itemstone, used in ItemUseChg.add_stone.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Addstone")]
    [global::System.Serializable]
    public class Addstone : global::ProtoBuf.IExtensible
    {
        private Itemstone _item;
        /// <summary>
        /// The only declared member sits at tag 2, with no tag 1 here; any data a peer sends under
        /// field 1 goes into the extension store instead of a property.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Itemstone item
        {
            get { return _item; }
            set { _item = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one item record as five flat scalar fields under tags 1 to 5, used in
    /// ItemUseChg.chg_item.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Changeitem")]
    [global::System.Serializable]
    public class Changeitem : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        /// <summary>
        /// An unsigned 64-bit varint like Iteminfo.uid, so the same uid value produces the same
        /// bytes in both messages.
        /// </summary>
        private ulong _uid;
        private int _itemid;
        private int _num_left;
        private int _num_chg;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        /// <summary>
        /// Signed int; 0 is the default, so a zero here is indistinguishable from a missing field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"num_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num_left
        {
            get { return _num_left; }
            set { _num_left = value; }
        }
        /// <summary>
        /// Signed and TwosComplement-encoded, so a negative value such as -1 becomes ten bytes on
        /// the wire (nine 0xFF then 0x01); 0 is omitted like the other fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"num_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num_chg
        {
            get { return _num_chg; }
            set { _num_chg = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries an Itemstone at tag 1, while Addstone carries the same type at tag 2, so the two
    /// messages do not decode into each other's item property.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Changestone")]
    [global::System.Serializable]
    public class Changestone : global::ProtoBuf.IExtensible
    {
        private Itemstone _item;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public Itemstone item
        {
            get { return _item; }
            set { _item = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds a single unsigned hero id, used in ItemUseChg.hero_item.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"AddHeroInfo")]
    [global::System.Serializable]
    public class AddHeroInfo : global::ProtoBuf.IExtensible
    {
        private uint _heroid;
        /// <summary>
        /// A uint written as a varint takes at most five bytes; 0 is the default and is omitted.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds three unsigned fields under tags 1 to 3, used in ItemUseChg.frage_item; because they
    /// are uint, negative values cannot be represented.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"HeroFrage")]
    [global::System.Serializable]
    public class HeroFrage : global::ProtoBuf.IExtensible
    {
        private uint _itemid;
        private uint _num;
        private uint _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint num
        {
            get { return _num; }
            set { _num = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds a single unsigned title id, used in ItemUseChg.title_item; 0 is not written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"AddTitleInfo")]
    [global::System.Serializable]
    public class AddTitleInfo : global::ProtoBuf.IExtensible
    {
        private uint _titleid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"titleid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint titleid
        {
            get { return _titleid; }
            set { _titleid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Pairs a pack type with a uid, used in ItemUseChg.del_item; both default to 0, so an empty
    /// Delitem decodes as pack 0, uid 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Delitem")]
    [global::System.Serializable]
    public class Delitem : global::ProtoBuf.IExtensible
    {
        private int _packtype;
        private ulong _uid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"packtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int packtype
        {
            get { return _packtype; }
            set { _packtype = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a flag plus a list of Iteminfo entries; this class does not specify which Iteminfo
    /// fields the receiver reads.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqUseItem")]
    [global::System.Serializable]
    public class ReqUseItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 is a varint bool; false is the default and is not sent, so it is equal to
        /// leaving the flag out.
        /// </summary>
        private bool _use_uid;
        /// <summary>
        /// The list is created with the instance and filled in place, so callers add entries with
        /// item_info.Add instead of assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Iteminfo> _item_info = new global::System.Collections.Generic.List<Iteminfo>();
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"use_uid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool use_uid
        {
            get { return _use_uid; }
            set { _use_uid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name = @"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Iteminfo> item_info
        {
            get { return _item_info; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Answers a use-item request with a signed retcode and an optional ItemUseChg.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetUseItem")]
    [global::System.Serializable]
    public class RetUseItem : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        private ItemUseChg _use_chg;
        /// <summary>
        /// Declared before the properties here, but this does not change the wire layout, which
        /// protobuf-net takes from the tag numbers in the attributes, not from declaration order.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// A null use_chg is not written, and a reply decoded without field 2 leaves use_chg null
        /// even when retcode is set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"use_chg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ItemUseChg use_chg
        {
            get { return _use_chg; }
            set { _use_chg = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Aggregates eleven fields under tags 1 to 11: nine repeated sub-message lists plus phy_chg
    /// and exp_chg. When every list is empty and both scalars are 0, the instance serializes to
    /// zero bytes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ItemUseChg")]
    [global::System.Serializable]
    public class ItemUseChg : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 holds MoneyChg sub-messages; the readonly list appends on decode and is never
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MoneyChg> _money_chg = new global::System.Collections.Generic.List<MoneyChg>();

        [global::ProtoBuf.ProtoMember(1, Name = @"money_chg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MoneyChg> money_chg
        {
            get { return _money_chg; }
        }

        /// <summary>
        /// Field 2 reuses Iteminfo, so the same entry layout appears here as in Package.items.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Iteminfo> _item_info = new global::System.Collections.Generic.List<Iteminfo>();

        [global::ProtoBuf.ProtoMember(2, Name = @"item_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Iteminfo> item_info
        {
            get { return _item_info; }
        }

        /// <summary>
        /// Signed, so negative values are representable and take ten bytes as a TwosComplement
        /// varint; 0 is omitted.
        /// </summary>
        private int _phy_chg;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"phy_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int phy_chg
        {
            get { return _phy_chg; }
            set { _phy_chg = value; }
        }
        /// <summary>
        /// Unsigned 64-bit, so unlike phy_chg it cannot carry a negative value; 0 is omitted.
        /// </summary>
        private ulong _exp_chg;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"exp_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong exp_chg
        {
            get { return _exp_chg; }
            set { _exp_chg = value; }
        }
        /// <summary>
        /// The lists for fields 5 to 11 reuse the small record types declared earlier, each element
        /// written as its own length-delimited sub-message under its list's tag.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Delitem> _del_item = new global::System.Collections.Generic.List<Delitem>();

        [global::ProtoBuf.ProtoMember(5, Name = @"del_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Delitem> del_item
        {
            get { return _del_item; }
        }

        private readonly global::System.Collections.Generic.List<Additem> _add_item = new global::System.Collections.Generic.List<Additem>();

        [global::ProtoBuf.ProtoMember(6, Name = @"add_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Additem> add_item
        {
            get { return _add_item; }
        }

        private readonly global::System.Collections.Generic.List<Changeitem> _chg_item = new global::System.Collections.Generic.List<Changeitem>();

        [global::ProtoBuf.ProtoMember(7, Name = @"chg_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Changeitem> chg_item
        {
            get { return _chg_item; }
        }

        private readonly global::System.Collections.Generic.List<AddHeroInfo> _hero_item = new global::System.Collections.Generic.List<AddHeroInfo>();

        [global::ProtoBuf.ProtoMember(8, Name = @"hero_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AddHeroInfo> hero_item
        {
            get { return _hero_item; }
        }

        private readonly global::System.Collections.Generic.List<AddTitleInfo> _title_item = new global::System.Collections.Generic.List<AddTitleInfo>();

        [global::ProtoBuf.ProtoMember(9, Name = @"title_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AddTitleInfo> title_item
        {
            get { return _title_item; }
        }

        private readonly global::System.Collections.Generic.List<HeroFrage> _frage_item = new global::System.Collections.Generic.List<HeroFrage>();

        [global::ProtoBuf.ProtoMember(10, Name = @"frage_item", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<HeroFrage> frage_item
        {
            get { return _frage_item; }
        }

        /// <summary>
        /// Field 11 is the highest tag in this message; a new field needs an unused number above it
        /// to keep old payloads readable.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Addstone> _add_stone = new global::System.Collections.Generic.List<Addstone>();

        [global::ProtoBuf.ProtoMember(11, Name = @"add_stone", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Addstone> add_stone
        {
            get { return _add_stone; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a hero id, item id and count as signed ints under tags 1 to 3, plus a string under tag
    /// 4.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqUseExpItem")]
    [global::System.Serializable]
    public class ReqUseExpItem : global::ProtoBuf.IExtensible
    {
        private int _heroid;
        private int _itemid;
        private int _num;
        /// <summary>
        /// Starts as an empty string to match DefaultValue(""), so a fresh instance, or one decoded
        /// without field 4, reads as "" and not null.
        /// </summary>
        private string _guide_node = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        /// <summary>
        /// Written as a length-delimited UTF-8 string; both "" and null are left off the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
    /// Carries one heroid and a list of Iteminfo, so several items travel in a single message
    /// instead of one ReqUseExpItem each.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqUseExpItemBatch")]
    [global::System.Serializable]
    public class ReqUseExpItemBatch : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Signed here while AddHeroInfo.heroid is uint; for values from 0 up to int.MaxValue both
        /// types encode to identical varint bytes.
        /// </summary>
        private int _heroid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }
        /// <summary>
        /// Field 2 is appended to on decode; an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Iteminfo> _items = new global::System.Collections.Generic.List<Iteminfo>();
        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Iteminfo> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds two parallel repeated fields, uids as ulong and counts as int; nothing here checks
    /// that they have equal lengths.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqSellItem")]
    [global::System.Serializable]
    public class ReqSellItem : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each uid is written as its own field-1 varint, since the list is not packed.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ulong> _uid = new global::System.Collections.Generic.List<ulong>();

        [global::ProtoBuf.ProtoMember(1, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<ulong> uid
        {
            get { return _uid; }
        }

        private readonly global::System.Collections.Generic.List<int> _num = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoMember(2, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> num
        {
            get { return _num; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries only a signed retcode; a value of 0 is not written, so a zero result serializes to
    /// an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetSellItem")]
    [global::System.Serializable]
    public class RetSellItem : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Sends a single signed compose id; 0 is the default and produces an empty message.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqComposeItem")]
    [global::System.Serializable]
    public class ReqComposeItem : global::ProtoBuf.IExtensible
    {
        private int _compose_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"compose_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int compose_id
        {
            get { return _compose_id; }
            set { _compose_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Has the same tags and types as RetUseItem, retcode at 1 and ItemUseChg at 2, so the same
    /// bytes decode into either class.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetComposeItem")]
    [global::System.Serializable]
    public class RetComposeItem : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        /// <summary>
        /// Null unless field 2 was present, so a reader must check it before reaching the lists
        /// inside.
        /// </summary>
        private ItemUseChg _use_chg;
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"use_chg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public ItemUseChg use_chg
        {
            get { return _use_chg; }
            set { _use_chg = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Declares no fields, so its encoded body is empty unless the extension store holds data.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ReqComposeItemNotify")]
    [global::System.Serializable]
    public class ReqComposeItemNotify : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Also declares no fields, so its bytes match ReqComposeItemNotify; the payload alone cannot
    /// tell the two apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"RetComposeItemNotify")]
    [global::System.Serializable]
    public class RetComposeItemNotify : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
