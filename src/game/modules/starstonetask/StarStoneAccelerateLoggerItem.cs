// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace game.modules.starstonetask
{
	/// <summary>
	/// Same data as StarStoneAccelerateItem without can_help and role_id, but with different tags
	/// (force 1, icon 2, name 3, offlinetimelen 4, vip_level 5), so neither message can be read as
	/// the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarStoneAccelerateLoggerItem")]
	public class StarStoneAccelerateLoggerItem : global::ProtoBuf.IExtensible
	{
		public StarStoneAccelerateLoggerItem() {}

		/// <summary>
		/// Zero is the DefaultValue, so protobuf-net writes nothing for it and an absent force
		/// reads back as 0.
		/// </summary>
		private int _force;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int force
		{
			get { return _force; }
			set { _force = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		/// <summary>
		/// Starts as "" to agree with its DefaultValue, so a missing name is empty, not null.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Signed and varint-encoded, so a negative length costs ten bytes on the wire.
		/// </summary>
		private int _offlinetimelen;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"offlinetimelen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int offlinetimelen
		{
			get { return _offlinetimelen; }
			set { _offlinetimelen = value; }
		}

		private int _vip_level;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip_level
		{
			get { return _vip_level; }
			set { _vip_level = value; }
		}

		/// <summary>
		/// Store for unknown fields that protobuf-net keeps across a read and rewrite; created on
		/// demand through GetExtensionObject.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
