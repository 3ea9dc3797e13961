/*
 * Defines the protobuf-net message contracts for consortia battles: a battle-info reply, a
 * battle-list request and reply made of list items, a position-change request and reply, a paged
 * battle-report request and reply whose items nest two role records, and an exchange-list request
 * with exchange and sender records. Each class only holds data. Scalar members are getters and
 * setters over private fields, and repeated members expose a readonly list that callers fill with
 * Add. Every class keeps an extension slot for fields it does not know. The wire layout is set
 * only by the ProtoMember numbers and data formats. Classes depend on one another only through
 * nesting: RetConsortiaBattleList holds ConsortiaBattleListItem, and RetConsortiaBattleReportList
 * holds ConsortiaBattleReportItem, which holds two ConsortiaBattleReportRoleItem values.
 */
namespace MsgPb

{

	/// <summary>
	/// Reply with one battle's summary for both sides: a result code, per-position counts, the
	/// rival's id and name, scores, four win/lose lists, and two flags. Its tag numbers differ from
	/// ConsortiaBattleListItem even where the member names match, so moving data between the two
	/// must go property by property, never by reusing bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBattleInfo")]
	public class RetConsortiaBattleInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this parameterless constructor while
		/// deserializing, so removing it or adding required parameters breaks reading.
		/// </summary>
		public RetConsortiaBattleInfo() {}
		
		/// <summary>
		/// Not required and defaulting to 0, so a zero code is left off the wire. The receiver
		/// still reads 0, because the field starts at 0.
		/// </summary>
		private int _retcode;
		/// <summary>
		/// TwosComplement is a plain varint. Small positive codes take one byte, but any negative
		/// code takes ten bytes, because the sign is extended to 64 bits.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}
		/// <summary>
		/// Readonly and created with the object, so the property never returns null. Deserializing
		/// appends elements, so reading into an instance that already holds data adds to it instead
		/// of replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _battle_position_count = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// This member is not packed, so each element is written with its own tag. For example,
		/// three counts become three separate tag-plus-varint entries under field 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"battle_position_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> battle_position_count
		{
			get { return _battle_position_count; }
		}
		/// <summary>
		/// An unsigned 64-bit id sent as a varint. Zero is the default and is not written, so a
		/// zero id looks the same as an absent one.
		/// </summary>
		private ulong _rival_consortia_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rival_consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong rival_consortia_id
		{
			get { return _rival_consortia_id; }
			set { _rival_consortia_id = value; }
		}
		/// <summary>
		/// Starts as an empty string rather than null. Because the DefaultValue is "", an empty
		/// name is not written, and the reader keeps its own empty string.
		/// </summary>
		private string _rival_consortia_name = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rival_consortia_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string rival_consortia_name
		{
			get { return _rival_consortia_name; }
			set { _rival_consortia_name = value; }
		}
		/// <summary>
		/// The rival's per-position counts use tag 5. Nothing here ties their length to
		/// battle_position_count, so readers must not assume the two lists line up.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _rival_battle_position_count = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(5, Name=@"rival_battle_position_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_battle_position_count
		{
			get { return _rival_battle_position_count; }
		}
	
