/*
 * Defines protobuf-net message contracts for a battle exchange: empty request and reply pairs, a
 * request and reply for a battle, a nested battle record, and standalone attack and round-change
 * messages. A RetBt reply carries a result code plus an AutoBtSeq. The AutoBtSeq holds two
 * heromation records, each with a heropvp list, and an ordered list of BtOneSeq entries. Each
 * BtOneSeq splits into BtHalfSeq entries, whose SkillSeq lists hold effect and bufect records.
 * Every type keeps fields with undeclared tags in a private extension object, so they are kept
 * through a decode and re-encode. Scalars with a DefaultValue are skipped on write when equal to
 * it, and list members are getter-only, so the serializer fills the list the constructor created.
 */
namespace MsgPb {

	
	/// <summary>
	/// Message with no declared members, so a fresh instance encodes to zero bytes and only its
	/// type carries meaning.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowViewSend")]
	public class ReqArrowViewSend : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net builds instances through this parameterless constructor by default while
		/// decoding, so it must stay public and argument-free.
		/// </summary>
		public ReqArrowViewSend() {}
		
		/// <summary>
		/// Holds fields read from the wire whose tags this class does not declare. It stays null
		/// until the hook below is called with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so the hook is reached only through an IExtensible
		/// reference and never shows up as a public member of the message.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Reply counterpart, also without members: decoding any payload into it leaves every field in
	/// the extension object, since no tag is declared here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowViewSend")]
	public class RetArrowViewSend : global::ProtoBuf.IExtensible
	{
		public RetArrowViewSend() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Request carrying a single unsigned 64-bit targetid.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBt")]
	public class ReqBt : global::ProtoBuf.IExtensible
	{
		public ReqBt() {}
		/// <summary>
		/// Starts at zero, which equals its DefaultValue, so an unset targetid and one set to 0
		/// both encode to nothing and decode identically.
		/// </summary>
		private ulong _targetid = default(ulong);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Tag 1 with varint encoding: a value of 300 is written as header byte 0x08 followed by
		/// 0xAC 0x02, three bytes in all, while 0 writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}
	}
	
	/// <summary>
	/// Reply pairing a result code with an optional AutoBtSeq and an optional AreaItem. Both object
	/// members stay null unless set or present on the wire, so readers must check them before use.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBt")]
	public class RetBt : global::ProtoBuf.IExtensible
	{
		public RetBt() {}
		/// <summary>
		/// TwosComplement is a plain varint for a signed int. Small positive codes take one byte
		/// after the header, but any negative code is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
		private int _retcode = default(int);
		/// <summary>
		/// A null reference member is not written, and a missing tag leaves it null after decoding.
		/// When tag 2 is present, a new AutoBtSeq is built and filled from the nested block.
		/// </summary>
		private AutoBtSeq _seq = null;
		private AreaItem _item = null;
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}
		/// <summary>
		/// An embedded message with Default format is written length-prefixed: header byte 0x12
		/// (tag 2, wire type 2), then the byte length of the nested encoding, then its bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AutoBtSeq seq
		{
			get { return _seq; }
			set { _seq = value; }
		}
		/// <summary>
		/// Same length-prefixed layout under tag 3, so the header byte is 0x1A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public AreaItem item
		{
			get { return _item; }
			set { _item = value; }
		}
	}
	
