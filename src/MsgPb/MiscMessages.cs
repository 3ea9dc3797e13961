// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Four int members on tags 1 to 4, whose varint key bytes are 08, 10, 18 and 20. Members that
	/// are 0 are dropped, so an instance with only targetid set to 2 serializes to 18 02.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"addeffect")]
	public class addeffect : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets protobuf-net build an instance before it fills fields
		/// from the stream.
		/// </summary>
		public addeffect() {}

		/// <summary>
		/// TwosComplement on an int is the plain protobuf varint. Non-negative values are short,
		/// but any negative value is sign-extended to 64 bits and takes ten bytes, e.g. -1 becomes
		/// FF FF FF FF FF FF FF FF FF 01.
		/// </summary>
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// The property here is itself named value. Inside its setter the word value is the setter
		/// parameter, not the property, so `_value = value` stores the incoming number and does not
		/// recurse.
		/// </summary>
		private int _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		/// <summary>
		/// Tag 4 with wire type 0 gives key 0x20; a value_type of 1000 encodes as 20 E8 07.
		/// </summary>
		private int _value_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value_type
		{
			get { return _value_type; }
			set { _value_type = value; }
		}

		/// <summary>
		/// Keeps fields with unknown tags from incoming bytes so that reserializing this object
		/// does not lose them.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ints on tags 1 and 2. Example: floor 3 and num 2 serialize as 08 03 10 02, and if floor
	/// is 0 only 10 02 is written, which reads back as floor 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FloorAwardInfo")]
	public class FloorAwardInfo : global::ProtoBuf.IExtensible
	{
		public FloorAwardInfo() {}

		private int _floor;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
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
	/// MoneyChg carries three independent ints; nothing here derives num from num_chg or the
	/// reverse, each is sent exactly as the sender set it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MoneyChg")]
	public class MoneyChg : global::ProtoBuf.IExtensible
	{
		public MoneyChg() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// A negative num_chg costs ten bytes on the wire under this format, while a positive value
		/// below 128 costs one.
		/// </summary>
		private int _num_chg;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int num_chg
		{
			get { return _num_chg; }
			set { _num_chg = value; }
		}

		/// <summary>
		/// Example with all three members: type 1, num_chg 5 and num 300 encode as 08 01 10 05 18
		/// AC 02.
		/// </summary>
		private int _num;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Three ints at tags 1 to 3. As int32 fields each is limited to the int range, up to
	/// 2147483647, which itself encodes as five bytes FF FF FF FF 07 after its key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyNoticeChange")]
	public class NotifyNoticeChange : global::ProtoBuf.IExtensible
	{
		public NotifyNoticeChange() {}

		private int _end_time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int end_time
		{
			get { return _end_time; }
			set { _end_time = value; }
		}

		/// <summary>
		/// nid sits at tag 2 between the other two members, so its key byte is 10; reordering the
		/// properties in this class does not change that, only editing the tag does.
		/// </summary>
		private int _nid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nid
		{
			get { return _nid; }
			set { _nid = value; }
		}

		private int _start_time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int start_time
		{
			get { return _start_time; }
			set { _start_time = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ints at tags 1 and 2. An instance where both are 0 serializes to zero bytes and reads
	/// back equal to a fresh instance.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PhyChg")]
	public class PhyChg : global::ProtoBuf.IExtensible
	{
		public PhyChg() {}

		private int _phy;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"phy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int phy
		{
			get { return _phy; }
			set { _phy = value; }
		}

		/// <summary>
		/// Key byte for this member is 10; a value of 150 is sent as 10 96 01.
		/// </summary>
		private int _phy_reset_time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"phy_reset_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int phy_reset_time
		{
			get { return _phy_reset_time; }
			set { _phy_reset_time = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints at tags 1 to 3 with keys 08, 10 and 18. Each member that equals 0 is left out of
	/// the output.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"relive_effect")]
	public class relive_effect : global::ProtoBuf.IExtensible
	{
		public relive_effect() {}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		private int _anger;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int anger
		{
			get { return _anger; }
			set { _anger = value; }
		}

		/// <summary>
		/// A negative hp, like any negative int here, would be written as a ten-byte varint.
		/// </summary>
		private int _hp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One ulong at tag 1. The full ulong range fits, from one byte for values below 128 up to ten
	/// bytes for the largest value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_flower")]
	public class req_flower : global::ProtoBuf.IExtensible
	{
		public req_flower() {}

		/// <summary>
		/// A targetId of 0 is omitted, so the payload is empty and the receiver sees the default 0.
		/// </summary>
		private ulong _targetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1. An icon of 127 is the largest value that fits in a single value byte,
	/// giving 08 7F; 128 needs 08 80 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_modicon")]
	public class req_modicon : global::ProtoBuf.IExtensible
	{
		public req_modicon() {}

		private int _icon;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Declares no members, so an instance always serializes to zero bytes, and an empty payload
	/// parses into it. Any bytes that do arrive land in the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"req_querytopward")]
	public class req_querytopward : global::ProtoBuf.IExtensible
	{
		public req_querytopward() {}

		/// <summary>
		/// Since the class has no declared fields, every field in incoming data is unknown to it
		/// and is kept here.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints at tags 1 to 3. is_advanced is an int, not a bool, so any int value passes
	/// through unchanged and 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBorn")]
	public class ReqBorn : global::ProtoBuf.IExtensible
	{
		public ReqBorn() {}

		private int _bornid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bornid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bornid
		{
			get { return _bornid; }
			set { _bornid = value; }
		}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		/// <summary>
		/// Tag 3 gives key 18; is_advanced set to 1 adds the bytes 18 01 to the message.
		/// </summary>
		private int _is_advanced;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_advanced", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int is_advanced
		{
			get { return _is_advanced; }
			set { _is_advanced = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ints at tags 1 and 2. The member typeID here is a distinct field from the similarly
	/// spelled typeid members in other classes; each class is matched only by its own tags.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChgModel")]
	public class ReqChgModel : global::ProtoBuf.IExtensible
	{
		public ReqChgModel() {}

		private int _model;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int model
		{
			get { return _model; }
			set { _model = value; }
		}

		/// <summary>
		/// Example: model 4 and typeID 12 encode as 08 04 10 0C.
		/// </summary>
		private int _typeID;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A string at tag 1 and an int at tag 2. The string uses wire type 2, so its key byte is 0A,
	/// while the int at tag 2 uses key 10.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCompound")]
	public class ReqCompound : global::ProtoBuf.IExtensible
	{
		public ReqCompound() {}

		/// <summary>
		/// Initialized to "" so reading it never yields null when the field is absent; "" itself is
		/// not sent.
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
		/// With guide_node empty and itemid 9, the whole message is 10 09.
		/// </summary>
		private int _itemid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Two ints at tags 1 and 2: times then type. Both are dropped when 0, so the receiver sees 0
	/// for either one that was not set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDiamondBox")]
	public class ReqDiamondBox : global::ProtoBuf.IExtensible
	{
		public ReqDiamondBox() {}

		/// <summary>
		/// Example: times 10 and type 1 serialize as 08 0A 10 01.
		/// </summary>
		private int _times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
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
	/// No members, so its serialized form is zero bytes; bytes from a peer with more fields are
	/// retained through the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDiamondBoxInfo")]
	public class ReqDiamondBoxInfo : global::ProtoBuf.IExtensible
	{
		public ReqDiamondBoxInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1; actid 0 produces an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqExpAct")]
	public class ReqExpAct : global::ProtoBuf.IExtensible
	{
		public ReqExpAct() {}

		private int _actid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actid
		{
			get { return _actid; }
			set { _actid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ints at tags 1 and 2 with keys 08 and 10.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqExpActResult")]
	public class ReqExpActResult : global::ProtoBuf.IExtensible
	{
		public ReqExpActResult() {}

		private int _actid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actid
		{
			get { return _actid; }
			set { _actid = value; }
		}

		/// <summary>
		/// A negative hp_left would take ten bytes after its key 10; a value of 0 is not sent at
		/// all.
		/// </summary>
		private int _hp_left;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp_left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hp_left
		{
			get { return _hp_left; }
			set { _hp_left = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1 named typeID; typeID 300 encodes as 08 AC 02.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFlOnekey")]
	public class ReqFlOnekey : global::ProtoBuf.IExtensible
	{
		public ReqFlOnekey() {}

		private int _typeID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One ulong at tag 1. Its wire shape matches req_flower and rq_wor, which also hold a single
	/// ulong targetId at tag 1, so the bytes alone do not say which one was sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFormt")]
	public class ReqFormt : global::ProtoBuf.IExtensible
	{
		public ReqFormt() {}

		private ulong _targetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries no data; what it requests is conveyed only by which class is chosen, since the
	/// payload is always empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqNotUpdate")]
	public class ReqNotUpdate : global::ProtoBuf.IExtensible
	{
		public ReqNotUpdate() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Another member-less message: zero bytes when serialized, with unknown incoming fields held
	/// in the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqResetTl")]
	public class ReqResetTl : global::ProtoBuf.IExtensible
	{
		public ReqResetTl() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One ulong at tag 1. A user_id of 0 is omitted, the same as never setting it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStrongerData")]
	public class ReqStrongerData : global::ProtoBuf.IExtensible
	{
		public ReqStrongerData() {}

		private ulong _user_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"user_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1; tlid 2 becomes 08 02.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTlup")]
	public class ReqTlup : global::ProtoBuf.IExtensible
	{
		public ReqTlup() {}

		private int _tlid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tlid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tlid
		{
			get { return _tlid; }
			set { _tlid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No members; its serialized form is empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestGetFirstAward")]
	public class RequestGetFirstAward : global::ProtoBuf.IExtensible
	{
		public RequestGetFirstAward() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A ulong at tag 1 and a uint at tag 2. RequestTakeEnergy below has the same tags and types,
	/// so the two classes share one wire layout.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestPresentEnergy")]
	public class RequestPresentEnergy : global::ProtoBuf.IExtensible
	{
		public RequestPresentEnergy() {}

		/// <summary>
		/// Example: id 300 and type 1 encode as 08 AC 02 10 01.
		/// </summary>
		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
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
	/// Same layout as RequestPresentEnergy: ulong id at tag 1, uint type at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RequestTakeEnergy")]
	public class RequestTakeEnergy : global::ProtoBuf.IExtensible
	{
		public RequestTakeEnergy() {}

		private ulong _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong id
		{
			get { return _id; }
			set { _id = value; }
		}

		/// <summary>
		/// If type is 0 only the id is written, e.g. id 5 alone gives 08 05.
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

	/// <summary>
	/// A string at tag 1, then two ints at tags 2 and 3. type and typeid are separate members with
	/// separate tags, so setting one leaves the other at 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpLv")]
	public class ReqUpLv : global::ProtoBuf.IExtensible
	{
		public ReqUpLv() {}

		/// <summary>
		/// Key byte 0A; a guide_node of "ab" is written as 0A 02 61 62.
		/// </summary>
		private string _guide_node = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guide_node
		{
			get { return _guide_node; }
			set { _guide_node = value; }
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
		/// Tag 3 yields key 18. With guide_node "", type 1 and typeid 7, the message is 10 01 18
		/// 07.
		/// </summary>
		private int _typeid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeid
		{
			get { return _typeid; }
			set { _typeid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A repeated int at tag 1 and an int at tag 2. The list is not marked as packed, so each
	/// element is written with its own key: typeids [5, 7] with buy 0 gives 08 05 08 07.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpOneKey")]
	public class ReqUpOneKey : global::ProtoBuf.IExtensible
	{
		public ReqUpOneKey() {}

		/// <summary>
		/// Read-only reference with no setter; fill it with Add. Order of elements is kept on the
		/// wire, duplicates are sent as is, and an empty list writes nothing.
		/// </summary>
		private readonly List<int> _typeids = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"typeids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> typeids
		{
			get { return _typeids; }
		}

		/// <summary>
		/// buy is the second field, key 10, and is dropped when 0.
		/// </summary>
		private int _buy;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buy
		{
			get { return _buy; }
			set { _buy = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Here the int typeid is tag 1 and guide_node is tag 2, the reverse of ReqCompound and
	/// ReqUpLv, so guide_node uses key 12 in this class rather than 0A.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpQua")]
	public class ReqUpQua : global::ProtoBuf.IExtensible
	{
		public ReqUpQua() {}

		private int _typeid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeid
		{
			get { return _typeid; }
			set { _typeid = value; }
		}

		/// <summary>
		/// Example: typeid 3 and guide_node "x" serialize as 08 03 12 01 78.
		/// </summary>
		private string _guide_node = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guide_node", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
	/// One int at tag 1 named typeID; 0 is not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpQuaFl")]
	public class ReqUpQuaFl : global::ProtoBuf.IExtensible
	{
		public ReqUpQuaFl() {}

		private int _typeID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A repeated message field at tag 1 and an int at tag 2. Each upitem in items is written as a
	/// length-delimited entry under key 0A, followed by the typeid under key 10 if it is not 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqUpSpecialLv")]
	public class ReqUpSpecialLv : global::ProtoBuf.IExtensible
	{
		public ReqUpSpecialLv() {}

		/// <summary>
		/// Read-only list that callers fill with Add; deserializing into an instance that already
		/// has items appends the new ones after them.
		/// </summary>
		private readonly List<global::MsgPb.upitem> _items = new List<global::MsgPb.upitem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.upitem> items
		{
			get { return _items; }
		}

		private int _typeid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeid
		{
			get { return _typeid; }
			set { _typeid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One uint at tag 1. An error_code of 0 is not written, so a reply with 0 arrives as an empty
	/// payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseGetFirstAward")]
	public class ResponseGetFirstAward : global::ProtoBuf.IExtensible
	{
		public ResponseGetFirstAward() {}

		private uint _error_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"error_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint error_code
		{
			get { return _error_code; }
			set { _error_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An int at tag 1 and two uints at tags 2 and 3. type is an int here but a uint in the request
	/// classes; for values from 0 to 2147483647 both encode to the same varint bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResponseTakeEnergyResult")]
	public class ResponseTakeEnergyResult : global::ProtoBuf.IExtensible
	{
		public ResponseTakeEnergyResult() {}

		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// A left_count of 0 is omitted and reads back as 0, so the receiver cannot tell it apart
		/// from an absent field.
		/// </summary>
		private uint _left_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint left_count
		{
			get { return _left_count; }
			set { _left_count = value; }
		}

		/// <summary>
		/// Example: type 1, left_count 4 and count 6 encode as 08 01 10 04 18 06.
		/// </summary>
		private uint _count;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint count
		{
			get { return _count; }
			set { _count = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1; resp_code 0 gives an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespUpOneKey")]
	public class RespUpOneKey : global::ProtoBuf.IExtensible
	{
		public RespUpOneKey() {}

		private int _resp_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"resp_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int resp_code
		{
			get { return _resp_code; }
			set { _resp_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1 named retcode; ret_flower and ret_modicon below have the identical layout,
	/// so each of them reads the same bytes the same way.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_cl_cd")]
	public class ret_cl_cd : global::ProtoBuf.IExtensible
	{
		public ret_cl_cd() {}

		/// <summary>
		/// A negative retcode is sent as a ten-byte varint, and 0 is not sent at all.
		/// </summary>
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
	/// Same single retcode int at tag 1 as ret_cl_cd.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_flower")]
	public class ret_flower : global::ProtoBuf.IExtensible
	{
		public ret_flower() {}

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
	/// Same layout again: one int retcode at tag 1, key 08.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_modicon")]
	public class ret_modicon : global::ProtoBuf.IExtensible
	{
		public ret_modicon() {}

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
	/// A repeated int at tag 1, not packed, so each entry has its own key: indexs [0, 3] encodes as
	/// 08 00 08 03. Zeros inside a list are written, unlike a 0 in an optional single field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_querytopward")]
	public class ret_querytopward : global::ProtoBuf.IExtensible
	{
		public ret_querytopward() {}

		/// <summary>
		/// Read-only reference; an empty list contributes no bytes, and a merge into an existing
		/// instance appends.
		/// </summary>
		private readonly List<int> _indexs = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"indexs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> indexs
		{
			get { return _indexs; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int at tag 1 named result; result 1 is sent as 08 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ret_slide_end")]
	public class ret_slide_end : global::ProtoBuf.IExtensible
	{
		public ret_slide_end() {}

		private int _result;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	/// <summary>
	/// Five ints at tags 1 to 5 and a repeated message at tag 6. Ints equal to 0 are skipped; each
	/// ItemStruct element is written length-delimited under key 32.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBorn")]
	public class RetBorn : global::ProtoBuf.IExtensible
	{
		public RetBorn() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		/// <summary>
		/// areacoin, genecoin, gold and towercoin use keys 10, 18, 20 and 28; with only gold set to
		/// 1000 the message so far is 20 E8 07.
		/// </summary>
		private int _areacoin;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"areacoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int areacoin
		{
			get { return _areacoin; }
			set { _areacoin = value; }
		}

		private int _genecoin;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"genecoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int genecoin
		{
			get { return _genecoin; }
			set { _genecoin = value; }
		}

		private int _gold;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		private int _towercoin;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"towercoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int towercoin
		{
			get { return _towercoin; }
			set { _towercoin = value; }
		}

		/// <summary>
		/// Read-only list; fill with Add. Its tag 6 makes the key byte (6 &lt;&lt; 3) | 2 = 0x32.
		/// </summary>
		private readonly List<global::MsgPb.ItemStruct> _items = new List<global::MsgPb.ItemStruct>();
		[global::ProtoBuf.ProtoMember(6, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ItemStruct> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int retcode at tag 1, the same shape as the other single-retcode replies.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChgModel")]
	public class RetChgModel : global::ProtoBuf.IExtensible
	{
		public RetChgModel() {}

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
	/// Single int retcode at tag 1; 0 is left out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCompound")]
	public class RetCompound : global::ProtoBuf.IExtensible
	{
		public RetCompound() {}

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
	/// A repeated Award at tag 1, then five ints at tags 2 to 6 with keys 10, 18, 20, 28 and 30.
	/// Tag numbers, not the order of properties in the class, decide how readers match the fields.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDiamondBox")]
	public class RetDiamondBox : global::ProtoBuf.IExtensible
	{
		public RetDiamondBox() {}

		/// <summary>
		/// Each Award is written as a length-delimited entry under key 0A; an empty list sends
		/// nothing.
		/// </summary>
		private readonly List<global::MsgPb.Award> _award = new List<global::MsgPb.Award>();
		[global::ProtoBuf.ProtoMember(1, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.Award> award
		{
			get { return _award; }
		}

		private int _one_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"one_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int one_times
		{
			get { return _one_times; }
			set { _one_times = value; }
		}

		private int _open_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int open_times
		{
			get { return _open_times; }
			set { _open_times = value; }
		}

		/// <summary>
		/// retcode is tag 4 here, not tag 1 as in the single-retcode replies, so its key byte is
		/// 20.
		/// </summary>
		private int _retcode;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private int _ten_times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ten_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ten_times
		{
			get { return _ten_times; }
			set { _ten_times = value; }
		}

		/// <summary>
		/// Tag 6 gives key 30; a value of 3 is sent as 30 03.
		/// </summary>
		private int _today_free_open_times;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"today_free_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int today_free_open_times
		{
			get { return _today_free_open_times; }
			set { _today_free_open_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Six ints at tags 1 to 6. Any member that equals 0 is left out, so a reply with all counts at
	/// 0 is zero bytes long.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDiamondBoxInfo")]
	public class RetDiamondBoxInfo : global::ProtoBuf.IExtensible
	{
		public RetDiamondBoxInfo() {}

		/// <summary>
		/// Key 08 for this first member; a value of 2 yields 08 02.
		/// </summary>
		private int _ss_d_today_free_open_times;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ss_d_today_free_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ss_d_today_free_open_times
		{
			get { return _ss_d_today_free_open_times; }
			set { _ss_d_today_free_open_times = value; }
		}

		/// <summary>
		/// today_free_open_times is tag 2 here but tag 6 in RetDiamondBox; the two classes share
		/// the name, not the tag.
		/// </summary>
		private int _today_free_open_times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"today_free_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int today_free_open_times
		{
			get { return _today_free_open_times; }
			set { _today_free_open_times = value; }
		}

		private int _one_open_times;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"one_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int one_open_times
		{
			get { return _one_open_times; }
			set { _one_open_times = value; }
		}

		private int _ss_d_open_times;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"ss_d_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ss_d_open_times
		{
			get { return _ss_d_open_times; }
			set { _ss_d_open_times = value; }
		}

		private int _ss_g_open_times;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ss_g_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ss_g_open_times
		{
			get { return _ss_g_open_times; }
			set { _ss_g_open_times = value; }
		}

		/// <summary>
		/// Tag 6, key 30. Example: ten_open_times 1 with all else 0 serializes to 30 01.
		/// </summary>
		private int _ten_open_times;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ten_open_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ten_open_times
		{
			get { return _ten_open_times; }
			set { _ten_open_times = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int retcode at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetExpAct")]
	public class RetExpAct : global::ProtoBuf.IExtensible
	{
		public RetExpAct() {}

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
	/// An int at tag 1 and a repeated upitem at tag 2, whose elements each carry the
	/// length-delimited key 12.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetExpActResult")]
	public class RetExpActResult : global::ProtoBuf.IExtensible
	{
		public RetExpActResult() {}

		/// <summary>
		/// A star of 0 is not written; star 3 encodes as 08 03.
		/// </summary>
		private int _star;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		/// <summary>
		/// Read-only list filled with Add; element order is kept on the wire.
		/// </summary>
		private readonly List<global::MsgPb.upitem> _award = new List<global::MsgPb.upitem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.upitem> award
		{
			get { return _award; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int retcode at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFlOnekey")]
	public class RetFlOnekey : global::ProtoBuf.IExtensible
	{
		public RetFlOnekey() {}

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
	/// Thirteen members on tags 1 to 13: one repeated heroshow, three strings and nine numbers.
	/// Every tag here is 15 or below, so each key fits in one byte; a member at tag 16 or above
	/// would need a two-byte key.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFormt")]
	public class RetFormt : global::ProtoBuf.IExtensible
	{
		public RetFormt() {}

		/// <summary>
		/// Each heroshow is written under key 0A as a length-delimited entry; the list has no
		/// setter and merges append.
		/// </summary>
		private readonly List<global::MsgPb.heroshow> _heros = new List<global::MsgPb.heroshow>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.heroshow> heros
		{
			get { return _heros; }
		}

		/// <summary>
		/// guild is a string at tag 2, key 12; "" is the default and is not sent.
		/// </summary>
		private string _guild = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guild", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string guild
		{
			get { return _guild; }
			set { _guild = value; }
		}

		private int _rank;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		/// <summary>
		/// targetId is a ulong at tag 4, key 20; values above 127 take more than one byte, up to
		/// ten.
		/// </summary>
		private ulong _targetId;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		private int _f_value;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"f_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int f_value
		{
			get { return _f_value; }
			set { _f_value = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private int _lv;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		/// <summary>
		/// name is tag 8 with wire type 2, key 42; "ab" is written as 42 02 61 62.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private int _power;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// Tag 10 gives key 50; pvp_icon 1 encodes as 50 01.
		/// </summary>
		private int _pvp_icon;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"pvp_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pvp_icon
		{
			get { return _pvp_icon; }
			set { _pvp_icon = value; }
		}

		/// <summary>
		/// sign is tag 11, key 5A; an empty sign is skipped.
		/// </summary>
		private string _sign = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		private int _title_id;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}

		/// <summary>
		/// Tag 13, key 68, still one byte; viplv 5 is sent as 68 05.
		/// </summary>
		private int _viplv;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// No members; serializes to zero bytes and parses from an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetNotUpdate")]
	public class RetNotUpdate : global::ProtoBuf.IExtensible
	{
		public RetNotUpdate() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two strings, five ints and a ulong, at tags 1 to 8. Strings start as "" and are skipped when
	/// empty, and numbers are skipped when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetPlayerDetail")]
	public class RetPlayerDetail : global::ProtoBuf.IExtensible
	{
		public RetPlayerDetail() {}

		/// <summary>
		/// Key 0A for this string; a missing role_name reads back as "" because of the initializer.
		/// </summary>
		private string _role_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}

		private int _vip;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}

		/// <summary>
		/// Tag 3 with wire type 2, so key 1A.
		/// </summary>
		private string _consortia_name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"consortia_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string consortia_name
		{
			get { return _consortia_name; }
			set { _consortia_name = value; }
		}

		private int _force;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int force
		{
			get { return _force; }
			set { _force = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private int _title_id;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int title_id
		{
			get { return _title_id; }
			set { _title_id = value; }
		}

		/// <summary>
		/// role_id is the only ulong here and sits last at tag 8, key 40; its value 300 encodes as
		/// 40 AC 02.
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
	/// One int ret at tag 1; 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSpecialUpLv")]
	public class RetSpecialUpLv : global::ProtoBuf.IExtensible
	{
		public RetSpecialUpLv() {}

		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// A single repeated field at tag 1 whose element type, StrongerData, comes from the game.data
	/// namespace rather than MsgPb; each element goes out length-delimited under key 0A.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStrongerData")]
	public class RetStrongerData : global::ProtoBuf.IExtensible
	{
		public RetStrongerData() {}

		/// <summary>
		/// Read-only list; an empty one means the message serializes to zero bytes.
		/// </summary>
		private readonly List<global::game.data.StrongerData> _data = new List<global::game.data.StrongerData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.data.StrongerData> data
		{
			get { return _data; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints at tags 1 to 3 with keys 08, 10 and 18. state1 2 and state3 1 with state2 0
	/// encode as 08 02 18 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTlInfo")]
	public class RetTlInfo : global::ProtoBuf.IExtensible
	{
		public RetTlInfo() {}

		private int _state1;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state1
		{
			get { return _state1; }
			set { _state1 = value; }
		}

		private int _state2;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"state2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state2
		{
			get { return _state2; }
			set { _state2 = value; }
		}

		private int _state3;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state3
		{
			get { return _state3; }
			set { _state3 = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int retcode at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTlup")]
	public class RetTlup : global::ProtoBuf.IExtensible
	{
		public RetTlup() {}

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
	/// One int ret at tag 1; same shape as RetSpecialUpLv, so identical bytes parse into either.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetUpLv")]
	public class RetUpLv : global::ProtoBuf.IExtensible
	{
		public RetUpLv() {}

		private int _ret;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int ret
		{
			get { return _ret; }
			set { _ret = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One int retcode at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetUpQua")]
	public class RetUpQua : global::ProtoBuf.IExtensible
	{
		public RetUpQua() {}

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
	/// One int retcode at tag 1, key 08.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetUpQuaFl")]
	public class RetUpQuaFl : global::ProtoBuf.IExtensible
	{
		public RetUpQuaFl() {}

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
	/// No members; always an empty payload.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rq_cl_cd")]
	public class rq_cl_cd : global::ProtoBuf.IExtensible
	{
		public rq_cl_cd() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One ulong targetId at tag 1, matching the layout of req_flower and ReqFormt.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"rq_wor")]
	public class rq_wor : global::ProtoBuf.IExtensible
	{
		public rq_wor() {}

		private ulong _targetId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetId
		{
			get { return _targetId; }
			set { _targetId = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An int at tag 1 and a repeated RetAward at tag 2. The list elements use key 12, and a score
	/// of 0 is omitted.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ScoreAwardInfo")]
	public class ScoreAwardInfo : global::ProtoBuf.IExtensible
	{
		public ScoreAwardInfo() {}

		private int _score;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}

		/// <summary>
		/// Read-only; fill with Add. Merging a second payload into the same instance appends its
		/// RetAward entries.
		/// </summary>
		private readonly List<global::MsgPb.RetAward> _retAward = new List<global::MsgPb.RetAward>();
		[global::ProtoBuf.ProtoMember(2, Name=@"retAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.RetAward> retAward
		{
			get { return _retAward; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints at tags 1 to 3: actid, code and star. Example: actid 4, code 0 and star 2 encode
	/// as 08 04 18 02, with code left out.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"slide_end")]
	public class slide_end : global::ProtoBuf.IExtensible
	{
		public slide_end() {}

		private int _actid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"actid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int actid
		{
			get { return _actid; }
			set { _actid = value; }
		}

		private int _code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int code
		{
			get { return _code; }
			set { _code = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

	/// <summary>
	/// Three ints at tags 1 to 3. The member named id is tag 3 here, not tag 1, so its key byte is
	/// 18.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TimesInfo")]
	public class TimesInfo : global::ProtoBuf.IExtensible
	{
		public TimesInfo() {}

		private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _times;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}

		/// <summary>
		/// An id of 1000 is sent as 18 E8 07; 0 is omitted and reads back as 0.
		/// </summary>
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
}
