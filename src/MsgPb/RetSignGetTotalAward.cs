/*
 * Returns a required int ret_code plus two optional sub-messages, award and ta, as a protobuf-net
 * message. Each sub-message is written length-delimited when set and skipped when null, so a
 * reader must null-check both.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetSignGetTotalAward")]
	[global::System.Serializable]
	public class RetSignGetTotalAward : global::ProtoBuf.IExtensible
	{
		
		private int _ret_code;
		/// <summary>
		/// Stays null after reading bytes that lack tag 2.
		/// </summary>
		private MsgPb.Award _award = null;
		private MsgPb.SignTotalAwards _ta = null;
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// Required, so it is written even when 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="ret_code", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int ret_code
		{
			get {  return _ret_code; }
			set { _ret_code = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(2, IsRequired=false, Name="award", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MsgPb.Award award
		{
			get {  return _award; }
			set { _award = value;}
		}
		
		[global::System.ComponentModel.DefaultValue(null)]
		[global::ProtoBuf.ProtoMember(3, IsRequired=false, Name="ta", DataFormat=global::ProtoBuf.DataFormat.Default)]
		public MsgPb.SignTotalAwards ta
		{
			get {  return _ta; }
			set { _ta = value;}
		}
			
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
