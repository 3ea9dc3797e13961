/*
 * Request body with two optional ints, send_char_id under tag 1 and hongbao_id under tag 2; the
 * wire uses these tag numbers, not the order in which the backing fields are declared.
 */
namespace MsgPb
{
    #region Usings

    using System;
    using System.ComponentModel;
    using ProtoBuf;

    #endregion

    [ProtoContract(Name="ReqRankListConsortiaHongbaoList")]
    [Serializable]
    public class ReqRankListConsortiaHongbaoList : IExtensible
    {
        private int _hongbao_id;
        private int _send_char_id;
        private IExtension extensionObject;

        /// <summary>
        /// Zero equals the declared default, so it is not written, and an absent tag reads back as
        /// 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name="send_char_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int send_char_id
        {
            get { return _send_char_id; }
            set { _send_char_id = value; }
        }

        [ProtoMember(2, IsRequired = false, Name="hongbao_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hongbao_id
        {
            get { return _hongbao_id; }
            set { _hongbao_id = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
