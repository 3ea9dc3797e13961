// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Holds one TitleData, which is written as a length-delimited sub-message under tag 1 (key
	/// byte 0x0A).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddNewTitle")]
	public class AddNewTitle : global::ProtoBuf.IExtensible
	{
		public AddNewTitle() {}

		/// <summary>
		/// Null until it is set or decoded. A message sent without tag 1 leaves it null, so check
		/// it before reading id or indate.
		/// </summary>
		private global::MsgPb.TitleData _data = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.TitleData data
		{
			get { return _data; }
			set { _data = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Names a title by id alone, whereas AddNewTitle carries the whole TitleData.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeleteTitle")]
	public class DeleteTitle : global::ProtoBuf.IExtensible
	{
		public DeleteTitle() {}

		private int _id;
		/// <summary>
		/// A signed varint. id 0 equals the DefaultValue and is never written, so a DeleteTitle
		/// with id 0 serializes to no bytes.
		/// </summary>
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
	/// Has no fields and writes zero bytes, so only the message type carries meaning.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeartBeat")]
	public class HeartBeat : global::ProtoBuf.IExtensible
	{
		public HeartBeat() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyForbidOnline")]
	public class NotifyForbidOnline : global::ProtoBuf.IExtensible
	{
		public NotifyForbidOnline() {}

		private long _end_time;
		/// <summary>
		/// A long sent as a varint. A negative value takes ten bytes, and 0 is omitted and reads
		/// back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		private string _reason = "";
		/// <summary>
		/// The "" initializer keeps the getter from returning null, and DefaultValue("") keeps an
		/// empty reason off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string reason
		{
			get { return _reason; }
			set { _reason = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfAchievementFinished")]
	public class NtfAchievementFinished : global::ProtoBuf.IExtensible
	{
		public NtfAchievementFinished() {}

		private int _id;
		/// <summary>
		/// A signed varint at tag 1. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private uint _timestamp;
		/// <summary>
		/// With TwosComplement, uint becomes a plain unsigned varint, so values above int.MaxValue
		/// take at most five bytes. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfAchievementList")]
	public class NtfAchievementList : global::ProtoBuf.IExtensible
	{
		public NtfAchievementList() {}

		/// <summary>
		/// Readonly and never null. Decoding appends each AchievementData found under tag 1, and
		/// merging into an existing instance adds to the entries already there.
		/// </summary>
		private readonly List<global::MsgPb.AchievementData> _achievement_list = new List<global::MsgPb.AchievementData>();
		/// <summary>
		/// Each entry is its own length-delimited record with key byte 0x0A. An empty list writes
		/// nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"achievement_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.AchievementData> achievement_list
		{
			get { return _achievement_list; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfGuideNode")]
	public class NtfGuideNode : global::ProtoBuf.IExtensible
	{
		public NtfGuideNode() {}

		private string _node = "";
		/// <summary>
		/// Tag 1 holds a length-delimited UTF-8 string. The initial "" is not written, so an empty
		/// node and a missing node read the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string node
		{
			get { return _node; }
			set { _node = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCreateRole")]
	public class ReqCreateRole : global::ProtoBuf.IExtensible
	{
		public ReqCreateRole() {}

		private int _gamezone;
		/// <summary>
		/// Tag 1, a signed varint. Zone 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gamezone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gamezone
		{
			get { return _gamezone; }
			set { _gamezone = value; }
		}

		private string _name = "";
		/// <summary>
		/// Tag 2. With zone 0 and an empty name, the whole request serializes to zero bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGuideNode")]
	public class ReqGuideNode : global::ProtoBuf.IExtensible
	{
		public ReqGuideNode() {}

		private string _node = "";
		/// <summary>
		/// This has the same single string at tag 1 as NtfGuideNode, so both types give identical
		/// bytes for the same node. Only the message type tells them apart.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string node
		{
			get { return _node; }
			set { _node = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLoginGate")]
	public class ReqLoginGate : global::ProtoBuf.IExtensible
	{
		public ReqLoginGate() {}

		private string _account = "";
		/// <summary>
		/// Tag 1, a length-delimited UTF-8 string. An empty account is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string account
		{
			get { return _account; }
			set { _account = value; }
		}

		private int _gamezone;
		/// <summary>
		/// Tags 2 to 4 are all signed int varints, and each one left at 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gamezone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gamezone
		{
			get { return _gamezone; }
			set { _gamezone = value; }
		}

		private int _logintype;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"logintype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int logintype
		{
			get { return _logintype; }
			set { _logintype = value; }
		}

		private int _tempid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tempid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tempid
		{
			get { return _tempid; }
			set { _tempid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields and writes zero bytes apart from any extension data.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqLoinUser")]
	public class ReqLoinUser : global::ProtoBuf.IExtensible
	{
		public ReqLoinUser() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields. RetRedPoint is the type that holds a list of RetRedPointItem.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRedPoint")]
	public class ReqRedPoint : global::ProtoBuf.IExtensible
	{
		public ReqRedPoint() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestAchievementGetAward")]
	public class RequestAchievementGetAward : global::ProtoBuf.IExtensible
	{
		public RequestAchievementGetAward() {}

		private uint _id;
		/// <summary>
		/// An unsigned varint. RetAchievementGetAward declares its id as int, and for values from 0
		/// to int.MaxValue the two encodings produce the same bytes.
		/// </summary>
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestChangeTitle")]
	public class RequestChangeTitle : global::ProtoBuf.IExtensible
	{
		public RequestChangeTitle() {}

		private uint _id;
		/// <summary>
		/// Declared uint here while TitleData.id is int. Both are varints, so ids within int range
		/// match byte for byte.
		/// </summary>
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

	/// <summary>
	/// Same shape as RequestChangeTitle, one uint at tag 1, so the two types share identical wire
	/// bytes for the same id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseChangeTitle")]
	public class ResponseChangeTitle : global::ProtoBuf.IExtensible
	{
		public ResponseChangeTitle() {}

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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseVipOperateResult")]
	public class ResponseVipOperateResult : global::ProtoBuf.IExtensible
	{
		public ResponseVipOperateResult() {}

		private uint _result;
		/// <summary>
		/// An unsigned varint. A result of 0 equals the default and is omitted, so it also reads as
		/// 0 when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint result
		{
			get { return _result; }
			set { _result = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetAchievementGetAward")]
	public class RetAchievementGetAward : global::ProtoBuf.IExtensible
	{
		public RetAchievementGetAward() {}

		private int _id;
		/// <summary>
		/// Tag 1, a signed varint. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _result;
		/// <summary>
		/// Tag 2, a signed varint. A missing result and an explicit 0 decode alike.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCreateRole")]
	public class RetCreateRole : global::ProtoBuf.IExtensible
	{
		public RetCreateRole() {}

		private int _retcode;
		/// <summary>
		/// Tag 1, like the ret_code fields elsewhere. The different spelling changes only the
		/// schema name in Name, not the bytes on the wire.
		/// </summary>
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGuideNode")]
	public class RetGuideNode : global::ProtoBuf.IExtensible
	{
		public RetGuideNode() {}

		private int _ret_code;
		/// <summary>
		/// Tag 1, a signed varint that reads 0 when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRedPoint")]
	public class RetRedPoint : global::ProtoBuf.IExtensible
	{
		public RetRedPoint() {}

		/// <summary>
		/// Readonly and never null. Decoding appends each RetRedPointItem found under tag 1, in
		/// wire order.
		/// </summary>
		private readonly List<global::MsgPb.RetRedPointItem> _items = new List<global::MsgPb.RetRedPointItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetRedPointItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRoleInfo")]
	public class RetRoleInfo : global::ProtoBuf.IExtensible
	{
		public RetRoleInfo() {}

		private int _role_createflag;
		/// <summary>
		/// Tag 1, a signed varint. 0 is omitted and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_createflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int role_createflag
		{
			get { return _role_createflag; }
			set { _role_createflag = value; }
		}

		private int _suid;
		/// <summary>
		/// Tag 2, a signed int varint. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"suid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int suid
		{
			get { return _suid; }
			set { _suid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleExpChg")]
	public class RoleExpChg : global::ProtoBuf.IExtensible
	{
		public RoleExpChg() {}

		private ulong _exp;
		/// <summary>
		/// An unsigned varint. For example, 300 encodes as the two bytes AC 02 after key byte 0x08,
		/// and 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoleLvChg")]
	public class RoleLvChg : global::ProtoBuf.IExtensible
	{
		public RoleLvChg() {}

		private int _lv;
		/// <summary>
		/// Tag 1, a signed varint. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SyncVipInfo")]
	public class SyncVipInfo : global::ProtoBuf.IExtensible
	{
		public SyncVipInfo() {}

		private int _level;
		/// <summary>
		/// Tag 1, a signed varint. Level 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private ulong _exp;
		/// <summary>
		/// Tag 2, an unsigned varint like RoleExpChg.exp. 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleData")]
	public class TitleData : global::ProtoBuf.IExtensible
	{
		public TitleData() {}

		private int _id;
		/// <summary>
		/// Tag 1, a signed varint. Because this type is nested in AddNewTitle, id 0 here is also
		/// omitted inside that sub-message.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _indate;
		/// <summary>
		/// Tag 2, a 32-bit signed int. 0 is omitted and is also what an absent field decodes to.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"indate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int indate
		{
			get { return _indate; }
			set { _indate = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
