// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Every scalar field here has a DefaultValue equal to its type's zero, and protobuf-net leaves
	/// a field off the wire while it equals that default. On reading, an absent field keeps the
	/// zero the constructor left, so a zero value and a value never set arrive the same way.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonsterInfo")]
	public class MonsterInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds the instance through this parameterless constructor before it reads
		/// any field into it. That is why every field starts at zero and stays there when the
		/// stream does not carry it.
		/// </summary>
		public MonsterInfo() {}

		private int _bornPos;
		/// <summary>
		/// TwosComplement writes the int as a plain varint: 3 takes one byte and 300 takes two, but
		/// a negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bornPos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bornPos
		{
			get { return _bornPos; }
			set { _bornPos = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private float _speed;
		/// <summary>
		/// FixedSize stores the float as four bytes whatever its value, so 0.25f and 1000f cost the
		/// same. Exactly 0f is still omitted because it matches the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float speed
		{
			get { return _speed; }
			set { _speed = value; }
		}

		private long _bornTm;
		/// <summary>
		/// A long varint carries seven bits per byte, so a value of 1,000,000,000,000 (about 2^40)
		/// needs six bytes while small values need one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bornTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long bornTm
		{
			get { return _bornTm; }
			set { _bornTm = value; }
		}

		private int _id;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private long _stayTm;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"stayTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long stayTm
		{
			get { return _stayTm; }
			set { _stayTm = value; }
		}

		/// <summary>
		/// Holds fields read from the stream whose tags this class does not declare, so that
		/// serializing the same instance again writes them back out. It stays null until
		/// protobuf-net asks for it with createIfMissing set.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Implemented explicitly, so it is reachable only through the IExtensible interface and
		/// does not appear among the message's public members. Every class in this file repeats
		/// this same field-and-method pair.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two independent int fields. With both at zero the encoded message is zero bytes long, the
	/// same bytes an empty message produces.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqActivitySaoDang")]
	public class ReqActivitySaoDang : global::ProtoBuf.IExtensible
	{
		public ReqActivitySaoDang() {}

		private int _chapter_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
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
	/// Declares no fields, so its encoded form is empty apart from any carried unknown fields.
	/// Whatever tells the receiver that this message was sent has to come from outside the payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqActivitySaoDangAll")]
	public class ReqActivitySaoDangAll : global::ProtoBuf.IExtensible
	{
		public ReqActivitySaoDangAll() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Also fieldless, so it encodes to zero bytes just like ReqActivitySaoDangAll. The two differ
	/// only by type, never by content.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliAward")]
	public class ReqCliAward : global::ProtoBuf.IExtensible
	{
		public ReqCliAward() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1. An id of 0 is not written at all, so the payload is then as empty as a
	/// fieldless message's.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliAwardGet")]
	public class ReqCliAwardGet : global::ProtoBuf.IExtensible
	{
		public ReqCliAwardGet() {}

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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliBox")]
	public class ReqCliBox : global::ProtoBuf.IExtensible
	{
		public ReqCliBox() {}

		/// <summary>
		/// The list is readonly with no setter, so protobuf-net fills it by calling Add on the
		/// existing instance. Deserializing into an object that already holds entries appends to
		/// them instead of replacing them, so clear it before reusing an instance.
		/// </summary>
		private readonly List<global::MsgPb.FloorAwardInfo> _info_list = new List<global::MsgPb.FloorAwardInfo>();
		/// <summary>
		/// Each FloorAwardInfo is written as its own length-delimited tag-1 entry, in list order.
		/// An empty list writes nothing and reads back as an empty list, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"info_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.FloorAwardInfo> info_list
		{
			get { return _info_list; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliBufBuy")]
	public class ReqCliBufBuy : global::ProtoBuf.IExtensible
	{
		public ReqCliBufBuy() {}

		/// <summary>
		/// buffid and heroid are encoded independently: a zero in either is simply not sent, and
		/// nothing in this class checks them.
		/// </summary>
		private int _buffid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffid
		{
			get { return _buffid; }
			set { _buffid = value; }
		}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// protobuf identifies fields only by tag number, so the lower-case class and contract name do
	/// not reach the bytes. Renaming a class or property leaves the encoding unchanged, while
	/// changing a tag number breaks exchange with the other side.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqCliEntry")]
	public class reqCliEntry : global::ProtoBuf.IExtensible
	{
		public reqCliEntry() {}

		private int _diff;
		/// <summary>
		/// diff is a varint like MonsterInfo.bornPos, so a negative value costs ten bytes on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diff
		{
			get { return _diff; }
			set { _diff = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliMultiSkip")]
	public class ReqCliMultiSkip : global::ProtoBuf.IExtensible
	{
		public ReqCliMultiSkip() {}

		/// <summary>
		/// step is a single varint at tag 1; a step of 0 and an absent step read back identically.
		/// </summary>
		private int _step;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"step", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int step
		{
			get { return _step; }
			set { _step = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields, so it serializes to an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliSkip")]
	public class ReqCliSkip : global::ProtoBuf.IExtensible
	{
		public ReqCliSkip() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same shape as ReqCliSkip: no fields and an empty payload, so the two are distinguished only
	/// by their type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"reqDropCli")]
	public class reqDropCli : global::ProtoBuf.IExtensible
	{
		public reqDropCli() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSwimingPoolSaoDang")]
	public class ReqSwimingPoolSaoDang : global::ProtoBuf.IExtensible
	{
		public ReqSwimingPoolSaoDang() {}

		/// <summary>
		/// One int at tag 1; as elsewhere in this file, 0 is never transmitted.
		/// </summary>
		private int _clothes_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"clothes_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int clothes_id
		{
			get { return _clothes_id; }
			set { _clothes_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetActivitySaoDangAll")]
	public class RetActivitySaoDangAll : global::ProtoBuf.IExtensible
	{
		public RetActivitySaoDangAll() {}

		/// <summary>
		/// A repeated message at tag 1, filled by Add during reading; the scalar retcode follows at
		/// tag 2.
		/// </summary>
		private readonly List<global::MsgPb.ActivitySaoDangAllItem> _items = new List<global::MsgPb.ActivitySaoDangAllItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ActivitySaoDangAllItem> items
		{
			get { return _items; }
		}

		/// <summary>
		/// A zero retcode is omitted and a missing retcode reads as zero, so a reader cannot tell a
		/// zero code from one the sender never set.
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliAward")]
	public class RetCliAward : global::ProtoBuf.IExtensible
	{
		public RetCliAward() {}

		/// <summary>
		/// DataFormat.Default for int means plain varints, and with no packed option each element
		/// carries its own key. For example, ids 1, 2 and 3 encode as six bytes: a key byte 0x08
		/// and one value byte per id. Duplicates and order are kept as sent.
		/// </summary>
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliAwardGet")]
	public class RetCliAwardGet : global::ProtoBuf.IExtensible
	{
		public RetCliAwardGet() {}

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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliBox")]
	public class RetCliBox : global::ProtoBuf.IExtensible
	{
		public RetCliBox() {}

		/// <summary>
		/// Same append-on-read list behaviour as ReqCliBox.info_list; reading into a reused
		/// instance accumulates awards.
		/// </summary>
		private readonly List<global::MsgPb.ItemAward> _award = new List<global::MsgPb.ItemAward>();
		[global::ProtoBuf.ProtoMember(1, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ItemAward> award
		{
			get { return _award; }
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

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliBufBuy")]
	public class RetCliBufBuy : global::ProtoBuf.IExtensible
	{
		public RetCliBufBuy() {}

		/// <summary>
		/// heros and buffs are separate repeated fields at tags 1 and 3, with the scalar retcode
		/// between them. Entries read under tag 1 go only into heros and those under tag 3 only
		/// into buffs, whatever order they arrive in.
		/// </summary>
		private readonly List<global::MsgPb.CliHero> _heros = new List<global::MsgPb.CliHero>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.CliHero> heros
		{
			get { return _heros; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private readonly List<global::MsgPb.clibuf> _buffs = new List<global::MsgPb.clibuf>();
		[global::ProtoBuf.ProtoMember(3, Name=@"buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.clibuf> buffs
		{
			get { return _buffs; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliInfoChg")]
	public class RetCliInfoChg : global::ProtoBuf.IExtensible
	{
		public RetCliInfoChg() {}

		/// <summary>
		/// A nested RetCliMain message, null by default. A null maininfo is not written and an
		/// absent one reads back as null, so callers must check it before use.
		/// </summary>
		private global::MsgPb.RetCliMain _maininfo = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maininfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetCliMain maininfo
		{
			get { return _maininfo; }
			set { _maininfo = value; }
		}

		/// <summary>
		/// A bool is written as a varint 0 or 1; false matches the default and is omitted.
		/// </summary>
		private bool _sucess;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sucess", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool sucess
		{
			get { return _sucess; }
			set { _sucess = value; }
		}

		/// <summary>
		/// pt_add is a signed varint, so a negative value costs ten bytes while small positive ones
		/// cost one.
		/// </summary>
		private int _pt_add;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pt_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pt_add
		{
			get { return _pt_add; }
			set { _pt_add = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same two fields as RetCliSkip but with the tags swapped: here retcode is 1 and maininfo is
	/// 2, while RetCliSkip puts maininfo at 1 and retcode at 2. Bytes of one cannot be decoded as
	/// the other, and tag edits must not be copied between them by position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliMultiSkip")]
	public class RetCliMultiSkip : global::ProtoBuf.IExtensible
	{
		public RetCliMultiSkip() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private global::MsgPb.RetCliMain _maininfo = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maininfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetCliMain maininfo
		{
			get { return _maininfo; }
			set { _maininfo = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliSkip")]
	public class RetCliSkip : global::ProtoBuf.IExtensible
	{
		public RetCliSkip() {}

		private global::MsgPb.RetCliMain _maininfo = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"maininfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetCliMain maininfo
		{
			get { return _maininfo; }
			set { _maininfo = value; }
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
	/// Ten fields mixing scalars and lists, with tags following declaration order. The scalars
	/// low_id and mid_id come at 8 and 9, after the lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliStage")]
	public class RetCliStage : global::ProtoBuf.IExtensible
	{
		public RetCliStage() {}

		/// <summary>
		/// is_special false and last_entryid 0 are both omitted, so a stage message with only
		/// defaults carries just its list entries.
		/// </summary>
		private bool _is_special;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_special", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_special
		{
			get { return _is_special; }
			set { _is_special = value; }
		}

		private int _last_entryid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"last_entryid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int last_entryid
		{
			get { return _last_entryid; }
			set { _last_entryid = value; }
		}

		/// <summary>
		/// npcs, ids0, ids1, ids2 and models are all get-only lists that reading appends to.
		/// Reusing an instance without clearing them accumulates entries across messages.
		/// </summary>
		private readonly List<global::MsgPb.CliNpc> _npcs = new List<global::MsgPb.CliNpc>();
		[global::ProtoBuf.ProtoMember(3, Name=@"npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.CliNpc> npcs
		{
			get { return _npcs; }
		}

		private int _high_id;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"high_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int high_id
		{
			get { return _high_id; }
			set { _high_id = value; }
		}

		/// <summary>
		/// ids0, ids1 and ids2 are three distinct fields at tags 5, 6 and 7, not one list split in
		/// three. An element read under tag 6 lands only in ids1, and each element is written
		/// unpacked with its own key.
		/// </summary>
		private readonly List<int> _ids0 = new List<int>();
		[global::ProtoBuf.ProtoMember(5, Name=@"ids0", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> ids0
		{
			get { return _ids0; }
		}

		private readonly List<int> _ids1 = new List<int>();
		[global::ProtoBuf.ProtoMember(6, Name=@"ids1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> ids1
		{
			get { return _ids1; }
		}

		private readonly List<int> _ids2 = new List<int>();
		[global::ProtoBuf.ProtoMember(7, Name=@"ids2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> ids2
		{
			get { return _ids2; }
		}

		private int _low_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"low_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int low_id
		{
			get { return _low_id; }
			set { _low_id = value; }
		}

		private int _mid_id;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"mid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int mid_id
		{
			get { return _mid_id; }
			set { _mid_id = value; }
		}

		/// <summary>
		/// models at tag 10 still gets a one-byte key, since (10 &lt;&lt; 3) | 2 = 82 is below 128;
		/// keys grow to two bytes only from tag 16 on.
		/// </summary>
		private readonly List<global::MsgPb.Climodel> _models = new List<global::MsgPb.Climodel>();
		[global::ProtoBuf.ProtoMember(10, Name=@"models", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.Climodel> models
		{
			get { return _models; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
