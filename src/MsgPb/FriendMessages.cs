// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Nested inside PersonInfo as base_info, so the replies that carry a PersonInfo (RelationInfo,
	/// ResponseApplyPersonInfo, ResponseSearchCharacterInfo) reach these six fields only through
	/// one or more references that may be null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseInfo")]
	public class BaseInfo : global::ProtoBuf.IExtensible
	{
		public BaseInfo() {}

		/// <summary>
		/// ulong id is written as an unsigned varint. A value near ulong.MaxValue takes ten bytes,
		/// and 0 is skipped, so an id of 0 cannot be told apart from an id that was not sent.
		/// </summary>
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// uint logout_time has the same omit-on-zero rule. Values above int.MaxValue fit here but
		/// would not fit an int field if copied into one.
		/// </summary>
		private uint _logout_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"logout_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint logout_time
		{
			get { return _logout_time; }
			set { _logout_time = value; }
		}

		/// <summary>
		/// The string fields start as "", and DefaultValue("") makes the serializer skip an empty
		/// string, so a sender cannot distinguish empty from not sent. Assigning null is also
		/// skipped on the wire, but the getter then returns null locally until another value is
		/// set.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _portrait;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"portrait", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int portrait
		{
			get { return _portrait; }
			set { _portrait = value; }
		}

		private string _signature = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"signature", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string signature
		{
			get { return _signature; }
			set { _signature = value; }
		}

		private int _title_id;
		/// <summary>
		/// title_id at tag 6 is the last member of BaseInfo. A tag added later must use a number
		/// above 6 or a free lower one, because reusing a tag would make old and new readers put
		/// the value in different fields.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags read into a BaseInfo are kept here. When a PersonInfo is re-encoded, those
		/// tags go back out inside its base_info sub-message.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs a ulong id at tag 1 with a uint result at tag 2. A result of 0 is not written, so a
	/// receiver sees 0 both when the sender set it to 0 and when the sender left it unset.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendInviteResult")]
	public class FriendInviteResult : global::ProtoBuf.IExtensible
	{
		public FriendInviteResult() {}

		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private uint _result;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	/// <summary>
	/// Wraps BaseInfo together with four numeric fields. base_info at tag 1 stays null when the
	/// sender omits it, so code that reads base_info.name must check base_info first.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PersonInfo")]
	public class PersonInfo : global::ProtoBuf.IExtensible
	{
		public PersonInfo() {}

		private global::MsgPb.BaseInfo _base_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.BaseInfo base_info
		{
			get { return _base_info; }
			set { _base_info = value; }
		}

		private int _fight_point;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"fight_point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fight_point
		{
			get { return _fight_point; }
			set { _fight_point = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// type is uint here and in RequestAddRelationship, but int in RequestRelationshipList,
		/// ReponseRelationshipList and ResponseDeleteRelationship. Copying between these fields
		/// needs a cast, and a negative int has no uint form.
		/// </summary>
		private uint _type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _vip_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Couples a PersonInfo with two int fields. is_take and is_present are ints rather than bools,
	/// so any value, not only 0 or 1, survives the round trip; 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationInfo")]
	public class RelationInfo : global::ProtoBuf.IExtensible
	{
		public RelationInfo() {}

		/// <summary>
		/// extend_info is a length-prefixed sub-message at tag 1 and stays null when absent. The
		/// path down to a name is extend_info.base_info.name, with two possible nulls on the way.
		/// </summary>
		private global::MsgPb.PersonInfo _extend_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"extend_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.PersonInfo extend_info
		{
			get { return _extend_info; }
			set { _extend_info = value; }
		}

		private int _is_take;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_take", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int is_take
		{
			get { return _is_take; }
			set { _is_take = value; }
		}

		private int _is_present;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_present", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int is_present
		{
			get { return _is_present; }
			set { _is_present = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only a uint result at tag 1. A result of 0 encodes as zero bytes, so an empty payload
	/// decodes as result 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationshipOperateResult")]
	public class RelationshipOperateResult : global::ProtoBuf.IExtensible
	{
		public RelationshipOperateResult() {}

		private uint _result;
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

	/// <summary>
	/// friend_list at tag 1 repeats RelationInfo records, and type follows at tag 2. The list is
	/// readonly and never null, and protobuf-net appends decoded entries to it, so reusing an
	/// instance for a second decode mixes both lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReponseRelationshipList")]
	public class ReponseRelationshipList : global::ProtoBuf.IExtensible
	{
		public ReponseRelationshipList() {}

		private readonly List<global::MsgPb.RelationInfo> _friend_list = new List<global::MsgPb.RelationInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"friend_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RelationInfo> friend_list
		{
			get { return _friend_list; }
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
	/// Carries a single int hero at tag 1. retRapidJoin puts its retcode at tag 2, not tag 1, with
	/// the main sub-message first.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqRapidJoin")]
	public class reqRapidJoin : global::ProtoBuf.IExtensible
	{
		public reqRapidJoin() {}

		private int _hero;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero
		{
			get { return _hero; }
			set { _hero = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// id_list is unpacked, so each id gets its own key: ids 5 and 7 encode as 08 05 08 07,
	/// followed by 10 and the varint of type when type is not 0. Duplicate ids are kept as sent,
	/// and an empty list writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestAddRelationship")]
	public class RequestAddRelationship : global::ProtoBuf.IExtensible
	{
		public RequestAddRelationship() {}

		private readonly List<ulong> _id_list = new List<ulong>();
		[global::ProtoBuf.ProtoMember(1, Name=@"id_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ulong> id_list
		{
			get { return _id_list; }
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

	/// <summary>
	/// Sends one ulong id at tag 1. ResponseDeleteRelationship returns an id at the same tag and
	/// type plus an int type at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestDeleteRelationship")]
	public class RequestDeleteRelationship : global::ProtoBuf.IExtensible
	{
		public RequestDeleteRelationship() {}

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
	/// type is the only field. When it is 0 the message encodes to zero bytes, exactly like an
	/// instance that was never filled.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestRelationshipList")]
	public class RequestRelationshipList : global::ProtoBuf.IExtensible
	{
		public RequestRelationshipList() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// id and name are independent optional fields, so both may be set at once. When both keep
	/// their defaults (0 and ""), nothing is written and the request carries no search key at all.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSearchCharacterInfo")]
	public class RequestSearchCharacterInfo : global::ProtoBuf.IExtensible
	{
		public RequestSearchCharacterInfo() {}

		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		private string _name = "";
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

	/// <summary>
	/// info nests a RelationInfo, which nests a PersonInfo, which nests a BaseInfo. Reaching
	/// info.extend_info.base_info.name needs three null checks on the receiving side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseAddRelationship")]
	public class ResponseAddRelationship : global::ProtoBuf.IExtensible
	{
		public ResponseAddRelationship() {}

		private global::MsgPb.RelationInfo _info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RelationInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// person_info at tag 1 is the only field and stays null when absent. Same wire shape as
	/// ResponseSearchCharacterInfo: PersonInfo at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseApplyPersonInfo")]
	public class ResponseApplyPersonInfo : global::ProtoBuf.IExtensible
	{
		public ResponseApplyPersonInfo() {}

		private global::MsgPb.PersonInfo _person_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"person_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.PersonInfo person_info
		{
			get { return _person_info; }
			set { _person_info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseDeleteRelationship")]
	public class ResponseDeleteRelationship : global::ProtoBuf.IExtensible
	{
		public ResponseDeleteRelationship() {}

		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// int type at tag 2 follows the echoed id. A receiver that reads only id still decodes
		/// correctly, because the unread tag is kept by the extension store.
		/// </summary>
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
	/// Field names are not sent on the wire. Because extend_info here and person_info in
	/// ResponseApplyPersonInfo are both PersonInfo at tag 1, the bytes of either message decode
	/// correctly as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseSearchCharacterInfo")]
	public class ResponseSearchCharacterInfo : global::ProtoBuf.IExtensible
	{
		public ResponseSearchCharacterInfo() {}

		private global::MsgPb.PersonInfo _extend_info = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"extend_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.PersonInfo extend_info
		{
			get { return _extend_info; }
			set { _extend_info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retRapidJoin")]
	public class retRapidJoin : global::ProtoBuf.IExtensible
	{
		public retRapidJoin() {}

		/// <summary>
		/// main is a retTeamClone sub-message at tag 1. It is null when the sender leaves it out,
		/// for example in a reply that carries only retcode, so readers check it before use.
		/// </summary>
		private global::MsgPb.retTeamClone _main = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"main", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.retTeamClone main
		{
			get { return _main; }
			set { _main = value; }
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
}
