/*
 * Pairs a single int heroid with an int taskid in a protobuf-net message at tags 1 and 2; unlike
 * the heroid lists in ReqStarStoneStartTask and StarStoneTask, heroid here is one value.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStoneExecInfo")]
	[global::System.Serializable]
	public class StarStoneExecInfo : global::ProtoBuf.IExtensible
	{
		
		private int _heroid = default(int);
		private int _taskid = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// Optional with a default of 0, so a hero id of 0 is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroid
		{
			get { return _heroid; }
			set {  _heroid = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
