// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace game.modules.starstonetask
{
	/// <summary>
	/// Carries one battle report as a protobuf-net message with eleven optional fields, tagged 1 to
	/// 11 in the order they are declared. Each field is a private backing field behind a get/set
	/// property that does no checks, so any value set is the value written. On serialization
	/// protobuf-net leaves out a field whose value equals its DefaultValue (0 or an empty string).
	/// On reading, a field that is absent keeps the value the constructor gave it. Tags this class
	/// does not know are kept in the extension object, so they survive a read followed by a
	/// rewrite.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarStoneBattleReport")]
	public class StarStoneBattleReport : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Every number starts at 0 and rival_name at an empty string, the same values the
		/// DefaultValue attributes name, so a freshly built message serializes to zero bytes.
		/// </summary>
		public StarStoneBattleReport() {}

		private int _report_id;
		/// <summary>
		/// Tag 1 uses wire type varint, so the key byte is 0x08, and a report_id of 300 follows as
		/// 0xAC 0x02. With TwosComplement a negative value is sign-extended to 64 bits and takes
		/// ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"report_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int report_id
		{
			get { return _report_id; }
			set { _report_id = value; }
		}

		private int _rival_force;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rival_force", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rival_force
		{
			get { return _rival_force; }
			set { _rival_force = value; }
		}

		private int _rival_icon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rival_icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rival_icon
		{
			get { return _rival_icon; }
			set { _rival_icon = value; }
		}

		private int _rival_lv;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rival_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rival_lv
		{
			get { return _rival_lv; }
			set { _rival_lv = value; }
		}

		/// <summary>
		/// Starts as an empty string rather than null, which matches the DefaultValue below, so an
		/// unset name is not written and a reader that receives none sees an empty string.
		/// </summary>
		private string _rival_name = "";
		/// <summary>
		/// Written as a length-delimited UTF-8 string under key byte 0x2A, which is tag 5 with wire
		/// type 2.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rival_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rival_name
		{
			get { return _rival_name; }
			set { _rival_name = value; }
		}

		private ulong _rival_role_id;
		/// <summary>
		/// For a ulong the varint carries the plain unsigned value, so the whole 64-bit range
		/// round-trips, and values of 2^63 or more take ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rival_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong rival_role_id
		{
			get { return _rival_role_id; }
			set { _rival_role_id = value; }
		}

		private int _rival_viplv;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rival_viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rival_viplv
		{
			get { return _rival_viplv; }
			set { _rival_viplv = value; }
		}

		private ulong _role_id;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		private ulong _timestamp;
		/// <summary>
		/// Because 0 is both the starting value and the omitted one, a reader cannot tell a zero
		/// timestamp from a missing one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong timestamp
		{
			get { return _timestamp; }
			set { _timestamp = value; }
		}

		private int _type;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private ulong _winner_role_id;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"winner_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong winner_role_id
		{
			get { return _winner_role_id; }
			set { _winner_role_id = value; }
		}

		/// <summary>
		/// Stays null until IExtensible.GetExtensionObject is called with createIfMissing true. It
		/// then holds the raw bytes of unrecognised tags so they are written back out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
