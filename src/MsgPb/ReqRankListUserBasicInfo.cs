/*
 * Request body holding a single required user id; protobuf-net writes tag 1 every time, even when
 * the id is zero, and keeps unknown incoming fields in the extension object.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="ReqRankListUserBasicInfo")]
    [Serializable]
    public class ReqRankListUserBasicInfo : IExtensible
    {
        private ulong _user_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name="user_id", DataFormat = DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
