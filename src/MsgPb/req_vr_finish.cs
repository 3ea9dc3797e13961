/*
 * Sends a list of hero_status entries together with three optional integers, code, difficulty and
 * star, as a protobuf-net message with tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"req_vr_finish")]
	public class req_vr_finish : IExtensible
	{
		public req_vr_finish() {}
		

		/// <summary>
		/// Getter-only and created with the instance, so the list is never null. An empty list
		/// writes nothing for tag 1, and each entry is written as its own length-delimited tag-1
		/// record in list order.
		/// </summary>
		private readonly List<hero_status> _heros = new List<hero_status>();
		[global::ProtoBuf.ProtoMember(1, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<hero_status> heros
		{
			get { return _heros; }
		}

		private int _code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int code
		{
			get { return _code; }
			set { _code = value; }
		}

		private int _difficulty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int difficulty
		{
			get { return _difficulty; }
			set { _difficulty = value; }
		}

		private int _star;
		/// <summary>
		/// Tag 4 uses key 0x20, so a star of 3 writes as 0x20 0x03, while 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
