/*
 * A protobuf-net message of two optional integers, propid and level, under tags 1 and 2.
 */
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"Itemprop")]
	public class Itemprop : IExtensible
	{
		public Itemprop() {}
		
		private int _propid;
		/// <summary>
		/// Optional with default 0, so a zero propid is not written and a message without tag 1
		/// reads back as 0. That means 0 cannot be told apart from an absent value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"propid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int propid
		{
			get { return _propid; }
			set { _propid = value; }
		}

		private int _level;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
