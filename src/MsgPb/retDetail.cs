/*
 * A protobuf-net message that mixes integers, three strings, a repeated list of heroshow entries
 * and an unsigned 64-bit role_id under tags 1 to 10. Every member is a plain get/set field except
 * the hero list, which has only a getter, and tags this class does not know are kept through
 * extensionObject.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"retDetail")]
	public class retDetail : IExtensible
	{
		public retDetail() {}
		
		private int _power;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int power
		{
			get { return _power; }
			set { _power = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		/// <summary>
		/// Starts as an empty string, so a fresh instance has a non-null name. That empty value
		/// matches the default and is not written, and an absent tag 3 leaves it empty.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Follows the same rule as name. Strings go out as UTF-8 length-delimited under tag 4, so
		/// a sign of "ab" writes 0x22 0x02 followed by the two bytes.
		/// </summary>
		private string _sign = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}

		private string _guildname = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute("")]
		public string guildname
		{
			get { return _guildname; }
			set { _guildname = value; }
		}
		private readonly List<heroshow> _heros = new List<heroshow>();
		/// <summary>
		/// Each heroshow entry is written as a tag-6 sub-message with its own length prefix, in
		/// list order. The list is never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<heroshow> heros
		{
			get { return _heros; }
		}

		private int _first_action;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"first_action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int first_action
		{
			get { return _first_action; }
			set { _first_action = value; }
		}

		private ulong _role_id;
		/// <summary>
		/// A ulong is sent as an unsigned varint, so a role_id at or above 2^63 still fits, taking
		/// ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		private int _viplv;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"viplv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int viplv
		{
			get { return _viplv; }
			set { _viplv = value; }
		}

		private int _icon;
		/// <summary>
		/// Tag 10 uses key 0x50. Keys stay one byte for tags up to 15.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int icon
		{
			get { return _icon; }
			set { _icon = value; }
		}

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
