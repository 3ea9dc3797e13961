/*
 * Reply holding a return code, a HeroInfoAll record and a list of int hero ids, serialized as
 * protobuf tags 1 to 3.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetRankListHeroBaiscInfo")]
    [Serializable]
    public class RetRankListHeroBaiscInfo : IExtensible
    {
        private HeroInfoAll _info;

        /// <summary>
        /// Readonly list filled in place by protobuf-net. Without IsPacked, each id is written as
        /// its own tag 3 varint; for example, three ids cost three tag bytes plus three varints. A
        /// negative id takes ten bytes.
        /// </summary>
        private readonly List<int> _hero_ids =
            new List<int>();

        private int _retcode;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name="retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        [ProtoMember(2, IsRequired = false, Name="info", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HeroInfoAll info
        {
            get { return _info; }
            set { _info = value; }
        }

        [ProtoMember(3, Name="hero_ids", DataFormat = DataFormat.TwosComplement)]
        public List<int> hero_ids
        {
            get { return _hero_ids; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
