/*
 * Protobuf-net response holding a battle report as a repeated ReportItem field (tag 1). The list
 * is created once and has no setter, so deserialization adds items into it and it is never null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace WorldBoss
{
    [Serializable, ProtoContract(Name = @"RespBattleReport")]
    public class RespBattleReport : IExtensible
    {
        private readonly List<ReportItem> _items = new List<ReportItem>();
        [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
        public List<ReportItem> items
        {
            get { return this._items; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
    }
}
