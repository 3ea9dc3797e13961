// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace MsgPb
{
	/// <summary>
	/// Wraps one HeroInfoAll at tag 1, so the whole hero record travels as one length-prefixed
	/// sub-message. ChgHero sends only a Heromsg, whereas this carries the gene, buff, skill,
	/// stone, equip and fate parts as well, and each of those may be absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AddHero")]
	public class AddHero : global::ProtoBuf.IExtensible
	{
		public AddHero() {}

		/// <summary>
		/// null until tag 1 is read. An AddHero decoded from zero bytes leaves hero null instead of
		/// raising an error, so callers must check it.
		/// </summary>
		private global::MsgPb.HeroInfoAll _hero = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.HeroInfoAll hero
		{
			get { return _hero; }
			set { _hero = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One entry of RespAlbumData.data. The repeated grid field sits at tag 3, between scalar tags
	/// 2 and 4. protobuf-net writes members in tag order, so on the wire the grid records appear
	/// between quality and unlock.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumInfo")]
	public class AlbumInfo : global::ProtoBuf.IExtensible
	{
		public AlbumInfo() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _quality;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		/// <summary>
		/// A readonly list that is appended to on decode. ReqAlbumGridUnlock and ReqAlbumHeroJoin
		/// both send a grid_id together with an id, matching Grid.grid_id and AlbumInfo.id by name
		/// and type.
		/// </summary>
		private readonly List<global::MsgPb.Grid> _grid = new List<global::MsgPb.Grid>();
		[global::ProtoBuf.ProtoMember(3, Name=@"grid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.Grid> grid
		{
			get { return _grid; }
		}

		/// <summary>
		/// unlock is an int, not a bool, so values other than 0 and 1 pass through unchanged. A
		/// value of 0 is not written.
		/// </summary>
		private int _unlock;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int unlock
		{
			get { return _unlock; }
			set { _unlock = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// id and percent are both plain ints. Nothing in the contract bounds percent, so a value below
	/// 0 or above 100 decodes unchanged, and a negative one costs ten bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AlbumPercent")]
	public class AlbumPercent : global::ProtoBuf.IExtensible
	{
		public AlbumPercent() {}

		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _percent;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"percent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int percent
		{
			get { return _percent; }
			set { _percent = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Pairs targetid with anger_add, both signed ints. A negative anger_add is representable but
	/// costs ten bytes in TwosComplement format, and an anger_add of 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"anger_gene")]
	public class anger_gene : global::ProtoBuf.IExtensible
	{
		public anger_gene() {}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		private int _anger_add;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"anger_add", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int anger_add
		{
			get { return _anger_add; }
			set { _anger_add = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// buffadd, buffchg and buffdel share targetid at tag 1, but only buffadd and buffdel keep
	/// bufid at tag 2. In buffchg, tag 2 holds value_chg and bufid moves to tag 3, so a buffadd
	/// with bufid 7 (bytes 10 07) decoded as buffchg yields value_chg 7 and bufid 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"buffadd")]
	public class buffadd : global::ProtoBuf.IExtensible
	{
		public buffadd() {}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		private int _bufid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bufid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bufid
		{
			get { return _bufid; }
			set { _bufid = value; }
		}

		/// <summary>
		/// The backing field of a property literally named value. It uses tag 3 here, while
		/// value_chg in buffchg takes tag 2.
		/// </summary>
		private int _value;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value
		{
			get { return _value; }
			// Inside this setter the contextual keyword value is the incoming argument, not the
			// property of the same name, so the assignment stores the new value. Writing
			// this.value here would call the property again and recurse.
			set { _value = value; }
		}

		/// <summary>
		/// value_type has tag 4 in both buffadd and buffchg. A reader handling both can share this
		/// field's decode even though the fields before it differ.
		/// </summary>
		private int _value_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value_type
		{
			get { return _value_type; }
			set { _value_type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries four ints with value_chg at tag 2. A change of 0 is not written, so a buffchg with
	/// value_chg 0 still decodes but shows no difference from one without the field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"buffchg")]
	public class buffchg : global::ProtoBuf.IExtensible
	{
		public buffchg() {}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		private int _value_chg;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value_chg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value_chg
		{
			get { return _value_chg; }
			set { _value_chg = value; }
		}

		private int _bufid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bufid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bufid
		{
			get { return _bufid; }
			set { _bufid = value; }
		}

		private int _value_type;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"value_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int value_type
		{
			get { return _value_type; }
			set { _value_type = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Only targetid and bufid, at tags 1 and 2, the same tags buffadd uses. A buffdel's bytes
	/// therefore decode as a buffadd with value 0 and value_type 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"buffdel")]
	public class buffdel : global::ProtoBuf.IExtensible
	{
		public buffdel() {}

		private int _targetid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int targetid
		{
			get { return _targetid; }
			set { _targetid = value; }
		}

		private int _bufid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bufid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bufid
		{
			get { return _bufid; }
			set { _bufid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Carries a bare Heromsg at tag 1, without the lists that HeroInfoAll adds around it. hero is
	/// null when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChgHero")]
	public class ChgHero : global::ProtoBuf.IExtensible
	{
		public ChgHero() {}

		private global::MsgPb.Heromsg _hero = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Heromsg hero
		{
			get { return _hero; }
			set { _hero = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No members, so every instance encodes to zero bytes. Any fields a sender includes survive
	/// only in the extension store.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FateDevelopMsg")]
	public class FateDevelopMsg : global::ProtoBuf.IExtensible
	{
		public FateDevelopMsg() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Also field-less. Encoded, it is byte-for-byte the same as FateDevelopMsg and any other empty
	/// message here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"fthero")]
	public class fthero : global::ProtoBuf.IExtensible
	{
		public fthero() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds the same three fields as FuncUnlockUnit in a different tag order: func_id is tag 3
	/// here and tag 1 there. A FuncUnlockUnit with func_id 1 encodes as 08 01; decoded as this
	/// type, that sets animation_main_ui to true and leaves func_id 0. Converting between the two
	/// must copy by property.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuncUnlockAnimationUnit")]
	public class FuncUnlockAnimationUnit : global::ProtoBuf.IExtensible
	{
		public FuncUnlockAnimationUnit() {}

		/// <summary>
		/// bool written as a varint 0 or 1. false equals the default and is not written, so an
		/// all-false unit with func_id 0 encodes to nothing.
		/// </summary>
		private bool _animation_main_ui;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"animation_main_ui", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool animation_main_ui
		{
			get { return _animation_main_ui; }
			set { _animation_main_ui = value; }
		}

		private bool _animation_other;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"animation_other", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool animation_other
		{
			get { return _animation_other; }
			set { _animation_other = value; }
		}

		private int _func_id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// funcs is a readonly list of FuncUnlockUnit at tag 1. NtfFuncUnlock carries bare int ids at
	/// tag 1 instead, so the two are not interchangeable on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuncUnlockInfo")]
	public class FuncUnlockInfo : global::ProtoBuf.IExtensible
	{
		public FuncUnlockInfo() {}

		private readonly List<global::MsgPb.FuncUnlockUnit> _funcs = new List<global::MsgPb.FuncUnlockUnit>();
		[global::ProtoBuf.ProtoMember(1, Name=@"funcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.FuncUnlockUnit> funcs
		{
			get { return _funcs; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// func_id is first here. Building a ReqFuncUnlockAnimation from these entries means creating
	/// FuncUnlockAnimationUnit objects field by field, because the tags do not line up.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FuncUnlockUnit")]
	public class FuncUnlockUnit : global::ProtoBuf.IExtensible
	{
		public FuncUnlockUnit() {}

		private int _func_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"func_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int func_id
		{
			get { return _func_id; }
			set { _func_id = value; }
		}

		private bool _animation_main_ui;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"animation_main_ui", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool animation_main_ui
		{
			get { return _animation_main_ui; }
			set { _animation_main_ui = value; }
		}

		private bool _animation_other;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"animation_other", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool animation_other
		{
			get { return _animation_other; }
			set { _animation_other = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Three ints keyed by grid_id. A hero_id of 0 is not written and decodes as 0, so "no hero"
	/// and "hero 0" cannot be told apart on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Grid")]
	public class Grid : global::ProtoBuf.IExtensible
	{
		public Grid() {}

		private int _grid_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int grid_id
		{
			get { return _grid_id; }
			set { _grid_id = value; }
		}

		private int _hero_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}

		private int _unlock;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unlock", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int unlock
		{
			get { return _unlock; }
			set { _unlock = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// An int at tag 1 and buffid at tag 2. In this file herobuff appears only as an element of
	/// herobufflist.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"herobuff")]
	public class herobuff : global::ProtoBuf.IExtensible
	{
		public herobuff() {}

		private int _lv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private int _buffid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buffid
		{
			get { return _buffid; }
			set { _buffid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Wrapping the list in its own message lets an owner distinguish absent from empty. A null
	/// herobufflist writes nothing, while an empty one writes a key and zero length (1A 00 for
	/// HeroInfoAll.bsbuff) and decodes as a non-null object with an empty list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"herobufflist")]
	public class herobufflist : global::ProtoBuf.IExtensible
	{
		public herobufflist() {}

		private readonly List<global::MsgPb.herobuff> _bufflist = new List<global::MsgPb.herobuff>();
		[global::ProtoBuf.ProtoMember(1, Name=@"bufflist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.herobuff> bufflist
		{
			get { return _bufflist; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Nine sub-message fields, all defaulting to null. Three of them share the type herobufflist
	/// (bsbuff, smbuff, tfbuff at tags 3, 5 and 6) and are distinguished only by tag, so moving one
	/// of those tags would silently swap buff lists between sender and receiver.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroInfoAll")]
	public class HeroInfoAll : global::ProtoBuf.IExtensible
	{
		public HeroInfoAll() {}

		/// <summary>
		/// The Heromsg at tag 1 holds the scalar hero data. Readers check it before using typeID,
		/// because an AddHero or HerosMsg entry without tag 1 leaves it null.
		/// </summary>
		private global::MsgPb.Heromsg _hero = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.Heromsg hero
		{
			get { return _hero; }
			set { _hero = value; }
		}

		private global::MsgPb.herogenelist _gene = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gene", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herogenelist gene
		{
			get { return _gene; }
			set { _gene = value; }
		}

		/// <summary>
		/// bsbuff takes tag 3, while RetSkillReset puts its bsbuff at tag 1. The two messages share
		/// the field type but not the tag numbers.
		/// </summary>
		private global::MsgPb.herobufflist _bsbuff = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bsbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist bsbuff
		{
			get { return _bsbuff; }
			set { _bsbuff = value; }
		}

		private global::MsgPb.heroskillist _skill = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.heroskillist skill
		{
			get { return _skill; }
			set { _skill = value; }
		}

		private global::MsgPb.herobufflist _smbuff = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"smbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist smbuff
		{
			get { return _smbuff; }
			set { _smbuff = value; }
		}

		private global::MsgPb.herobufflist _tfbuff = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tfbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist tfbuff
		{
			get { return _tfbuff; }
			set { _tfbuff = value; }
		}

		private global::MsgPb.herostonelist _stlist = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"stlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herostonelist stlist
		{
			get { return _stlist; }
			set { _stlist = value; }
		}

		private global::MsgPb.heroequiplist _equip = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.heroequiplist equip
		{
			get { return _equip; }
			set { _equip = value; }
		}

		/// <summary>
		/// fate at tag 9 is the highest tag here, so every key in this message still fits one byte,
		/// which tags up to 15 allow.
		/// </summary>
		private global::MsgPb.herofatelist _fate = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fate", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herofatelist fate
		{
			get { return _fate; }
			set { _fate = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// typeID and model at tags 1 and 2 mirror Heromsg.typeID (tag 1) and Heromsg.model (tag 15).
	/// Because the tags differ, updating a Heromsg from this message means copying by property.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroModelChg")]
	public class HeroModelChg : global::ProtoBuf.IExtensible
	{
		public HeroModelChg() {}

		private int _typeID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private int _model;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int model
		{
			get { return _model; }
			set { _model = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Sixteen fields. Tags 1 to 15 take a one-byte key, but skillpt at tag 16 needs the two-byte
	/// key 0x80 0x01, so any further fields added after it cost an extra key byte each.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Heromsg")]
	public class Heromsg : global::ProtoBuf.IExtensible
	{
		public Heromsg() {}

		private int _typeID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private int _agiLevel;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"agiLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int agiLevel
		{
			get { return _agiLevel; }
			set { _agiLevel = value; }
		}

		private int _balanLevel;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"balanLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int balanLevel
		{
			get { return _balanLevel; }
			set { _balanLevel = value; }
		}

		private int _inteLevel;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"inteLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int inteLevel
		{
			get { return _inteLevel; }
			set { _inteLevel = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private int _quality;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		private int _sensLevel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sensLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sensLevel
		{
			get { return _sensLevel; }
			set { _sensLevel = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private int _strLevel;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"strLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int strLevel
		{
			get { return _strLevel; }
			set { _strLevel = value; }
		}

		/// <summary>
		/// uint like HeroExpChg.exp, so a value read from that change message can be stored here
		/// without a cast. It is not written when 0.
		/// </summary>
		private uint _exp;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		/// <summary>
		/// A readonly list at tag 11. protobuf-net adds herofashion records to it during decode and
		/// never replaces it, so it is empty, not null, when none arrive.
		/// </summary>
		private readonly List<global::MsgPb.herofashion> _fashionlist = new List<global::MsgPb.herofashion>();
		[global::ProtoBuf.ProtoMember(11, Name=@"fashionlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.herofashion> fashionlist
		{
			get { return _fashionlist; }
		}

		private int _flevel;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"flevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flevel
		{
			get { return _flevel; }
			set { _flevel = value; }
		}

		/// <summary>
		/// flevel, fquality and fvalue sit at tags 12 to 14. HeroFlvChg carries fquality at tag 3
		/// with a level at tag 2, so applying it to a Heromsg copies by name, not by tag.
		/// </summary>
		private int _fquality;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"fquality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fquality
		{
			get { return _fquality; }
			set { _fquality = value; }
		}

		private int _fvalue;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"fvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fvalue
		{
			get { return _fvalue; }
			set { _fvalue = value; }
		}

		private int _model;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int model
		{
			get { return _model; }
			set { _model = value; }
		}

		/// <summary>
		/// Tag 16 is the one field here with a two-byte key. HeroSkptChg carries the same value at
		/// tag 1.
		/// </summary>
		private int _skillpt;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"skillpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillpt
		{
			get { return _skillpt; }
			set { _skillpt = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// skillpt comes first at tag 1 and typeID second at tag 2, the reverse of HeroModelChg and
	/// Heromsg. A decoder written for one of those shapes would put the hero id into the
	/// skill-point field.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSkptChg")]
	public class HeroSkptChg : global::ProtoBuf.IExtensible
	{
		public HeroSkptChg() {}

		private int _skillpt;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int skillpt
		{
			get { return _skillpt; }
			set { _skillpt = value; }
		}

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
	/// Each heros element is a full HeroInfoAll written as its own tag-1 record. A long list
	/// repeats every nested sub-message per hero, and decoding into a reused instance appends to
	/// the existing heros.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HerosMsg")]
	public class HerosMsg : global::ProtoBuf.IExtensible
	{
		public HerosMsg() {}

		private readonly List<global::MsgPb.HeroInfoAll> _heros = new List<global::MsgPb.HeroInfoAll>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.HeroInfoAll> heros
		{
			get { return _heros; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Holds a single StarStoneActLogger at tag 1 even though the property is named items. It is
	/// null when absent rather than an empty list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyStarStoneActLogger")]
	public class NotifyStarStoneActLogger : global::ProtoBuf.IExtensible
	{
		public NotifyStarStoneActLogger() {}

		private global::MsgPb.StarStoneActLogger _items = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.StarStoneActLogger items
		{
			get { return _items; }
			set { _items = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Unpacked List&lt;int&gt;: ids 3 and 200 encode as 08 03 08 C8 01. Order and duplicates are
	/// kept as sent, and an empty list encodes to zero bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfFuncUnlock")]
	public class NtfFuncUnlock : global::ProtoBuf.IExtensible
	{
		public NtfFuncUnlock() {}

		private readonly List<int> _func_ids = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"func_ids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> func_ids
		{
			get { return _func_ids; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// flush is the only field. A flush of 0 is not written, so such a request is empty on the wire
	/// and indistinguishable from an unfilled one.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumData")]
	public class ReqAlbumData : global::ProtoBuf.IExtensible
	{
		public ReqAlbumData() {}

		private int _flush;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flush", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int flush
		{
			get { return _flush; }
			set { _flush = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// grid_id at tag 1 and id at tag 2. ReqAlbumHeroJoin keeps grid_id at tag 1 but moves id to
	/// tag 3 and puts hero_id at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumGridUnlock")]
	public class ReqAlbumGridUnlock : global::ProtoBuf.IExtensible
	{
		public ReqAlbumGridUnlock() {}

		private int _grid_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int grid_id
		{
			get { return _grid_id; }
			set { _grid_id = value; }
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
	/// Three ints. With grid_id 4, hero_id 9 and id 2 the body is 08 04 10 09 18 02; a hero_id of 0
	/// drops its two bytes entirely.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumHeroJoin")]
	public class ReqAlbumHeroJoin : global::ProtoBuf.IExtensible
	{
		public ReqAlbumHeroJoin() {}

		private int _grid_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"grid_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int grid_id
		{
			get { return _grid_id; }
			set { _grid_id = value; }
		}

		private int _hero_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int hero_id
		{
			get { return _hero_id; }
			set { _hero_id = value; }
		}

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

	/// <summary>
	/// Only the album id at tag 1. RespAlbumUnlock answers with res_code, also at tag 1 and also
	/// omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqAlbumUnlock")]
	public class ReqAlbumUnlock : global::ProtoBuf.IExtensible
	{
		public ReqAlbumUnlock() {}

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

	/// <summary>
	/// chapter_id alone at tag 1, which is the same shape as ReqGoldIslandStart. Both encode
	/// chapter 5 as 08 05, so the receiver must know which type it is reading.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqBeautyFightStart")]
	public class ReqBeautyFightStart : global::ProtoBuf.IExtensible
	{
		public ReqBeautyFightStart() {}

		private int _chapter_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Field-less request: it encodes to zero bytes. Its reply RetChampionBoxStart carries only
	/// retcode.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChampionBoxStart")]
	public class ReqChampionBoxStart : global::ProtoBuf.IExtensible
	{
		public ReqChampionBoxStart() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields; any bytes decoded into it end up in the extension store.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChKaInfo")]
	public class ReqChKaInfo : global::ProtoBuf.IExtensible
	{
		public ReqChKaInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields. RetCliBuff answers with a bare list of int buffids at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliBuff")]
	public class ReqCliBuff : global::ProtoBuf.IExtensible
	{
		public ReqCliBuff() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// typeid is spelled in lower case here and in ReqEquUpStar, unlike typeID in the hero
	/// messages. Names are not sent, so only tag 1 and the int type matter on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEquipDnStar")]
	public class ReqEquipDnStar : global::ProtoBuf.IExtensible
	{
		public ReqEquipDnStar() {}

		private int _typeid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Same single-field shape as ReqEquipDnStar. The two encode identically for the same typeid,
	/// so only the message type chosen by the caller separates them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEquUpStar")]
	public class ReqEquUpStar : global::ProtoBuf.IExtensible
	{
		public ReqEquUpStar() {}

		private int _typeid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// units is a readonly list of FuncUnlockAnimationUnit written as separate tag-1 records. An
	/// empty list encodes to zero bytes, and RetFuncUnlockAnimation reports ret_code at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqFuncUnlockAnimation")]
	public class ReqFuncUnlockAnimation : global::ProtoBuf.IExtensible
	{
		public ReqFuncUnlockAnimation() {}

		private readonly List<global::MsgPb.FuncUnlockAnimationUnit> _units = new List<global::MsgPb.FuncUnlockAnimationUnit>();
		[global::ProtoBuf.ProtoMember(1, Name=@"units", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.FuncUnlockAnimationUnit> units
		{
			get { return _units; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// chapter_id at tag 1, like ReqBeautyFightStart. A chapter_id of 0 gives an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqGoldIslandStart")]
	public class ReqGoldIslandStart : global::ProtoBuf.IExtensible
	{
		public ReqGoldIslandStart() {}

		private int _chapter_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int chapter_id
		{
			get { return _chapter_id; }
			set { _chapter_id = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields. RetMonthCardData answers with two int fields at tags 1 and 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqMonthCardData")]
	public class ReqMonthCardData : global::ProtoBuf.IExtensible
	{
		public ReqMonthCardData() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Empty request. RetRechargeFeedbackInfo answers with index, recharge_count and retcode at
	/// tags 1 to 3.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqRechargeFeedbackInfo")]
	public class ReqRechargeFeedbackInfo : global::ProtoBuf.IExtensible
	{
		public ReqRechargeFeedbackInfo() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// heroid, nodeid and treeid at tags 1 to 3. RetSkillTreeUp keeps heroid and nodeid at 1 and 2
	/// but puts retcode at 3 and treeid at 4, so a request with treeid 4 (18 04) decoded as the
	/// reply reads as retcode 4.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSkillTreeUp")]
	public class ReqSkillTreeUp : global::ProtoBuf.IExtensible
	{
		public ReqSkillTreeUp() {}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private int _nodeid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nodeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeid
		{
			get { return _nodeid; }
			set { _nodeid = value; }
		}

		private int _treeid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"treeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int treeid
		{
			get { return _treeid; }
			set { _treeid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields. RetStarStoneAccelerateLogger returns a list whose element type comes from
	/// game.modules.starstonetask.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAccelerateLogger")]
	public class ReqStarStoneAccelerateLogger : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAccelerateLogger() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// rival_role_id is a ulong at tag 1 with the same type as BaseInfo.id, and taskid is an int at
	/// tag 2. A ulong above long.MaxValue still encodes, as a ten-byte varint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAttack")]
	public class ReqStarStoneAttack : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAttack() {}

		private ulong _rival_role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rival_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong rival_role_id
		{
			get { return _rival_role_id; }
			set { _rival_role_id = value; }
		}

		private int _taskid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// is_force is a bool at tag 1. false is not written, so the default request is zero bytes,
	/// while true adds 08 01.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAttackList")]
	public class ReqStarStoneAttackList : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAttackList() {}

		private bool _is_force;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_force
		{
			get { return _is_force; }
			set { _is_force = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields. Unlike RetStarStoneAttackList, its reply RetStarStoneAttackListRefresh adds a
	/// retcode at tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAttackListRefresh")]
	public class ReqStarStoneAttackListRefresh : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAttackListRefresh() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Two ulongs: rival_role_id at tag 1 and seq at tag 2. seq 0 is not written, so a receiver
	/// sees 0 whether it was sent as 0 or not sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAvenge")]
	public class ReqStarStoneAvenge : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAvenge() {}

		private ulong _rival_role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rival_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong rival_role_id
		{
			get { return _rival_role_id; }
			set { _rival_role_id = value; }
		}

		private ulong _seq;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong seq
		{
			get { return _seq; }
			set { _seq = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// No fields. RetStarStoneAvengeList uses the same element type as the attack lists.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneAvengeList")]
	public class ReqStarStoneAvengeList : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneAvengeList() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Empty request. RetStarStoneBattleReportList returns StarStoneBattleReport records from
	/// game.modules.starstonetask.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneBattleReportList")]
	public class ReqStarStoneBattleReportList : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneBattleReportList() {}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// num is a signed int. 0 is not written and a negative value takes ten bytes; the contract
	/// itself sets no upper bound.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStarStoneBuyAccelerateItem")]
	public class ReqStarStoneBuyAccelerateItem : global::ProtoBuf.IExtensible
	{
		public ReqStarStoneBuyAccelerateItem() {}

		private int _num;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// clothes_id alone at tag 1. RetSwimmingPoolPartyStart replies with retcode, also at tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqSwimmingPoolPartyStart")]
	public class ReqSwimmingPoolPartyStart : global::ProtoBuf.IExtensible
	{
		public ReqSwimmingPoolPartyStart() {}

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

	/// <summary>
	/// data at tag 1, time at tag 2 and res_code at tag 3. A reply can carry a non-zero res_code
	/// with an empty data list, so callers decide by res_code rather than by whether the list is
	/// empty.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumData")]
	public class RespAlbumData : global::ProtoBuf.IExtensible
	{
		public RespAlbumData() {}

		/// <summary>
		/// A readonly list of AlbumInfo, each a tag-1 length-prefixed record. Decoding into a
		/// reused RespAlbumData appends albums after the ones already held.
		/// </summary>
		private readonly List<global::MsgPb.AlbumInfo> _data = new List<global::MsgPb.AlbumInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.AlbumInfo> data
		{
			get { return _data; }
		}

		private int _time;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		private int _res_code;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res_code
		{
			get { return _res_code; }
			set { _res_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Only res_code at tag 1. A result of 0 makes the whole reply zero bytes, which decodes back
	/// as res_code 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumGridUnlock")]
	public class RespAlbumGridUnlock : global::ProtoBuf.IExtensible
	{
		public RespAlbumGridUnlock() {}

		private int _res_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res_code
		{
			get { return _res_code; }
			set { _res_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same one-field shape as RespAlbumGridUnlock and RespAlbumUnlock. The three are
	/// interchangeable on the wire, so the caller must track which request it answers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumHeroJoin")]
	public class RespAlbumHeroJoin : global::ProtoBuf.IExtensible
	{
		public RespAlbumHeroJoin() {}

		private int _res_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res_code
		{
			get { return _res_code; }
			set { _res_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Named res_code like the other album replies, whereas most other replies in this file use
	/// retcode. Only tag 1 is sent, so the naming does not affect the bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RespAlbumUnlock")]
	public class RespAlbumUnlock : global::ProtoBuf.IExtensible
	{
		public RespAlbumUnlock() {}

		private int _res_code;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"res_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int res_code
		{
			get { return _res_code; }
			set { _res_code = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// reportid is an int at tag 1. A report id of 0 leaves the message empty on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"retBeattackedmsg")]
	public class retBeattackedmsg : global::ProtoBuf.IExtensible
	{
		public retBeattackedmsg() {}

		private int _reportid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reportid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int reportid
		{
			get { return _reportid; }
			set { _reportid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// retcode at tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBeautyFightStart")]
	public class RetBeautyFightStart : global::ProtoBuf.IExtensible
	{
		public RetBeautyFightStart() {}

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
	/// retcode sits at tag 3 here, after diamond and gold, with score at tag 4. Code that reads the
	/// first field as the result code would get diamond instead.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxBigSkill")]
	public class RetChampionBoxBigSkill : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxBigSkill() {}

		private int _diamond;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int diamond
		{
			get { return _diamond; }
			set { _diamond = value; }
		}

		private int _gold;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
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
	/// retcode only, at tag 1, so a zero result arrives as an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChampionBoxStart")]
	public class RetChampionBoxStart : global::ProtoBuf.IExtensible
	{
		public RetChampionBoxStart() {}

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
	/// buffids is an unpacked List&lt;int&gt;: each id is its own tag-1 varint, and negative ids
	/// take ten bytes each.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCliBuff")]
	public class RetCliBuff : global::ProtoBuf.IExtensible
	{
		public RetCliBuff() {}

		private readonly List<int> _buffids = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"buffids", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<int> buffids
		{
			get { return _buffids; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// items at tag 1 is a readonly list of ItemStruct and retcode follows at tag 2. An error reply
	/// may carry no items and still decode with a non-null, empty list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetEquipDnStar")]
	public class RetEquipDnStar : global::ProtoBuf.IExtensible
	{
		public RetEquipDnStar() {}

		private readonly List<global::MsgPb.ItemStruct> _items = new List<global::MsgPb.ItemStruct>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::MsgPb.ItemStruct> items
		{
			get { return _items; }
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
	/// fate_id, active and condition at tags 1 to 3. RetFateInactive drops active and moves
	/// condition to tag 2, so the two replies are not wire-compatible beyond fate_id.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFateActive")]
	public class RetFateActive : global::ProtoBuf.IExtensible
	{
		public RetFateActive() {}

		private int _fate_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fate_id
		{
			get { return _fate_id; }
			set { _fate_id = value; }
		}

		/// <summary>
		/// bool at tag 2. false is omitted, so an inactive result carries only fate_id and
		/// condition.
		/// </summary>
		private bool _active;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool active
		{
			get { return _active; }
			set { _active = value; }
		}

		private int _condition;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int condition
		{
			get { return _condition; }
			set { _condition = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// fate_id at tag 1 and condition at tag 2. A condition of 0 leaves only the fate_id bytes on
	/// the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFateInactive")]
	public class RetFateInactive : global::ProtoBuf.IExtensible
	{
		public RetFateInactive() {}

		private int _fate_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fate_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int fate_id
		{
			get { return _fate_id; }
			set { _fate_id = value; }
		}

		private int _condition;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"condition", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int condition
		{
			get { return _condition; }
			set { _condition = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The result field is spelled ret_code here, at tag 1. Only the tag and type reach the wire,
	/// so renaming the property would not change the bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFuncUnlockAnimation")]
	public class RetFuncUnlockAnimation : global::ProtoBuf.IExtensible
	{
		public RetFuncUnlockAnimation() {}

		private int _ret_code;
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

	/// <summary>
	/// retcode at tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGoldIslandStart")]
	public class RetGoldIslandStart : global::ProtoBuf.IExtensible
	{
		public RetGoldIslandStart() {}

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
	/// Two int fields at tags 1 and 2, each written only when non-zero. As ints they range up to
	/// 2147483647, and a negative value costs ten bytes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetMonthCardData")]
	public class RetMonthCardData : global::ProtoBuf.IExtensible
	{
		public RetMonthCardData() {}

		private int _month_card_plus_ts;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"month_card_plus_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int month_card_plus_ts
		{
			get { return _month_card_plus_ts; }
			set { _month_card_plus_ts = value; }
		}

		private int _month_card_ts;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"month_card_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int month_card_ts
		{
			get { return _month_card_ts; }
			set { _month_card_ts = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// index, recharge_count and retcode at tags 1 to 3. With retcode last, a zero retcode simply
	/// leaves the final field off.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRechargeFeedbackInfo")]
	public class RetRechargeFeedbackInfo : global::ProtoBuf.IExtensible
	{
		public RetRechargeFeedbackInfo() {}

		private int _index;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int index
		{
			get { return _index; }
			set { _index = value; }
		}

		private int _recharge_count;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recharge_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int recharge_count
		{
			get { return _recharge_count; }
			set { _recharge_count = value; }
		}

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
	/// Reuses the HeroInfoAll field types but renumbers them: bsbuff, skill, smbuff and tfbuff sit
	/// at tags 1 to 4 here instead of 3 to 6, and typeID comes last at tag 5. Each of the four
	/// sub-messages is null when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSkillReset")]
	public class RetSkillReset : global::ProtoBuf.IExtensible
	{
		public RetSkillReset() {}

		private global::MsgPb.herobufflist _bsbuff = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bsbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist bsbuff
		{
			get { return _bsbuff; }
			set { _bsbuff = value; }
		}

		private global::MsgPb.heroskillist _skill = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.heroskillist skill
		{
			get { return _skill; }
			set { _skill = value; }
		}

		private global::MsgPb.herobufflist _smbuff = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"smbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist smbuff
		{
			get { return _smbuff; }
			set { _smbuff = value; }
		}

		private global::MsgPb.herobufflist _tfbuff = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tfbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.herobufflist tfbuff
		{
			get { return _tfbuff; }
			set { _tfbuff = value; }
		}

		/// <summary>
		/// typeID is the final tag. A decoder that stops after the sub-messages still gets it,
		/// because protobuf-net reads all fields regardless of order.
		/// </summary>
		private int _typeID;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// skill is a single heroskill at tag 1, not the heroskillist used by HeroInfoAll, and heroid
	/// is at tag 2. skill is null when absent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSkillSync")]
	public class RetSkillSync : global::ProtoBuf.IExtensible
	{
		public RetSkillSync() {}

		private global::MsgPb.heroskill _skill = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.heroskill skill
		{
			get { return _skill; }
			set { _skill = value; }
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
	/// Four ints at tags 1 to 4, with heroid at tag 3. RetSkillTreeUp puts heroid at tag 1, so the
	/// two replies cannot share a decoder.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSkillTreeSync")]
	public class RetSkillTreeSync : global::ProtoBuf.IExtensible
	{
		public RetSkillTreeSync() {}

		private int _lv;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private int _objid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"objid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int objid
		{
			get { return _objid; }
			set { _objid = value; }
		}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private int _treeid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"treeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int treeid
		{
			get { return _treeid; }
			set { _treeid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Echoes heroid and nodeid at the tags the request used, but treeid moves from tag 3 to tag 4
	/// because retcode takes 3. A retcode of 0 is not written.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSkillTreeUp")]
	public class RetSkillTreeUp : global::ProtoBuf.IExtensible
	{
		public RetSkillTreeUp() {}

		private int _heroid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set { _heroid = value; }
		}

		private int _nodeid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nodeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nodeid
		{
			get { return _nodeid; }
			set { _nodeid = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private int _treeid;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"treeid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int treeid
		{
			get { return _treeid; }
			set { _treeid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The element type comes from game.modules.starstonetask, outside MsgPb. protobuf-net must be
	/// able to treat it as a contract for this list to encode.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAccelerateList")]
	public class RetStarStoneAccelerateList : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAccelerateList() {}

		private readonly List<global::game.modules.starstonetask.StarStoneAccelerateItem> _items = new List<global::game.modules.starstonetask.StarStoneAccelerateItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneAccelerateItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Same structure as RetStarStoneAccelerateList, but its items are
	/// StarStoneAccelerateLoggerItem records.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAccelerateLogger")]
	public class RetStarStoneAccelerateLogger : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAccelerateLogger() {}

		private readonly List<global::game.modules.starstonetask.StarStoneAccelerateLoggerItem> _items = new List<global::game.modules.starstonetask.StarStoneAccelerateLoggerItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneAccelerateLoggerItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// retcode at tag 1, winner_role_id at tag 2, awards at tag 3 and bt_seq at tag 4.
	/// RetStarStoneAvenge holds the same four fields with retcode moved to tag 4, so a retcode of 2
	/// here (08 02) decoded as that type becomes winner_role_id 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAttack")]
	public class RetStarStoneAttack : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAttack() {}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		private ulong _winner_role_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"winner_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong winner_role_id
		{
			get { return _winner_role_id; }
			set { _winner_role_id = value; }
		}

		/// <summary>
		/// awards is an ItemVector sub-message, null when not sent; a failed attack reply can omit
		/// it.
		/// </summary>
		private global::MsgPb.ItemVector _awards = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.ItemVector awards
		{
			get { return _awards; }
			set { _awards = value; }
		}

		/// <summary>
		/// bt_seq is an AutoBtSeq sub-message at tag 4, length-prefixed, and null if the sender
		/// leaves it out.
		/// </summary>
		private global::MsgPb.AutoBtSeq _bt_seq = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bt_seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.AutoBtSeq bt_seq
		{
			get { return _bt_seq; }
			set { _bt_seq = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// items only, with no retcode. A failure cannot be reported in this contract except by an
	/// empty list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAttackList")]
	public class RetStarStoneAttackList : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAttackList() {}

		private readonly List<global::game.modules.starstonetask.StarStoneRoleItem> _items = new List<global::game.modules.starstonetask.StarStoneRoleItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneRoleItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The same item list as RetStarStoneAttackList plus retcode at tag 2. The list bytes of either
	/// reply decode into the other; the retcode simply reads as 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAttackListRefresh")]
	public class RetStarStoneAttackListRefresh : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAttackListRefresh() {}

		private readonly List<global::game.modules.starstonetask.StarStoneRoleItem> _items = new List<global::game.modules.starstonetask.StarStoneRoleItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneRoleItem> items
		{
			get { return _items; }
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
	/// Same fields as RetStarStoneAttack in the order winner_role_id, awards, bt_seq, retcode. Each
	/// must be read by property name, not by assuming matching tags.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAvenge")]
	public class RetStarStoneAvenge : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAvenge() {}

		private ulong _winner_role_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"winner_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong winner_role_id
		{
			get { return _winner_role_id; }
			set { _winner_role_id = value; }
		}

		private global::MsgPb.ItemVector _awards = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.ItemVector awards
		{
			get { return _awards; }
			set { _awards = value; }
		}

		private global::MsgPb.AutoBtSeq _bt_seq = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bt_seq", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.AutoBtSeq bt_seq
		{
			get { return _bt_seq; }
			set { _bt_seq = value; }
		}

		private int _retcode;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
	/// Element type StarStoneRoleItem, shared with both attack lists. Decoded records can be
	/// handled by the same display or lookup code.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneAvengeList")]
	public class RetStarStoneAvengeList : global::ProtoBuf.IExtensible
	{
		public RetStarStoneAvengeList() {}

		private readonly List<global::game.modules.starstonetask.StarStoneRoleItem> _items = new List<global::game.modules.starstonetask.StarStoneRoleItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneRoleItem> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// items holds StarStoneBattleReport records at tag 1, readonly and appended to on decode.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneBattleReportList")]
	public class RetStarStoneBattleReportList : global::ProtoBuf.IExtensible
	{
		public RetStarStoneBattleReportList() {}

		private readonly List<global::game.modules.starstonetask.StarStoneBattleReport> _items = new List<global::game.modules.starstonetask.StarStoneBattleReport>();
		[global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::game.modules.starstonetask.StarStoneBattleReport> items
		{
			get { return _items; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// retcode only, at tag 1; a zero result is an empty message.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarStoneBuyAccelerateItem")]
	public class RetStarStoneBuyAccelerateItem : global::ProtoBuf.IExtensible
	{
		public RetStarStoneBuyAccelerateItem() {}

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
	/// retcode only, at tag 1, omitted when 0.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSwimmingPoolPartyStart")]
	public class RetSwimmingPoolPartyStart : global::ProtoBuf.IExtensible
	{
		public RetSwimmingPoolPartyStart() {}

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
	/// other_name is a string defaulting to "" and skipped when empty, and type is an int at tag 2.
	/// NotifyStarStoneActLogger carries one of these at its tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarStoneActLogger")]
	public class StarStoneActLogger : global::ProtoBuf.IExtensible
	{
		public StarStoneActLogger() {}

		private string _other_name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"other_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string other_name
		{
			get { return _other_name; }
			set { _other_name = value; }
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
	/// list at tag 1 holds Tal records from Assets.Scripts.lib.superFunction, and info at tag 2
	/// holds a RetTlInfo. The list is never null, while info is null unless sent.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Talist")]
	public class Talist : global::ProtoBuf.IExtensible
	{
		public Talist() {}

		private readonly List<global::Assets.Scripts.lib.superFunction.Tal> _list = new List<global::Assets.Scripts.lib.superFunction.Tal>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::Assets.Scripts.lib.superFunction.Tal> list
		{
			get { return _list; }
		}

		private global::MsgPb.RetTlInfo _info = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetTlInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
