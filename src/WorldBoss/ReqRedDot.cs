/*
 * Protobuf-net request with no declared fields; only its message type and any extension data are
 * sent.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [Serializable, ProtoContract(Name = @"ReqRedDot")]
    public class ReqRedDot : IExtensible
    {

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
