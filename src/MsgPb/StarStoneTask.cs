/*
 * Describes one task as a protobuf-net message: taskid, borntime, finishtime, canceltime,
 * matchvalue and taskseq as optional ints, plus the repeated be_attack_role_id, heroid and
 * accelerate_role_id lists at tags 5, 6 and 8. It is the element type of StarStone.tasks and the
 * task field of RetStarStoneRefreshTask. Scalars at 0 are left out and read back as 0; the lists
 * are readonly, never null and appended to on read.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStoneTask")]
	[global::System.Serializable]
	public class StarStoneTask : global::ProtoBuf.IExtensible
	{
		
		private int _taskid = default(int);
		/// <summary>
		/// borntime, finishtime and canceltime are 32-bit signed ints, and this class does not
		/// check any ordering between them.
		/// </summary>
		private int _borntime = default(int);
		private int _finishtime = default(int);
		private int _canceltime = default(int);
		/// <summary>
		/// Neither be_attack_role_id nor accelerate_role_id is packed, so each role id is written
		/// as its own tag-5 or tag-8 varint; duplicates are kept.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _be_attack_role_id = new global::System.Collections.Generic.List<ulong>();
		/// <summary>
		/// Same element type and encoding as the heroid list in ReqStarStoneStartTask, but at tag 6
		/// here instead of 2.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _heroid = new global::System.Collections.Generic.List<int>();
		private int _matchvalue = default(int);
		private readonly global::System.Collections.Generic.List<ulong> _accelerate_role_id = new global::System.Collections.Generic.List<ulong>();
		private int _taskseq = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="taskid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int taskid
		{
			get { return _taskid; }
			set {  _taskid = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="borntime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int borntime
		{
			get { return _borntime; }
			set {  _borntime = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="finishtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int finishtime
		{
			get { return _finishtime; }
			set {  _finishtime = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="canceltime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int canceltime
		{
			get { return _canceltime; }
			set {  _canceltime = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(5, Name="be_attack_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> be_attack_role_id
		{
			get { return _be_attack_role_id; }
		}
		  
		[global::ProtoBuf.ProtoMember(6, Name="heroid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> heroid
		{
			get { return _heroid; }
		}
		  
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="matchvalue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int matchvalue
		{
			get { return _matchvalue; }
			set {  _matchvalue = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(8, Name="accelerate_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> accelerate_role_id
		{
			get { return _accelerate_role_id; }
		}
		  
		/// <summary>
		/// taskseq sits at tag 9, after the lists; protobuf-net writes fields in tag-number order,
		/// not in the order they are declared.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="taskseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
