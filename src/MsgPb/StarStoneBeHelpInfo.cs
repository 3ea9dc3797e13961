/*
 * Records a ulong role_id and an int timestamp as one StarStone.behelpinfo entry, serialized by
 * protobuf-net with both fields optional.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStoneBeHelpInfo")]
	[global::System.Serializable]
	public class StarStoneBeHelpInfo : global::ProtoBuf.IExtensible
	{
		
		private ulong _role_id = default(ulong);
		private int _timestamp = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set {  _role_id = value; }
		}
		  
		/// <summary>
		/// Stored as a 32-bit signed int; a value of 0 is not written and reads back as 0, so it
		/// cannot be told apart from unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int timestamp
		{
			get { return _timestamp; }
			set {  _timestamp = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