		/// <summary>
		/// Default format for a bool is a one-byte varint holding 0 or 1. false matches the default
		/// and is skipped.
		/// </summary>
		private bool _has_join;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"has_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool has_join
		{
			get { return _has_join; }
			set { _has_join = value; }
		}
		/// <summary>
		/// Both scores are signed ints with default 0. A zero score is omitted and read back as 0.
		/// </summary>
		private int _self_battle_score;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"self_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int self_battle_score
		{
			get { return _self_battle_score; }
			set { _self_battle_score = value; }
		}
		private int _rival_battle_score;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rival_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rival_battle_score
		{
			get { return _rival_battle_score; }
			set { _rival_battle_score = value; }
		}
		/// <summary>
		/// Tags 9 to 12 hold four lists that are independent on the wire. No count or ordering rule
		/// links them, so code that indexes them together must check each length itself.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _self_win_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(9, Name=@"self_win_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> self_win_times
		{
			get { return _self_win_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _self_lose_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(10, Name=@"self_lose_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> self_lose_times
		{
			get { return _self_lose_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _rival_win_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"rival_win_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_win_times
		{
			get { return _rival_win_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _rival_lose_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(12, Name=@"rival_lose_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_lose_times
		{
			get { return _rival_lose_times; }
		}
	
		/// <summary>
		/// Tag 13 exists only in this reply and in RetConsortiaBattleReportList (tag 10 there). The
		/// list item has no such field.
		/// </summary>
		private bool _has_new_battle_report;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"has_new_battle_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool has_new_battle_report
		{
			get { return _has_new_battle_report; }
			set { _has_new_battle_report = value; }
		}
		/// <summary>
		/// Null until protobuf-net needs it. It then stores fields read from the stream that have
		/// no matching ProtoMember, so they survive a read and write back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member that passes the field by ref. This lets the library helper
		/// create and store the extension on first use when createIfMissing is true, and otherwise
		/// return what is already held.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// One row of the battle list. It adds the consortia's own id and name at tags 1 and 2, which
	/// shifts the rival id, name and counts to tags 4 to 6. It leaves out has_join and
	/// has_new_battle_report. Tags 7 to 12 match RetConsortiaBattleInfo.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaBattleListItem")]
	public class ConsortiaBattleListItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Needed by protobuf-net when it creates each element of RetConsortiaBattleList.items.
		/// </summary>
		public ConsortiaBattleListItem() {}
		
		/// <summary>
		/// This is the list's own consortia id. It is written only when non-zero.
		/// </summary>
		private ulong _consortia_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong consortia_id
		{
			get { return _consortia_id; }
			set { _consortia_id = value; }
		}
		/// <summary>
		/// The empty default is not sent, so a row with no name reads back as "" and not null.
		/// </summary>
		private string _consortia_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"consortia_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string consortia_name
		{
			get { return _consortia_name; }
			set { _consortia_name = value; }
		}
		/// <summary>
		/// Readonly list at tag 3 that is filled by appending during deserialization. Each value is
		/// written with its own tag.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _battle_position_count = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(3, Name=@"battle_position_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> battle_position_count
		{
			get { return _battle_position_count; }
		}
	
		/// <summary>
		/// Tag 4 here but tag 3 in RetConsortiaBattleInfo. A copy that reuses tag numbers would
		/// land the id in the wrong field.
		/// </summary>
		private ulong _rival_consortia_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rival_consortia_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong rival_consortia_id
		{
			get { return _rival_consortia_id; }
			set { _rival_consortia_id = value; }
		}
		/// <summary>
		/// Tag 5 here and tag 4 in RetConsortiaBattleInfo, with the same empty-string default and
		/// omission rule.
		/// </summary>
		private string _rival_consortia_name = string.Empty;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rival_consortia_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string rival_consortia_name
		{
			get { return _rival_consortia_name; }
			set { _rival_consortia_name = value; }
		}
		/// <summary>
		/// Tag 6 here and tag 5 in RetConsortiaBattleInfo.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _rival_battle_position_count = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(6, Name=@"rival_battle_position_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_battle_position_count
		{
			get { return _rival_battle_position_count; }
		}
	
		/// <summary>
		/// Same tag, 7, as in RetConsortiaBattleInfo, so only the earlier members are shifted.
		/// </summary>
		private int _self_battle_score;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"self_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int self_battle_score
		{
			get { return _self_battle_score; }
			set { _self_battle_score = value; }
		}
		/// <summary>
		/// Tag 8, which matches RetConsortiaBattleInfo.
		/// </summary>
		private int _rival_battle_score;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rival_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rival_battle_score
		{
			get { return _rival_battle_score; }
			set { _rival_battle_score = value; }
		}
		/// <summary>
		/// Tags 9 to 12 repeat the win/lose lists of RetConsortiaBattleInfo with the same numbers.
		/// Each list is filled on its own.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _self_win_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(9, Name=@"self_win_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> self_win_times
		{
			get { return _self_win_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _self_lose_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(10, Name=@"self_lose_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> self_lose_times
		{
			get { return _self_lose_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _rival_win_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(11, Name=@"rival_win_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_win_times
		{
			get { return _rival_win_times; }
		}
	
		private readonly global::System.Collections.Generic.List<int> _rival_lose_times = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(12, Name=@"rival_lose_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> rival_lose_times
		{
			get { return _rival_lose_times; }
		}
		/// <summary>
		/// Holds unknown fields for this row, so a field added later to a list item is kept when
		/// the row is written back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Request with no members of its own. Serialized, it is an empty payload unless extension data
	/// was attached.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBattleList")]
	public class ReqConsortiaBattleList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// With no members, deserializing leaves a bare instance and only fills the extension slot
		/// if unknown fields arrive.
		/// </summary>
		public ReqConsortiaBattleList() {}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Reply to ReqConsortiaBattleList: a result code plus a list of ConsortiaBattleListItem rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBattleList")]
	public class RetConsortiaBattleList : global::ProtoBuf.IExtensible
	{
		public RetConsortiaBattleList() {}
		
		/// <summary>
		/// Same omission rule as the other result codes: 0 is not written, and the reader sees 0.
		/// </summary>
		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}
		/// <summary>
		/// Each row is written as a separate length-delimited nested message under tag 2, in list
		/// order. Deserializing appends rows in the order they arrive.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MsgPb.ConsortiaBattleListItem> _items = new global::System.Collections.Generic.List<MsgPb.ConsortiaBattleListItem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.ConsortiaBattleListItem> items
		{
			get { return _items; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Request holding two position/id pairs, src and dst. All four are unsigned and independent on
	/// the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBattleChangePosition")]
	public class ReqConsortiaBattleChangePosition : global::ProtoBuf.IExtensible
	{
		public ReqConsortiaBattleChangePosition() {}
		
		/// <summary>
		/// An unsigned value written as a varint. 0 is the default and is skipped, so position 0
		/// cannot be told apart from an unset position once received.
		/// </summary>
		private uint _src_pos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"src_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint src_pos
		{
			get { return _src_pos; }
			set { _src_pos = value; }
		}
		/// <summary>
		/// Same zero-omission rule as src_pos. An id of 0 is not sent.
		/// </summary>
		private uint _src_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"src_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint src_id
		{
			get { return _src_id; }
			set { _src_id = value; }
		}
		/// <summary>
		/// The destination pair uses tags 3 and 4. It has the same uint varint encoding and default
		/// as the source pair.
		/// </summary>
		private uint _dst_pos;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dst_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint dst_pos
		{
			get { return _dst_pos; }
			set { _dst_pos = value; }
		}
		/// <summary>
		/// A zero dst_id is omitted like the others, so the receiver reads 0 whether or not the
		/// sender set it.
		/// </summary>
		private uint _dst_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dst_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(uint))]
		public uint dst_id
		{
			get { return _dst_id; }
			set { _dst_id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Reply carrying only a result code, with no echo of the positions or ids that were sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBattleChangePosition")]
	public class RetConsortiaBattleChangePosition : global::ProtoBuf.IExtensible
	{
		public RetConsortiaBattleChangePosition() {}
		
		/// <summary>
		/// A zero code is omitted, and a negative code costs ten bytes as a varint.
		/// </summary>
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
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Paged report request: a bool flag, a page number and a position, all optional and omitted at
	/// their defaults.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaBattleReportList")]
	public class ReqConsortiaBattleReportList : global::ProtoBuf.IExtensible
	{
		public ReqConsortiaBattleReportList() {}
		
		/// <summary>
		/// false is the default and is not written, so only a true flag shows up on the wire.
		/// </summary>
		private bool _is_last;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_last", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool is_last
		{
			get { return _is_last; }
			set { _is_last = value; }
		}
		/// <summary>
		/// Page 0 is not written and reads back as 0. The class does not check the sign or range of
		/// the page number.
		/// </summary>
		private int _page_nr;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int page_nr
		{
			get { return _page_nr; }
			set { _page_nr = value; }
		}
		/// <summary>
		/// Tag 3 here. The matching report field uses tag 6 in ConsortiaBattleReportItem.
		/// </summary>
		private int _battle_position;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int battle_position
		{
			get { return _battle_position; }
			set { _battle_position = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Role record nested twice in each report item, once for self and once for rival. It holds an
	/// id, name, level, icon and force value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaBattleReportRoleItem")]
	public class ConsortiaBattleReportRoleItem : global::ProtoBuf.IExtensible
	{
		public ConsortiaBattleReportRoleItem() {}
		
		/// <summary>
		/// A 64-bit varint id. 0 is omitted.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// An empty name is not written and is read back as "".
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// level, icon and force are signed ints. Each is left out when 0, and each takes ten bytes
		/// if negative.
		/// </summary>
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// Tag 5 is the last member. Fields beyond it that a sender adds go to the extension slot.
		/// </summary>
		private int _force;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int force
		{
			get { return _force; }
			set { _force = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// One battle report entry: two nested role records, a report id, the winner's id, a timestamp
	/// and a position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaBattleReportItem")]
	public class ConsortiaBattleReportItem : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net uses this constructor for each element of
		/// RetConsortiaBattleReportList.items.
		/// </summary>
		public ConsortiaBattleReportItem() {}
		
		/// <summary>
		/// Defaults to null, and a null is not written. If the sender leaves it out, it stays null
		/// after reading, so callers must check it before reading role fields.
		/// </summary>
		private MsgPb.ConsortiaBattleReportRoleItem _self = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public MsgPb.ConsortiaBattleReportRoleItem self
		{
			get { return _self; }
			set { _self = value; }
		}
		/// <summary>
		/// Same null rule as self. A report can arrive with either side missing.
		/// </summary>
		private MsgPb.ConsortiaBattleReportRoleItem _rival = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rival", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public MsgPb.ConsortiaBattleReportRoleItem rival
		{
			get { return _rival; }
			set { _rival = value; }
		}
		/// <summary>
		/// Signed id at tag 3. 0 is not written.
		/// </summary>
		private int _battle_report_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"battle_report_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int battle_report_id
		{
			get { return _battle_report_id; }
			set { _battle_report_id = value; }
		}
		/// <summary>
		/// Stored as a separate id. Nothing in this class checks that it equals self.role_id or
		/// rival.role_id, or that either role is present.
		/// </summary>
		private ulong _winner_role_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"winner_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong winner_role_id
		{
			get { return _winner_role_id; }
			set { _winner_role_id = value; }
		}
		/// <summary>
		/// A signed 32-bit value written as a varint. The class puts no unit or range on it, and 0
		/// is omitted.
		/// </summary>
		private int _timestamp;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}
		/// <summary>
		/// Tag 6 here and tag 3 in ReqConsortiaBattleReportList, so the two cannot be copied by tag
		/// number.
		/// </summary>
		private int _battle_position;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"battle_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int battle_position
		{
			get { return _battle_position; }
			set { _battle_position = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Reply to the report request: a result code, paging counters, a list of report items, rival
	/// details, two report totals and a new-report flag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetConsortiaBattleReportList")]
	public class RetConsortiaBattleReportList : global::ProtoBuf.IExtensible
	{
		public RetConsortiaBattleReportList() {}
		
		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}
		/// <summary>
		/// total, total_page and page_nr are separate ints. Nothing here checks them against each
		/// other or against items.Count, so a page may hold any number of items.
		/// </summary>
		private int _total;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int total
		{
			get { return _total; }
			set { _total = value; }
		}
		/// <summary>
		/// A zero total_page is omitted and reads back as 0, the same as when no page count was
		/// sent.
		/// </summary>
		private int _total_page;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"total_page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int total_page
		{
			get { return _total_page; }
			set { _total_page = value; }
		}
		/// <summary>
		/// Tag 4 here and tag 2 in the request. The reply's value is not tied to what the request
		/// asked for.
		/// </summary>
		private int _page_nr;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int page_nr
		{
			get { return _page_nr; }
			set { _page_nr = value; }
		}
		/// <summary>
		/// Report items are each written as a nested message under tag 5 and appended in arrival
		/// order on read. The list is never null.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MsgPb.ConsortiaBattleReportItem> _items = new global::System.Collections.Generic.List<MsgPb.ConsortiaBattleReportItem>();
		[global::ProtoBuf.ProtoMember(5, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.ConsortiaBattleReportItem> items
		{
			get { return _items; }
		}
	
		/// <summary>
		/// Rival name at tag 6. An empty string is omitted.
		/// </summary>
		private string _rival_consortia_name = string.Empty;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rival_consortia_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string rival_consortia_name
		{
			get { return _rival_consortia_name; }
			set { _rival_consortia_name = value; }
		}
		/// <summary>
		/// A signed score. 0 is left off the wire.
		/// </summary>
		private int _rival_battle_score;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rival_battle_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int rival_battle_score
		{
			get { return _rival_battle_score; }
			set { _rival_battle_score = value; }
		}
		/// <summary>
		/// last_report_total and report_total are two separate counts at tags 8 and 9. No relation
		/// between them, or to total, is enforced.
		/// </summary>
		private int _last_report_total;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"last_report_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int last_report_total
		{
			get { return _last_report_total; }
			set { _last_report_total = value; }
		}
		private int _report_total;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"report_total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int report_total
		{
			get { return _report_total; }
			set { _report_total = value; }
		}
	
		/// <summary>
		/// Tag 10 here and tag 13 in RetConsortiaBattleInfo. false is not sent.
		/// </summary>
		private bool _has_new_battle_report;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"has_new_battle_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool has_new_battle_report
		{
			get { return _has_new_battle_report; }
			set { _has_new_battle_report = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Exchange-list request whose only member is a page number.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqConsortiaExchangeList")]
	public class ReqConsortiaExchangeList : global::ProtoBuf.IExtensible
	{
		public ReqConsortiaExchangeList() {}
		
		/// <summary>
		/// Page 0 is not written and reads back as 0.
		/// </summary>
		private int _page_nr;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int page_nr
		{
			get { return _page_nr; }
			set { _page_nr = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Exchange record with role id, name, level, icon, a count and a hero id. It shares tags 1 to
	/// 4 with the report role record but differs at tags 5 and 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaExchangeItem")]
	public class ConsortiaExchangeItem : global::ProtoBuf.IExtensible
	{
		public ConsortiaExchangeItem() {}
		
		/// <summary>
		/// A 64-bit id. Zero is omitted.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// An empty name is omitted and read back as "".
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// level and icon are signed varints, and 0 is not written.
		/// </summary>
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// Tag 5 is get_count here, while the report role record uses tag 5 for force. A role
		/// record and an exchange item are not interchangeable on the wire.
		/// </summary>
		private int _get_count;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"get_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int get_count
		{
			get { return _get_count; }
			set { _get_count = value; }
		}
		/// <summary>
		/// hero_id at tag 6 exists only in this record. 0 is omitted.
		/// </summary>
		private int _hero_id;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}
		/// <summary>
		/// Holds fields beyond tag 6 that arrive from a sender.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	
	/// <summary>
	/// Sender record: the same four role fields at tags 1 to 4, plus an is_new flag at tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ConsortiaExchangeSenderItem")]
	public class ConsortiaExchangeSenderItem : global::ProtoBuf.IExtensible
	{
		public ConsortiaExchangeSenderItem() {}
		
		/// <summary>
		/// A varint id. A zero role_id is not written.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}
		/// <summary>
		/// An empty name is skipped on write, like the other string members.
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// level and icon follow the same zero-omission rule as in the other role records.
		/// </summary>
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		/// <summary>
		/// Tag 5 is a bool here but an int in the other two role-shaped records. A stream of one
		/// type read as another misreads that field.
		/// </summary>
		private bool _is_new;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool is_new
		{
			get { return _is_new; }
			set { _is_new = value; }
		}
		/// <summary>
		/// Unknown fields read for a sender are kept here and written back on the next
		/// serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
