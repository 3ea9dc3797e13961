/*
 * Carries a single int, total_times, as a protobuf-net message; any fields this class does not
 * declare are kept in extensionObject and written back on re-serialization.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqSignGetTotalAward")]
	[global::System.Serializable]
	public class ReqSignGetTotalAward : global::ProtoBuf.IExtensible
	{
		
		private int _total_times;
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// Required, so it is written even when 0, unlike the optional fields in the other
		/// messages.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired=true, Name="total_times", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
		public int total_times
		{
			get {  return _total_times; }
			set { _total_times = value;}
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
