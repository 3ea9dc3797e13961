/*
 * Declares protobuf-net contracts for message bodies, named in Req/Ret pairs that share a stem,
 * plus two Selling reply types with no matching Req type. Each class is a plain data holder with
 * no logic. protobuf-net maps each ProtoMember tag to a wire field. Scalars go out as varints.
 * Nested AwardUnit, Award, SellingInfo and SellingItem values go out as length-delimited
 * sub-messages, and lists go out as repeated fields. Instances share no state, and no call order
 * is needed, except that list properties have no setters and must be filled through Add. Every
 * class keeps wire fields it does not declare in its own extension buffer, so they survive a
 * read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace MsgPb
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret2048Info")]
    public partial class Ret2048Info : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs this parameterless constructor to create the instance before reading
        /// fields. All ints start at 0 and the three lists start empty, so any field missing from
        /// the payload keeps that starting value after a read.
        /// </summary>
        public Ret2048Info() { }

        /// <summary>
        /// With IsRequired = false and DefaultValue 0, protobuf-net skips this field on write when
        /// it is 0 and leaves it at 0 when it is absent on read. A receiver therefore cannot tell
        /// an explicit 0 from a field that was never set.
        /// </summary>
        private int _ret_code;
        /// <summary>
        /// Tag 1 is what goes on the wire; Name only matters for schema output. TwosComplement
        /// writes a plain varint. For example, ret_code = 1 becomes key byte (1 &lt;&lt; 3) | 0 = 8
        /// followed by 1, two bytes in all. A negative value such as -1 is sign-extended to 64 bits
        /// and takes ten value bytes plus the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _is_in_game;
        /// <summary>
        /// Kept as an int, not a bool, so the contract accepts any int value here. Nothing in the
        /// class limits it to 0 or 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"is_in_game", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int is_in_game
        {
            get { return _is_in_game; }
            set { _is_in_game = value; }
        }

        private int _time_end;
        /// <summary>
        /// Tags up to 15 fit in a one-byte key, so each non-zero field from tag 1 to 15 costs one
        /// key byte plus its varint. For example, time_end = 300 encodes as 0xAC 0x02, three bytes
        /// with the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time_end
        {
            get { return _time_end; }
            set { _time_end = value; }
        }

        private int _count_down;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"count_down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count_down
        {
            get { return _count_down; }
            set { _count_down = value; }
        }

        /// <summary>
        /// Stored independently of total_challenge_num at tag 6. Nothing here keeps challenge_num
        /// at or below that total, so any such bound comes only from whoever fills the message.
        /// </summary>
        private int _challenge_num;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"challenge_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int challenge_num
        {
            get { return _challenge_num; }
            set { _challenge_num = value; }
        }

        private int _total_challenge_num;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"total_challenge_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_challenge_num
        {
            get { return _total_challenge_num; }
            set { _total_challenge_num = value; }
        }

        /// <summary>
        /// Pairs with total_help_num at tag 8 the same way the challenge fields pair up. No
        /// relation between the two values is enforced by this class.
        /// </summary>
        private int _help_num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"help_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int help_num
        {
            get { return _help_num; }
            set { _help_num = value; }
        }

        private int _total_help_num;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"total_help_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_help_num
        {
            get { return _total_help_num; }
            set { _total_help_num = value; }
        }

        private int _help_price;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"help_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int help_price
        {
            get { return _help_price; }
            set { _help_price = value; }
        }

        /// <summary>
        /// two_weight and four_weight are separate ints with no normalization. The class does not
        /// require them to sum to any total, and both read back as 0 when omitted.
        /// </summary>
        private int _two_weight;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"two_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int two_weight
        {
            get { return _two_weight; }
            set { _two_weight = value; }
        }

        private int _four_weight;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"four_weight", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int four_weight
        {
            get { return _four_weight; }
            set { _four_weight = value; }
        }

        private int _max_score;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int max_score
        {
            get { return _max_score; }
            set { _max_score = value; }
        }

        /// <summary>
        /// score is not checked against max_score at tag 12. Either may be larger than the other
        /// after a read.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// get_gold and max_gold are likewise unrelated as far as this contract goes. Both are
        /// omitted from the payload when 0.
        /// </summary>
        private int _get_gold;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"get_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_gold
        {
            get { return _get_gold; }
            set { _get_gold = value; }
        }

        private int _max_gold;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"max_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int max_gold
        {
            get { return _max_gold; }
            set { _max_gold = value; }
        }

        /// <summary>
        /// The list is readonly and has no setter, so the same instance lives as long as the
        /// message and callers add entries to it. protobuf-net also fills it by adding during a
        /// read. Reading into an instance that already holds entries therefore appends to them
        /// rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.AwardUnit> _item_units = new global::System.Collections.Generic.List<MsgPb.AwardUnit>();
        /// <summary>
        /// Tag 16 is the first tag that needs a two-byte key. For a length-delimited entry the key
        /// is (16 &lt;&lt; 3) | 2 = 130, which as a varint is 0x82 0x01. Each AwardUnit is written
        /// as its own tagged, length-prefixed record. An empty list writes nothing and decodes back
        /// to an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, Name = @"item_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.AwardUnit> item_units
        {
            get { return _item_units; }
        }

        /// <summary>
        /// Same encoding as item_units but under tag 17, whose key is 0x8A 0x01. The two lists are
        /// filled and read independently of each other.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.AwardUnit> _gold_units = new global::System.Collections.Generic.List<MsgPb.AwardUnit>();
        [global::ProtoBuf.ProtoMember(17, Name = @"gold_units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.AwardUnit> gold_units
        {
            get { return _gold_units; }
        }

        /// <summary>
        /// A repeated int with no IsPacked, so each element is written with its own key instead of
        /// in one packed block, and element order is kept on the wire. At tag 18 the key is (18
        /// &lt;&lt; 3) | 0 = 144, two bytes. A list of 16 values in the range 0 to 127 therefore
        /// costs 16 × 3 = 48 bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _board = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(18, Name = @"board", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> board
        {
            get { return _board; }
        }

        /// <summary>
        /// Declared after the lists, but protobuf decoding does not depend on field order. Its
        /// position after tags 16 to 18 makes no difference to readers.
        /// </summary>
        private int _showing_panel;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"showing_panel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int showing_panel
        {
            get { return _showing_panel; }
            set { _showing_panel = value; }
        }

        /// <summary>
        /// Holds wire fields whose tags this class does not declare. It stays null until
        /// protobuf-net meets an unknown tag and requests it with createIfMissing true. Its bytes
        /// are written back on serialization, so a message relayed through this class keeps fields
        /// the class does not know.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// An explicit interface member, so it is reachable only through an IExtensible reference.
        /// Extensible.GetExtensionObject creates the buffer through the ref when asked to.
        /// Otherwise it returns the current buffer, which may still be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Req2048Sync")]
    public partial class Req2048Sync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tags here are numbered from 1 independently of Ret2048Info. The shared field names
        /// score, board and showing_panel sit under different tags in each class, so the two types
        /// are not wire-compatible with each other.
        /// </summary>
        public Req2048Sync() {}
        
        private int _score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Same unpacked repeated-int layout as the board in Ret2048Info, but at tag 2. Each
        /// element's key is (2 &lt;&lt; 3) | 0 = 16, a single byte, so 16 small values cost 16 × 2
        /// = 32 bytes here instead of 48. Fill it with Add or AddRange before serializing, since it
        /// has no setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _board = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(2, Name = @"board", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> board
        {
            get { return _board; }
        }

        private int _showing_panel;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"showing_panel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int showing_panel
        {
            get { return _showing_panel; }
            set { _showing_panel = value; }
        }

        /// <summary>
        /// A negative add_num is allowed by this contract. It is sent as a ten-byte varint, while 0
        /// is not sent at all.
        /// </summary>
        private int _add_num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"add_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int add_num
        {
            get { return _add_num; }
            set { _add_num = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret2048Sync")]
    public partial class Ret2048Sync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Mixes scalar results with an optional nested award at tag 6. The scalars follow the same
        /// rule as elsewhere: a value of 0 is left off the wire.
        /// </summary>
        public Ret2048Sync() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _get_gold;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"get_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_gold
        {
            get { return _get_gold; }
            set { _get_gold = value; }
        }

        private int _award_status;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"award_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int award_status
        {
            get { return _award_status; }
            set { _award_status = value; }
        }

        /// <summary>
        /// index_item and index_gold are plain ints with nothing here tying them to any list. 0 is
        /// both a usable value and the value left when the field is absent.
        /// </summary>
        private int _index_item;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"index_item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index_item
        {
            get { return _index_item; }
            set { _index_item = value; }
        }

        private int _index_gold;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"index_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index_gold
        {
            get { return _index_gold; }
            set { _index_gold = value; }
        }

        /// <summary>
        /// Starts null, and DefaultValue(null) keeps it off the wire while unset. On read it stays
        /// null unless tag 6 is present, so code reading award must test for null. When set, it is
        /// written as a length-delimited sub-message whose bytes follow Award's own contract.
        /// </summary>
        private MsgPb.Award _award = null;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MsgPb.Award))]
        public MsgPb.Award award
        {
            get { return _award; }
            set { _award = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Req2048Help")]
    public partial class Req2048Help : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A single-field message. With index = 0 the body serializes to zero bytes, the same as a
        /// message with no fields.
        /// </summary>
        public Req2048Help() {}
        
        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret2048Help")]
    public partial class Ret2048Help : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Has the same one-field shape as Ret2048Over and Ret2048Start. Because the tag and type
        /// match, their encoded bytes are interchangeable, and only the code that reads them
        /// decides which type they become.
        /// </summary>
        public Ret2048Help() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Req2048Over")]
    public partial class Req2048Over : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so it writes an empty payload unless its extension buffer holds
        /// unknown fields from an earlier read. Any bytes it receives are kept there rather than
        /// dropped.
        /// </summary>
        public Req2048Over() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret2048Over")]
    public partial class Ret2048Over : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Only ret_code at tag 1, so a reply carrying 0 has an empty body.
        /// </summary>
        public Ret2048Over() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Req2048Start")]
    public partial class Req2048Start : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Another message with no fields. An instance made with new has no extension buffer yet,
        /// so it writes zero bytes.
        /// </summary>
        public Req2048Start() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret2048Start")]
    public partial class Ret2048Start : global::ProtoBuf.IExtensible
    {
        public Ret2048Start() {}
        
        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBeachLifeInfo")]
    public partial class ReqBeachLifeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields. Reading any payload into it only fills the extension buffer.
        /// </summary>
        public ReqBeachLifeInfo() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetBeachLifeInfo")]
    public partial class RetBeachLifeInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Nine scalars at tags 1 to 9 are followed by three repeated fields at tags 10 to 12.
        /// Every tag is under 16, so every key here is a single byte.
        /// </summary>
        public RetBeachLifeInfo() {}

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _redpoint;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"redpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int redpoint
        {
            get { return _redpoint; }
            set { _redpoint = value; }
        }

        private int _current_point;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"current_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int current_point
        {
            get { return _current_point; }
            set { _current_point = value; }
        }

        private int _award_status;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"award_status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int award_status
        {
            get { return _award_status; }
            set { _award_status = value; }
        }

        private int _count_down;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"count_down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count_down
        {
            get { return _count_down; }
            set { _count_down = value; }
        }

        private int _dice_num;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"dice_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dice_num
        {
            get { return _dice_num; }
            set { _dice_num = value; }
        }

        private int _get_gold;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"get_gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_gold
        {
            get { return _get_gold; }
            set { _get_gold = value; }
        }
        
        private int _get_ticket;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"get_ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int get_ticket
        {
            get { return _get_ticket; }
            set { _get_ticket = value; }
        }

        /// <summary>
        /// Sent as an int rather than a bool. Absent and 0 decode to the same value.
        /// </summary>
        private int _game_is_over;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"game_is_over", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int game_is_over
        {
            get { return _game_is_over; }
            set { _game_is_over = value; }
        }

        /// <summary>
        /// An unpacked repeated int at tag 10. Each element costs key byte (10 &lt;&lt; 3) | 0 = 80
        /// plus its varint, and a negative element takes ten value bytes. Duplicates are kept as
        /// sent, in order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _battle_giveup = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(10, Name = @"battle_giveup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> battle_giveup
        {
            get { return _battle_giveup; }
        }

        /// <summary>
        /// At tag 11 each element's key byte is 88. This list is independent of the board lists in
        /// Ret2048Info and Req2048Sync, which use other tags.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _board = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(11, Name = @"board", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> board
        {
            get { return _board; }
        }

        /// <summary>
        /// Each AwardUnit is written as key byte (12 &lt;&lt; 3) | 2 = 98, followed by its length
        /// and body. List order is preserved across a round trip.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.AwardUnit> _units = new global::System.Collections.Generic.List<MsgPb.AwardUnit>();
        [global::ProtoBuf.ProtoMember(12, Name = @"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.AwardUnit> units
        {
            get { return _units; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBeachLifeDiceInfo")]
    public partial class ReqBeachLifeDiceInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No fields; its encoded form is empty unless extension data was read into it.
        /// </summary>
        public ReqBeachLifeDiceInfo() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetBeachLifeDiceInfo")]
    public partial class RetBeachLifeDiceInfo : global::ProtoBuf.IExtensible
    {
        public RetBeachLifeDiceInfo() {}

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        
        /// <summary>
        /// Units sit at tag 2 here, but at tag 12 in RetBeachLifeInfo. Bytes from one of these
        /// replies would not parse correctly as the other: tag 2 carries a length-delimited entry
        /// here, while RetBeachLifeInfo expects a varint there.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.AwardUnit> _units = new global::System.Collections.Generic.List<MsgPb.AwardUnit>();
        [global::ProtoBuf.ProtoMember(2, Name = @"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.AwardUnit> units
        {
            get { return _units; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBeachLifeGetDice")]
    public partial class ReqBeachLifeGetDice : global::ProtoBuf.IExtensible
    {
        public ReqBeachLifeGetDice() {}

        /// <summary>
        /// Tag 1; an index of 0 leaves the whole message body empty.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetBeachLifeGetDice")]
    public partial class RetBeachLifeGetDice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The name index appears in ReqBeachLifeGetDice at tag 1 but sits at tag 3 here. Nothing
        /// in either class links the two values.
        /// </summary>
        public RetBeachLifeGetDice() {}

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _dice_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dice_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dice_num
        {
            get { return _dice_num; }
            set { _dice_num = value; }
        }
        
        private int _index;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBeachLifeDice")]
    public partial class ReqBeachLifeDice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields; a fresh instance serializes to zero bytes.
        /// </summary>
        public ReqBeachLifeDice() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetBeachLifeDice")]
    public partial class RetBeachLifeDice : global::ProtoBuf.IExtensible
    {
        public RetBeachLifeDice() {}

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        private int _dice_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"dice_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dice_num
        {
            get { return _dice_num; }
            set { _dice_num = value; }
        }

        /// <summary>
        /// event_type and award_type are raw ints with no enum in this contract, so any int value
        /// decodes without error. Values the reading code does not recognize reach it unchanged.
        /// </summary>
        private int _event_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"event_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int event_type
        {
            get { return _event_type; }
            set { _event_type = value; }
        }

        private int _award_type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"award_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int award_type
        {
            get { return _award_type; }
            set { _award_type = value; }
        }

        /// <summary>
        /// Like the award in Ret2048Sync, this stays null until tag 5 arrives, so it must be
        /// null-checked before use.
        /// </summary>
        private MsgPb.Award _award = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MsgPb.Award))]
        public MsgPb.Award award
        {
            get { return _award; }
            set { _award = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBeachLifeAward")]
    public partial class ReqBeachLifeAward : global::ProtoBuf.IExtensible
    {
        public ReqBeachLifeAward() {}

        /// <summary>
        /// A single int at tag 1; a result of 0 is indistinguishable from an omitted result.
        /// </summary>
        private int _result;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetBeachLifeAward")]
    public partial class RetBeachLifeAward : global::ProtoBuf.IExtensible
    {
        public RetBeachLifeAward() {}

        private int _ret_code;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }

        /// <summary>
        /// Null unless tag 2 was present on read. A reply holding only ret_code = 0 decodes with
        /// award still null.
        /// </summary>
        private MsgPb.Award _award = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(MsgPb.Award))]
        public MsgPb.Award award
        {
            get { return _award; }
            set { _award = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetSellingWeek")]
    public partial class RetSellingWeek : global::ProtoBuf.IExtensible
    {
        public RetSellingWeek() {}
        
        /// <summary>
        /// The only field is a SellingInfo list at tag 1, with key byte (1 &lt;&lt; 3) | 2 = 10 per
        /// entry. With no entries the whole message encodes to zero bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.SellingInfo> _infos = new global::System.Collections.Generic.List<MsgPb.SellingInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.SellingInfo> infos
        {
            get { return _infos; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetSellingPro")]
    public partial class RetSellingPro : global::ProtoBuf.IExtensible
    {
        public RetSellingPro() {}
        
        /// <summary>
        /// Same shape as RetSellingWeek but holding SellingItem entries. Both use tag 1 and wire
        /// type 2, so the framing matches, and whether one's bytes read as the other depends on the
        /// contracts of SellingInfo and SellingItem.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPb.SellingItem> _items = new global::System.Collections.Generic.List<MsgPb.SellingItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgPb.SellingItem> items
        {
            get { return _items; }
        }
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
