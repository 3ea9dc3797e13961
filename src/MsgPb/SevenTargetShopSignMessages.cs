/*
 * Declares protobuf-net data contracts that carry payloads for a day-indexed target list, a shop
 * with item lists, buying and refreshing, and a sign-in reward screen. None of the types holds
 * logic. Each one wraps private fields in properties whose ProtoMember tags fix the wire layout.
 * Each also keeps an extension object, so fields the contract does not declare survive a decode
 * and re-encode. Outer messages nest inner ones directly or in lists: ResponseShopItemList holds
 * ShopItem entries, and RetSignInfo holds a SignInfo, which holds SignNormalAward entries and a
 * SignTotalAwards. Changing a tag number or a member type changes the bytes the other side must
 * read, so both ends have to change together.
 */
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
using System;

namespace MsgPb
{
    /// <summary>
    /// Carries one required day value. Because IsRequired is true, protobuf-net writes field 1 even
    /// when day is 0. A day of 3 encodes as the tag byte 8 (field 1, varint) followed by the byte
    /// 3.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestSevenTargetList")] 
    public class RequestSevenTargetList : IExtensible 
    {
        /// <summary>
        /// protobuf-net creates an instance through this public parameterless constructor before it
        /// fills the members during deserialization. The other contracts rely on the same thing,
        /// either explicitly or through the compiler's implicit constructor.
        /// </summary>
        public RequestSevenTargetList() {}
        
