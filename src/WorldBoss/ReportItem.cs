/*
 * Protobuf-net message for one entry of a RespBattleReport list, with name as field 1, damage as
 * field 2 and index as field 3, all optional. Values equal to their DefaultValue ("" or 0) are not
 * written, so a reader sees them as defaults.
 */
using System;
using ProtoBuf;

namespace WorldBoss
{
    [Serializable, ProtoContract(Name = @"ReportItem")]
    public class ReportItem : IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null, so an entry with no name field reads back as
        /// "".
        /// </summary>
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _damage = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private int _index = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }

        private IExtension extensionObject;
        /// <summary>
        /// Stores fields the contract does not declare; Extensible creates the holder only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
