#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace MsgPb
{

    /// <summary>
    /// A flat message of fourteen scalar fields on tags 1 to 14. When every value is zero or false,
    /// the whole message serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChKaInfo")]
    public class RetChKaInfo : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// The backing fields start at zero, the same value DefaultValue declares, so a field
        /// missing from the input leaves the matching property at 0.
        /// </summary>
        private int _gold_free_num;
        private int _ticket_free_num;
        private int _gold_cooldown;
        private int _ticket_cooldown;
        private int _gold_hero_num;
        private int _ticket_hero_num;
        private int _gold_left;
        private int _gold_sigle_left;
        private int _gem_left;
        private int _gem_sigle_left;
        private int _limit_gem_left;
        private bool _ten_gem_flag;
        private int _ticket_use_num;
        private int _gem_use_num;
        /// <summary>
        /// This field stays null until protobuf-net asks for it through GetExtensionObject. It then
        /// holds any fields whose tags this class does not declare, so those fields are written
        /// back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// TwosComplement uses a plain varint, not zigzag. For example, gold_free_num = 300 encodes
        /// as the key byte 0x08 followed by 0xAC 0x02, three bytes in total, while any negative
        /// value takes ten varint bytes plus the key.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"gold_free_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_free_num
        {
            get { return _gold_free_num; }
            set { _gold_free_num = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"ticket_free_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ticket_free_num
        {
            get { return _ticket_free_num; }
            set { _ticket_free_num = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"gold_cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_cooldown
        {
            get { return _gold_cooldown; }
            set { _gold_cooldown = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"ticket_cooldown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ticket_cooldown
        {
            get { return _ticket_cooldown; }
            set { _ticket_cooldown = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gold_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_hero_num
        {
            get { return _gold_hero_num; }
            set { _gold_hero_num = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"ticket_hero_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ticket_hero_num
        {
            get { return _ticket_hero_num; }
            set { _ticket_hero_num = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gold_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_left
        {
            get { return _gold_left; }
            set { _gold_left = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gold_sigle_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_sigle_left
        {
            get { return _gold_sigle_left; }
            set { _gold_sigle_left = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"gem_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_left
        {
            get { return _gem_left; }
            set { _gem_left = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"gem_sigle_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_sigle_left
        {
            get { return _gem_sigle_left; }
            set { _gem_sigle_left = value; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"limit_gem_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int limit_gem_left
        {
            get { return _limit_gem_left; }
            set { _limit_gem_left = value; }
        }

        /// <summary>
        /// A bool goes on the wire as a varint of 0 or 1, and false, being the declared default, is
        /// not written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"ten_gem_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool ten_gem_flag
        {
            get { return _ten_gem_flag; }
            set { _ten_gem_flag = value; }
        }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"ticket_use_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ticket_use_num
        {
            get { return _ticket_use_num; }
            set { _ticket_use_num = value; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"gem_use_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_use_num
        {
            get { return _gem_use_num; }
            set { _gem_use_num = value; }
        }

        /// <summary>
        /// Passes the private field by ref so Extensible.GetExtensionObject can create the
        /// extension store on first use when createIfMissing is true. When createIfMissing is false
        /// it hands back whatever is already stored, possibly nothing.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A two-field message: kind on tag 1 and guide_node on tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChka")]
    public class ReqChka : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The string starts out equal to its DefaultValue, so an untouched guide_node is not
        /// written and a message with no guide_node on the wire leaves this initial value in place.
        /// </summary>
        private string _guide_node = "";
        private int _kind;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The tag number, not the order of declaration in the class, decides which field this is
        /// on the wire. kind is therefore field 1 even though its backing field is declared second.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        /// <summary>
        /// Strings are written as length-prefixed UTF-8, and protobuf-net writes nothing for a null
        /// reference, so a null guide_node is omitted just like the default value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A message combining a retcode, a list of ChkaItem sub-messages, a list of plain ints and
    /// several scalar counters.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChka")]
    public class RetChka : global::ProtoBuf.IExtensible
    {

        private int _retcode;
        /// <summary>
        /// The lists are readonly and created with the object. Deserializing into an existing
        /// instance appends to them rather than replacing them, so a reused instance needs Clear
        /// first.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ChkaItem> _items = new global::System.Collections.Generic.List<ChkaItem>();
        private readonly global::System.Collections.Generic.List<int> _heros = new global::System.Collections.Generic.List<int>();
        private int _gold_left;
        private int _gold_sigle_left;
        private int _gem_left;
        private int _gem_sigle_left;
        private int _gem_use_num;
        private bool _ten_gem_flag;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// Each ChkaItem in the list is written as its own tag-2 length-delimited entry, and an
        /// empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChkaItem> items
        {
            get { return _items; }
        }

        /// <summary>
        /// The ints are not packed, so each element carries its own key. For example, heros = [5,
        /// 7] encodes as 0x18 0x05 0x18 0x07, four bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"heros", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> heros
        {
            get { return _heros; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gold_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_left
        {
            get { return _gold_left; }
            set { _gold_left = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"gold_sigle_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold_sigle_left
        {
            get { return _gold_sigle_left; }
            set { _gold_sigle_left = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"gem_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_left
        {
            get { return _gem_left; }
            set { _gem_left = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gem_sigle_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_sigle_left
        {
            get { return _gem_sigle_left; }
            set { _gem_sigle_left = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"gem_use_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gem_use_num
        {
            get { return _gem_use_num; }
            set { _gem_use_num = value; }
        }

        /// <summary>
        /// This field uses tag 12 even though tags 9 to 11 are unused in this class. Readers match
        /// fields by tag, and tag 12 is the same tag that RetChKaInfo uses for its field of the
        /// same name.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"ten_gem_flag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool ten_gem_flag
        {
            get { return _ten_gem_flag; }
            set { _ten_gem_flag = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A four-int record used as the element type of both RetChka.items and LimitResult.items, so
    /// any change to it affects both messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChkaItem")]
    public class ChkaItem : global::ProtoBuf.IExtensible
    {

        private int _itemid;
        private int _num;
        private int _flag;
        private int _heroid;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A message with a single field; when kind is 0, the message encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCkLimit")]
    public class ReqCkLimit : global::ProtoBuf.IExtensible
    {

        private int _kind;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"kind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int kind
        {
            get { return _kind; }
            set { _kind = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A retcode plus a list of LimitResult entries, each of which holds its own list of ChkaItem,
    /// giving two levels of nesting.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetCkLimit")]
    public class RetCkLimit : global::ProtoBuf.IExtensible
    {

        private int _retcode;
        /// <summary>
        /// Each LimitResult is written as a tag-2 sub-message, and each of those holds its ChkaItem
        /// entries on tag 1.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LimitResult> _items = new global::System.Collections.Generic.List<LimitResult>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LimitResult> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Wraps a list in a message so the outer message can carry a list of lists, because a protobuf
    /// repeated field cannot directly contain another repeated field.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LimitResult")]
    public class LimitResult : global::ProtoBuf.IExtensible
    {

        private readonly global::System.Collections.Generic.List<ChkaItem> _items = new global::System.Collections.Generic.List<ChkaItem>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ChkaItem> items
        {
            get { return _items; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A message with no declared fields, which serializes to zero bytes unless extension data was
    /// captured on an earlier read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCliMain")]
    public class ReqCliMain : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All three fields are marked IsRequired and carry no DefaultValue, so they are always
    /// written. For example, id 0, isBuy false and level 0 still encode as 0x08 0x00 0x10 0x00 0x18
    /// 0x00, six bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CliCacheBuffInfo")]
    public class CliCacheBuffInfo : global::ProtoBuf.IExtensible
    {

        private int _id;
        private bool _isBuy;
        private int _level;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"isBuy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isBuy
        {
            get { return _isBuy; }
            set { _isBuy = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// The largest message here: seven scalar fields, a bool, two counters and five lists of
    /// sub-messages on tags 1 to 15.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetCliMain")]
    public class RetCliMain : global::ProtoBuf.IExtensible
    {

        private int _cur_id;
        private bool _finish_all;
        private int _star;
        private int _score;
        private int _score_history;
        private int _score_day;
        private int _skip_num;
        /// <summary>
        /// Like the other lists, these are created once and only appended to during
        /// deserialization, and none of them has a setter.
        /// </summary>
        private readonly global::System.Collections.Generic.List<clibuf> _buffids = new global::System.Collections.Generic.List<clibuf>();
        private readonly global::System.Collections.Generic.List<CliHero> _heros = new global::System.Collections.Generic.List<CliHero>();
        private bool _last_have_income;
        private int _cache_step;
        private int _cache_buffids_index;
        private readonly global::System.Collections.Generic.List<ItemAward> _cache_award = new global::System.Collections.Generic.List<ItemAward>();
        private readonly global::System.Collections.Generic.List<CliCacheBuffInfo> _cache_buff_info_list = new global::System.Collections.Generic.List<CliCacheBuffInfo>();
        private readonly global::System.Collections.Generic.List<ItemStruct> _cache_box_buy_times = new global::System.Collections.Generic.List<ItemStruct>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cur_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cur_id
        {
            get { return _cur_id; }
            set { _cur_id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"finish_all", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool finish_all
        {
            get { return _finish_all; }
            set { _finish_all = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"score_history", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score_history
        {
            get { return _score_history; }
            set { _score_history = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"score_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int score_day
        {
            get { return _score_day; }
            set { _score_day = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"skip_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skip_num
        {
            get { return _skip_num; }
            set { _skip_num = value; }
        }

        /// <summary>
        /// Each clibuf in the list becomes a tag-8 sub-message. Because clibuf omits num when it
        /// equals 1, an entry whose count is 1 may carry only its buffid.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, Name = @"buffids", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<clibuf> buffids
        {
            get { return _buffids; }
        }

        /// <summary>
        /// Each CliHero is a tag-9 sub-message holding its own nested clibuf list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = @"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CliHero> heros
        {
            get { return _heros; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"last_have_income", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool last_have_income
        {
            get { return _last_have_income; }
            set { _last_have_income = value; }
        }

        /// <summary>
        /// The declaration order here does not follow tag order: cache_award (12) and
        /// cache_buff_info_list (13) come before cache_buffids_index (14). Only the tag numbers
        /// matter on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"cache_step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cache_step
        {
            get { return _cache_step; }
            set { _cache_step = value; }
        }

        [global::ProtoBuf.ProtoMember(12, Name = @"cache_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemAward> cache_award
        {
            get { return _cache_award; }
        }

        [global::ProtoBuf.ProtoMember(13, Name = @"cache_buff_info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CliCacheBuffInfo> cache_buff_info_list
        {
            get { return _cache_buff_info_list; }
        }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"cache_buffids_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int cache_buffids_index
        {
            get { return _cache_buffids_index; }
            set { _cache_buffids_index = value; }
        }

        /// <summary>
        /// Each element is written as a tag-15 length-delimited sub-message, and an empty list adds
        /// no bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15, Name = @"cache_box_buy_times", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemStruct> cache_box_buy_times
        {
            get { return _cache_box_buy_times; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A small pair of buffid and num. Unlike every other int in this file, num uses 1 as its
    /// default instead of 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"clibuf")]
    public class clibuf : global::ProtoBuf.IExtensible
    {

        private int _buffid;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int buffid
        {
            get { return _buffid; }
            set { _buffid = value; }
        }

        /// <summary>
        /// The initializer of 1 must match the DefaultValue below. With both at 1, num = 1 is
        /// omitted when writing and an absent num reads back as 1, whereas num = 0 is written
        /// explicitly as 0x10 0x00.
        /// </summary>
        private int _num = (int)1;

        /// <summary>
        /// Because the default is 1, protobuf-net compares against 1 rather than 0 when deciding
        /// whether to skip this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue((int)1)]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Holds a hero id, an hp_p value, an anger value and a nested list of clibuf.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CliHero")]
    public class CliHero : global::ProtoBuf.IExtensible
    {

        private int _heroid;
        private int _hp_p;
        private readonly global::System.Collections.Generic.List<clibuf> _buffs = new global::System.Collections.Generic.List<clibuf>();
        private int _anger;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int heroid
        {
            get { return _heroid; }
            set { _heroid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp_p", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp_p
        {
            get { return _hp_p; }
            set { _hp_p = value; }
        }

        /// <summary>
        /// buffs uses tag 4 and anger uses tag 3, even though they are declared in the opposite
        /// order. Protobuf readers accept fields in any order, so changing the declaration order
        /// changes nothing on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name = @"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<clibuf> buffs
        {
            get { return _buffs; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int anger
        {
            get { return _anger; }
            set { _anger = value; }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Another field-less message; it encodes to zero bytes unless it carries extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCliStage")]
    public class ReqCliStage : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Three optional ints; a CliNpc with all three at 0 is written as an empty sub-message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CliNpc")]
    public class CliNpc : global::ProtoBuf.IExtensible
    {

        private int _npcid;
        private int _hp;
        private int _anger;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1, written as a plain varint and omitted when 0, like the other int fields in this
        /// class.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"npcid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int npcid
        {
            get { return _npcid; }
            set { _npcid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int anger
        {
            get { return _anger; }
            set { _anger = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Three optional ints on tags 1 to 3, each omitted when zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Climodel")]
    public class Climodel : global::ProtoBuf.IExtensible
    {

        private int _atk;
        private int _def;
        private int _hp;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// A negative atk, def or hp takes ten varint bytes under TwosComplement, whereas zigzag
        /// encoding would use fewer bytes for small negative numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"atk", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int atk
        {
            get { return _atk; }
            set { _atk = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"def", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int def
        {
            get { return _def; }
            set { _def = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }

        /// <summary>
        /// Same pattern as the other classes: tags not declared here are kept in extensionObject
        /// and written back out on the next serialize.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
