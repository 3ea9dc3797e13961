/*
 * Replies with an optional retcode and two optional ItemVector sub-messages, basic_award and
 * match_award, at tags 1 to 3 of a protobuf-net message. Each nested vector is skipped when null,
 * so either or both may be null after reading.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneFinishTask")]
	[global::System.Serializable]
	public class RetStarStoneFinishTask : global::ProtoBuf.IExtensible
	{
		
		private int _retcode = default(int);
		private MsgPb.ItemVector _basic_award = null;
		private MsgPb.ItemVector _match_award = null;
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// Unlike ret_code in RetSignGetTotalAward, this code is optional: a value of 0 is not sent
		/// and reads back as 0 from its default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set {  _retcode = value; }
		}
		  
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="basic_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MsgPb.ItemVector basic_award
		{
			get { return _basic_award; }
			set { _basic_award = value;}
		}
		
		/// <summary>
		/// Declared at tag 3; the order of the attributes on the property does not matter to the
		/// serializer.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="match_award", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MsgPb.ItemVector match_award
		{
			get {  return _match_award; }
			set { _match_award = value;}
		}
			
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
