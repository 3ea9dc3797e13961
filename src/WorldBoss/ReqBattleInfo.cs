/*
 * Protobuf-net request with one optional integer field, type (tag 1, two's-complement varint); a
 * type of 0 equals the default and is not written, so the receiver reads it as unset.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [Serializable, ProtoContract(Name = @"ReqBattleInfo")]
    public class ReqBattleInfo : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
