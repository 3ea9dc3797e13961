// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace game.modules.starstonetask
{
	/// <summary>
	/// Carries one role entry as a protobuf-net message with seven optional fields, tagged 1 to 7,
	/// each a private field behind a get/set property that does no checks. A field equal to its
	/// DefaultValue (0 or an empty string) is left out when written, and a field missing on read
	/// keeps the constructor's value. Unknown tags are kept in the extension object so that a
	/// rewrite includes them.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarStoneRoleItem")]
	public class StarStoneRoleItem : global::ProtoBuf.IExtensible
	{
		public StarStoneRoleItem() {}

		private int _taskid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set { _taskid = value; }
		}

		private ulong _avenge_seq;
		/// <summary>
		/// Tag 2 has key byte 0x10. As an unsigned varint the full ulong range round-trips, with
		/// values from 2^63 upward taking ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"avenge_seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong avenge_seq
		{
			get { return _avenge_seq; }
			set { _avenge_seq = value; }
		}

		private int _force;
		/// <summary>
		/// A negative force is sign-extended under TwosComplement and costs ten bytes on the wire,
		/// while 0 costs nothing because it is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int force
		{
			get { return _force; }
			set { _force = value; }
		}

		private int _icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

		/// <summary>
		/// The empty-string start matches the DefaultValue, so an unnamed entry writes no tag 5 and
		/// reads back as an empty string.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		private int _viplv;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int viplv
		{
			get { return _viplv; }
			set { _viplv = value; }
		}

		/// <summary>
		/// Created only when protobuf-net asks for it with createIfMissing true, and reachable only
		/// through the IExtensible interface.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
