/*
 * Has the same shape as RetStarStoneStartTask: one optional int retcode at tag 1, left out when 0.
 * The bytes alone do not say which reply they are, so the receiver must pick the type.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneStopTask")]
	[global::System.Serializable]
	public class RetStarStoneStopTask : global::ProtoBuf.IExtensible
	{
		
		private int _retcode = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set {  _retcode = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
