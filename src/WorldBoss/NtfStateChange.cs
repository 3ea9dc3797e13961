/*
 * Protobuf-net message carrying one optional integer, now_state, as field 1 in two's-complement
 * varint form; a value of 0 equals the declared default and is not written, and undeclared fields
 * are kept in extensionObject.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [Serializable, ProtoContract(Name = @"NtfStateChange")]
    public class NtfStateChange : IExtensible
    {
        private int _now_state = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"now_state", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int now_state
        {
            get { return _now_state; }
            set { _now_state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
