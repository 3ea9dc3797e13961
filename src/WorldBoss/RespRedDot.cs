using System;
using ProtoBuf;

namespace WorldBoss
{
    /// <summary>
    /// Protobuf-net response with one optional bool, has_red_point (tag 1); false equals the
    /// default and is not written, so a missing field and false read the same.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RespRedDot")]
    public class RespRedDot : IExtensible
    {
        private bool _has_red_point = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"has_red_point", DataFormat = DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_red_point
        {
            get { return _has_red_point; }
            set { _has_red_point = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
