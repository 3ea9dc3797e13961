/*
 * A protobuf-net message with two optional integers, item_id under tag 1 and num under tag 2, and
 * no logic beyond get/set.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"ItemStruct")]
	public class ItemStruct : IExtensible
	{
		public ItemStruct() {}
		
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
		/// Encoded as a varint with key 0x10, so a num of 300 goes out as 0x10 0xAC 0x02, while a
		/// value of 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
