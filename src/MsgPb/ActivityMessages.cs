// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// ActivityArrowResult is a protobuf-net message with one repeated member and six int scalars.
	/// The Name given to ProtoContract labels the contract in schemas and is not written on the
	/// wire, where each member is known only by its tag. Renaming the class or a property leaves
	/// the bytes unchanged, while changing a tag number makes old and new readers disagree.
	/// [Serializable] also opens the class to .NET's own serializers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityArrowResult")]
	public class ActivityArrowResult : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net creates each instance through this public parameterless constructor before
		/// it reads any field. The field initializers run as part of it, which is how the readonly
		/// lists below already exist, empty, by the time decoded elements are added to them.
		/// </summary>
		public ActivityArrowResult() {}

		/// <summary>
		/// kill_cnt has only a getter, so on reading protobuf-net fetches this list and calls Add
		/// for each decoded ArrowKillCount in wire order. Merging a second payload into the same
		/// instance therefore appends rather than replaces. Each element goes out as key (1
		/// &lt;&lt; 3) | 2 = 0x0A, then a length varint, then the element's bytes; an empty list
		/// writes nothing.
		/// </summary>
		private readonly List<global::MsgPb.ArrowKillCount> _kill_cnt = new List<global::MsgPb.ArrowKillCount>();
		[global::ProtoBuf.ProtoMember(1, Name=@"kill_cnt", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ArrowKillCount> kill_cnt
		{
			get { return _kill_cnt; }
		}

		private int _crit_hit_cnt;
		/// <summary>
		/// IsRequired = false together with a DefaultValue of 0 makes protobuf-net skip the member
		/// while it holds 0. A zero count therefore costs no bytes, and an absent field reads back
		/// as the field's initial 0, so a receiver cannot tell "sent as 0" from "not sent". A value
		/// of 3 becomes key (2 &lt;&lt; 3) | 0 = 0x10 followed by 0x03.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"crit_hit_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int crit_hit_cnt
		{
			get { return _crit_hit_cnt; }
			set { _crit_hit_cnt = value; }
		}

		private int _energy;
		/// <summary>
		/// TwosComplement writes the int as a plain varint: seven bits per byte, low bits first,
		/// with the high bit set on every byte except the last. energy = 150 therefore becomes key
		/// 0x18, then 0x96 0x01. A negative value is sign-extended to 64 bits before encoding, so
		/// -1 takes ten bytes after the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}

		private int _hit_cnt;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hit_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hit_cnt
		{
			get { return _hit_cnt; }
			set { _hit_cnt = value; }
		}

		private int _left_arrow_cnt;
		/// <summary>
		/// Members are written in tag order, here 1 to 7, but a reader accepts them in any order.
		/// If a scalar tag appears twice, the later value overwrites the earlier one. A tag this
		/// class does not declare is kept in extensionObject rather than rejected.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"left_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_arrow_cnt
		{
			get { return _left_arrow_cnt; }
			set { _left_arrow_cnt = value; }
		}

		private int _score;
		/// <summary>
		/// A score of 1000 takes two bytes after key 0x30. 1000 &amp; 0x7F = 0x68 gains the
		/// continuation bit to give 0xE8, and 1000 &gt;&gt; 7 = 7 gives 0x07.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		private int _use_arrow_cnt;
		/// <summary>
		/// use_arrow_cnt and left_arrow_cnt are separate tags with no link in the format. Nothing
		/// in this class checks one against the other, so any relation between them is up to the
		/// code that fills and reads the message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"use_arrow_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int use_arrow_cnt
		{
			get { return _use_arrow_cnt; }
			set { _use_arrow_cnt = value; }
		}

		/// <summary>
		/// Holds the raw bytes of fields whose tags this class does not declare. protobuf-net
		/// writes them back when the same instance is serialized again, so a message passed on
		/// keeps data this contract does not model.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// An explicit interface implementation, so it is reached through IExtensible, as
		/// protobuf-net does, and not as a public member. The store is created only when
		/// createIfMissing is true and none exists yet. Otherwise the current one is returned, and
		/// it stays null while nothing unknown has been read.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ActivityInfoChg carries only the items list under tag 1. With no items the serialized
	/// message is zero bytes long. Those zero bytes decode to a valid instance whose items list is
	/// empty, not null, because the field initializer creates it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActivityInfoChg")]
	public class ActivityInfoChg : global::ProtoBuf.IExtensible
	{
		public ActivityInfoChg() {}

		private readonly List<global::MsgPb.ActivityInfoChgItem> _items = new List<global::MsgPb.ActivityInfoChgItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ActivityInfoChgItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ArrowKillCount is the element type of ActivityArrowResult.kill_cnt. With id 2 and count 5
	/// its body is 0x08 0x02 0x10 0x05, four bytes, and the parent writes 0x0A 0x04 in front of it.
	/// An element whose id and count are both 0 has an empty body yet still counts as one entry of
	/// the list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArrowKillCount")]
	public class ArrowKillCount : global::ProtoBuf.IExtensible
	{
		public ArrowKillCount() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// DailyTaskData is the element type of RetDailyTaskList.dailytask and itself holds a list of
	/// DailyTaskItemData. A daily task reply therefore nests messages two levels deep, each level
	/// behind its own length prefix, with progress travelling beside items as tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DailyTaskData")]
	public class DailyTaskData : global::ProtoBuf.IExtensible
	{
		public DailyTaskData() {}

		/// <summary>
		/// For a list of messages, DataFormat.Default means length-prefixed nested messages.
		/// Repeated members carry no IsRequired flag, because an empty list is simply absent from
		/// the bytes.
		/// </summary>
		private readonly List<global::MsgPb.DailyTaskItemData> _items = new List<global::MsgPb.DailyTaskItemData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.DailyTaskItemData> items
		{
			get { return _items; }
		}

		private int _progress;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress
		{
			get { return _progress; }
			set { _progress = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// GoldEggExtraAward appears as tag 5 of RetDynamicActivityGetAward, where it stays null unless
	/// that tag was on the wire. need_reset is an int rather than a bool, so whatever value the
	/// sender puts there reaches the reader unchanged, and 0 is left unwritten.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoldEggExtraAward")]
	public class GoldEggExtraAward : global::ProtoBuf.IExtensible
	{
		public GoldEggExtraAward() {}

		private int _need_reset;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"need_reset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int need_reset
		{
			get { return _need_reset; }
			set { _need_reset = value; }
		}

		/// <summary>
		/// today_awards is a repeated nested message filled through its getter. Decoding into an
		/// instance that already holds awards keeps the old entries ahead of the new ones, so an
		/// instance reused across messages accumulates entries unless the list is cleared.
		/// </summary>
		private readonly List<global::MsgPb.ItemStruct> _today_awards = new List<global::MsgPb.ItemStruct>();
		[global::ProtoBuf.ProtoMember(2, Name=@"today_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ItemStruct> today_awards
		{
			get { return _today_awards; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyDailyTaskFinish")]
	public class NotifyDailyTaskFinish : global::ProtoBuf.IExtensible
	{
		public NotifyDailyTaskFinish() {}

		/// <summary>
		/// A List&lt;int&gt; with DataFormat.Default is written as varints, with one key per
		/// element because no packing is requested. Task ids 5 and 7 become 0x08 0x05 0x08 0x07.
		/// Duplicate ids stay as separate entries in wire order; the contract imposes no ordering
		/// or uniqueness.
		/// </summary>
		private readonly List<int> _task_id = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> task_id
		{
			get { return _task_id; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// NotifyWorkdayWelfareFinish carries a single int id. The id in RequestTakeAwardWorkdayWelfare
	/// is a uint and the one in WorkdayWelfareInfo is an int. For values from 0 to int.MaxValue,
	/// all three produce identical varint bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyWorkdayWelfareFinish")]
	public class NotifyWorkdayWelfareFinish : global::ProtoBuf.IExtensible
	{
		public NotifyWorkdayWelfareFinish() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// NoviceGoalData is the element type of RetNoviceGoalList.task_list, with three int scalars
	/// under tags 1 to 3. An element with progress, state and task_id all 0 has an empty body but
	/// still appears in the list, so the list length counts every element, including empty ones.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NoviceGoalData")]
	public class NoviceGoalData : global::ProtoBuf.IExtensible
	{
		public NoviceGoalData() {}

		private int _progress;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int progress
		{
			get { return _progress; }
			set { _progress = value; }
		}

		private int _state;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}

		private int _task_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// The contract keeps its lower-case name, as does retAcceptJoin. Names are not on the wire, so
	/// only tag 1 for teamid has to agree with the peer's definition. A teamid of 0 is not sent,
	/// which leaves a zero-byte payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqAcceptJoin")]
	public class reqAcceptJoin : global::ProtoBuf.IExtensible
	{
		public reqAcceptJoin() {}

		private int _teamid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"teamid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int teamid
		{
			get { return _teamid; }
			set { _teamid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ReqActivityInfo declares no members, so serializing a new instance yields zero bytes. Any
	/// fields that do arrive with it are kept in its extensionObject rather than dropped. The same
	/// holds for ReqDayChargeGet, ReqNoviceGoalList, ReqSwimmingPoolPartyInfo, RequeryptInfo and
	/// RequestWorkdayWelfareList.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqActivityInfo")]
	public class ReqActivityInfo : global::ProtoBuf.IExtensible
	{
		public ReqActivityInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// buy_times is tag 1 here but tag 2 in RetBuyGold. Tags are scoped to their own message, so
	/// the same name under different numbers causes no clash on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyGold")]
	public class ReqBuyGold : global::ProtoBuf.IExtensible
	{
		public ReqBuyGold() {}

		private int _buy_times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy_times
		{
			get { return _buy_times; }
			set { _buy_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ReqBuyPt, ReqDailyTaskAward, ReqDailyTaskBoxAward and ReqDailyTaskList each carry a single
	/// int under tag 1. Each serializes to exactly two bytes for values 1 to 127 (for example 0x08
	/// 0x05 for 5) and to zero bytes for 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyPt")]
	public class ReqBuyPt : global::ProtoBuf.IExtensible
	{
		public ReqBuyPt() {}

		private int _ptype;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ptype
		{
			get { return _ptype; }
			set { _ptype = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDailyTaskAward")]
	public class ReqDailyTaskAward : global::ProtoBuf.IExtensible
	{
		public ReqDailyTaskAward() {}

		private int _task_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDailyTaskBoxAward")]
	public class ReqDailyTaskBoxAward : global::ProtoBuf.IExtensible
	{
		public ReqDailyTaskBoxAward() {}

		/// <summary>
		/// box_id is a single int, while RetDailyTaskList.award_box_id is a repeated int under tag
		/// 3. The contracts themselves set no link between the two.
		/// </summary>
		private int _box_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"box_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int box_id
		{
			get { return _box_id; }
			set { _box_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDailyTaskList")]
	public class ReqDailyTaskList : global::ProtoBuf.IExtensible
	{
		public ReqDailyTaskList() {}

		private int _class_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"class_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int class_type
		{
			get { return _class_type; }
			set { _class_type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDayChargeGet")]
	public class ReqDayChargeGet : global::ProtoBuf.IExtensible
	{
		public ReqDayChargeGet() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ReqGoldIslandEnd mixes wire types: hurt_percent is fixed32 (wire type 5), star is a varint
	/// and success is a one-byte varint bool, each under its own tag. All three are skipped at
	/// their defaults, so a new instance with nothing set serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGoldIslandEnd")]
	public class ReqGoldIslandEnd : global::ProtoBuf.IExtensible
	{
		public ReqGoldIslandEnd() {}

		private float _hurt_percent;
		/// <summary>
		/// A float is written as four little-endian IEEE 754 bytes whatever its value, so 0.5f
		/// becomes key (1 &lt;&lt; 3) | 5 = 0x0D followed by 00 00 00 3F. FixedSize restates the
		/// only layout a float has. 0.0f equals the default and is left out, and the contract sets
		/// no range for the value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hurt_percent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float hurt_percent
		{
			get { return _hurt_percent; }
			set { _hurt_percent = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private bool _success;
		/// <summary>
		/// A bool is a varint of 0 or 1. true becomes 0x18 0x01, while false equals the default and
		/// is not written, so reading false cannot show whether the sender set it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool success
		{
			get { return _success; }
			set { _success = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ReqNoviceGoalAward carries task_id under tag 1. The same name sits under tag 3 in
	/// NoviceGoalData, which is consistent because tags belong to each message separately.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNoviceGoalAward")]
	public class ReqNoviceGoalAward : global::ProtoBuf.IExtensible
	{
		public ReqNoviceGoalAward() {}

		private int _task_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNoviceGoalList")]
	public class ReqNoviceGoalList : global::ProtoBuf.IExtensible
	{
		public ReqNoviceGoalList() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// ReqRebateInfo sends activity_id and index under tags 1 and 2, names that
	/// RetDynamicActivityGetAward carries under tags 4 and 3. Property order in a class need not
	/// follow tag numbers, since the attribute alone fixes each tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRebateInfo")]
	public class ReqRebateInfo : global::ProtoBuf.IExtensible
	{
		public ReqRebateInfo() {}

		private int _activity_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}

		private int _index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	/// <summary>
	/// island_id 12 with star 3 serializes as 0x08 0x0C 0x10 0x03. With island_id 0, only the two
	/// star bytes remain.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSwimmingPoolPartyEnd")]
	public class ReqSwimmingPoolPartyEnd : global::ProtoBuf.IExtensible
	{
		public ReqSwimmingPoolPartyEnd() {}

		private int _island_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"island_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int island_id
		{
			get { return _island_id; }
			set { _island_id = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSwimmingPoolPartyInfo")]
	public class ReqSwimmingPoolPartyInfo : global::ProtoBuf.IExtensible
	{
		public ReqSwimmingPoolPartyInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequeryptInfo")]
	public class RequeryptInfo : global::ProtoBuf.IExtensible
	{
		public RequeryptInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestTakeAwardWorkdayWelfare")]
	public class RequestTakeAwardWorkdayWelfare : global::ProtoBuf.IExtensible
	{
		public RequestTakeAwardWorkdayWelfare() {}

		/// <summary>
		/// A uint under TwosComplement is simply its unsigned varint, so 3000000000 fits in five
		/// bytes. The same bits in an int field would be negative and take ten.
		/// </summary>
		private uint _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint id
		{
			get { return _id; }
			set { _id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestWorkdayWelfareList")]
	public class RequestWorkdayWelfareList : global::ProtoBuf.IExtensible
	{
		public RequestWorkdayWelfareList() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// retAcceptJoin returns an int retcode under tag 1 and a nested retTeamClone under tag 2. The
	/// two are independent on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retAcceptJoin")]
	public class retAcceptJoin : global::ProtoBuf.IExtensible
	{
		public retAcceptJoin() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		/// <summary>
		/// chg defaults to null, and a null chg is not written. When tag 2 is absent the property
		/// stays null after decoding, so a reader has to check it before use whatever retcode
		/// holds.
		/// </summary>
		private global::MsgPb.retTeamClone _chg = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.retTeamClone chg
		{
			get { return _chg; }
			set { _chg = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetActivityInfo holds ActivityInfoItem entries under tag 1, while ActivityInfoChg holds
	/// ActivityInfoChgItem under the same tag. The element types differ, so the two lists do not
	/// match at the type level even though both payloads begin with key 0x0A.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetActivityInfo")]
	public class RetActivityInfo : global::ProtoBuf.IExtensible
	{
		public RetActivityInfo() {}

		private readonly List<global::MsgPb.ActivityInfoItem> _items = new List<global::MsgPb.ActivityInfoItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ActivityInfoItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetBuyGold holds one repeated int and five scalar ints. Nothing in the format ties the
	/// number of crit_multi entries to buy_times, click_gold_times or any other field; any such
	/// relation lives in the code that builds and reads the reply.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyGold")]
	public class RetBuyGold : global::ProtoBuf.IExtensible
	{
		public RetBuyGold() {}

		/// <summary>
		/// crit_multi values 2 and 3 are written 0x08 0x02 0x08 0x03. Elements equal to 0 are still
		/// written, because default-skipping applies to scalar members and not to list elements.
		/// </summary>
		private readonly List<int> _crit_multi = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"crit_multi", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> crit_multi
		{
			get { return _crit_multi; }
		}

		private int _buy_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy_times
		{
			get { return _buy_times; }
			set { _buy_times = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private int _activity_add_gold_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activity_add_gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity_add_gold_num
		{
			get { return _activity_add_gold_num; }
			set { _activity_add_gold_num = value; }
		}

		private int _add_gold_num;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"add_gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int add_gold_num
		{
			get { return _add_gold_num; }
			set { _add_gold_num = value; }
		}

		private int _click_gold_times;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"click_gold_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int click_gold_times
		{
			get { return _click_gold_times; }
			set { _click_gold_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetBuyGoldTimesChg holds only times, so a value of 0 produces an empty payload, and an empty
	/// payload decodes to times 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyGoldTimesChg")]
	public class RetBuyGoldTimesChg : global::ProtoBuf.IExtensible
	{
		public RetBuyGoldTimesChg() {}

		private int _times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetBuyPt holds a list of RetBuyPtItem under tag 1 and retcode under tag 2. With retcode 0
	/// and items present, the bytes contain just the list entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyPt")]
	public class RetBuyPt : global::ProtoBuf.IExtensible
	{
		public RetBuyPt() {}

		private readonly List<global::MsgPb.RetBuyPtItem> _items = new List<global::MsgPb.RetBuyPtItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetBuyPtItem> items
		{
			get { return _items; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// RetDailyTaskAward, RetDailyTaskBoxAward, RetFundEnable and RetNoviceGoalAward each hold only
	/// retcode under tag 1. Each serializes to zero bytes when retcode is 0, and an empty payload
	/// decodes to retcode 0. A retcode of -1 would take eleven bytes: the key plus ten varint
	/// bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDailyTaskAward")]
	public class RetDailyTaskAward : global::ProtoBuf.IExtensible
	{
		public RetDailyTaskAward() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDailyTaskBoxAward")]
	public class RetDailyTaskBoxAward : global::ProtoBuf.IExtensible
	{
		public RetDailyTaskBoxAward() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// RetDailyTaskList combines two lists and two scalars. dailytask (tag 1) and award_box_id (tag
	/// 3) are repeated, while activity_num (tag 2) and vip_get_times (tag 4) are ints. The lists
	/// fill through their getters in wire order, and the scalars read 0 whenever they were left
	/// out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDailyTaskList")]
	public class RetDailyTaskList : global::ProtoBuf.IExtensible
	{
		public RetDailyTaskList() {}

		private readonly List<global::MsgPb.DailyTaskData> _dailytask = new List<global::MsgPb.DailyTaskData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"dailytask", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.DailyTaskData> dailytask
		{
			get { return _dailytask; }
		}

		private int _activity_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"activity_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity_num
		{
			get { return _activity_num; }
			set { _activity_num = value; }
		}

		/// <summary>
		/// award_box_id is a list of plain ints written with one key per entry, so box ids 1, 2 and
		/// 3 take six bytes: 0x18 0x01 0x18 0x02 0x18 0x03.
		/// </summary>
		private readonly List<int> _award_box_id = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"award_box_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> award_box_id
		{
			get { return _award_box_id; }
		}

		private int _vip_get_times;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip_get_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_get_times
		{
			get { return _vip_get_times; }
			set { _vip_get_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetDayChargeGet holds itemid under tag 1 and retcode under tag 2. With both at 0 the payload
	/// is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDayChargeGet")]
	public class RetDayChargeGet : global::ProtoBuf.IExtensible
	{
		public RetDayChargeGet() {}

		private int _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// RetDynamicActivityGetAward combines two ints with four nested messages under tags 1, 5, 6
	/// and 7. Each nested message may be absent independently, and then reads as null. A reply with
	/// only award set, for example, leaves gold_egg_extra_award, selling_pro_extra and
	/// selling_week_extra null, so each needs its own null check.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDynamicActivityGetAward")]
	public class RetDynamicActivityGetAward : global::ProtoBuf.IExtensible
	{
		public RetDynamicActivityGetAward() {}

		private global::MsgPb.Award _award = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Award award
		{
			get { return _award; }
			set { _award = value; }
		}

		/// <summary>
		/// ret_code here, in RetptInfo and in RetRebateInfo is spelled with an underscore, while
		/// the other replies use retcode. Only tag numbers reach the wire, and they differ too: 2
		/// here, 4 in RetptInfo and 2 in RetRebateInfo.
		/// </summary>
		private int _ret_code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _index;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _activity_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int activity_id
		{
			get { return _activity_id; }
			set { _activity_id = value; }
		}

		private global::MsgPb.GoldEggExtraAward _gold_egg_extra_award = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold_egg_extra_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.GoldEggExtraAward gold_egg_extra_award
		{
			get { return _gold_egg_extra_award; }
			set { _gold_egg_extra_award = value; }
		}

		private global::MsgPb.SellingProExtra _selling_pro_extra = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"selling_pro_extra", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.SellingProExtra selling_pro_extra
		{
			get { return _selling_pro_extra; }
			set { _selling_pro_extra = value; }
		}

		private global::MsgPb.RetSellingWeekAwardExtra _selling_week_extra = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"selling_week_extra", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetSellingWeekAwardExtra selling_week_extra
		{
			get { return _selling_week_extra; }
			set { _selling_week_extra = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFundEnable")]
	public class RetFundEnable : global::ProtoBuf.IExtensible
	{
		public RetFundEnable() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// awards is a single Award message, not a list, despite its plural name. An absent tag 1
	/// leaves it null, while an absent gold_num reads 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGoldIslandEnd")]
	public class RetGoldIslandEnd : global::ProtoBuf.IExtensible
	{
		public RetGoldIslandEnd() {}

		private global::MsgPb.Award _awards = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Award awards
		{
			get { return _awards; }
			set { _awards = value; }
		}

		private int _gold_num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold_num
		{
			get { return _gold_num; }
			set { _gold_num = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetNoviceGoalAward")]
	public class RetNoviceGoalAward : global::ProtoBuf.IExtensible
	{
		public RetNoviceGoalAward() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// RetNoviceGoalList holds only task_list. An empty list and an absent one are the same zero
	/// bytes, and both decode to an empty, non-null list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetNoviceGoalList")]
	public class RetNoviceGoalList : global::ProtoBuf.IExtensible
	{
		public RetNoviceGoalList() {}

		private readonly List<global::MsgPb.NoviceGoalData> _task_list = new List<global::MsgPb.NoviceGoalData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"task_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.NoviceGoalData> task_list
		{
			get { return _task_list; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetptInfo has seven members. Two of them are repeated AwardUnit lists, pt_awards under tag 2
	/// and rank_awards under tag 3. They share an element type but not a tag, so each entry lands
	/// in the list its tag names, wherever it sits in the bytes, even when the two are interleaved.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetptInfo")]
	public class RetptInfo : global::ProtoBuf.IExtensible
	{
		public RetptInfo() {}

		private int _cktype;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cktype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cktype
		{
			get { return _cktype; }
			set { _cktype = value; }
		}

		private readonly List<global::MsgPb.AwardUnit> _pt_awards = new List<global::MsgPb.AwardUnit>();
		[global::ProtoBuf.ProtoMember(2, Name=@"pt_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.AwardUnit> pt_awards
		{
			get { return _pt_awards; }
		}

		private readonly List<global::MsgPb.AwardUnit> _rank_awards = new List<global::MsgPb.AwardUnit>();
		[global::ProtoBuf.ProtoMember(3, Name=@"rank_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.AwardUnit> rank_awards
		{
			get { return _rank_awards; }
		}

		private int _ret_code;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _free_times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"free_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int free_times
		{
			get { return _free_times; }
			set { _free_times = value; }
		}

		/// <summary>
		/// time_end is an int, so it holds at most 2147483647. A negative value takes ten varint
		/// bytes like any negative int in these messages.
		/// </summary>
		private int _time_end;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"time_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time_end
		{
			get { return _time_end; }
			set { _time_end = value; }
		}

		/// <summary>
		/// A string goes out as its UTF-8 bytes behind a length varint: "ab" under tag 7 is 0x3A
		/// 0x02 0x61 0x62. The "" initializer and DefaultValue("") mean an empty string is not sent
		/// and an absent tag 7 reads back as "" rather than null.
		/// </summary>
		private string _text_desc = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"text_desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string text_desc
		{
			get { return _text_desc; }
			set { _text_desc = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// rebate, ret_code and winrate are plain int varints under tags 1 to 3. None of them carries a
	/// fraction, and the contract sets no scale for them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRebateInfo")]
	public class RetRebateInfo : global::ProtoBuf.IExtensible
	{
		public RetRebateInfo() {}

		private int _rebate;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rebate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rebate
		{
			get { return _rebate; }
			set { _rebate = value; }
		}

		private int _ret_code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret_code
		{
			get { return _ret_code; }
			set { _ret_code = value; }
		}

		private int _winrate;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"winrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winrate
		{
			get { return _winrate; }
			set { _winrate = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// RetSwimmingPoolPartyEnd holds score alone under tag 1. A score of 0 yields an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSwimmingPoolPartyEnd")]
	public class RetSwimmingPoolPartyEnd : global::ProtoBuf.IExtensible
	{
		public RetSwimmingPoolPartyEnd() {}

		private int _score;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// RetSwimmingPoolPartyInfo holds four ints and one bool under tags 1 to 5. can_saodang reads
	/// false whenever tag 5 is absent, and each int reads 0 when left out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSwimmingPoolPartyInfo")]
	public class RetSwimmingPoolPartyInfo : global::ProtoBuf.IExtensible
	{
		public RetSwimmingPoolPartyInfo() {}

		private int _left_cd_sec;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"left_cd_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_cd_sec
		{
			get { return _left_cd_sec; }
			set { _left_cd_sec = value; }
		}

		private int _clothes_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"clothes_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int clothes_id
		{
			get { return _clothes_id; }
			set { _clothes_id = value; }
		}

		private int _join_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"join_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int join_times
		{
			get { return _join_times; }
			set { _join_times = value; }
		}

		private int _max_score;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_score
		{
			get { return _max_score; }
			set { _max_score = value; }
		}

		private bool _can_saodang;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"can_saodang", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool can_saodang
		{
			get { return _can_saodang; }
			set { _can_saodang = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncVipPaymentInfo")]
	public class SyncVipPaymentInfo : global::ProtoBuf.IExtensible
	{
		public SyncVipPaymentInfo() {}

		/// <summary>
		/// The elements are of game.modules.vip.VipPaymentInfo, a type outside MsgPb. protobuf-net
		/// encodes each element by that type's own contract, so it can only serialize this list if
		/// that type is described to it, by attributes or in its runtime model.
		/// </summary>
		private readonly List<global::game.modules.vip.VipPaymentInfo> _pay_info = new List<global::game.modules.vip.VipPaymentInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"pay_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.vip.VipPaymentInfo> pay_info
		{
			get { return _pay_info; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// SyncWorkdayWelfareList holds WorkdayWelfareInfo entries under tag 1, which keep their wire
	/// order, and week as an int under tag 2. Each entry's id is an int, while
	/// RequestTakeAwardWorkdayWelfare sends its id as a uint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncWorkdayWelfareList")]
	public class SyncWorkdayWelfareList : global::ProtoBuf.IExtensible
	{
		public SyncWorkdayWelfareList() {}

		private readonly List<global::MsgPb.WorkdayWelfareInfo> _workday_welfare = new List<global::MsgPb.WorkdayWelfareInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"workday_welfare", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.WorkdayWelfareInfo> workday_welfare
		{
			get { return _workday_welfare; }
		}

		private int _week;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"week", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int week
		{
			get { return _week; }
			set { _week = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorkdayWelfareInfo")]
	public class WorkdayWelfareInfo : global::ProtoBuf.IExtensible
	{
		public WorkdayWelfareInfo() {}

		/// <summary>
		/// A ulong varint takes up to ten bytes. 300 is written as 0xAC 0x02 after key 0x08, and
		/// values of 2^63 and above fill all ten bytes.
		/// </summary>
		private ulong _value;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// has_take_award and value are independent tags. An entry with value 0 and has_take_award
		/// false writes only its id, and with id 0 as well its body is empty.
		/// </summary>
		private bool _has_take_award;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"has_take_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool has_take_award
		{
			get { return _has_take_award; }
			set { _has_take_award = value; }
		}

		private int _id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// WorkdayWelfareOperateResult holds error alone under tag 1. An error of 0 leaves the payload
	/// empty, and an empty payload decodes to 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorkdayWelfareOperateResult")]
	public class WorkdayWelfareOperateResult : global::ProtoBuf.IExtensible
	{
		public WorkdayWelfareOperateResult() {}

		private int _error;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int error
		{
			get { return _error; }
			set { _error = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
