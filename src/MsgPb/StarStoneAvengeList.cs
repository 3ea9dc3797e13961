/*
 * Describes one StarStone.avengelist entry as a protobuf-net message with role_id, taskid and seq
 * at tags 1 to 3. Each is optional and left out when 0, so an all-zero entry still appears in the
 * list but encodes as an empty nested message.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStoneAvengeList")]
	[global::System.Serializable]
	public class StarStoneAvengeList : global::ProtoBuf.IExtensible
	{
		
		private ulong _role_id = default(ulong);
		private int _taskid = default(int);
		/// <summary>
		/// A ulong seq beside StarStone.avengeseq, which is also a ulong; nothing in this class
		/// keeps the two in step.
		/// </summary>
		private ulong _seq = default(ulong);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set {  _role_id = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set {  _taskid = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong seq
		{
			get { return _seq; }
			set {  _seq = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
