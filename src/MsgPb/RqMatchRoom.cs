/*
 * Request with no fields of its own; it encodes to an empty message, and any fields it receives
 * are kept only in the extension object.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RqMatchRoom")]
    [Serializable]
    public class RqMatchRoom : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
