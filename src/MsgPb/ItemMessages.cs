// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Each class here is a protobuf-net contract, and only the tag numbers in the ProtoMember
	/// attributes reach the wire. The Name strings are used only in generated schema text, so
	/// renaming a C# class or property keeps the binary format, while renumbering a tag breaks
	/// every peer that still uses the old number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityInfoChgItem")]
	public class ActivityInfoChgItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this parameterless constructor while
		/// deserializing. The field initializers therefore supply every value a message leaves out:
		/// zero, false, an empty string or an empty list.
		/// </summary>
		public ActivityInfoChgItem() {}

		private bool _enabled;
		/// <summary>
		/// Bools with TwosComplement go out as a one-byte varint, 0x01 for true, after the key byte
		/// 0x08 (tag 1, wire type 0). Because false equals the DefaultValue, it is not written, and
		/// a reader cannot tell false from an absent field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"enabled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		private int _join_times;
		/// <summary>
		/// Worked example of the varint encoding: join_times = 300 is written as key 0x10 ((2
		/// &lt;&lt; 3) | 0), then 0xAC 0x02, because 300 splits into the 7-bit groups 0x2C and
		/// 0x02, low group first, with the high bit set on every byte but the last.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"join_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int join_times
		{
			get { return _join_times; }
			set { _join_times = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags from a newer peer are kept in extensionObject instead of being dropped, and
		/// they are written back out when the instance is serialized again. With createIfMissing
		/// false the call can return null, and the store is allocated only on first use.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ActivityInfoItem reuses the names join_times and enabled from ActivityInfoChgItem but
	/// numbers them 2 and 3 instead of 2 and 1. Any code that copies between the two must therefore
	/// go by property, since enabled sits at a different tag in each.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityInfoItem")]
	public class ActivityInfoItem : global::ProtoBuf.IExtensible
	{
		public ActivityInfoItem() {}

		private int _left_cd_sec;
		/// <summary>
		/// A left_cd_sec of 0 is omitted as the default, so a reader sees 0 whether the sender
		/// wrote 0 or never set it. Negative values are legal for int, but TwosComplement
		/// sign-extends them to a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_cd_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_cd_sec
		{
			get { return _left_cd_sec; }
			set { _left_cd_sec = value; }
		}

		private int _join_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"join_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int join_times
		{
			get { return _join_times; }
			set { _join_times = value; }
		}

		private bool _enabled;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"enabled", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		private int _act_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"act_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int act_id
		{
			get { return _act_id; }
			set { _act_id = value; }
		}

		private int _max_pass_id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"max_pass_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_pass_id
		{
			get { return _max_pass_id; }
			set { _max_pass_id = value; }
		}

		/// <summary>
		/// The list is readonly and has no setter, so protobuf-net fills it by calling Add on the
		/// existing instance. Merging a second message into the same object appends its entries
		/// after the ones already there, and the list is not cleared first.
		/// </summary>
		private readonly List<int> _star = new List<int>();
		/// <summary>
		/// Without IsPacked, each element is written with its own key. For example, star = [3, 1]
		/// becomes 0x30 0x03 0x30 0x01, two bytes per small value. An empty list writes nothing,
		/// and the reader is left with the empty list from the initializer.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> star
		{
			get { return _star; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// itemid and count are two independent repeated fields. Nothing here keeps their lengths equal
	/// or links their entries, so any pairing by index is kept only by the code that fills and
	/// reads them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivitySaoDangAllItem")]
	public class ActivitySaoDangAllItem : global::ProtoBuf.IExtensible
	{
		public ActivitySaoDangAllItem() {}

		private readonly List<int> _itemid = new List<int>();
		/// <summary>
		/// Element order on the wire follows list order, and a reader appends elements in the order
		/// they arrive. The index of each entry is therefore preserved across a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> itemid
		{
			get { return _itemid; }
		}

		private readonly List<int> _count = new List<int>();
		/// <summary>
		/// Because this list is filled separately from itemid, a message carrying three itemid
		/// values and two count values deserializes without error. Any check for matching counts
		/// must be made by the caller.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> count
		{
			get { return _count; }
		}

		private int _type;
		/// <summary>
		/// type is the only scalar here. At 0 it is omitted, so a message with empty lists and type
		/// 0 serializes to zero bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// AreaItem uses tags 1 through 12. Every key therefore fits in one byte, since a tag below 16
	/// gives (tag &lt;&lt; 3) | wiretype below 128; adding a field at tag 16 or above would need a
	/// two-byte key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AreaItem")]
	public class AreaItem : global::ProtoBuf.IExtensible
	{
		public AreaItem() {}

		private int _rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private ulong _targetId;
		/// <summary>
		/// ulong with TwosComplement is a plain unsigned varint. Values above long.MaxValue, up to
		/// 18446744073709551615, take at most ten bytes and arrive unchanged, and 0 is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		private bool _flowered;
		/// <summary>
		/// flowered and worshiped at tags 4 and 5 are separate flags from the int counters flower
		/// and worship at tags 6 and 8. Each is omitted when false or zero, so it has its own
		/// default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"flowered", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool flowered
		{
			get { return _flowered; }
			set { _flowered = value; }
		}

		private bool _worshiped;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"worshiped", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool worshiped
		{
			get { return _worshiped; }
			set { _worshiped = value; }
		}

		private int _flower;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flower
		{
			get { return _flower; }
			set { _flower = value; }
		}

		/// <summary>
		/// The empty-string initializer matches DefaultValue(""), so an unset pvpsign is not
		/// written and reads back as "". If a caller assigns null, protobuf-net skips the field on
		/// write, and the receiver still sees "".
		/// </summary>
		private string _pvpsign = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"pvpsign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string pvpsign
		{
			get { return _pvpsign; }
			set { _pvpsign = value; }
		}

		private int _worship;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"worship", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int worship
		{
			get { return _worship; }
			set { _worship = value; }
		}

		private string _name = "";
		/// <summary>
		/// Strings are UTF-8 with a length prefix. name = "ab" is written as key 0x4A ((9 &lt;&lt;
		/// 3) | 2), length 0x02, then the two bytes, and the prefix counts UTF-8 bytes, not chars.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _power;
		/// <summary>
		/// power, fashion and heroid share the rules of the other ints: varint encoding, omitted
		/// when 0, and restored to 0 by the field default when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		private int _fashion;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fashion
		{
			get { return _fashion; }
			set { _fashion = value; }
		}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// DailyTaskItemData pairs state with task_id. When both are 0 the message encodes to nothing,
	/// and a receiver cannot tell it apart from a message in which neither was set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskItemData")]
	public class DailyTaskItemData : global::ProtoBuf.IExtensible
	{
		public DailyTaskItemData() {}

		private int _state;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}

		private int _task_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int task_id
		{
			get { return _task_id; }
			set { _task_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The contract name "formationitem" is lowercase, but it still only affects schema output.
	/// Only the tags of heroid (1) and pos (2) are on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"formationitem")]
	public class formationitem : global::ProtoBuf.IExtensible
	{
		public formationitem() {}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private int _pos;
		/// <summary>
		/// A pos of 0 is omitted like any default. If 0 is a meaningful position, it is still
		/// restored to 0 on read through the field default, so the value survives even though no
		/// bytes were sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// reportitem carries ten optional fields at tags 1 through 10. The fields are written in
	/// ascending tag order, and the reader accepts them in any order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reportitem")]
	public class reportitem : global::ProtoBuf.IExtensible
	{
		public reportitem() {}

		private int _icon;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _power;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		private int _rank_chg;
		/// <summary>
		/// rank_chg is a signed int with TwosComplement, so a change of -3 is sign-extended and
		/// takes ten varint bytes, while +3 takes one. Switching to ZigZag would change the bytes
		/// every peer expects.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rank_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_chg
		{
			get { return _rank_chg; }
			set { _rank_chg = value; }
		}

		private int _rank_npc;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank_npc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_npc
		{
			get { return _rank_npc; }
			set { _rank_npc = value; }
		}

		private int _reportid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reportid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reportid
		{
			get { return _reportid; }
			set { _reportid = value; }
		}

		private bool _sucess;
		/// <summary>
		/// The property keeps the name sucess, and the tag-7 wire name matches it. A true value
		/// adds two bytes to the message, and false adds none.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sucess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool sucess
		{
			get { return _sucess; }
			set { _sucess = value; }
		}

		private int _time;
		/// <summary>
		/// time is a signed 32-bit int, so any value it carries is limited to -2147483648 through
		/// 2147483647. Values at or above 2^28 need five varint bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _xvalue;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"xvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int xvalue
		{
			get { return _xvalue; }
			set { _xvalue = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// level and type are uint here, while other messages use int for similar fields. A uint above
	/// int.MaxValue still encodes as an unsigned varint of up to five bytes, but it would overflow
	/// a cast to int on the reading side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestBuyOrGetItem")]
	public class RequestBuyOrGetItem : global::ProtoBuf.IExtensible
	{
		public RequestBuyOrGetItem() {}

		private uint _level;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint level
		{
			get { return _level; }
			set { _level = value; }
		}

		private uint _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestMailTakeItem")]
	public class RequestMailTakeItem : global::ProtoBuf.IExtensible
	{
		public RequestMailTakeItem() {}

		/// <summary>
		/// id is the message's only field, so an id of 0 is omitted and the whole request
		/// serializes to zero bytes. A receiver sees the same empty message as one that was never
		/// filled.
		/// </summary>
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetBuyPtItem mixes an int flag with a separate bool is_spec. Each is encoded independently
	/// and each is dropped at its default, 0 or false.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyPtItem")]
	public class RetBuyPtItem : global::ProtoBuf.IExtensible
	{
		public RetBuyPtItem() {}

		private int _flag;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flag
		{
			get { return _flag; }
			set { _flag = value; }
		}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private bool _is_spec;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_spec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_spec
		{
			get { return _is_spec; }
			set { _is_spec = value; }
		}

		private int _itemid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private int _num;
		/// <summary>
		/// num and itemid are sent as two unrelated optional fields. A message may carry one
		/// without the other, and the missing one reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The tags of RetCliRankItem run 1 to 6 in alphabetical field order: floor, icon, name, score,
	/// userid, viplv. A new field needs an unused tag, not an insertion into this sequence.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliRankItem")]
	public class RetCliRankItem : global::ProtoBuf.IExtensible
	{
		public RetCliRankItem() {}

		private int _floor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _score;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		private ulong _userid;
		/// <summary>
		/// userid is a ulong like AreaItem.targetId and RequestMailTakeItem.id. It is a 64-bit
		/// unsigned varint, and 0 is omitted and read back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong userid
		{
			get { return _userid; }
			set { _userid = value; }
		}

		private int _viplv;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int viplv
		{
			get { return _viplv; }
			set { _viplv = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetRedPointItem holds a bool has_point at tag 1 and an int type at tag 2. A message for type
	/// 0 with has_point false is empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRedPointItem")]
	public class RetRedPointItem : global::ProtoBuf.IExtensible
	{
		public RetRedPointItem() {}

		private bool _has_point;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"has_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool has_point
		{
			get { return _has_point; }
			set { _has_point = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// SwimmingPoolPartyRankItem has six optional fields at tags 1 through 6. Ints are varints and
	/// name is a length-prefixed UTF-8 string; each is skipped at its default and restored from the
	/// field initializer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SwimmingPoolPartyRankItem")]
	public class SwimmingPoolPartyRankItem : global::ProtoBuf.IExtensible
	{
		public SwimmingPoolPartyRankItem() {}

		private int _icon;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private int _island_cnt;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"island_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int island_cnt
		{
			get { return _island_cnt; }
			set { _island_cnt = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private string _name = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _rank;
		/// <summary>
		/// rank and score are independent ints, and nothing in the message ties one to the other.
		/// Any ordering of a list of these items by rank or score is done by the code that builds
		/// or reads them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private int _score;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// upitem holds itemid at tag 1 and itemnum at tag 2. A message with itemid 5 and itemnum 0
	/// carries only the two bytes 0x08 0x05, and the reader restores itemnum to 0 from the field
	/// default.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"upitem")]
	public class upitem : global::ProtoBuf.IExtensible
	{
		public upitem() {}

		private int _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private int _itemnum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemnum
		{
			get { return _itemnum; }
			set { _itemnum = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// As in the other classes, the extension store lets this item pass unknown tags through a
		/// serialize, deserialize and serialize cycle without losing them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
