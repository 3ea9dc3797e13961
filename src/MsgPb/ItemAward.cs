/*
 * One item entry of a reward, holding an id, a count, a 64-bit time and a repeated list of extra
 * long values as a protobuf-net message with tags 1 to 4. Award holds a list of these.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"ItemAward")]
	public class ItemAward : IExtensible
	{
		public ItemAward() {}
		
		private int _item_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}

		private int _num;
		/// <summary>
		/// Zero is the default and is not written, so a count of 0 and an absent count read back
		/// the same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private long _time;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private readonly List<long> _extra_param = new List<long>();
		/// <summary>
		/// The list is not packed, so each value gets its own tag-4 key and [5, 6] becomes 0x20
		/// 0x05 0x20 0x06. The list is never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, Name=@"extra_param", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> extra_param
		{
			get { return _extra_param; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
