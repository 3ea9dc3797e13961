/*
 * Holds a ulong role_id and an int taskseq as a protobuf-net message under tags 1 and 2. Both are
 * optional, so a field left at 0 is left out of the encoded bytes and reads back as 0.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqStarStoneAccelerate")]
	[global::System.Serializable]
	public class ReqStarStoneAccelerate : global::ProtoBuf.IExtensible
	{
		
		private ulong _role_id = default(ulong);
		private int _taskseq = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// A ulong with TwosComplement is encoded as a plain varint, so small ids take few bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set {  _role_id = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="taskseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskseq
		{
			get { return _taskseq; }
			set {  _taskseq = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
