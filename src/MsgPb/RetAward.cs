/*
 * Award entry pairing an item id with a count, both optional ints serialized by protobuf-net.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="RetAward")]
    [Serializable]
    public class RetAward : IExtensible
    {
        private int _itemid;
        private int _num;
        private IExtension extensionObject;

        /// <summary>
        /// With DefaultValue at 0, an item id or count of 0 is left out of the encoded message, and
        /// a missing tag reads back as 0, so the reader cannot tell the two cases apart.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name="itemid", DataFormat = DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        [ProtoMember(2, IsRequired = false, Name="num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
