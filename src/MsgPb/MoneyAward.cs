/*
 * One money entry of a reward, holding an integer type, a count, a 64-bit time and a repeated list
 * of extra long values under tags 1 to 4. It has the same shape and tags as ItemAward, with type
 * in place of item_id, and Award keeps a list of these beside its item list.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"MoneyAward")]
	public class MoneyAward : IExtensible
	{
		public MoneyAward() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private int _num;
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
		/// The list is never null and has no setter, so callers clear it or add to it.
		/// Deserializing into a reused instance appends to any values already held.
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
