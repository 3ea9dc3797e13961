/*
 * Defines protobuf-net message contracts that carry data for several activity features: seven-day
 * rewards, gold clicking, selling lists, gold eggs, rank awards and award requests. Each class
 * pairs private backing fields with public properties, and the ProtoMember attributes fix the wire
 * tag, the varint encoding and whether a default value is written. Message classes nest inside
 * each other: Ret7DayHappy holds DayInfo entries, SellingInfo holds SellingItem entries, and
 * ReqDynamicActivityGetAward holds SevenDayHappyExtra. Every class implements IExtensible, so
 * fields read from the wire that match no declared tag are kept on the instance and written back
 * out with it. There is no logic beyond storage, so the contract with the peer rests entirely on
 * tag numbers and types matching on both sides.
 */
using System.Collections.Generic;
using System;
using MsgPb;
using ProtoBuf;

namespace MsgPb
{
    /// <summary>
    /// Carries a day number and a list of DayInfo entries under the contract name Ret7DayHappy.
    /// protobuf-net matches fields by tag number rather than by property name, so renaming a
    /// property leaves the wire format unchanged, but changing a tag or a type does not.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Ret7DayHappy")]
    public class Ret7DayHappy : global::ProtoBuf.IExtensible
    {
        public Ret7DayHappy() { }

