/*
 * Reply with a return code and a RankUserBasicInfo record, serialized by protobuf-net as tags 1
 * and 2.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListUserBasicInfo")]
    [Serializable]
    public class RetRankListUserBasicInfo : IExtensible
    {
        private RankUserBasicInfo _info;
        private int _retcode;
        private IExtension extensionObject;

        /// <summary>
        /// A retcode of 0 equals the default and is not written, so a reply whose code is 0 arrives
        /// with tag 1 missing and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        [ProtoMember(2, IsRequired = false, Name="info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RankUserBasicInfo info
        {
            get { return _info; }
            set { _info = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
