#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MsgPb
{

    /// <summary>
    /// One consortium battle-score row, used by RetRankListConsortiaBattleScoreList both as its
    /// list element and as its self entry. Every field is optional with a default of 0 or empty,
    /// and protobuf-net skips values equal to their declared default. A freshly constructed
    /// instance therefore encodes to zero bytes and decodes back to the same defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankConsortiaBattleScoreUnit")]
    public class RankConsortiaBattleScoreUnit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A ulong with TwosComplement is a plain varint: key 0x08, then one byte for ids below
        /// 128, and up to ten bytes for ids at or above 2^63.
        /// </summary>
        private ulong _con_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"con_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong con_id
        {
            get { return _con_id; }
            set { _con_id = value; }
        }
        /// <summary>
        /// Tag numbers, not declaration order or property names, identify fields on the wire, so
        /// renaming this property is harmless but renumbering tag 2 breaks peers.
        /// </summary>
        private int _con_icon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"con_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_icon
        {
            get { return _con_icon; }
            set { _con_icon = value; }
        }
        private int _con_lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"con_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_lv
        {
            get { return _con_lv; }
            set { _con_lv = value; }
        }
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). A new instance and one decoded from
        /// bytes lacking tag 4 therefore both read as empty, and an empty name is never put on the
        /// wire.
        /// </summary>
        private string _con_name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"con_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string con_name
        {
            get { return _con_name; }
            set { _con_name = value; }
        }
        private int _member_count;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"member_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int member_count
        {
            get { return _member_count; }
            set { _member_count = value; }
        }
        /// <summary>
        /// TwosComplement writes a signed int as a sign-extended 64-bit varint: a score of 300 is
        /// key 0x30 then AC 02, but any negative score costs ten bytes. The DataFormat is part of
        /// the contract, so the peer must decode tag 6 the same way.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// Tag 7 varint with key 0x38. Because 0 is the declared default and is not written, a rank
        /// of 0 cannot be told apart from a missing rank after decoding.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Holds any fields whose tags this class does not declare. protobuf-net fills it while
        /// reading and replays it while writing, so extra fields from a peer survive a decode and
        /// re-encode.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// With createIfMissing false this returns whatever is stored, which stays null until an
        /// unknown field has been read. With true, the library helper allocates an extension object
        /// into the field through the ref parameter before returning it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Summary of one ranked user: identity, display strings, format power, a repeated hero list
    /// and a rank. Tags run 1 to 10 in declaration order, and all fit in one-byte keys because they
    /// are below 16.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankUserBasicInfo")]
    public class RankUserBasicInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same varint rules as con_id above: key 0x08, and the id length on the wire grows with
        /// its magnitude, up to ten bytes.
        /// </summary>
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private int _user_icon;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_icon
        {
            get { return _user_icon; }
            set { _user_icon = value; }
        }
        private int _user_lv;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_lv
        {
            get { return _user_lv; }
            set { _user_lv = value; }
        }
        private int _user_title_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_title_id
        {
            get { return _user_title_id; }
            set { _user_title_id = value; }
        }
        /// <summary>
        /// Strings use DataFormat.Default, meaning length-delimited UTF-8. A name of five ASCII
        /// characters is written as key 0x2A, length 05, then the five bytes.
        /// </summary>
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        private string _user_con_name = string.Empty;
        /// <summary>
        /// Both attributes sit in one attribute list here, which has the same effect as the
        /// separate lists on the neighbouring fields.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"user_con_name", DataFormat = global::ProtoBuf.DataFormat.Default),global::System.ComponentModel.DefaultValueAttribute("")]
        public string user_con_name
        {
            get { return _user_con_name; }
            set { _user_con_name = value; }
        }
        private string _user_sign = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"user_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string user_sign
        {
            get { return _user_sign; }
            set { _user_sign = value; }
        }
        /// <summary>
        /// Signed int like the others; a negative power would be written as ten bytes, and the
        /// field cannot hold values above 2,147,483,647.
        /// </summary>
        private int _format_power;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"format_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int format_power
        {
            get { return _format_power; }
            set { _format_power = value; }
        }
        /// <summary>
        /// Readonly and exposed only through a getter, so protobuf-net adds decoded fthero items to
        /// this same list instance rather than replacing it. Decoding into an object that already
        /// has items appends to them. Each element is written under its own tag-9 length-delimited
        /// entry, and an empty list writes nothing at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<fthero> _format_heroes = new global::System.Collections.Generic.List<fthero>();
        [global::ProtoBuf.ProtoMember(9, Name = @"format_heroes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<fthero> format_heroes
            => _format_heroes;

        /// <summary>
        /// Key for tag 10 varint is (10 &lt;&lt; 3) | 0 = 80, still a single byte; a tag of 16 or
        /// more would need a two-byte key.
        /// </summary>
        private int _rank;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Per-instance store for unknown fields, separate from the one in every other message
        /// class.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Short consortium record with member counts, description-style text and power. Here con_lv is
    /// tag 2 and con_icon is tag 3, the reverse of RankConsortiaBattleScoreUnit. The two classes
    /// therefore do not decode each other's bytes field for field, even where names match.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankConsortiaBriefInfo")]
    public class RankConsortiaBriefInfo : global::ProtoBuf.IExtensible
    {
        private ulong _con_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"con_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong con_id
        {
            get { return _con_id; }
            set { _con_id = value; }
        }
        private int _con_lv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"con_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_lv
        {
            get { return _con_lv; }
            set { _con_lv = value; }
        }
        private int _con_icon;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"con_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_icon
        {
            get { return _con_icon; }
            set { _con_icon = value; }
        }
        private string _con_name = string.Empty;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"con_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string con_name
        {
            get { return _con_name; }
            set { _con_name = value; }
        }
        /// <summary>
        /// Another optional string; empty and absent are equivalent after a round trip, since the
        /// empty value is skipped on write.
        /// </summary>
        private string _con_chairman_name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"con_chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string con_chairman_name
        {
            get { return _con_chairman_name; }
            set { _con_chairman_name = value; }
        }
        /// <summary>
        /// Nothing here relates con_cur_mem_num to con_max_mem_num. Any pair, including a current
        /// count above the maximum or negative values, is stored and round-trips unchanged.
        /// </summary>
        private int _con_cur_mem_num;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"con_cur_mem_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_cur_mem_num
        {
            get { return _con_cur_mem_num; }
            set { _con_cur_mem_num = value; }
        }
        private int _con_max_mem_num;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"con_max_mem_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int con_max_mem_num
        {
            get { return _con_max_mem_num; }
            set { _con_max_mem_num = value; }
        }
        private string _con_sign = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"con_sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string con_sign
        {
            get { return _con_sign; }
            set { _con_sign = value; }
        }
        /// <summary>
        /// Tag 9 varint, key 0x48; a power of 0 is omitted from the output.
        /// </summary>
        private int _power;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-field record of user id, name, score and rank. As with the other entry classes, an
    /// all-default instance encodes to an empty message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankCkInfo")]
    public class RankCkInfo : global::ProtoBuf.IExtensible
    {
        private ulong _user_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }
        private string _user_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string user_name
        {
            get { return _user_name; }
            set { _user_name = value; }
        }
        /// <summary>
        /// Tag 3 varint, key 0x18; for example a score of 1 is written as 18 01, and a score of 0
        /// writes nothing.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Request message whose only field, rank_type, is marked IsRequired and has no DefaultValue.
    /// protobuf-net therefore writes it even when it is 0, and a default instance encodes to the
    /// two bytes 08 00 rather than to nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqRankList")]
    public class ReqRankList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No range check is made here; whatever int is set goes out unchanged, and a negative
        /// value takes ten bytes.
        /// </summary>
        private int _rank_type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_type
        {
            get { return _rank_type; }
            set { _rank_type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Reply layout shared by most RetRankList classes below: retcode at tag 1, rank_change at 2,
    /// rank_self at 3 and rank_list at 4. The bytes do not name their message type, so the reader
    /// must choose the class that matches the request.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListTotalPowerList")]
    public class RetRankListTotalPowerList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Default 0 is not written, so a reply with retcode 0 and nothing else set encodes to zero
        /// bytes, while a retcode of 5 encodes as 08 05.
        /// </summary>
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// Signed: +3 is key 0x10 then 03, while -3 is sign-extended and written as ten bytes.
        /// </summary>
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        /// <summary>
        /// Declared before rank_self but tagged 4, and protobuf-net writes in tag order, so
        /// rank_self at tag 3 comes out first. Each element gets its own key 0x22 and length. An
        /// empty list emits nothing, so a reader cannot tell an empty list from an omitted one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankTotalPowerUnit> _rank_list = new global::System.Collections.Generic.List<RankTotalPowerUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankTotalPowerUnit> rank_list
            => _rank_list;

        /// <summary>
        /// Null until set or decoded. When null, nothing is written for tag 3, and decoding such
        /// bytes leaves it null, so consumers must check before use. A set but all-default unit is
        /// still written, as 1A 00.
        /// </summary>
        private RankTotalPowerUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankTotalPowerUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Same four-tag layout and the same RankTotalPowerUnit element type as
    /// RetRankListTotalPowerList. Equal content therefore produces identical bytes in both classes;
    /// only the contract name differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListFormatPowerList")]
    public class RetRankListFormatPowerList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        private readonly global::System.Collections.Generic.List<RankTotalPowerUnit> _rank_list = new global::System.Collections.Generic.List<RankTotalPowerUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankTotalPowerUnit> rank_list
            => _rank_list;

        /// <summary>
        /// Same null handling as the other rank_self fields: absent on the wire means null here.
        /// </summary>
        private RankTotalPowerUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankTotalPowerUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Same four-tag reply layout, with RankHeroPowerUnit as the type of both the list element and
    /// the self entry.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListHeroPowerList")]
    public class RetRankListHeroPowerList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        /// <summary>
        /// Getter-only list; decoding appends to the existing instance, so reuse a fresh object per
        /// decode if duplicates matter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankHeroPowerUnit> _rank_list = new global::System.Collections.Generic.List<RankHeroPowerUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankHeroPowerUnit> rank_list
            => _rank_list;

        private RankHeroPowerUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankHeroPowerUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-tag reply whose list and self entry are RankUserLevelUnit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListUserLevelList")]
    public class RetRankListUserLevelList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        /// <summary>
        /// Elements keep the order in which they were added or read; this class does not sort by
        /// rank or level.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankUserLevelUnit> _rank_list = new global::System.Collections.Generic.List<RankUserLevelUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankUserLevelUnit> rank_list
            => _rank_list;

        private RankUserLevelUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankUserLevelUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-tag reply whose list and self entry are RankConsortiaLevelUnit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListConsortiaLevelList")]
    public class RetRankListConsortiaLevelList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        private readonly global::System.Collections.Generic.List<RankConsortiaLevelUnit> _rank_list = new global::System.Collections.Generic.List<RankConsortiaLevelUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankConsortiaLevelUnit> rank_list
            => _rank_list;

        /// <summary>
        /// Null when the bytes carry no tag 3.
        /// </summary>
        private RankConsortiaLevelUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankConsortiaLevelUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Differs from the sibling replies: it has no rank_change, the own entry is tag 2 named self,
    /// and rank_list is tag 3. Both hold RankConsortiaBattleScoreUnit, so tags 2 and 3 mean
    /// different things here than in the other replies.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListConsortiaBattleScoreList")]
    public class RetRankListConsortiaBattleScoreList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// Key for tag 2 length-delimited is (2 &lt;&lt; 3) | 2 = 0x12. When null it is omitted,
        /// and when set with all defaults it is written as 12 00.
        /// </summary>
        private RankConsortiaBattleScoreUnit _self = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankConsortiaBattleScoreUnit self
        {
            get { return _self; }
            set { _self = value; }
        }
        /// <summary>
        /// Each battle-score row is written under key 0x1A with its own length. The list's order is
        /// whatever order the rows were added in.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankConsortiaBattleScoreUnit> _rank_list = new global::System.Collections.Generic.List<RankConsortiaBattleScoreUnit>();
        [global::ProtoBuf.ProtoMember(3, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankConsortiaBattleScoreUnit> rank_list
            => _rank_list;

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-tag reply that, like the total-power and format-power replies, uses RankTotalPowerUnit
    /// for both its list and its self entry.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListHeroNumList")]
    public class RetRankListHeroNumList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        /// <summary>
        /// Appended to in place on decode because it has no setter, like every list in this
        /// namespace.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankTotalPowerUnit> _rank_list = new global::System.Collections.Generic.List<RankTotalPowerUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankTotalPowerUnit> rank_list
            => _rank_list;

        private RankTotalPowerUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankTotalPowerUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-tag reply whose list and self entry are Rank2048Unit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankList2048List")]
    public class RetRankList2048List : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        private readonly global::System.Collections.Generic.List<Rank2048Unit> _rank_list = new global::System.Collections.Generic.List<Rank2048Unit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Rank2048Unit> rank_list
            => _rank_list;

        /// <summary>
        /// Absent tag 3 leaves this null; an instance set here is always written, even if all of
        /// its fields are defaults.
        /// </summary>
        private Rank2048Unit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public Rank2048Unit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    /// <summary>
    /// Four-tag reply whose list and self entry are RankConsortiaHongbaoUnit.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRankListConsortiaHongbaoSendList")]
    public class RetRankListConsortiaHongbaoSendList : global::ProtoBuf.IExtensible
    {
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private int _rank_change;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank_change", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }
        /// <summary>
        /// Empty by default, so a reply carrying only a retcode leaves this list empty rather than
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RankConsortiaHongbaoUnit> _rank_list = new global::System.Collections.Generic.List<RankConsortiaHongbaoUnit>();
        [global::ProtoBuf.ProtoMember(4, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankConsortiaHongbaoUnit> rank_list
            => _rank_list;

        /// <summary>
        /// Null-defaulted like the other self entries; callers reading it must allow for null.
        /// </summary>
        private RankConsortiaHongbaoUnit _rank_self = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"rank_self", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValueAttribute(null)]
        public RankConsortiaHongbaoUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }
        /// <summary>
        /// Unknown-field store for this reply; it stays null unless undeclared tags arrive or an
        /// extension object is requested with creation allowed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
