/*
 * Wraps one Award together with a SourceType value as a protobuf-net message with tags 1 and 2.
 */
using ProtoBuf;
using System;

namespace MsgPb
{
  
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowAwardList")]
	public class ShowAwardList : IExtensible
	{
		public ShowAwardList() {}
		
		private Award _award;
		/// <summary>
		/// Null until set. When null, nothing is written for tag 1, and a reader that sees no tag 1
		/// keeps it null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(null)]
		public Award award
		{
			get { return _award; }
			set { _award = value; }
		}

		/// <summary>
		/// The initializer and DefaultValue agree on source_type_mail, so that value is never
		/// written and an absent tag 2 reads back as it.
		/// </summary>
		private SourceType _source = SourceType.source_type_mail;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(SourceType.source_type_mail)]
		public SourceType source
		{
			get { return _source; }
			set { _source = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
