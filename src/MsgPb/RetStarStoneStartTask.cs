/*
 * Carries only an optional int, retcode, at tag 1. When it is 0 the serialized message is empty,
 * and that still deserializes to an instance with retcode 0.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneStartTask")]
	[global::System.Serializable]
	public class RetStarStoneStartTask : global::ProtoBuf.IExtensible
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

		/// <summary>
		/// Creates the unknown-field store on demand through protobuf-net's Extensible helper.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
