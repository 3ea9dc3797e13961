/*
 * Wraps one optional int, type, in a protobuf-net message under tag 1; fields in incoming bytes
 * that this class does not declare are kept through the extension object so they survive
 * re-serialization.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqStarStoneAccelerateList")]
	[global::System.Serializable]
	public class ReqStarStoneAccelerateList : global::ProtoBuf.IExtensible
	{
		
		private int _type = default(int);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// A value of 0 equals the DefaultValue and is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set {  _type = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
