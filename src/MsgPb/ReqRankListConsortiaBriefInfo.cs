/*
 * Request body carrying one consortium id, serialized with protobuf-net; the extension object
 * keeps any unknown fields read from the wire so they are written back when the message is
 * serialized again.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="ReqRankListConsortiaBriefInfo")]
    [Serializable]
    public class ReqRankListConsortiaBriefInfo : IExtensible
    {
        private ulong _con_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name="con_id", DataFormat = DataFormat.TwosComplement)]
        public ulong con_id
        {
            get { return _con_id; }
            set { _con_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
