/*
 * Reply to a rank-list request, holding a return code, a rank change value, the caller's own
 * RankCkInfo entry and the list of RankCkInfo entries. protobuf-net fills these from the tagged
 * message; the list is created once with the object and only ever appended to.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListCkList")]
    [Serializable]
    public class RetRankListCkList : IExtensible
    {
        private int _retcode;

        /// <summary>
        /// Readonly and exposed without a setter, so protobuf-net adds decoded entries to this
        /// existing list; when tag 4 is absent it is empty, never null.
        /// </summary>
        private readonly List<RankCkInfo> _rank_list =
            new List<RankCkInfo>();

        private int _rank_change;
        private RankCkInfo _rank_self;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        [ProtoMember(2, IsRequired = false, Name="rank_change", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }

        /// <summary>
        /// Null means tag 3 was not present; nothing here creates a default entry.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name="rank_self", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RankCkInfo rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }

        [ProtoMember(4, Name="rank_list", DataFormat = DataFormat.Default)]
        public List<RankCkInfo> rank_list
        {
            get { return _rank_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
