/*
 * Carries one optional ulong, role_id, as tag 1 of a protobuf-net message. A zero role_id is not
 * written, so the receiver cannot tell it apart from an absent field.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="ReqStarStoneInfo")]
	[global::System.Serializable]
	public class ReqStarStoneInfo : global::ProtoBuf.IExtensible
	{
		
		private ulong _role_id = default(ulong);
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		/// <summary>
		/// The DefaultValue of 0 is what lets the serializer drop this field.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(ulong))]
		public ulong role_id
		{
			get { return _role_id; }
			set {  _role_id = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
