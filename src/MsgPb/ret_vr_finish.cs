/*
 * Returns an integer retcode under tag 1 and a repeated list of vr_award entries under tag 2 as a
 * protobuf-net message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"ret_vr_finish")]
	public class ret_vr_finish : IExtensible
	{
		public ret_vr_finish() {}
		

		private int _retcode;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int retcode
		{
			get { return _retcode; }
			set { _retcode = value; }
		}

		/// <summary>
		/// Never null. A reply with no tag-2 records leaves the list empty, and each record that is
		/// read is appended in wire order.
		/// </summary>
		private readonly List<vr_award> _award = new List<vr_award>();
		[global::ProtoBuf.ProtoMember(2, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<vr_award> award
		{
			get { return _award; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
