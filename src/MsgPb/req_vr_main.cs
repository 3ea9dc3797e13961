/*
 * Carries only an optional integer difficulty at tag 1, the same layout as req_vr_ft.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"req_vr_main")]
	public class req_vr_main : IExtensible
	{
		public req_vr_main() {}
		
		private int _difficulty;
		/// <summary>
		/// For a fresh instance with difficulty 2, the whole message is the two bytes 0x08 0x02;
		/// with 0 it is empty.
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
