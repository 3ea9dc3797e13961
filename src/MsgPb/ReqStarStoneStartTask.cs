/*
 * Packs the inputs for starting a task into a protobuf-net message: taskid, a repeated int heroid,
 * matchvalue and taskseq under tags 1 to 4. Scalars left at 0 are omitted, and the list is written
 * one element per tag.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqStarStoneStartTask")]
	[global::System.Serializable]
	public class ReqStarStoneStartTask : global::ProtoBuf.IExtensible
	{
		
		private int _taskid = default(int);
		/// <summary>
		/// Readonly and created up front, so heroid is never null; callers fill it with Add rather
		/// than assigning a new list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroid = new global::System.Collections.Generic.List<int>();
		private int _matchvalue = default(int);
		private int _taskseq = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set {  _taskid = value; }
		}
		  
		/// <summary>
		/// Has no setter, so on read protobuf-net appends to this existing list, and deserializing
		/// into a reused instance adds to what it already holds. The list is not packed, so each id
		/// is a separate tag-2 entry; an empty list writes nothing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroid
		{
			get { return _heroid; }
		}
		  
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="matchvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int matchvalue
		{
			get { return _matchvalue; }
			set {  _matchvalue = value; }
		}
		  
		/// <summary>
		/// taskseq is tag 4 here but tag 1 in the other request messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="taskseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
