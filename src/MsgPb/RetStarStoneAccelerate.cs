/*
 * Replies with an optional int retcode and an optional ItemVector, awards, in a protobuf-net
 * message. A retcode of 0 is not written, and awards is written only when it is not null.
 */
namespace MsgPb
{
	[global::ProtoBuf.ProtoContract(Name="RetStarStoneAccelerate")]
	[global::System.Serializable]
	public class RetStarStoneAccelerate : global::ProtoBuf.IExtensible
	{
		
		private int _retcode = default(int);
		private MsgPb.ItemVector _awards = null;
		
		private global::ProtoBuf.IExtension extensionObject = null;
		
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set {  _retcode = value; }
		}
		  
		/// <summary>
		/// The Default format encodes the ItemVector as a nested length-delimited message; after
		/// reading, it is null if tag 2 was absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="awards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public MsgPb.ItemVector awards
		{
			get { return _awards; }
			set { _awards = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
