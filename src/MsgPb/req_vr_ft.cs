/*
 * A protobuf-net message with a single optional integer, difficulty, under tag 1.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"req_vr_ft")]
	public class req_vr_ft : IExtensible
	{
		public req_vr_ft() {}
		
		private int _difficulty;
		/// <summary>
		/// Key byte 0x08. A difficulty of 0 is the default and is not written, so an empty message
		/// reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int difficulty
		{
			get { return _difficulty; }
			set { _difficulty = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
