/*
 * Encodes one optional int, taskseq, at tag 1. The layout matches ReqStarStoneFinishTask and
 * ReqStarStoneStopTask, so the bytes alone do not say which message they are and the receiver must
 * choose the type.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqStarStoneRefreshTask")]
	[global::System.Serializable]
	public class ReqStarStoneRefreshTask : global::ProtoBuf.IExtensible
	{
		
		private int _taskseq = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// Left at 0, nothing is written and the message body is empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="taskseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
