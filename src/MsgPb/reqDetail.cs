/*
 * A protobuf-net message holding one unsigned 64-bit userid under tag 1.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"reqDetail")]
	public class reqDetail : IExtensible
	{
		public reqDetail() {}
		
		private ulong _userid;
		/// <summary>
		/// Written as an unsigned varint. A userid of 0 equals the default and is left out, so it
		/// reads back the same as an absent one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(ulong))]
		public ulong userid
		{
			get { return _userid; }
			set { _userid = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
