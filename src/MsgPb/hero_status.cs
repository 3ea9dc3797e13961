/*
 * A protobuf-net message of two optional integers, typid and dead, under tags 1 and 2.
 * req_vr_finish carries a list of these.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"hero_status")]
	public class hero_status : IExtensible
	{
		public hero_status() {}
		
		private int _typid;
		/// <summary>
		/// Key byte 0x08, so a typid of 4 writes as 0x08 0x04.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"typid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int typid
		{
			get { return _typid; }
			set { _typid = value; }
		}

		private int _dead;
		/// <summary>
		/// This is an int, not a bool, so any value can be sent and only 0 is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int dead
		{
			get { return _dead; }
			set { _dead = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
