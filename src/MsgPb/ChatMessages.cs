// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// All five fields are optional and carry a DefaultValue, so protobuf-net leaves out any field
	/// still at its default. A new instance therefore encodes to zero bytes, and a reader that
	/// finds a field absent keeps that same default. Example: icon = 0 and vip = 3 writes only tag
	/// 5, as key byte 5*8+0 = 40 followed by the varint 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatExtraInfo")]
	public class ChatExtraInfo : global::ProtoBuf.IExtensible
	{
		public ChatExtraInfo() {}

		/// <summary>
		/// TwosComplement writes a plain varint. Small non-negative values take one byte, but a
		/// negative int is sign-extended to 64 bits and takes ten bytes. The peer decodes the same
		/// format, so the DataFormat here cannot change on one side alone.
		/// </summary>
		private int _icon;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		/// <summary>
		/// role_id is an unsigned 64-bit varint. The value 300 goes out as the bytes 0xAC 0x02, and
		/// values of 2^63 and above need ten bytes.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		/// <summary>
		/// The field starts as "" to match DefaultValue(""). An empty name is therefore not
		/// written, and an unset field reads back as "" rather than null. A non-empty value goes
		/// out as length-prefixed UTF-8 under key byte 3*8+2 = 26.
		/// </summary>
		private string _role_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}

		private int _title_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}

		private int _vip;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}

		/// <summary>
		/// Holds fields whose tags this class does not declare, so a message carrying extra tags
		/// can be read and written back without losing them. GetExtensionObject creates the holder
		/// only when createIfMissing is true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nests a Content message under tag 1; the other seven fields are varints. Fields are matched
	/// on the wire by tag number, not by property name. Renaming a property leaves the bytes
	/// unchanged, but renumbering a tag breaks decoding with the peer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatInfo")]
	public class ChatInfo : global::ProtoBuf.IExtensible
	{
		public ChatInfo() {}

		/// <summary>
		/// Starts null and stays null when the incoming message has no tag 1, so readers must check
		/// it before use; a null value is simply not written. When set, it is encoded as a
		/// length-prefixed nested Content message.
		/// </summary>
		private global::MsgPb.Content _content = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Content content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// end_time is a 32-bit int, so a value sent must lie between -2^31 and 2^31-1. A value of
		/// 0 cannot be told apart from an absent field.
		/// </summary>
		private int _end_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		private int _priority;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int priority
		{
			get { return _priority; }
			set { _priority = value; }
		}

		private int _interval_msec;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"interval_msec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int interval_msec
		{
			get { return _interval_msec; }
			set { _interval_msec = value; }
		}

		private int _start_time;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}

		private int _nid;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nid
		{
			get { return _nid; }
			set { _nid = value; }
		}

		private ulong _dst_value;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"dst_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong dst_value
		{
			get { return _dst_value; }
			set { _dst_value = value; }
		}

		/// <summary>
		/// The same property name appears in ChatExtraInfo under tag 2, but here it is tag 8,
		/// because each contract numbers its own tags.
		/// </summary>
		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a single string, so an instance whose strChat is empty encodes to an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatMsg")]
	public class ChatMsg : global::ProtoBuf.IExtensible
	{
		public ChatMsg() {}

		private string _strChat = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"strChat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string strChat
		{
			get { return _strChat; }
			set { _strChat = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Combines a repeated field with two scalars. protobuf-net accepts the fields in any order on
	/// the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Content")]
	public class Content : global::ProtoBuf.IExtensible
	{
		public Content() {}

		/// <summary>
		/// The list is readonly and created with the instance, so the getter cannot return null and
		/// there is no setter: callers fill it with Add. Each string is written as its own tag-1
		/// entry in list order. Merging into an existing instance appends to whatever the list
		/// already holds.
		/// </summary>
		private readonly List<string> _params = new List<string>();
		[global::ProtoBuf.ProtoMember(1, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> @params
		{
			get { return _params; }
		}

		/// <summary>
		/// time is a signed 64-bit varint, so a negative value takes ten bytes.
		/// </summary>
		private long _time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}

		/// <summary>
		/// The property keeps the wire name type, which C# accepts as an identifier, while params
		/// above needs the @ prefix.
		/// </summary>
		private int _type;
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
	/// Both fields have defaults, so retcode 0 with an empty ret_str encodes to an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatMsg")]
	public class RetChatMsg : global::ProtoBuf.IExtensible
	{
		public RetChatMsg() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		/// <summary>
		/// ret_str is written only when non-empty; an absent field reads back as "".
		/// </summary>
		private string _ret_str = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ret_str", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string ret_str
		{
			get { return _ret_str; }
			set { _ret_str = value; }
		}

		/// <summary>
		/// Unknown tags on this reply are kept here, so they survive a decode and re-encode.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
