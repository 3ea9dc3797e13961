/*
 * Reply carrying a return code and a RankConsortiaBriefInfo summary, serialized as protobuf tags 1
 * and 2.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListConsortiaBriefInfo")]
    [Serializable]
    public class RetRankListConsortiaBriefInfo : IExtensible
    {
        private RankConsortiaBriefInfo _info;
        private int _retcode;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// The nested record is written as a length-prefixed sub-message; a null info is not
        /// written, and reading a message without tag 2 leaves it null, so callers must check for
        /// null before use.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RankConsortiaBriefInfo info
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
