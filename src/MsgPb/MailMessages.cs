// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Carries one ulong under tag 1. On the wire protobuf-net writes only the tag number, a wire
	/// type and the value, so the Name strings in these attributes can change without altering the
	/// bytes. Changing the number 1 breaks exchange with any peer still using the old tag.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DeleteMail")]
	public class DeleteMail : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The empty public constructor lets protobuf-net and callers create instances; field
		/// initializers still run with it.
		/// </summary>
		public DeleteMail() {}

		/// <summary>
		/// Starts at 0, and because the member is optional with a DefaultValue of 0, an id of 0 is
		/// not written at all, so a reader cannot tell 0 from a missing field. Example: id 5
		/// encodes as the two bytes 08 05, and id 300 as 08 AC 02.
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
		/// Holds any fields read whose tags this class does not declare, so they are written back
		/// out if the same object is serialized again.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Extensible.GetExtensionObject creates the holder lazily, only when createIfMissing is
		/// true; with false it hands back whatever is stored, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has the same wire shape as DeleteMail, one ulong at tag 1, so identical bytes parse as
	/// either class; which of the two was sent has to be known from outside the payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestOpenMail")]
	public class RequestOpenMail : global::ProtoBuf.IExtensible
	{
		public RequestOpenMail() {}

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
	/// A type of 0 is skipped as a default, so a RequestOperateMail with type 0 serializes to an
	/// empty payload of zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestOperateMail")]
	public class RequestOperateMail : global::ProtoBuf.IExtensible
	{
		public RequestOperateMail() {}

		private uint _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSendMail")]
	public class RequestSendMail : global::ProtoBuf.IExtensible
	{
		public RequestSendMail() {}

		/// <summary>
		/// Starts as "" rather than null, and "" equals its DefaultValue, so it is not written. A
		/// non-empty string goes out as key 0A, a length varint and the UTF-8 bytes, e.g. "hi"
		/// gives 0A 02 68 69. A null set here is also left out.
		/// </summary>
		private string _content = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string content
		{
			get { return _content; }
			set { _content = value; }
		}

		/// <summary>
		/// Tag 2 with a varint gives the key byte 10; a message with content "" and type 3
		/// serializes to just 10 03.
		/// </summary>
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseMailList")]
	public class ResponseMailList : global::ProtoBuf.IExtensible
	{
		public ResponseMailList() {}

		/// <summary>
		/// Read-only with no setter, so callers fill it through Add. Each element is written as its
		/// own length-delimited entry under key 0A, and an empty list writes nothing. Merging bytes
		/// into an existing instance appends to this list rather than replacing it.
		/// </summary>
		private readonly List<global::MsgPb.MailData> _mail_list = new List<global::MsgPb.MailData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"mail_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.MailData> mail_list
		{
			get { return _mail_list; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseMailResult")]
	public class ResponseMailResult : global::ProtoBuf.IExtensible
	{
		public ResponseMailResult() {}

		/// <summary>
		/// The result is a uint sent as a plain varint. Values up to 127 take one byte, and the
		/// largest uint takes five (FF FF FF FF 0F).
		/// </summary>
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
}
