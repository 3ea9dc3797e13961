/*
 * Protocol Buffers message for a hero held by another player, read and written by protobuf-net. It
 * has seven scalar fields, a repeated property list and five nested message fields, under tags 1
 * to 13.
 */
using ProtoBuf;

namespace game.data
{
	/// <summary>
	/// A hero as another player brought it (team clone): owner, hero id, fashion, quality, level,
	/// star, power, fixed properties, skills, buffs and genes.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"offlineHeroData")]
	public class offlineHeroData : IExtensible
	{
		/// <summary>
		/// The parameterless constructor lets protobuf-net create an instance before it fills the
		/// fields.
		/// </summary>
		public offlineHeroData() {}

		/// <summary>
		/// The owner id is an unsigned varint. Its default 0 is not written.
		/// </summary>
		private ulong _userid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong userid
		{
			get { return _userid; }
			set { _userid = value; }
		}

		private int _typeID;
		/// <summary>
		/// typeID, fashion, quality, level, star and power are int varints. Under TwosComplement a
		/// negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"typeID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int typeID
		{
			get { return _typeID; }
			set { _typeID = value; }
		}

		private int _fashion;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int fashion
		{
			get { return _fashion; }
			set { _fashion = value; }
		}

		private int _quality;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private int _power;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		/// <summary>
		/// Getter only: protobuf-net appends decoded items to this existing list, so it is never
		/// null and starts empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<offlineHeroProp> _props = new global::System.Collections.Generic.List<offlineHeroProp>();
		/// <summary>
		/// Repeated field: each offlineHeroProp is written as its own tag-8 entry, in list order.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, Name=@"props", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<offlineHeroProp> props
		{
			get { return _props; }
		}

		/// <summary>
		/// Nested messages start as null and stay null when the field is absent, so callers must
		/// check before reading them.
		/// </summary>
		private global::MsgPb.heroskillist _skill = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::MsgPb.heroskillist skill
		{
			get { return _skill; }
			set { _skill = value; }
		}

		/// <summary>
		/// smbuff, bsbuff and tfbuff share one type. Only their tags 10, 11 and 12 tell them apart
		/// on the wire, so swapping tags swaps the lists.
		/// </summary>
		private global::MsgPb.herobufflist _smbuff = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"smbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::MsgPb.herobufflist smbuff
		{
			get { return _smbuff; }
			set { _smbuff = value; }
		}

		private global::MsgPb.herobufflist _bsbuff = null;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"bsbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::MsgPb.herobufflist bsbuff
		{
			get { return _bsbuff; }
			set { _bsbuff = value; }
		}

		private global::MsgPb.herobufflist _tfbuff = null;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"tfbuff", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::MsgPb.herobufflist tfbuff
		{
			get { return _tfbuff; }
			set { _tfbuff = value; }
		}

		/// <summary>
		/// A null field is not written, so a hero without genes adds no bytes for this field.
		/// </summary>
		private global::MsgPb.herogenelist _gene = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"gene", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::MsgPb.herogenelist gene
		{
			get { return _gene; }
			set { _gene = value; }
		}
    /// <summary>
    /// Keeps fields with unknown tags, so they survive decoding and re-encoding.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