        /// <summary>
        /// Being a uint, day cannot be negative. TwosComplement on an unsigned value is a plain
        /// varint: one byte for 0 to 127 and two bytes up to 16383.
        /// </summary>
        private uint _day;
        [ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// Holds any fields read from the wire whose tags this class does not declare. When the
        /// message is written again, those fields go out with it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the extension object lazily on the first call with
        /// createIfMissing true. A call with false returns whatever is stored, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Sends back the required day together with a repeated SevenTarget list and a required flag.
    /// The day and the flag are both written even when they hold 0 or false.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResponseSevenTargetList")] 
    public class ResponseSevenTargetList : IExtensible 
    {
        public ResponseSevenTargetList() {}
        
        private uint _day;
        [ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day; }
            set { _day = value; }
        }
        /// <summary>
        /// The list is readonly and created with the object, so it is not null. protobuf-net
        /// appends decoded entries into it, and because there is no setter, callers fill or empty
        /// it with Add and Clear. An empty list writes nothing, and decoding such a message leaves
        /// it empty rather than null.
        /// </summary>
        private readonly List<SevenTarget> _target = new List<SevenTarget>();
        /// <summary>
        /// DataFormat.Default on a list of message type writes each element, in list order, as its
        /// own length-delimited field 2 entry with the tag byte 18.
        /// </summary>
        [ProtoMember(2, Name = @"target", DataFormat = DataFormat.Default)]
        public List<SevenTarget> target
        {
            get { return _target; }
        }
    
        /// <summary>
        /// A required bool is written even when false, as field 3 with the value 0. The reader
        /// therefore always finds the flag on the wire instead of falling back to a default.
        /// </summary>
        private bool _is_take_finally_award;
        [ProtoMember(3, IsRequired = true, Name = @"is_take_finally_award", DataFormat = DataFormat.Default)]
        public bool is_take_finally_award
        {
            get { return _is_take_finally_award; }
            set { _is_take_finally_award = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Both members are required and written even when they are 0. For example, day 2 and id 5
    /// encode as the bytes 8, 2, 16, 5, in which 16 is the tag for field 2 as a varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestSevenTargetGetAward")] 
    public class RequestSevenTargetGetAward : IExtensible 
    {
        public RequestSevenTargetGetAward() {}
        
        private uint _day;
        [ProtoMember(1, IsRequired = true, Name = @"day", DataFormat = DataFormat.TwosComplement)]
        public uint day
        {
            get { return _day; }
            set { _day = value; }
        }
        private uint _id;
        [ProtoMember(2, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Its single required result is written even when it is 0. ShopOperateResult, further down,
    /// makes the same member optional instead.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SevenTargetOperateResult")] 
    public class SevenTargetOperateResult : IExtensible 
    {
        public SevenTargetOperateResult() {}
        
        private uint _result;
        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Declares no members, so an instance serializes to an empty payload unless extension data was
    /// kept from an earlier decode.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestSevenTargetGetAwardByFinally")] 
    public class RequestSevenTargetGetAwardByFinally : IExtensible 
    {
        public RequestSevenTargetGetAwardByFinally() {}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// show is required, so a value of 0 still appears on the wire as the bytes 8, 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"NtfRedPoint")] 
    public class NtfRedPoint : IExtensible 
    {
        public NtfRedPoint() {}
        
        private uint _show;
        [ProtoMember(1, IsRequired = true, Name = @"show", DataFormat = DataFormat.TwosComplement)]
        public uint show
        {
            get { return _show; }
            set { _show = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    #region 商店系统
    /// <summary>
    /// From here the shop contracts use optional members. With IsRequired false and DefaultValue 0,
    /// protobuf-net skips any member whose value is 0. A shop_type of 0 is therefore not sent at
    /// all, and it reads back as 0 only because the field starts at 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestShopItemList")] 
    public class RequestShopItemList : IExtensible 
    {
        public RequestShopItemList() {}
        
        private uint _shop_type;
        [ProtoMember(1, IsRequired = false, Name = @"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    [Serializable, ProtoContract(Name = @"ShopItem")] 
    public class ShopItem : IExtensible 
    {
        public ShopItem() {}
        
        /// <summary>
        /// The default(uint) initializer has to match the DefaultValue attribute. A member left off
        /// the wire keeps its starting value, so a mismatch would make a skipped 0 decode as some
        /// other number.
        /// </summary>
        private uint _id = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
    
        private uint _pos = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
    
        private uint _count = default(uint);
        [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
    
        private uint _off_sale = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"off_sale", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint off_sale
        {
            get { return _off_sale; }
            set { _off_sale = value; }
        }
    
        private uint _left_count = default(uint);
        [ProtoMember(5, IsRequired = false, Name = @"left_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint left_count
        {
            get { return _left_count; }
            set { _left_count = value; }
        }
    
        /// <summary>
        /// total_left_count is the only signed member of ShopItem. With TwosComplement a negative
        /// value is sign-extended to 64 bits, so -1 takes ten bytes on the wire. A 0 is omitted
        /// like the other members.
        /// </summary>
        private int _total_left_count = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"total_left_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total_left_count
        {
            get { return _total_left_count; }
            set { _total_left_count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Unlike the request, this type carries a repeated ShopItem list along with the optional
    /// refresh_count and auto_refresh_time members. All of its scalar members are omitted when they
    /// are 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResponseShopItemList")] 
    public class ResponseShopItemList : IExtensible 
    {
        public ResponseShopItemList() {}
        
        private uint _shop_type;
        [ProtoMember(1, IsRequired = false, Name = @"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        /// <summary>
        /// Works like the target list above: it is readonly, never null, filled by appending, and
        /// written as one field 2 entry per element.
        /// </summary>
        private readonly List<ShopItem> _item_list = new List<ShopItem>();
        [ProtoMember(2, Name = @"item_list", DataFormat = DataFormat.Default)]
        public List<ShopItem> item_list
        {
            get { return _item_list; }
        }
    
        private uint _refresh_count;
        [ProtoMember(3, IsRequired = false, Name = @"refresh_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint refresh_count
        {
            get { return _refresh_count; }
            set { _refresh_count = value; }
        }
    
        private uint _auto_refresh_time;
            
        /// <summary>
        /// When auto_refresh_time is 0 it is omitted like the other optional members, so a receiver
        /// cannot tell an explicit 0 from an absent value.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"auto_refresh_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint auto_refresh_time
        {
            get { return _auto_refresh_time; }
            set { _auto_refresh_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Nine optional uint members numbered 1 to 9. The tag order differs from ShopItem: pos is tag
    /// 3 here but 2 there, and count is 5 here but 3 there. The two types are therefore not
    /// interchangeable on the wire, even where their member names overlap.
    /// </summary>
    [Serializable, ProtoContract(Name = @"CrossSvrShopItem")] 
    public class CrossSvrShopItem : IExtensible 
    {
        public CrossSvrShopItem() {}
        
        private uint _id = default(uint);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
    
        private uint _group_shopid = default(uint);
        [ProtoMember(2, IsRequired = false, Name = @"group_shopid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint group_shopid
        {
            get { return _group_shopid; }
            set { _group_shopid = value; }
        }
    
        private uint _pos = default(uint);
        [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
    
        private uint _off_sale = default(uint);
        [ProtoMember(4, IsRequired = false, Name = @"off_sale", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint off_sale
        {
            get { return _off_sale; }
            set { _off_sale = value; }
        }
    
        private uint _count = default(uint);
        [ProtoMember(5, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
    
        private uint _cur_buy_cnt = default(uint);
        [ProtoMember(6, IsRequired = false, Name = @"cur_buy_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint cur_buy_cnt
        {
            get { return _cur_buy_cnt; }
            set { _cur_buy_cnt = value; }
        }
    
        /// <summary>
        /// total_buy_cnt follows cur_buy_cnt as its own optional member. Nothing in this class ties
        /// the two values together or checks one against the other.
        /// </summary>
        private uint _total_buy_cnt = default(uint);
        [ProtoMember(7, IsRequired = false, Name = @"total_buy_cnt", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint total_buy_cnt
        {
            get { return _total_buy_cnt; }
            set { _total_buy_cnt = value; }
        }
    
        private uint _refresh_timestamp = default(uint);
        [ProtoMember(8, IsRequired = false, Name = @"refresh_timestamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint refresh_timestamp
        {
            get { return _refresh_timestamp; }
            set { _refresh_timestamp = value; }
        }
    
        private uint _item_cd = default(uint);
        [ProtoMember(9, IsRequired = false, Name = @"item_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint item_cd
        {
            get { return _item_cd; }
            set { _item_cd = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Holds only a shop type and a repeated CrossSvrShopItem list. It has no refresh members,
    /// unlike ResponseShopItemList.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResponseCrossSvrShopItemList")] 
    public class ResponseCrossSvrShopItemList : IExtensible 
    {
        public ResponseCrossSvrShopItemList() {}
        
        private uint _shop_type;
        [ProtoMember(1, IsRequired = false, Name = @"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        /// <summary>
        /// Readonly and created up front, like the other lists. Decoded items are appended to it,
        /// and an empty list is written as nothing.
        /// </summary>
        private readonly List<CrossSvrShopItem> _item_list = new List<CrossSvrShopItem>();
        [ProtoMember(2, Name = @"item_list", DataFormat = DataFormat.Default)]
        public List<CrossSvrShopItem> item_list
        {
            get { return _item_list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// All three members are optional and skipped at 0. For example, shop_type 1, item_pos 0 and
    /// count 2 encode as the bytes 8, 1, 24, 2: item_pos is absent, and 24 is the tag for field 3
    /// as a varint.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestBuyItem")] 
    public class RequestBuyItem : IExtensible 
    {
        public RequestBuyItem() {}
        
        private uint _shop_type;
        [ProtoMember(1, IsRequired = false, Name = @"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
    
        private uint _item_pos;
        [ProtoMember(2, IsRequired = false, Name = @"item_pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint item_pos
        {
            get { return _item_pos; }
            set { _item_pos = value; }
        }
    
        private uint _count;
        [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// result is optional here, so a result of 0 produces an empty payload, and the reader gets 0
    /// from the field's starting value.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ShopOperateResult")] 
    public class ShopOperateResult : IExtensible 
    {
        public ShopOperateResult() {}
        
        private uint _result;
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Its only member is an optional shop_type, so refreshing shop type 0 sends an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestRefreshShopItemList")] 
    public class RequestRefreshShopItemList : IExtensible 
    {
        public RequestRefreshShopItemList() {}
        
        private uint _shop_type;
        [ProtoMember(1, IsRequired = false, Name = @"shop_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint shop_type
        {
            get { return _shop_type; }
            set { _shop_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    #endregion
    /// <summary>
    /// end_time is an optional uint, so a value of 0 leaves the payload empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OpenMysteriousShop")] 
    public class OpenMysteriousShop : IExtensible 
    {
        public OpenMysteriousShop() {}
        
        private uint _end_time;
        [ProtoMember(1, IsRequired = false, Name = @"end_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(uint))]
        public uint end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    #region 签到相关
    /// <summary>
    /// 签到Item
    /// </summary>
    [Serializable, ProtoContract(Name = @"SignItem")]
	public class SignItem : IExtensible
	{
		public SignItem() {}
			
		/// <summary>
		/// item_id and item_num are signed int, unlike the uint members of the shop contracts. A
		/// negative value costs ten bytes, and a 0 is not written.
		/// </summary>
		private int _item_id = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id;}
			set { _item_id = value; } 
		}

		private int _item_num = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int item_num
		{
			get { return _item_num;}
			set { _item_num = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	 /// <summary>
            /// 签到普通奖励
            /// </summary>
    [Serializable, ProtoContract(Name=@"SignNormalAward")]
	public class SignNormalAward : IExtensible
	{
		public SignNormalAward() {}
			
		/// <summary>
		/// index is an optional signed int, so an index of 0 is omitted and decodes as 0.
		/// </summary>
		private int _index = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int index
		{
			get { return _index;}
			set { _index = value; } 
		}

		/// <summary>
		/// A nested message with DefaultValue null. protobuf-net skips a null item when writing,
		/// and an absent field 2 decodes as null, so readers must check item for null before using
		/// it.
		/// </summary>
		private SignItem _item;
		[ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
		[DefaultValue(default(SignItem))]
		public SignItem item
		{
			get { return _item;}
			set { _item = value; } 
		}
		/// <summary>
		/// double_vip and state are plain optional ints. This class applies no rule between them or
		/// to their ranges.
		/// </summary>
		private int _double_vip = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"double_vip", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int double_vip
		{
			get { return _double_vip;}
			set { _double_vip = value; } 
		}	
		private int _state = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int state
		{
			get { return _state;}
			set { _state = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	 /// <summary>
            /// 签到累计奖励
            /// </summary>
    [Serializable, ProtoContract(Name = @"SignTotalAward")]
	public class SignTotalAward : IExtensible
	{
		
		/// <summary>
		/// This class has no explicit constructor. The compiler's implicit public parameterless one
		/// lets protobuf-net create it during decode.
		/// </summary>
		private int _total_times = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"total_times", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_times
		{
			get { return _total_times;}
			set { _total_times = value; } 
		}
		
		/// <summary>
		/// A readonly repeated SignItem list under field 2. It follows the same append, non-null
		/// and empty-writes-nothing rules as the lists above.
		/// </summary>
		private readonly List<SignItem> _items = new List<SignItem>();
		[ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
		public List<SignItem> items
		{
			get { return _items; }
		}
    	/// <summary>
    	/// state takes tag 3, after the list at tag 2, and is omitted when it is 0.
    	/// </summary>
    	private int _state = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int state
		{
			get { return _state;}
			set { _state = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

    /// <summary>
    /// Wraps a single repeated field. A SignInfo therefore reaches its accumulated awards through
    /// total_award.total_awards, two levels deep, and total_award itself may be null after a
    /// decode.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SignTotalAwards")]
	public class SignTotalAwards : IExtensible
	{
		
		/// <summary>
		/// Each SignTotalAward is written as a separate length-delimited field 1 entry, so list
		/// order on the wire follows insertion order.
		/// </summary>
		private readonly List<SignTotalAward> _total_awards = new List<SignTotalAward>();
		[ProtoMember(1, Name = @"total_awards", DataFormat = DataFormat.Default)]
		public List<SignTotalAward> total_awards
		{
			get { return _total_awards; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	 /// <summary>
            /// 签到主界面信息
            /// </summary>
    [Serializable, ProtoContract(Name = @"SignInfo")]
	public class SignInfo : IExtensible
	{
		
		/// <summary>
		/// cur_index and total_sign are optional ints, omitted when they are 0, so a fresh state
		/// with both at 0 sends neither.
		/// </summary>
		private int _cur_index = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"cur_index", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int cur_index
		{
			get { return _cur_index;}
			set { _cur_index = value; } 
		}

		private int _total_sign = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"total_sign", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int total_sign
		{
			get { return _total_sign;}
			set { _total_sign = value; } 
		}
		
		/// <summary>
		/// A readonly list of SignNormalAward under field 3, appended to on decode. It is empty
		/// rather than null when no entries arrive.
		/// </summary>
		private readonly List<SignNormalAward> _normal_items = new List<SignNormalAward>();
		[ProtoMember(3, Name = @"normal_items", DataFormat = DataFormat.Default)]
		public List<SignNormalAward> normal_items
		{
			get { return _normal_items; }
		}
		
		/// <summary>
		/// An optional nested message. When it is null nothing is written for field 4, and an
		/// absent field decodes as null.
		/// </summary>
		private SignTotalAwards _total_award;
		[ProtoMember(4, IsRequired = false, Name = @"total_award", DataFormat = DataFormat.Default)]
		[DefaultValue(default(SignTotalAwards))]
		public SignTotalAwards total_award
		{
			get { return _total_award;}
			set { _total_award = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	 /// <summary>
            /// 登录推送
            /// </summary>
    [Serializable, ProtoContract(Name=@"NtfSign")]
	public class NtfSign : IExtensible
	{
		/// <summary>
		/// Both members are optional ints, so an instance with red_point 0 and auto_wnd 0 encodes
		/// to an empty payload.
		/// </summary>
		private int _red_point = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"red_point", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int red_point
		{
			get { return _red_point;}
			set { _red_point = value; } 
		}

		private int _auto_wnd = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"auto_wnd", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int auto_wnd
		{
			get { return _auto_wnd;}
			set { _auto_wnd = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

			/// <summary>
            /// 请求签到主界面信息
            /// </summary>
    [Serializable, ProtoContract(Name = @"ReqSignInfo")]
	public class ReqSignInfo : IExtensible
	{
		/// <summary>
		/// Declares no members, so the payload is empty unless extension data is present.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

			/// <summary>
            /// 返回签到信息
            /// </summary>
    [Serializable, ProtoContract(Name = @"RetSignInfo")]
	public class RetSignInfo : IExtensible
	{
			
		/// <summary>
		/// ret_code is required and always written, even when it is 0. sign_info, by contrast, is
		/// optional and may decode as null, so readers should check for null before using it.
		/// </summary>
		private int _ret_code;
		[ProtoMember(1, IsRequired = true, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
		public int ret_code
		{
			get { return _ret_code;}
			set { _ret_code = value; } 
		}
    
    	/// <summary>
    	/// Null sign_info is skipped when writing, and it decodes as null when field 2 is absent.
    	/// </summary>
    	private SignInfo _sign_info;
		[ProtoMember(2, IsRequired = false, Name = @"sign_info", DataFormat = DataFormat.Default)]
		[DefaultValue(default(SignInfo))]
		public SignInfo sign_info
		{
			get { return _sign_info;}
			set { _sign_info = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

			/// <summary>
            /// 请求领取奖励
            /// </summary>
    [Serializable, ProtoContract(Name=@"ReqSignGetAward")]
	public class ReqSignGetAward : IExtensible
	{
			
		/// <summary>
		/// award_type is a required signed int. It is written even when 0, and a negative value
		/// takes ten bytes as a TwosComplement varint.
		/// </summary>
		private int _award_type;
		[ProtoMember(1, IsRequired = true, Name=@"award_type", DataFormat = DataFormat.TwosComplement)]
		public int award_type
		{
			get { return _award_type;}
			set { _award_type = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}

	 /// <summary>
            /// 返回领取奖励结果
            /// </summary>
    [Serializable, ProtoContract(Name=@"RetSignGetAward")]
	public class RetSignGetAward : IExtensible
	{
			
		/// <summary>
		/// Required like the other ret_code member, so it is always present on the wire.
		/// </summary>
		private int _ret_code;
		[ProtoMember(1, IsRequired = true, Name=@"ret_code", DataFormat = DataFormat.TwosComplement)]
		public int ret_code
		{
			get { return _ret_code;}
			set { _ret_code = value; } 
		}
    
    	/// <summary>
    	/// An optional nested message with DefaultValue null. It is omitted when null and decodes
    	/// as null when absent.
    	/// </summary>
    	private Award _award;
		[ProtoMember(2, IsRequired = false, Name=@"award", DataFormat = DataFormat.Default)]
		[DefaultValue(default(Award))]
		public Award award
		{
			get { return _award;}
			set { _award = value; } 
		}
	
    	/// <summary>
    	/// new_state is an optional int, so a new state of 0 is not written and reads back as 0.
    	/// </summary>
    	private int _new_state;
		[ProtoMember(3, IsRequired = false, Name=@"new_state", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int new_state
		{
			get { return _new_state;}
			set { _new_state = value; } 
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			=> Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
	}
    #endregion
}
