// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// One purchase entry: a signed diamond_num on tag 1 and a name string on tag 2. Both are
	/// optional with defaults 0 and "", so protobuf-net writes a field only when it differs from
	/// its default. For example, diamond_num 150 with name "ab" encodes as 08 96 01 12 02 61 62,
	/// seven bytes, while a fresh instance encodes as zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuyInfo")]
	public class BuyInfo : global::ProtoBuf.IExtensible
	{
		public BuyInfo() {}

		private int _diamond_num;
		/// <summary>
		/// Only tag 1 reaches the wire, not the property name, so renumbering it breaks existing
		/// peers while renaming the property does not. TwosComplement is a plain int32 varint:
		/// small positive counts take one or two bytes, but any negative value takes ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamond_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond_num
		{
			get { return _diamond_num; }
			set { _diamond_num = value; }
		}

		/// <summary>
		/// Initialised to "" so a new or unfilled instance returns an empty string rather than
		/// null; an empty name equals the DefaultValue and is left out of the output.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Holds fields whose tags this contract does not declare; protobuf-net creates it only
		/// when asked with createIfMissing, so a message that is read and then written back keeps
		/// such data.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wraps a repeated list of BuyInfo on tag 1; each entry is written as its own length-delimited
	/// block (key 0A, then the length, then the body) in list order. With the seven-byte BuyInfo
	/// above, two entries make eighteen bytes, and an empty list writes nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfFortuneCatBuyInfos")]
	public class NtfFortuneCatBuyInfos : global::ProtoBuf.IExtensible
	{
		public NtfFortuneCatBuyInfos() {}

		/// <summary>
		/// Readonly and never null, with no setter: protobuf-net fills it through Add, so reading
		/// into a new instance yields only the received entries, while merging into an existing one
		/// appends after what it already holds.
		/// </summary>
		private readonly List<global::MsgPb.BuyInfo> _buy_infos = new List<global::MsgPb.BuyInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"buy_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.BuyInfo> buy_infos
		{
			get { return _buy_infos; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same layout as NtfSellingWeekTimes, a repeated TimesInfo on tag 1, so the bytes of one parse
	/// as the other; which message it is depends only on the type the receiver reads into.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfSellingProTimes")]
	public class NtfSellingProTimes : global::ProtoBuf.IExtensible
	{
		public NtfSellingProTimes() {}

		private readonly List<global::MsgPb.TimesInfo> _times_info = new List<global::MsgPb.TimesInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"times_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.TimesInfo> times_info
		{
			get { return _times_info; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tag 1 here and in NtfSellingProTimes both hold TimesInfo elements; changing the element type
	/// in only one of them makes their bytes stop being interchangeable.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfSellingWeekTimes")]
	public class NtfSellingWeekTimes : global::ProtoBuf.IExtensible
	{
		public NtfSellingWeekTimes() {}

		private readonly List<global::MsgPb.TimesInfo> _times_info = new List<global::MsgPb.TimesInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"times_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.TimesInfo> times_info
		{
			get { return _times_info; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries only itemid on tag 1; itemid 0 matches the default and is not sent, so a receiver
	/// cannot tell 0 from a missing id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyFash")]
	public class ReqBuyFash : global::ProtoBuf.IExtensible
	{
		public ReqBuyFash() {}

		private int _itemid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int itemid
		{
			get { return _itemid; }
			set { _itemid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no fields, so an instance serialises to zero bytes unless its extension object
	/// holds unknown data; the message type itself is all it conveys.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBuyPhy")]
	public class ReqBuyPhy : global::ProtoBuf.IExtensible
	{
		public ReqBuyPhy() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Shares one layout with RetBuyFash and RetBuyPhy, a single retcode on tag 1, so its bytes
	/// cannot be told apart from theirs.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_buy_chg")]
	public class ret_buy_chg : global::ProtoBuf.IExtensible
	{
		public ret_buy_chg() {}

		private int _retcode;
		/// <summary>
		/// A retcode of 0 is never written and reads back as 0 when absent; a negative code such as
		/// -1 costs eleven bytes, the key plus a ten-byte varint.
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

	/// <summary>
	/// Tag 1 holds retcode as in ret_buy_chg; protobuf-net matches fields by tag, so a reader
	/// cannot check which of the three reply types was sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyFash")]
	public class RetBuyFash : global::ProtoBuf.IExtensible
	{
		public RetBuyFash() {}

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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyPhy")]
	public class RetBuyPhy : global::ProtoBuf.IExtensible
	{
		public RetBuyPhy() {}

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
	/// Carries a times count on tag 1 alone; times 3 encodes as 08 03, and times 0 as nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBuyPhyTimesChg")]
	public class RetBuyPhyTimesChg : global::ProtoBuf.IExtensible
	{
		public RetBuyPhyTimesChg() {}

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
	/// Three optional ints on tags 1 to 3: id, index and left_times. Here index and left_times sit
	/// on tags 2 and 3, while SellingProExtra puts the same names on 1 and 2, so values must be
	/// copied between them through the properties, not as raw bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSellingWeekAwardExtra")]
	public class RetSellingWeekAwardExtra : global::ProtoBuf.IExtensible
	{
		public RetSellingWeekAwardExtra() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _index;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _left_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_times
		{
			get { return _left_times; }
			set { _left_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Another field-less message like ReqBuyPhy: it serialises as empty, and any tagged fields
	/// parsed into it end up only in the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rq_buy_chg")]
	public class rq_buy_chg : global::ProtoBuf.IExtensible
	{
		public rq_buy_chg() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Puts times on tag 1 and id on tag 2, the reverse of RetSellingWeekAwardExtra, where id is
	/// tag 1; times 2 with id 7 encodes as 08 02 10 07.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellingExtra")]
	public class SellingExtra : global::ProtoBuf.IExtensible
	{
		public SellingExtra() {}

		private int _times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}

		private int _id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Puts index on tag 1 and left_times on tag 2; with both zero the message is empty, and
	/// left_times 5 alone encodes as 10 05.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellingProExtra")]
	public class SellingProExtra : global::ProtoBuf.IExtensible
	{
		public SellingProExtra() {}

		private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _left_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int left_times
		{
			get { return _left_times; }
			set { _left_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
