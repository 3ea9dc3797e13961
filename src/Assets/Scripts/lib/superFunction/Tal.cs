// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace Assets.Scripts.lib.superFunction
{
	/// <summary>
	/// Two optional int fields, tags 1 and 2; each reads back as 0 when it is absent from the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Tal")]
	public class Tal : global::ProtoBuf.IExtensible
	{
		public Tal() {}

		private int _lv;
		/// <summary>
		/// Encoded as a plain varint; a value equal to the DefaultValue 0 is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private int _tlid;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tlid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tlid
		{
			get { return _tlid; }
			set { _tlid = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Holds fields with unknown tags so they survive a read and rewrite; the holder is created
		/// only when createIfMissing asks.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
