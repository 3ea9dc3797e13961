/*
 * A protobuf-net message carrying a difficulty under tag 1 and an integer retcode under tag 2.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"ret_vr_ft")]
	public class ret_vr_ft : IExtensible
	{
		public ret_vr_ft() {}
		
		private int _difficulty;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"difficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int difficulty
		{
			get { return _difficulty; }
			set { _difficulty = value; }
		}

		private int _retcode;
		/// <summary>
		/// Zero is the default for retcode, so a 0 is not written and a reply without tag 2 reads
		/// as 0. A retcode of 5 would go out as 0x10 0x05.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
