/*
 * Pairs an integer type and a 64-bit time with a repeated list of strings as a protobuf-net
 * message with tags 1 to 3.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[global::System.Serializable, ProtoContract(Name=@"FormatText")]
	public class FormatText : IExtensible
	{
		public FormatText() {}
		
		private int _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private long _time;
		/// <summary>
		/// A long in TwosComplement is a plain varint, so a negative time costs ten bytes on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(long))]
		public long time
		{
			get { return _time; }
			set { _time = value; }
		}
		private readonly List<string> _params = new List<string>();
		/// <summary>
		/// Each string is written as its own tag-3 entry in list order, so the order is kept across
		/// a round trip.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> @params
		{
			get { return _params; }
		}

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
