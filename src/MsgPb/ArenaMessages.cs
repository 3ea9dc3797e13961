// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// req_btreport declares no fields, so it serializes to an empty body; nothing in those bytes
	/// names the message, so the reader has to pick this type before calling the deserializer.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_btreport")]
	public class req_btreport : global::ProtoBuf.IExtensible
	{
		public req_btreport() {}

		/// <summary>
		/// Null until protobuf-net meets a tag this class does not declare and asks for the
		/// extension with createIfMissing true; the bytes kept there are written back out on the
		/// next serialize, so unknown fields survive a read and re-write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One optional int at tag 1; because index 0 equals the declared default, a request for index
	/// 0 is written as zero bytes, exactly the same as a req_dayaward_all body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_dayaward")]
	public class req_dayaward : global::ProtoBuf.IExtensible
	{
		public req_dayaward() {}

		private int _index;
		/// <summary>
		/// TwosComplement is a plain varint of the sign-extended value: index 3 gives 08 03, index
		/// 200 gives 08 C8 01, and any negative index takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// It has no fields of its own, so its empty body cannot be told apart from a req_dayaward
	/// whose index is 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_dayaward_all")]
	public class req_dayaward_all : global::ProtoBuf.IExtensible
	{
		public req_dayaward_all() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A single string at tag 1, written length-delimited as key byte 0A, then the UTF-8 byte count
	/// as a varint, then the bytes, so "ab" becomes 0A 02 61 62.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_modsign")]
	public class req_modsign : global::ProtoBuf.IExtensible
	{
		public req_modsign() {}

		/// <summary>
		/// The field starts as "" and "" is the declared default, so clearing the sign sends no tag
		/// at all, and a reader gets "", never null, when the field is missing.
		/// </summary>
		private string _sign = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less request; its wire form is empty unless unknown tags were stored in the extension
	/// object by an earlier read of the same instance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_queryward")]
	public class req_queryward : global::ProtoBuf.IExtensible
	{
		public req_queryward() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds only type at tag 1: type 2 encodes as 08 02, while type 0 is the default and produces
	/// an empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqActFormation")]
	public class ReqActFormation : global::ProtoBuf.IExtensible
	{
		public ReqActFormation() {}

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
	/// No fields; serializing a fresh instance yields zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAreaList")]
	public class ReqAreaList : global::ProtoBuf.IExtensible
	{
		public ReqAreaList() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three optional scalars at tags 1 to 3, each skipped when equal to its default, so star 0,
	/// success false and left_hp_percent 0 together serialize to nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBeautyFightEnd")]
	public class ReqBeautyFightEnd : global::ProtoBuf.IExtensible
	{
		public ReqBeautyFightEnd() {}

		private int _star;
		/// <summary>
		/// star 3 is written as 08 03; 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private bool _success;
		/// <summary>
		/// A bool travels as a varint under key 10: true is 10 01, and false matches the default
		/// and is dropped, so a reader sees false both for an explicit false and for a missing tag.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool success
		{
			get { return _success; }
			set { _success = value; }
		}

		private int _left_hp_percent;
		/// <summary>
		/// Any int is stored as given, with no clamping in this class; 150 encodes as 18 96 01 and
		/// 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_hp_percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_hp_percent
		{
			get { return _left_hp_percent; }
			set { _left_hp_percent = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less request; empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChampionBoxInfo")]
	public class ReqChampionBoxInfo : global::ProtoBuf.IExtensible
	{
		public ReqChampionBoxInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints at tags 1 to 3; bornPos 1, id 1001 and type 2 are written as 08 01 10 E9 07 18
	/// 02, and any of them left at 0 simply drops out of that sequence.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChampionBoxKillMonster")]
	public class ReqChampionBoxKillMonster : global::ProtoBuf.IExtensible
	{
		public ReqChampionBoxKillMonster() {}

		private int _bornPos;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bornPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bornPos
		{
			get { return _bornPos; }
			set { _bornPos = value; }
		}

		private int _id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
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
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less; an instance serializes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChampionBoxOver")]
	public class ReqChampionBoxOver : global::ProtoBuf.IExtensible
	{
		public ReqChampionBoxOver() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no fields, like ReqCliSelfRank below, so the two serialize to the same empty bytes and
	/// only the type chosen by the reader tells them apart.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliRank")]
	public class ReqCliRank : global::ProtoBuf.IExtensible
	{
		public ReqCliRank() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliSelfRank")]
	public class ReqCliSelfRank : global::ProtoBuf.IExtensible
	{
		public ReqCliSelfRank() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A repeated formationitem list at tag 1, then type at tag 2 and guide_node at tag 3;
	/// protobuf-net writes members in tag order, so every hero entry comes before the two scalars
	/// on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPveFormation")]
	public class ReqPveFormation : global::ProtoBuf.IExtensible
	{
		public ReqPveFormation() {}

		/// <summary>
		/// There is no setter: protobuf-net adds decoded entries through this getter in wire order,
		/// each under key 0A with its own length prefix, so reading into an instance that already
		/// holds entries appends to them rather than replacing them. An empty list writes nothing.
		/// </summary>
		private readonly List<global::MsgPb.formationitem> _hero_pos = new List<global::MsgPb.formationitem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"hero_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.formationitem> hero_pos
		{
			get { return _hero_pos; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Defaults to "" and is omitted from the wire while still "", so a receiver cannot tell an
		/// empty guide_node from one that was never set.
		/// </summary>
		private string _guide_node = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guide_node
		{
			get { return _guide_node; }
			set { _guide_node = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1; page 0 equals the default and is sent as an empty body, while page 2 is 08
	/// 02.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSwimmingPoolPartyRank")]
	public class ReqSwimmingPoolPartyRank : global::ProtoBuf.IExtensible
	{
		public ReqSwimmingPoolPartyRank() {}

		private int _page_nr;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page_nr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
	/// The id is a ulong varint under key 08: 300 becomes 08 AC 02, values near the top of the
	/// ulong range take ten bytes, and 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSocialFight")]
	public class RequestSocialFight : global::ProtoBuf.IExtensible
	{
		public RequestSocialFight() {}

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
	/// A uint id at tag 1, so the largest value, 4294967295, takes five bytes: 08 FF FF FF FF 0F.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSocialFightReportData")]
	public class RequestSocialFightReportData : global::ProtoBuf.IExtensible
	{
		public RequestSocialFightReportData() {}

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

	/// <summary>
	/// Field-less request; empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestSocialFightShareReport")]
	public class RequestSocialFightShareReport : global::ProtoBuf.IExtensible
	{
		public RequestSocialFightShareReport() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Four optional fields: guide_node as a string at tag 1, then heroid, pos and type as ints at
	/// tags 2 to 4. Only tag numbers identify fields on the wire, so reordering or renaming these
	/// properties leaves the bytes unchanged, while changing a number in ProtoMember stops the two
	/// sides from reading each other's field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpFormation")]
	public class ReqUpFormation : global::ProtoBuf.IExtensible
	{
		public ReqUpFormation() {}

		/// <summary>
		/// Written first because it holds tag 1, ahead of the three ints even though it is a
		/// string; "" is omitted.
		/// </summary>
		private string _guide_node = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guide_node
		{
			get { return _guide_node; }
			set { _guide_node = value; }
		}

		/// <summary>
		/// heroid 1001 encodes as 10 E9 07; a heroid of 0 is not sent.
		/// </summary>
		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private int _pos;
		/// <summary>
		/// pos 0 is the default and is not written, so a pos of 0 and a missing pos both read back
		/// as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Pairs a nested AutoBtSeq message at tag 1 with an int retcode at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseSocialFight")]
	public class ResponseSocialFight : global::ProtoBuf.IExtensible
	{
		public ResponseSocialFight() {}

		/// <summary>
		/// Starts null, and null is the declared default, so when tag 1 is absent seq stays null
		/// after reading; when present it is written under key 0A with a length prefix and read
		/// into a new AutoBtSeq if seq was null.
		/// </summary>
		private global::MsgPb.AutoBtSeq _seq = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.AutoBtSeq seq
		{
			get { return _seq; }
			set { _seq = value; }
		}

		/// <summary>
		/// A retcode of 0 equals the default and is dropped, so a reply with retcode 0 and no seq
		/// is an empty body.
		/// </summary>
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
	/// One uint at tag 1, encoded like RequestSocialFightReportData.id; a value of 0 is not
	/// written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseSocialFightShareReport")]
	public class ResponseSocialFightShareReport : global::ProtoBuf.IExtensible
	{
		public ResponseSocialFightShareReport() {}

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

	/// <summary>
	/// A repeated reportitem list at tag 1 followed by one int at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_btreport")]
	public class ret_btreport : global::ProtoBuf.IExtensible
	{
		public ret_btreport() {}

		/// <summary>
		/// Each reportitem is written under key 0A in list order and appended through the getter
		/// when read, so the reader sees the same list order the sender built.
		/// </summary>
		private readonly List<global::MsgPb.reportitem> _items = new List<global::MsgPb.reportitem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.reportitem> items
		{
			get { return _items; }
		}

		/// <summary>
		/// Kept apart from items: nothing in this class derives it from the list, so it holds
		/// whatever arrived at tag 2, or 0 when that tag was left out.
		/// </summary>
		private int _max_beattack_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"max_beattack_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int max_beattack_id
		{
			get { return _max_beattack_id; }
			set { _max_beattack_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Only retcode at tag 1; a value of 0 produces an empty body, and a negative value takes ten
	/// bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_dayaward")]
	public class ret_dayaward : global::ProtoBuf.IExtensible
	{
		public ret_dayaward() {}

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
	/// Two separate repeated int fields plus retcode at tag 3. All itemid values are written before
	/// all count values, and this class does not check that the lists have equal length, so
	/// matching an itemid with a count by index depends on what the sender wrote.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_dayaward_all")]
	public class ret_dayaward_all : global::ProtoBuf.IExtensible
	{
		public ret_dayaward_all() {}

		/// <summary>
		/// Not packed: each element has its own key, so itemid [5, 7] becomes 08 05 08 07; an
		/// element of 0 is still written, unlike a scalar 0.
		/// </summary>
		private readonly List<int> _itemid = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> itemid
		{
			get { return _itemid; }
		}

		/// <summary>
		/// Elements go under key 10, so count [1, 10] becomes 10 01 10 0A.
		/// </summary>
		private readonly List<int> _count = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> count
		{
			get { return _count; }
		}

		/// <summary>
		/// retcode sits after both lists at tag 3, key 18, and is dropped when it is 0.
		/// </summary>
		private int _retcode;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// retcode at tag 1 and num at tag 2; with both at 0 the body is empty, and num 3 on its own is
	/// 10 03.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_fresh_list")]
	public class ret_fresh_list : global::ProtoBuf.IExtensible
	{
		public ret_fresh_list() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private int _num;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// A single retcode at tag 1: retcode 1 is 08 01 and 0 is omitted.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_modsign")]
	public class ret_modsign : global::ProtoBuf.IExtensible
	{
		public ret_modsign() {}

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
	/// A scalar point at tag 1 and a repeated int list at tag 2; point 0 is left out, but zeros
	/// inside the list are kept.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_queryward")]
	public class ret_queryward : global::ProtoBuf.IExtensible
	{
		public ret_queryward() {}

		/// <summary>
		/// point 0 is dropped; point 300 is 08 AC 02.
		/// </summary>
		private int _point;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"point", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int point
		{
			get { return _point; }
			set { _point = value; }
		}

		/// <summary>
		/// Unpacked repeated ints under key 10: indexs [0, 2] is written as 10 00 10 02, and a read
		/// into a reused instance adds to what the list already holds.
		/// </summary>
		private readonly List<int> _indexs = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name=@"indexs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> indexs
		{
			get { return _indexs; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has only one repeated int field, so an empty ids list serializes to zero bytes and ids [4]
	/// to 08 04.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_topawardauto")]
	public class ret_topawardauto : global::ProtoBuf.IExtensible
	{
		public ret_topawardauto() {}

		private readonly List<int> _ids = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> ids
		{
			get { return _ids; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Eight fields: ints at tags 1, 2 and 4 to 8, and a repeated AreaItem list at tag 3. Because
	/// protobuf-net writes in tag order, the area_list entries sit on the wire between chg_cd and
	/// fresh_num; a protobuf reader accepts the fields in any order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetAreaList")]
	public class RetAreaList : global::ProtoBuf.IExtensible
	{
		public RetAreaList() {}

		/// <summary>
		/// A count of 0 equals the default and is not sent, so a reader cannot distinguish none
		/// left from a missing field.
		/// </summary>
		private int _chg_num_left;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chg_num_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chg_num_left
		{
			get { return _chg_num_left; }
			set { _chg_num_left = value; }
		}

		private int _chg_cd;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chg_cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chg_cd
		{
			get { return _chg_cd; }
			set { _chg_cd = value; }
		}

		/// <summary>
		/// Each AreaItem goes under key 1A with its own length prefix; the list has no setter, so
		/// reading appends through this getter.
		/// </summary>
		private readonly List<global::MsgPb.AreaItem> _area_list = new List<global::MsgPb.AreaItem>();
		[global::ProtoBuf.ProtoMember(3, Name=@"area_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.AreaItem> area_list
		{
			get { return _area_list; }
		}

		private int _fresh_num;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fresh_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fresh_num
		{
			get { return _fresh_num; }
			set { _fresh_num = value; }
		}

		private int _buy_num;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"buy_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy_num
		{
			get { return _buy_num; }
			set { _buy_num = value; }
		}

		/// <summary>
		/// top_rank 0 reads back the same whether it was sent or not; a value of 128 takes two
		/// bytes after the key: 30 80 01.
		/// </summary>
		private int _top_rank;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"top_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int top_rank
		{
			get { return _top_rank; }
			set { _top_rank = value; }
		}

		private int _flower_num;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"flower_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flower_num
		{
			get { return _flower_num; }
			set { _flower_num = value; }
		}

		private int _wor_num;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"wor_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int wor_num
		{
			get { return _wor_num; }
			set { _wor_num = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A single nested Award at tag 1 that starts null; when no award is sent the body is empty and
	/// award stays null after reading, so readers must check for null before using its members.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBeautyFightEnd")]
	public class RetBeautyFightEnd : global::ProtoBuf.IExtensible
	{
		public RetBeautyFightEnd() {}

		/// <summary>
		/// Written under key 0A with a length prefix whenever it is not null.
		/// </summary>
		private global::MsgPb.Award _award = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Award award
		{
			get { return _award; }
			set { _award = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A nested MonsterInfo at tag 1 and retcode at tag 2; monsterInfo is null unless tag 1 was
	/// present, and this class does not tie it to the retcode value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxGenMonster")]
	public class RetChampionBoxGenMonster : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxGenMonster() {}

		/// <summary>
		/// Null by default; on read, protobuf-net creates the MonsterInfo only when tag 1 is
		/// present under key 0A.
		/// </summary>
		private global::MsgPb.MonsterInfo _monsterInfo = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.MonsterInfo monsterInfo
		{
			get { return _monsterInfo; }
			set { _monsterInfo = value; }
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
	/// Nine fields in tag order 1 to 9, mixing two longs, five ints and two repeated message lists;
	/// all scalars are dropped when 0 and empty lists write nothing, so an all-default reply is an
	/// empty body.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxInfo")]
	public class RetChampionBoxInfo : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxInfo() {}

		/// <summary>
		/// A long carried as a 64-bit varint: 1000 becomes 08 E8 07, values under 2^35 fit in five
		/// bytes, and a negative value takes ten.
		/// </summary>
		private long _refreshCd;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"refreshCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long refreshCd
		{
			get { return _refreshCd; }
			set { _refreshCd = value; }
		}

		private int _score;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		/// <summary>
		/// ScoreAwardInfo entries go under key 1A and are appended in wire order on read.
		/// </summary>
		private readonly List<global::MsgPb.ScoreAwardInfo> _awardInfo = new List<global::MsgPb.ScoreAwardInfo>();
		[global::ProtoBuf.ProtoMember(3, Name=@"awardInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ScoreAwardInfo> awardInfo
		{
			get { return _awardInfo; }
		}

		/// <summary>
		/// A count at tag 4 under key 20; a count of 0 is dropped from the wire like every other
		/// zero scalar here.
		/// </summary>
		private int _curCanBattleCnt;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curCanBattleCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int curCanBattleCnt
		{
			get { return _curCanBattleCnt; }
			set { _curCanBattleCnt = value; }
		}

		private int _diamond;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}

		/// <summary>
		/// RetAward entries go under key 32; RetChampionBoxKillMonster.retAward uses the same
		/// element type.
		/// </summary>
		private readonly List<global::MsgPb.RetAward> _friendAward = new List<global::MsgPb.RetAward>();
		[global::ProtoBuf.ProtoMember(6, Name=@"friendAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetAward> friendAward
		{
			get { return _friendAward; }
		}

		private int _gold;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		/// <summary>
		/// The second long, at tag 8 under key 40, encoded the same way as refreshCd.
		/// </summary>
		private long _refreshTimeStamp;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"refreshTimeStamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long refreshTimeStamp
		{
			get { return _refreshTimeStamp; }
			set { _refreshTimeStamp = value; }
		}

		/// <summary>
		/// retcode sits last, at tag 9 under key 48, so when protobuf-net writes the message it
		/// follows every other field on the wire.
		/// </summary>
		private int _retcode;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Five ints at tags 1 to 5 and a repeated RetAward list at tag 6; retcode is tag 4 here, not
	/// the last tag as in RetChampionBoxInfo.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxKillMonster")]
	public class RetChampionBoxKillMonster : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxKillMonster() {}

		/// <summary>
		/// diamond, energy and gold are independent ints at tags 1 to 3; nothing in this class ties
		/// them to retAward.
		/// </summary>
		private int _diamond;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}

		private int _energy;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int energy
		{
			get { return _energy; }
			set { _energy = value; }
		}

		private int _gold;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private int _score;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		/// <summary>
		/// RetAward entries go under key 32 and are added through the getter in wire order; the
		/// list is empty, not null, when no tag 6 arrives.
		/// </summary>
		private readonly List<global::MsgPb.RetAward> _retAward = new List<global::MsgPb.RetAward>();
		[global::ProtoBuf.ProtoMember(6, Name=@"retAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetAward> retAward
		{
			get { return _retAward; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ints: overFlag at tag 1 and retcode at tag 2; overFlag 1 with retcode 0 is written as 08
	/// 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxOver")]
	public class RetChampionBoxOver : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxOver() {}

		private int _overFlag;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"overFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int overFlag
		{
			get { return _overFlag; }
			set { _overFlag = value; }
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
	/// A repeated RetCliRankItem list at tag 1 followed by three ints at tags 2 to 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliRank")]
	public class RetCliRank : global::ProtoBuf.IExtensible
	{
		public RetCliRank() {}

		/// <summary>
		/// Rows are written under key 0A in list order and appended on read, so the list keeps the
		/// order the sender used.
		/// </summary>
		private readonly List<global::MsgPb.RetCliRankItem> _items = new List<global::MsgPb.RetCliRankItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetCliRankItem> items
		{
			get { return _items; }
		}

		/// <summary>
		/// rank_mine 0 is the default and is not written, so it reads back as 0 whether the sender
		/// set 0 or left it out.
		/// </summary>
		private int _rank_mine;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rank_mine", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank_mine
		{
			get { return _rank_mine; }
			set { _rank_mine = value; }
		}

		/// <summary>
		/// floor goes at tag 3 under key 18; floor 10 becomes 18 0A.
		/// </summary>
		private int _floor;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}

		private int _score;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Only rank at tag 1; rank 12 encodes as 08 0C.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliSelfRank")]
	public class RetCliSelfRank : global::ProtoBuf.IExtensible
	{
		public RetCliSelfRank() {}

		private int _rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// type at tag 1 and hero_pos at tag 2, the reverse of ReqPveFormation, where the same
	/// formationitem list sits at tag 1 and type at tag 2, so the two bodies cannot be read as each
	/// other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFormation")]
	public class RetFormation : global::ProtoBuf.IExtensible
	{
		public RetFormation() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// formationitem entries go under key 12 and are appended through the getter in wire order.
		/// </summary>
		private readonly List<global::MsgPb.formationitem> _hero_pos = new List<global::MsgPb.formationitem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"hero_pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.formationitem> hero_pos
		{
			get { return _hero_pos; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// self_rank and island_cnt at tags 1 and 2, a repeated SwimmingPoolPartyRankItem list at tag
	/// 3, and score at tag 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSwimmingPoolPartyRank")]
	public class RetSwimmingPoolPartyRank : global::ProtoBuf.IExtensible
	{
		public RetSwimmingPoolPartyRank() {}

		/// <summary>
		/// self_rank 0 is not written, so 0 and absent read back alike.
		/// </summary>
		private int _self_rank;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int self_rank
		{
			get { return _self_rank; }
			set { _self_rank = value; }
		}

		/// <summary>
		/// island_cnt uses key 10; a count of 2 is 10 02.
		/// </summary>
		private int _island_cnt;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"island_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int island_cnt
		{
			get { return _island_cnt; }
			set { _island_cnt = value; }
		}

		/// <summary>
		/// Entries go under key 1A; there is no setter, so deserializing into a used instance adds
		/// rows after the existing ones.
		/// </summary>
		private readonly List<global::MsgPb.SwimmingPoolPartyRankItem> _items = new List<global::MsgPb.SwimmingPoolPartyRankItem>();
		[global::ProtoBuf.ProtoMember(3, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.SwimmingPoolPartyRankItem> items
		{
			get { return _items; }
		}

		/// <summary>
		/// score sits at tag 4, after the items list, under key 20.
		/// </summary>
		private int _score;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// A single retcode at tag 1; a value of 0 gives an empty body, and 5 would be 08 05.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetUpFormatCode")]
	public class RetUpFormatCode : global::ProtoBuf.IExtensible
	{
		public RetUpFormatCode() {}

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
	/// Field-less; serializes to an empty body, and since it declares no members, any tags it
	/// receives are unknown and kept in the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rq_fresh_list")]
	public class rq_fresh_list : global::ProtoBuf.IExtensible
	{
		public rq_fresh_list() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
