/*
 * Request body naming a user and one of that user's heroes by id; both fields are required, so
 * protobuf-net writes them even when they hold zero.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="ReqRankListHeroBasicInfo")]
    [Serializable]
    public class ReqRankListHeroBasicInfo : IExtensible
    {
        private int _hero_id;
        private ulong _user_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name="user_id", DataFormat = DataFormat.TwosComplement)]
        public ulong user_id
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        /// <summary>
        /// user_id is a plain varint, but hero_id is a signed int, so a negative value would take
        /// ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name="hero_id", DataFormat = DataFormat.TwosComplement)]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
