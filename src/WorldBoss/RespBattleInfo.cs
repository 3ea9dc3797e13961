using System;
using ProtoBuf;

namespace WorldBoss
{
    /// <summary>
    /// Protobuf-net response grouping three optional sub-messages: respHp as tag 1, respRankInfo as
    /// tag 2 and respBattleReport as tag 3. Each starts as null and stays null when its field is
    /// absent, so readers must check each one before use.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RespBattleInfo")]
    public class RespBattleInfo : IExtensible
    {
        private RespHp _respHp = null;
        [ProtoMember(1, IsRequired = false, Name = @"respHp", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RespHp respHp
        {
            get { return _respHp; }
            set { _respHp = value; }
        }

        private RespRankInfo _respRankInfo = null;
        [ProtoMember(2, IsRequired = false, Name = @"respRankInfo", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RespRankInfo respRankInfo
        {
            get { return _respRankInfo; }
            set { _respRankInfo = value; }
        }
        private RespBattleReport _respBattleReport = null;
        [ProtoMember(3, IsRequired = false, Name = @"respBattleReport", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public RespBattleReport respBattleReport
        {
            get { return _respBattleReport; }
            set { _respBattleReport = value; }
        }

        /// <summary>
        /// Holds fields the contract does not declare, created on demand by
        /// Extensible.GetExtensionObject when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
