/*
 * Holds a list of item entries, a list of money entries and two optional integers, phy and exp, as
 * a protobuf-net message with tags 1 to 4. An instance starts empty and is filled either by the
 * caller or by the deserializer.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"Award")]
	public class Award : IExtensible
	{
		public Award() {}
		
		/// <summary>
		/// The field is read-only, so the list is never null and callers add to it rather than
		/// replace it. Deserializing into an existing instance appends to whatever is already here.
		/// </summary>
		private readonly List<ItemAward> _item_awards = new List<ItemAward>();
		[global::ProtoBuf.ProtoMember(1, Name=@"item_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ItemAward> item_awards
		{
			get { return _item_awards; }
		}

		private readonly List<MoneyAward> _money_awards = new List<MoneyAward>();
		[global::ProtoBuf.ProtoMember(2, Name=@"money_awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<MoneyAward> money_awards
		{
			get { return _money_awards; }
		}

		private int _phy;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"phy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int phy
		{
			get { return _phy; }
			set { _phy = value; }
		}

		private int _exp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