        /// <summary>
        /// Written as a varint under tag 1. Because DefaultValue is 0, a day of 0 is not written at
        /// all, and a reader that sees no tag 1 keeps the field's initial 0, so the two cases look
        /// the same. A day of 3 goes out as the key byte 0x08 ((1 &lt;&lt; 3) | 0) followed by
        /// 0x03.
        /// </summary>
        private int _day;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// The list is created once and exposed only through a getter, so deserialization adds
        /// DayInfo items into this existing instance rather than replacing it. Tag 3 is used and
        /// tag 2 is not declared, so any field 2 in incoming data is kept in the extension object
        /// instead of being dropped.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DayInfo> _day_info = new global::System.Collections.Generic.List<DayInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"day_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DayInfo> day_info
        {
            get { return _day_info; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Hands protobuf-net the per-instance store for fields with no matching ProtoMember.
        /// Extensible.GetExtensionObject creates that store in the field through the ref parameter
        /// only when createIfMissing is true; otherwise it returns whatever is already there, which
        /// may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply holding a click count, a base ratio and a list of nested Extra entries. Every scalar
    /// in it and in Extra is marked IsRequired = true, unlike the optional fields used in the rest
    /// of these messages.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetClickGold")]
    public class RetClickGold : global::ProtoBuf.IExtensible
    {
        public RetClickGold() { }

        private int _click_count;
        /// <summary>
        /// IsRequired = true means protobuf-net writes this field even when it is 0, so the key and
        /// value are always on the wire. For example, a click_count of 0 still produces the two
        /// bytes 0x08 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"click_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int click_count
        {
            get { return _click_count; }
            set { _click_count = value; }
        }
        private int _base_ratio;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"base_ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int base_ratio
        {
            get { return _base_ratio; }
            set { _base_ratio = value; }
        }
        /// <summary>
        /// A get-only list under tag 3 whose items use the nested Extra contract. Each Extra is
        /// encoded as a length-delimited submessage with key (3 &lt;&lt; 3) | 2 = 0x1A, and
        /// deserialization appends to this same list instance.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RetClickGold.Extra> _extras = new global::System.Collections.Generic.List<RetClickGold.Extra>();
        [global::ProtoBuf.ProtoMember(3, Name = @"extras", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RetClickGold.Extra> extras
        {
            get { return _extras; }
        }

        /// <summary>
        /// Nested contract holding three required integers: id, ratio and count. It is declared
        /// inside RetClickGold, so code outside that class must refer to it as RetClickGold.Extra.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Extra")]
        public class Extra : global::ProtoBuf.IExtensible
        {
            public Extra() { }

            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _ratio;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ratio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ratio
            {
                get { return _ratio; }
                set { _ratio = value; }
            }
            private int _count;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int count
            {
                get { return _count; }
                set { _count = value; }
            }
            /// <summary>
            /// Each Extra keeps its own extension store, separate from the one in the enclosing
            /// RetClickGold. Unmatched fields inside a submessage therefore stay with that entry.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Per-day entry used in Ret7DayHappy.day_info. It has six scalar or string fields and one item
    /// list, all optional. Any field left at its default is omitted when written.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DayInfo")]
    public class DayInfo : global::ProtoBuf.IExtensible
    {
        public DayInfo() { }

        private int _index;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _left;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left
        {
            get { return _left; }
            set { _left = value; }
        }
        private int _right;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int right
        {
            get { return _right; }
            set { _right = value; }
        }
        private int _award_state;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"award_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int award_state
        {
            get { return _award_state; }
            set { _award_state = value; }
        }
        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). An empty desc is therefore not
        /// written, and a message with no tag 5 reads back as an empty string rather than null.
        /// </summary>
        private string _desc = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// The DynamicActivityItem list sits at tag 6, between the scalar tags 5 and 7. Each
        /// element is written as its own tag-6 length-delimited record, and on read the records are
        /// appended in the order they arrive.
        /// </summary>
        private readonly global::System.Collections.Generic.List<DynamicActivityItem> _items = new global::System.Collections.Generic.List<DynamicActivityItem>();
        [global::ProtoBuf.ProtoMember(6, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<DynamicActivityItem> items
        {
            get { return _items; }
        }

        private string _title = string.Empty;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Written as a varint under tag 8 and omitted when 0. Because of TwosComplement encoding,
        /// a negative value takes ten bytes on the wire.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One entry of a selling list, made of seventeen optional int fields with tags 1 to 17 in
    /// declaration order. None of them has any logic attached, and any field equal to 0 is left off
    /// the wire.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SellingItem")]
    public class SellingItem : global::ProtoBuf.IExtensible
    {
        public SellingItem() { }

        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private int _item_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"item_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int item_num
        {
            get { return _item_num; }
            set { _item_num = value; }
        }
        /// <summary>
        /// The price-type and price pairs occupy tags 3 to 6. They are independent varints, and
        /// nothing here checks that a price matches its type or that one price relates to the
        /// other.
        /// </summary>
        private int _old_price_type;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"old_price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int old_price_type
        {
            get { return _old_price_type; }
            set { _old_price_type = value; }
        }
        private int _now_price_type;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"now_price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int now_price_type
        {
            get { return _now_price_type; }
            set { _now_price_type = value; }
        }
        private int _old_price;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"old_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int old_price
        {
            get { return _old_price; }
            set { _old_price = value; }
        }
        private int _now_price;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"now_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int now_price
        {
            get { return _now_price; }
            set { _now_price = value; }
        }
        private int _need_vip_level;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"need_vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int need_vip_level
        {
            get { return _need_vip_level; }
            set { _need_vip_level = value; }
        }
        private int _need_team_level;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"need_team_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int need_team_level
        {
            get { return _need_team_level; }
            set { _need_team_level = value; }
        }
        private int _user_limit;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"user_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int user_limit
        {
            get { return _user_limit; }
            set { _user_limit = value; }
        }
        private int _svr_limit;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"svr_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int svr_limit
        {
            get { return _svr_limit; }
            set { _svr_limit = value; }
        }
        private int _price_change_type;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"price_change_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int price_change_type
        {
            get { return _price_change_type; }
            set { _price_change_type = value; }
        }
        private int _price_change_param;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"price_change_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int price_change_param
        {
            get { return _price_change_param; }
            set { _price_change_param = value; }
        }
        private int _has_buy_count;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"has_buy_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int has_buy_count
        {
            get { return _has_buy_count; }
            set { _has_buy_count = value; }
        }
        /// <summary>
        /// These time fields are 32-bit int here, while SellingInfo declares time_beg and time_end
        /// as long. The two classes can hold different ranges under the same property names.
        /// </summary>
        private int _time_beg;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"time_beg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int time_beg
        {
            get { return _time_beg; }
            set { _time_beg = value; }
        }
        private int _time_end;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int time_end
        {
            get { return _time_end; }
            set { _time_end = value; }
        }
        /// <summary>
        /// Tags 16 and 17 are the first in this class whose key no longer fits in one byte. Tag 16
        /// with wire type 0 gives the key 16 &lt;&lt; 3 = 128, which is written as the varint bytes
        /// 0x80 0x01.
        /// </summary>
        private int _index;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private int _id;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper for a time window and the SellingItem list. Its field tags are 1, 22 and 3, and all
    /// three are optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SellingInfo")]
    public class SellingInfo : global::ProtoBuf.IExtensible
    {
        public SellingInfo() { }

        /// <summary>
        /// Declared as long and written as a varint. A positive value takes as many 7-bit groups as
        /// it needs, and a negative value always takes ten bytes.
        /// </summary>
        private long _time_beg;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"time_beg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long time_beg
        {
            get { return _time_beg; }
            set { _time_beg = value; }
        }
        private long _time_end;
        /// <summary>
        /// Uses tag 22 rather than 2, and the peer must use 22 too. The key is (22 &lt;&lt; 3) | 0
        /// = 176, which is written as the two bytes 0xB0 0x01. A field 2 sent by the other side
        /// would not land here and would end up in the extension store instead.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(long))]
        public long time_end
        {
            get { return _time_end; }
            set { _time_end = value; }
        }
        /// <summary>
        /// A get-only SellingItem list under tag 3. A missing tag leaves the list empty rather than
        /// null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<SellingItem> _items = new global::System.Collections.Generic.List<SellingItem>();
        [global::ProtoBuf.ProtoMember(3, Name = @"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SellingItem> items
        {
            get { return _items; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Extra data for the gold egg feature: hammer counters, two ItemStruct lists, a daily hammer
    /// limit and a max rate. Every scalar is optional with a default of 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetGoldEggExtraParam")]
    public class RetGoldEggExtraParam : global::ProtoBuf.IExtensible
    {
        public RetGoldEggExtraParam() { }

        /// <summary>
        /// The explicit default(int) initializer gives the same 0 as leaving the field
        /// uninitialized, and it matches the DefaultValue attribute. That agreement is what makes
        /// an omitted field read back the same as a written 0.
        /// </summary>
        private int _left_hammer_cnt = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"left_hammer_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int left_hammer_cnt
        {
            get { return _left_hammer_cnt; }
            set { _left_hammer_cnt = value; }
        }
        private int _today_hammer_cnt = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"today_hammer_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int today_hammer_cnt
        {
            get { return _today_hammer_cnt; }
            set { _today_hammer_cnt = value; }
        }
        private int _everytimes_consume_hammer_cnt = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"everytimes_consume_hammer_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int everytimes_consume_hammer_cnt
        {
            get { return _everytimes_consume_hammer_cnt; }
            set { _everytimes_consume_hammer_cnt = value; }
        }
        /// <summary>
        /// everytimes_consume_items (tag 4) and today_awards (tag 5) are separate list instances of
        /// the same element type. The tag decides which list an incoming element joins, so items
        /// from the two lists never mix on read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ItemStruct> _everytimes_consume_items = new global::System.Collections.Generic.List<ItemStruct>();
        [global::ProtoBuf.ProtoMember(4, Name = @"everytimes_consume_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemStruct> everytimes_consume_items
        {
            get { return _everytimes_consume_items; }
        }
        private readonly global::System.Collections.Generic.List<ItemStruct> _today_awards = new global::System.Collections.Generic.List<ItemStruct>();
        [global::ProtoBuf.ProtoMember(5, Name = @"today_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ItemStruct> today_awards
        {
            get { return _today_awards; }
        }
        private int _today_hammer_limit = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"today_hammer_limit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int today_hammer_limit
        {
            get { return _today_hammer_limit; }
            set { _today_hammer_limit = value; }
        }
        /// <summary>
        /// Tag 7 varint, omitted when 0. The class itself places no bound on its range.
        /// </summary>
        private int _max_rate = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"max_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int max_rate
        {
            get { return _max_rate; }
            set { _max_rate = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Notification with a name string, a rate and an item id, each optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NotifyGoldEggAward")]
    public class NotifyGoldEggAward : global::ProtoBuf.IExtensible
    {
        public NotifyGoldEggAward() { }

        /// <summary>
        /// Initialized to "" to match DefaultValue(""). An empty name is not sent, and a missing
        /// tag 1 reads back as "" rather than null.
        /// </summary>
        private string _name = "";
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _rate = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        private int _itemid = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with no declared fields. It serializes to zero bytes unless its extension store
    /// holds fields kept from an earlier read, in which case those are written back out.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqDynamicActivityRankAward")]
    public class ReqDynamicActivityRankAward : global::ProtoBuf.IExtensible
    {
        public ReqDynamicActivityRankAward() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply with twenty-one optional fields: integers, three award or rank lists, and a set of
    /// text strings. Tags 1 to 21 follow declaration order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetDynamicActivityRankAward")]
    public class RetDynamicActivityRankAward : global::ProtoBuf.IExtensible
    {
        public RetDynamicActivityRankAward() { }

        /// <summary>
        /// Omitted on the wire when 0, so a receiver reading this class cannot tell a written 0
        /// from a missing field. Both cases yield 0.
        /// </summary>
        private int _ret_code = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _hero_id = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }
        private int _count_down = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count_down", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int count_down
        {
            get { return _count_down; }
            set { _count_down = value; }
        }
        private int _lock_day = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"lock_day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int lock_day
        {
            get { return _lock_day; }
            set { _lock_day = value; }
        }
        private int _lock_time = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"lock_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int lock_time
        {
            get { return _lock_time; }
            set { _lock_time = value; }
        }
        private int _my_power = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"my_power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int my_power
        {
            get { return _my_power; }
            set { _my_power = value; }
        }
        private int _my_rank = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"my_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int my_rank
        {
            get { return _my_rank; }
            set { _my_rank = value; }
        }
        private int _rank_power_min = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rank_power_min", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_power_min
        {
            get { return _rank_power_min; }
            set { _rank_power_min = value; }
        }
        /// <summary>
        /// rank_awards, power_awards and rank_list are get-only lists at tags 9, 10 and 11. Each
        /// one starts empty, so a reply that carries none of them still exposes three empty lists
        /// rather than nulls.
        /// </summary>
        private readonly global::System.Collections.Generic.List<AwardUnit> _rank_awards = new global::System.Collections.Generic.List<AwardUnit>();
        [global::ProtoBuf.ProtoMember(9, Name = @"rank_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardUnit> rank_awards
        {
            get { return _rank_awards; }
        }
        private readonly global::System.Collections.Generic.List<AwardUnit> _power_awards = new global::System.Collections.Generic.List<AwardUnit>();
        [global::ProtoBuf.ProtoMember(10, Name = @"power_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<AwardUnit> power_awards
        {
            get { return _power_awards; }
        }
        private readonly global::System.Collections.Generic.List<RankTotalPowerUnit> _rank_list = new global::System.Collections.Generic.List<RankTotalPowerUnit>();
        [global::ProtoBuf.ProtoMember(11, Name = @"rank_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RankTotalPowerUnit> rank_list
        {
            get { return _rank_list; }
        }
        private int _rank_num = default(int);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"rank_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rank_num
        {
            get { return _rank_num; }
            set { _rank_num = value; }
        }
        /// <summary>
        /// The text_* strings at tags 13 to 20 all start as "" and carry DefaultValue(""). Each one
        /// is written only when it is non-empty.
        /// </summary>
        private string _text_power_ui = "";
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"text_power_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_power_ui
        {
            get { return _text_power_ui; }
            set { _text_power_ui = value; }
        }
        private string _text_rank_ui = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"text_rank_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_rank_ui
        {
            get { return _text_rank_ui; }
            set { _text_rank_ui = value; }
        }
        private string _text_my_power = "";
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"text_my_power", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_my_power
        {
            get { return _text_my_power; }
            set { _text_my_power = value; }
        }
        private string _text_not_in_rank = "";
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"text_not_in_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_not_in_rank
        {
            get { return _text_not_in_rank; }
            set { _text_not_in_rank = value; }
        }
        private string _text_rank = "";
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"text_rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_rank
        {
            get { return _text_rank; }
            set { _text_rank = value; }
        }
        private string _text_skill = "";
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"text_skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_skill
        {
            get { return _text_skill; }
            set { _text_skill = value; }
        }
        private string _text_rank_award_power_min = "";
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"text_rank_award_power_min", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_rank_award_power_min
        {
            get { return _text_rank_award_power_min; }
            set { _text_rank_award_power_min = value; }
        }
        private string _text_power_require = "";
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"text_power_require", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string text_power_require
        {
            get { return _text_power_require; }
            set { _text_power_require = value; }
        }
        /// <summary>
        /// The last field, at tag 21. Its key (21 &lt;&lt; 3) | 0 = 168 is written as the two bytes
        /// 0xA8 0x01.
        /// </summary>
        private int _sub_num = default(int);
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"sub_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int sub_num
        {
            get { return _sub_num; }
            set { _sub_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying an activity id and an index, plus two optional nested messages, selling and
    /// happy. Each nested message is either present as a submessage or null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqDynamicActivityGetAward")]
    public class ReqDynamicActivityGetAward : global::ProtoBuf.IExtensible
    {
        public ReqDynamicActivityGetAward() { }

        private int _activity_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int activity_id
        {
            get { return _activity_id; }
            set { _activity_id = value; }
        }
        private int _index = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        /// <summary>
        /// Starts null and has DefaultValue(null), so when it is left unset nothing is written for
        /// tag 3. When it is set, the object is written as a length-delimited submessage with key
        /// 0x1A, and on read a new instance is assigned only if tag 3 is present.
        /// </summary>
        private SellingExtra _selling = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"selling", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public SellingExtra selling
        {
            get { return _selling; }
            set { _selling = value; }
        }
        /// <summary>
        /// Same pattern as selling, but at tag 4 (key 0x22). A request may set selling, happy, both
        /// or neither, and this class does not require any one of them.
        /// </summary>
        private SevenDayHappyExtra _happy = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"happy", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public SevenDayHappyExtra happy
        {
            get { return _happy; }
            set { _happy = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// A single optional day field sent inside ReqDynamicActivityGetAward.happy.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SevenDayHappyExtra")]
    public class SevenDayHappyExtra : global::ProtoBuf.IExtensible
    {
        public SevenDayHappyExtra() {}

        /// <summary>
        /// Tag 1 varint, omitted when 0. Because of that, a happy submessage with day 0 is written
        /// as an empty, zero-length body.
        /// </summary>
        private int _day = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// Keeps fields with no matching tag read into this nested object, so they are written back
        /// when the enclosing request is serialized again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
