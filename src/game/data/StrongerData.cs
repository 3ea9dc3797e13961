/*
 * Protocol Buffers message of three integers, read and written by protobuf-net under the tags
 * shown.
 */
using ProtoBuf;

namespace game.data
{
	/// <summary>
	/// Progress of one "get stronger" entry: the table id, the current count and the target count.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"StrongerData")]
	public class StrongerData : IExtensible
	{
		public StrongerData() {}

		private int _id;
		/// <summary>
		/// Tags 1 to 3 are the wire contract: changing one breaks messages in either direction. A
		/// zero value matches the default and is left out of the stream, and a missing field reads
		/// back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		private int _now;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"now", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int now
		{
			get { return _now; }
			set { _now = value; }
		}

		private int _target;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int target
		{
			get { return _target; }
			set { _target = value; }
		}
    /// <summary>
    /// Keeps fields with unknown tags, so they are written back when the object is encoded again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
