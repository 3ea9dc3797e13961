/*
 * A protobuf-net message with two repeated integer lists, boss and teamer, and two optional
 * integers, chgtimes and max_difficulty, under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"ret_vr_main")]
	public class ret_vr_main : IExtensible
	{
		public ret_vr_main() {}
		

		/// <summary>
		/// Not packed, so each value has its own key: boss [7, 8] writes 0x08 0x07 0x08 0x08, and
		/// an empty list writes nothing.
		/// </summary>
		private readonly List<int> _boss = new List<int>();
		[global::ProtoBuf.ProtoMember(1, Name=@"boss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> boss
		{
			get { return _boss; }
		}

		private readonly List<int> _teamer = new List<int>();
		/// <summary>
		/// Uses the same encoding under tag 2 with key 0x10. Nothing here ties the lengths of the
		/// two lists together.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"teamer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> teamer
		{
			get { return _teamer; }
		}

		private int _chgtimes;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"chgtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int chgtimes
		{
			get { return _chgtimes; }
			set { _chgtimes = value; }
		}

		private int _max_difficulty;
		/// <summary>
		/// Tag 4 uses key 0x20. A zero is omitted and reads back as 0 when absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int max_difficulty
		{
			get { return _max_difficulty; }
			set { _max_difficulty = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
