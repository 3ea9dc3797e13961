/*
 * A protobuf-net message of five optional integers, hero, star, lv, quality and fashion, under
 * tags 1 to 5. retDetail carries a list of these.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  
	[Serializable, ProtoContract(Name=@"heroshow")]
	public class heroshow : IExtensible
	{
		public heroshow() {}
		
		private int _hero;
		/// <summary>
		/// Each field in this class is a varint with default 0, so a zero is not written and an
		/// absent field reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"hero", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int hero
		{
			get { return _hero; }
			set { _hero = value; }
		}

		private int _star;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int star
		{
			get { return _star; }
			set { _star = value; }
		}

		private int _lv;
		/// <summary>
		/// The key byte for tag 3 is 0x18, so an lv of 10 goes out as 0x18 0x0A.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}

		private int _quality;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}

		private int _fashion;
		/// <summary>
		/// Tag 5 uses key 0x28. A negative value takes ten bytes, since TwosComplement applies no
		/// zigzag step.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"fashion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int fashion
		{
			get { return _fashion; }
			set { _fashion = value; }
		}

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
