/*
 * Pairs a ulong role_id with an int taskid as one entry of StarStone.attacklist, encoded by
 * protobuf-net. Both fields are optional and left out when 0.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStoneAttackList")]
	[global::System.Serializable]
	public class StarStoneAttackList : global::ProtoBuf.IExtensible
	{
		
		private ulong _role_id = default(ulong);
		private int _taskid = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set {  _role_id = value; }
		}
		  
		/// <summary>
		/// taskid uses tag 5, not 2, so tags 2 to 4 are unused here. Renumbering it would make
		/// existing bytes read back with taskid 0 and the value kept as an unknown field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set {  _taskid = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
