// Protocol messages of the game (protobuf-net contracts): the fields their users read and write, tags in order.
using System.Collections.Generic;

namespace Assets.Scripts.lib.superFunction
{
	/// <summary>
	/// Pairs a Tal with a MsgPb.RetTlInfo, written as nested messages under tags 1 and 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TalSyn")]
	public class TalSyn : global::ProtoBuf.IExtensible
	{
		public TalSyn() {}

		private global::Assets.Scripts.lib.superFunction.Tal _msg = null;
		/// <summary>
		/// Null by default, so a reader must check msg before use when tag 1 was absent; a null msg
		/// is not written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::Assets.Scripts.lib.superFunction.Tal msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		private global::MsgPb.RetTlInfo _info = null;
		/// <summary>
		/// Also null when tag 2 is missing from the message, so it needs the same check.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::MsgPb.RetTlInfo info
		{
			get { return _info; }
			set { _info = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields with unrecognised tags so they survive a read and rewrite, as in Tal.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
