/*
 * Replies with an optional retcode and an optional StarStoneTask, task, in a protobuf-net message;
 * the task is encoded as a nested message that carries its own lists and taskseq.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneRefreshTask")]
	[global::System.Serializable]
	public class RetStarStoneRefreshTask : global::ProtoBuf.IExtensible
	{
		
		private int _retcode = default(int);
		private MsgPb.StarStoneTask _task = null;
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set {  _retcode = value; }
		}
		  
		/// <summary>
		/// Null unless tag 2 was present in the bytes read, so check it before use.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="task", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MsgPb.StarStoneTask task
		{
			get {  return _task; }
			set { _task = value;}
		}
			
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
