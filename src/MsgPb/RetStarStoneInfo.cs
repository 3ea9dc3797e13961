/*
 * Returns a StarStone snapshot, a repeated int heroid and an int buyscroll in a protobuf-net
 * message. data is null after reading if tag 1 was absent, while heroid is always a list, empty
 * when no ids arrived.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneInfo")]
	[global::System.Serializable]
	public class RetStarStoneInfo : global::ProtoBuf.IExtensible
	{
		
		private MsgPb.StarStone _data = null;
		
		/// <summary>
		/// Readonly and never null; deserialization appends to this list rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroid = new global::System.Collections.Generic.List<int>();
		
		private int _buyscroll = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(1, IsRequired=false, Name="data", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MsgPb.StarStone data
		{
			get {  return _data; }
			set { _data = value;}
		}
		  
		[global::ProtoBuf.ProtoMember(2, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroid
		{
			get { return _heroid; }
		}
		  
		/// <summary>
		/// Left at 0, nothing is written for tag 3.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="buyscroll", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int buyscroll
		{
			get { return _buyscroll; }
			set {  _buyscroll = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
