/*
 * Protobuf message holding one offline hero property: an int type code as field 1 and a double
 * value as field 2. Unknown fields read from the wire are kept through IExtensible in
 * extensionObject, so they are written back out on reserialization.
 */
using ProtoBuf;

namespace game.data
{
	/// <summary>
	/// One fixed property of an offline hero: the attribute type and its value.
	/// </summary>
	[global::System.Serializable, ProtoContract(Name=@"offlineHeroProp")]
	public class offlineHeroProp : IExtensible
	{
		public offlineHeroProp() {}

		private int _proptype;
		/// <summary>
		/// The field numbers 1 and 2 are the wire tags, so changing them breaks reading data
		/// written with the old tags; with DefaultValue 0, a zero is left off the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"proptype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValueAttribute(default(int))]
		public int proptype
		{
			get { return _proptype; }
			set { _proptype = value; }
		}

		private double _value;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValueAttribute(default(double))]
		public double value
		{
			get { return _value; }
			set { _value = value; }
		}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