	/// <summary>
	/// Battle record holding two heromation entries, mt1 and mt2, an ordered list of BtOneSeq, and
	/// two scalars, sucess_userid and first_atk_pos.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AutoBtSeq")]
	public class AutoBtSeq : global::ProtoBuf.IExtensible
	{
		public AutoBtSeq() {}
		private heromation _mt1 = null;
		private heromation _mt2 = null;
		/// <summary>
		/// Readonly and exposed without a setter: the serializer appends decoded BtOneSeq items in
		/// wire order. Merging a second payload into the same instance therefore adds to this list
		/// rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<BtOneSeq> _seqs = new global::System.Collections.Generic.List<BtOneSeq>();
		/// <summary>
		/// The C# name and the ProtoMember Name are both sucess_userid. Only tag 4 identifies it in
		/// binary protobuf, so renaming the property alone does not change the encoding, but
		/// changing the tag would.
		/// </summary>
		private ulong _sucess_userid = default(ulong);
		/// <summary>
		/// Zero is not written and reads back as zero, so position 0 and an unset position cannot
		/// be told apart by a receiver.
		/// </summary>
		private int _first_atk_pos = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// mt1 and mt2 are separate tags, 1 and 2, of the same type. A receiver tells the two
		/// records apart only by which tag carried them.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mt1", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public heromation mt1
		{
			get { return _mt1; }
			set { _mt1 = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mt2", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public heromation mt2
		{
			get { return _mt2; }
			set { _mt2 = value; }
		}
		/// <summary>
		/// Repeated message field: each BtOneSeq is written as its own tag-3 length-prefixed block.
		/// An empty list writes nothing, and a decoded instance then has an empty list, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"seqs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BtOneSeq> seqs
		{
			get { return _seqs; }
		}
	
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sucess_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong sucess_userid
		{
			get { return _sucess_userid; }
			set { _sucess_userid = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"first_atk_pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int first_atk_pos
		{
			get { return _first_atk_pos; }
			set { _first_atk_pos = value; }
		}
	}
	
	/// <summary>
	/// Record with a heropvp list and scalar values beside a userid. AutoBtSeq embeds two of these,
	/// as mt1 and mt2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"heromation")]
	public class heromation : global::ProtoBuf.IExtensible
	{
		public heromation() {}
		private readonly global::System.Collections.Generic.List<heropvp> _pvp_data = new global::System.Collections.Generic.List<heropvp>();
		private ulong _userid = default(ulong);
		private int _xsvalue = default(int);
		/// <summary>
		/// Starts as the empty string to match its DefaultValue(""), so an empty name is not
		/// written. A decoded instance without tag 4 still reads as empty rather than null.
		/// </summary>
		private string _name = @"";
		private int _lv = default(int);
		private int _icon = default(int);
		private int _succ_num = default(int);
		private int _weakbuf = default(int);
		private int _power = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// Each heropvp is written as a separate tag-1 block, in list order, and read back in that
		/// same order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"pvp_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<heropvp> pvp_data
		{
			get { return _pvp_data; }
		}
	
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"xsvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int xsvalue
		{
			get { return _xsvalue; }
			set { _xsvalue = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"succ_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int succ_num
		{
			get { return _succ_num; }
			set { _succ_num = value; }
		}
		/// <summary>
		/// Tag numbers jump from 7 to 10 in this class. Peers match fields only by these numbers,
		/// so existing numbers must not change, and a new member needs a number that peers do not
		/// already read as something else.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"weakbuf", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int weakbuf
		{
			get { return _weakbuf; }
			set { _weakbuf = value; }
		}
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}
	}
	
	/// <summary>
	/// Entry in heromation.pvp_data. Every member is an int tagged 1 to 9 in declaration order, and
	/// each is left off the wire when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"heropvp")]
	public class heropvp : global::ProtoBuf.IExtensible
	{
		public heropvp() {}
		private int _heroid = default(int);
		private int _uid = default(int);
		private int _pos = default(int);
		private int _star = default(int);
		private int _quality = default(int);
		/// <summary>
		/// Worked encoding: hp of 150 is written as header 0x30 (tag 6, varint) followed by 0x96
		/// 0x01, three bytes. An hp of 0 is omitted and reads back as 0.
		/// </summary>
		private int _hp = default(int);
		private int _anger = default(int);
		private int _lv = default(int);
		private int _fashion = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pos
		{
			get { return _pos; }
			set { _pos = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int anger
		{
			get { return _anger; }
			set { _anger = value; }
		}
		/// <summary>
		/// This lv sits under tag 8, while heromation.lv uses tag 5. Each contract numbers its
		/// fields independently, so matching names across types imply nothing on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fashion
		{
			get { return _fashion; }
			set { _fashion = value; }
		}
	}
	
	/// <summary>
	/// Standalone message: an unsigned attacker id, two int source values, a float combo, and two
	/// int type codes, all optional on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"pvtattack")]
	public class pvtattack : global::ProtoBuf.IExtensible
	{
		public pvtattack() {}
		private ulong _attack_userId = default(ulong);
		private int _source = default(int);
		private int _target_source = default(int);
		private float _combo = default(float);
		private int _attack_type = default(int);
		private int _combo_type = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"attack_userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong attack_userId
		{
			get { return _attack_userId; }
			set { _attack_userId = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int source
		{
			get { return _source; }
			set { _source = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target_source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int target_source
		{
			get { return _target_source; }
			set { _target_source = value; }
		}
		/// <summary>
		/// FixedSize for a float means wire type 5. The header byte is 0x25 (tag 4), then always
		/// four bytes, so 1.5f costs five bytes. A value equal to 0f is skipped as the default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"combo", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float combo
		{
			get { return _combo; }
			set { _combo = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attack_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attack_type
		{
			get { return _attack_type; }
			set { _attack_type = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"combo_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int combo_type
		{
			get { return _combo_type; }
			set { _combo_type = value; }
		}
	}
	
	/// <summary>
	/// Round-change message with a userId and an isPlayer flag. With both at their defaults it
	/// encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PvtChangeRound")]
	public class PvtChangeRound : global::ProtoBuf.IExtensible
	{
		public PvtChangeRound() {}
		private ulong _userId = default(ulong);
		private bool _isPlayer = default(bool);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		/// <summary>
		/// A bool goes out as a varint 1 when true. False equals the default and is omitted, so
		/// false and unset decode the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isPlayer
		{
			get { return _isPlayer; }
			set { _isPlayer = value; }
		}
	}
	
	/// <summary>
	/// One entry of AutoBtSeq.seqs, holding nothing but an ordered BtHalfSeq list. An empty
	/// instance still appears in its parent as a two-byte block, 0x1A 0x00, so empty entries keep
	/// their place in the list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BtOneSeq")]
	public class BtOneSeq : global::ProtoBuf.IExtensible
	{
		public BtOneSeq() {}
		private readonly global::System.Collections.Generic.List<BtHalfSeq> _seqs = new global::System.Collections.Generic.List<BtHalfSeq>();
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, Name=@"seqs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<BtHalfSeq> seqs
		{
			get { return _seqs; }
		}
	
	}
	
	/// <summary>
	/// Entry keyed by userid that groups nine lists: anger_gene, bufect, two int relive and
	/// skill-object lists, relive_effect, buffdel, SkillSeq, another int list, and buffadd. With
	/// every list empty and userid 0, it encodes to nothing.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BtHalfSeq")]
	public class BtHalfSeq : global::ProtoBuf.IExtensible
	{
		public BtHalfSeq() {}
		private readonly global::System.Collections.Generic.List<anger_gene> _gene_anger = new global::System.Collections.Generic.List<anger_gene>();
		private readonly global::System.Collections.Generic.List<bufect> _buff_effect = new global::System.Collections.Generic.List<bufect>();
		/// <summary>
		/// Repeated int without an IsPacked option. protobuf-net then writes each element with its
		/// own header, so three entries under tag 4 cost three header bytes plus each varint, for
		/// example 0x20 0x05 for a single value of 5.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _relivelist = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<relive_effect> _relives = new global::System.Collections.Generic.List<relive_effect>();
		private readonly global::System.Collections.Generic.List<buffdel> _bufdel = new global::System.Collections.Generic.List<buffdel>();
		private readonly global::System.Collections.Generic.List<SkillSeq> _skills = new global::System.Collections.Generic.List<SkillSeq>();
		private readonly global::System.Collections.Generic.List<int> _smskillobjs = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<int> _bskillobjs = new global::System.Collections.Generic.List<int>();
		private readonly global::System.Collections.Generic.List<buffadd> _buff_add = new global::System.Collections.Generic.List<buffadd>();
		/// <summary>
		/// Declared after all the lists but mapped to tag 1 below: declaration order has no effect
		/// on which number identifies a field.
		/// </summary>
		private ulong _userid = default(ulong);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// A userid of 0 is not written, so an entry without a userid is indistinguishable from one
		/// whose userid is 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong userid
		{
			get { return _userid; }
			set { _userid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, Name=@"gene_anger", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<anger_gene> gene_anger
		{
			get { return _gene_anger; }
		}
	
		[global::ProtoBuf.ProtoMember(3, Name=@"buff_effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bufect> buff_effect
		{
			get { return _buff_effect; }
		}
	
		[global::ProtoBuf.ProtoMember(4, Name=@"relivelist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> relivelist
		{
			get { return _relivelist; }
		}
	
		[global::ProtoBuf.ProtoMember(5, Name=@"relives", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<relive_effect> relives
		{
			get { return _relives; }
		}
	
		[global::ProtoBuf.ProtoMember(6, Name=@"bufdel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffdel> bufdel
		{
			get { return _bufdel; }
		}
	
		/// <summary>
		/// Ordered SkillSeq list: each entry is its own tag-7 block, and the decoded list keeps the
		/// order the blocks appeared in.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SkillSeq> skills
		{
			get { return _skills; }
		}
	
		/// <summary>
		/// smskillobjs and bskillobjs are independent int lists under tags 8 and 9, encoded element
		/// by element like relivelist.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"smskillobjs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> smskillobjs
		{
			get { return _smskillobjs; }
		}
	
		[global::ProtoBuf.ProtoMember(9, Name=@"bskillobjs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> bskillobjs
		{
			get { return _bskillobjs; }
		}
	
		[global::ProtoBuf.ProtoMember(10, Name=@"buff_add", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffadd> buff_add
		{
			get { return _buff_add; }
		}
	}
	
	/// <summary>
	/// Single skill step holding seq, from and skill ints, an effect list, a hold flag with
	/// holdskill, anger values, perfect, and paired _pre and _back lists of buffadd, bufect and
	/// buffdel, plus kill_gene_anger and relivelist.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillSeq")]
	public class SkillSeq : global::ProtoBuf.IExtensible
	{
		public SkillSeq() {}
		private int _seq = default(int);
		private int _from = default(int);
		private int _skill = default(int);
		private readonly global::System.Collections.Generic.List<effect> _efs = new global::System.Collections.Generic.List<effect>();
		private bool _is_hold = default(bool);
		private int _holdskill = default(int);
		/// <summary>
		/// The pre and back pairs are separate lists: buffadd under tags 7 and 8, bufect under 11
		/// and 12, buffdel under 13 and 14. A receiver tells each pair apart only by tag, so
		/// swapping tags within a pair would swap their contents for peers still using the old
		/// numbers.
		/// </summary>
		private readonly global::System.Collections.Generic.List<buffadd> _buf_pre = new global::System.Collections.Generic.List<buffadd>();
		private readonly global::System.Collections.Generic.List<buffadd> _buf_back = new global::System.Collections.Generic.List<buffadd>();
		private int _anger = default(int);
		private int _kill_anger = default(int);
		private readonly global::System.Collections.Generic.List<bufect> _eft_pre = new global::System.Collections.Generic.List<bufect>();
		private readonly global::System.Collections.Generic.List<bufect> _eft_back = new global::System.Collections.Generic.List<bufect>();
		private readonly global::System.Collections.Generic.List<buffdel> _bufdel_pre = new global::System.Collections.Generic.List<buffdel>();
		private readonly global::System.Collections.Generic.List<buffdel> _bufdel_back = new global::System.Collections.Generic.List<buffdel>();
		private int _perfect = default(int);
		private readonly global::System.Collections.Generic.List<anger_gene> _kill_gene_anger = new global::System.Collections.Generic.List<anger_gene>();
		private readonly global::System.Collections.Generic.List<int> _relivelist = new global::System.Collections.Generic.List<int>();
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int seq
		{
			get { return _seq; }
			set { _seq = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int from
		{
			get { return _from; }
			set { _from = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skill
		{
			get { return _skill; }
			set { _skill = value; }
		}
		[global::ProtoBuf.ProtoMember(4, Name=@"efs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<effect> efs
		{
			get { return _efs; }
		}
	
		/// <summary>
		/// is_hold and holdskill travel as independent fields; nothing in this contract ties a
		/// nonzero holdskill to is_hold being true, or the reverse.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_hold", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_hold
		{
			get { return _is_hold; }
			set { _is_hold = value; }
		}
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"holdskill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int holdskill
		{
			get { return _holdskill; }
			set { _holdskill = value; }
		}
		[global::ProtoBuf.ProtoMember(7, Name=@"buf_pre", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffadd> buf_pre
		{
			get { return _buf_pre; }
		}
	
		[global::ProtoBuf.ProtoMember(8, Name=@"buf_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffadd> buf_back
		{
			get { return _buf_back; }
		}
	
		/// <summary>
		/// anger and kill_anger are separate int fields under tags 9 and 10, each omitted when
		/// zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int anger
		{
			get { return _anger; }
			set { _anger = value; }
		}
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"kill_anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int kill_anger
		{
			get { return _kill_anger; }
			set { _kill_anger = value; }
		}
		[global::ProtoBuf.ProtoMember(11, Name=@"eft_pre", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bufect> eft_pre
		{
			get { return _eft_pre; }
		}
	
		[global::ProtoBuf.ProtoMember(12, Name=@"eft_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<bufect> eft_back
		{
			get { return _eft_back; }
		}
	
		[global::ProtoBuf.ProtoMember(13, Name=@"bufdel_pre", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffdel> bufdel_pre
		{
			get { return _bufdel_pre; }
		}
	
		[global::ProtoBuf.ProtoMember(14, Name=@"bufdel_back", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffdel> bufdel_back
		{
			get { return _bufdel_back; }
		}
	
		/// <summary>
		/// Tag 15 is the highest number whose varint header still fits in one byte: (15 &lt;&lt; 3)
		/// | 0 gives 120.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"perfect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int perfect
		{
			get { return _perfect; }
			set { _perfect = value; }
		}
		/// <summary>
		/// From tag 16 upward, headers take two bytes: (16 &lt;&lt; 3) | 2 gives 130, written as
		/// 0x82 0x01. Every kill_gene_anger element therefore pays two header bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, Name=@"kill_gene_anger", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<anger_gene> kill_gene_anger
		{
			get { return _kill_gene_anger; }
		}
	
		/// <summary>
		/// Tag 17 with unpacked ints: the header (17 &lt;&lt; 3) | 0 gives 136, written as 0x88
		/// 0x01, so each relivelist entry here costs two header bytes plus its varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, Name=@"relivelist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> relivelist
		{
			get { return _relivelist; }
		}
	}
	
	/// <summary>
	/// Outcome record inside SkillSeq.efs: a targetid, hp_dec, crit and parry flags, anger, and two
	/// nested lists. Here targetid is a 32-bit int, not the ulong used by ReqBt.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"effect")]
	public class effect : global::ProtoBuf.IExtensible
	{
		public effect() {}
		/// <summary>
		/// Declared first but mapped to tag 6 below; the numbers in the attributes, not field
		/// order, set each member's identity.
		/// </summary>
		private readonly global::System.Collections.Generic.List<addeffect> _atk_behind_eft = new global::System.Collections.Generic.List<addeffect>();
		private int _targetid = default(int);
		/// <summary>
		/// Signed varint, so a negative hp_dec is accepted by the encoding and costs ten bytes
		/// after its header, while zero is omitted.
		/// </summary>
		private int _hp_dec = default(int);
		/// <summary>
		/// crit and parry are independent flags; both false means neither is written.
		/// </summary>
		private bool _crit = default(bool);
		private readonly global::System.Collections.Generic.List<buffchg> _abdmg = new global::System.Collections.Generic.List<buffchg>();
		private bool _parry = default(bool);
		private int _anger = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp_dec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hp_dec
		{
			get { return _hp_dec; }
			set { _hp_dec = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool crit
		{
			get { return _crit; }
			set { _crit = value; }
		}
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"parry", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool parry
		{
			get { return _parry; }
			set { _parry = value; }
		}
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"anger", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int anger
		{
			get { return _anger; }
			set { _anger = value; }
		}
		[global::ProtoBuf.ProtoMember(6, Name=@"atk_behind_eft", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<addeffect> atk_behind_eft
		{
			get { return _atk_behind_eft; }
		}
	
		/// <summary>
		/// abdmg holds buffchg entries under tag 7, each a length-prefixed block, with an empty
		/// list writing nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, Name=@"abdmg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<buffchg> abdmg
		{
			get { return _abdmg; }
		}
	}
	
	/// <summary>
	/// Four-int record used in BtHalfSeq.buff_effect and in SkillSeq.eft_pre and eft_back. Each
	/// member is omitted when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"bufect")]
	public class bufect : global::ProtoBuf.IExtensible
	{
		public bufect() {}
		private int _targetid = default(int);
		private int _buffid = default(int);
		private int _value_type = default(int);
		private int _value = default(int);
		
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffid
		{
			get { return _buffid; }
			set { _buffid = value; }
		}
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value_type
		{
			get { return _value_type; }
			set { _value_type = value; }
		}
		/// <summary>
		/// value and value_type are separate fields: a record with value 0 and one that never set
		/// value decode the same, so zero cannot be flagged as deliberately sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
	
}
