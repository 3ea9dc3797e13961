// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace game.modules.vip
{
	/// <summary>
	/// Carries two flags and a level as a protobuf-net message with tags 1 to 3, each a plain
	/// get/set property. Values equal to their defaults (false, 0) are left out, and unknown tags
	/// are kept in the extension object.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VipPaymentInfo")]
	public class VipPaymentInfo : global::ProtoBuf.IExtensible
	{
		public VipPaymentInfo() {}

		private bool _is_get;
		/// <summary>
		/// A bool goes out as a one-byte varint, 0x08 0x01 for true. False equals the DefaultValue
		/// and is not written at all, so a reader sees false whether the sender wrote false or left
		/// the field out.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"is_get", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_get
		{
			get { return _is_get; }
			set { _is_get = value; }
		}

		private bool _is_buy;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_buy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_buy
		{
			get { return _is_buy; }
			set { _is_buy = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
