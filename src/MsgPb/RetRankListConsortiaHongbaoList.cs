/*
 * Reply with the same four tags as RetRankListConsortiaHongbaoGrabList: a return code, a rank
 * change, the caller's own RankConsortiaHongbaoUnit and a ranked list of such units. protobuf-net
 * reads and writes it purely by tag number, so the declaration order of the backing fields has no
 * effect on the wire.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListConsortiaHongbaoList")]
    [Serializable]
    public class RetRankListConsortiaHongbaoList : IExtensible
    {
        private int _retcode;

        /// <summary>
        /// Never null; if the message has no tag 4 entries it stays empty. Each entry is encoded as
        /// its own length-prefixed tag 4 field.
        /// </summary>
        private readonly List<RankConsortiaHongbaoUnit> _rank_list =
            new List<RankConsortiaHongbaoUnit>();

        private int _rank_change;
        private RankConsortiaHongbaoUnit _rank_self;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// Zero is not written because it equals the declared default.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name="rank_change", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }

        [ProtoMember(3, IsRequired = false, Name="rank_self", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RankConsortiaHongbaoUnit rank_self
        {
            get { return _rank_self; }
            set { _rank_self = value; }
        }

        [ProtoMember(4, Name="rank_list", DataFormat = DataFormat.Default)]
        public List<RankConsortiaHongbaoUnit> rank_list
        {
            get { return _rank_list; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
