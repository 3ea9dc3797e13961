/*
 * Aggregates the whole StarStone state as a protobuf-net message: the counters attacktimes,
 * avengetimes and refreshtimes, a ulong avengeseq, and repeated lists of role ids and of
 * StarStoneTask, StarStoneBeHelpInfo, StarStoneAttackList, StarStoneAvengeList and
 * StarStoneActLogger entries. It is carried as data in RetStarStoneInfo. Every list is readonly,
 * created at construction and exposed without a setter, so it is never null, is filled by Add and
 * is appended to on read. Scalars at 0 and empty lists are not written.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="StarStone")]
	[global::System.Serializable]
	public class StarStone : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// A repeated ulong at tag 1 that is not packed, so each id is its own varint with its own
		/// tag; duplicates are kept as sent.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _help_role_id = new global::System.Collections.Generic.List<ulong>();
		
		private int _attacktimes = default(int);
		private int _avengetimes = default(int);
		private int _refreshtimes = default(int);
		/// <summary>
		/// Each StarStoneTask is written as a separate length-delimited entry under tag 5 in list
		/// order and is read back in the same order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MsgPb.StarStoneTask> _tasks = new global::System.Collections.Generic.List<MsgPb.StarStoneTask>();
		
		private readonly global::System.Collections.Generic.List<MsgPb.StarStoneBeHelpInfo> _behelpinfo = new global::System.Collections.Generic.List<MsgPb.StarStoneBeHelpInfo>();
		
		/// <summary>
		/// attacklist and avengelist hold different entry types; an avengelist entry adds a ulong
		/// seq to role_id and taskid.
		/// </summary>
		private readonly global::System.Collections.Generic.List<MsgPb.StarStoneAttackList> _attacklist = new global::System.Collections.Generic.List<MsgPb.StarStoneAttackList>();
		
		private readonly global::System.Collections.Generic.List<MsgPb.StarStoneAvengeList> _avengelist = new global::System.Collections.Generic.List<MsgPb.StarStoneAvengeList>();
		
		private ulong _avengeseq = default(ulong);
		private readonly global::System.Collections.Generic.List<MsgPb.StarStoneActLogger> _actlogs = new global::System.Collections.Generic.List<MsgPb.StarStoneActLogger>();
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, Name="help_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> help_role_id
		{
			get { return _help_role_id; }
		}
		  
		/// <summary>
		/// attacktimes, avengetimes and refreshtimes are independent optional ints at tags 2 to 4;
		/// under TwosComplement each negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="attacktimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int attacktimes
		{
			get { return _attacktimes; }
			set {  _attacktimes = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="avengetimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int avengetimes
		{
			get { return _avengetimes; }
			set {  _avengetimes = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="refreshtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refreshtimes
		{
			get { return _refreshtimes; }
			set {  _refreshtimes = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(5, Name="tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.StarStoneTask> tasks
		{
			get { return _tasks; }
		}
		  
		[global::ProtoBuf.ProtoMember(6, Name="behelpinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.StarStoneBeHelpInfo> behelpinfo
		{
			get { return _behelpinfo; }
		}
		  
		[global::ProtoBuf.ProtoMember(7, Name="attacklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.StarStoneAttackList> attacklist
		{
			get { return _attacklist; }
		}
		  
		[global::ProtoBuf.ProtoMember(8, Name="avengelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.StarStoneAvengeList> avengelist
		{
			get { return _avengelist; }
		}
		  
		/// <summary>
		/// A single ulong at tag 9, left out when 0; this class does not derive it from the
		/// avengelist entries.
		/// </summary>
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="avengeseq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong avengeseq
		{
			get { return _avengeseq; }
			set {  _avengeseq = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(10, Name="actlogs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<MsgPb.StarStoneActLogger> actlogs
		{
			get { return _actlogs; }
		}

		/// <summary>
		/// Unknown tags, such as any above 10, are stored here and written back on
		/// re-serialization.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
