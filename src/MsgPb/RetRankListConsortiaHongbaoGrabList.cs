/*
 * Reply listing RankConsortiaHongbaoUnit entries along with a return code, a rank change and the
 * caller's own entry. Its tags and types match RetRankListConsortiaHongbaoList field for field, so
 * the same bytes decode into either class.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListConsortiaHongbaoGrabList")]
    [Serializable]
    public class RetRankListConsortiaHongbaoGrabList : IExtensible
    {
        private int _retcode;

        /// <summary>
        /// Created with the object and never replaced; protobuf-net appends each decoded tag 4
        /// entry in wire order, so deserializing into an already filled instance adds to its
        /// entries rather than replacing them.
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

        [ProtoMember(2, IsRequired = false, Name="rank_change", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank_change
        {
            get { return _rank_change; }
            set { _rank_change = value; }
        }

        /// <summary>
        /// Left null when tag 3 is absent.
        /// </summary>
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
