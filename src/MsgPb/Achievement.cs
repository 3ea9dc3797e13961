/*
 * protobuf-net contracts for achievement messages: an empty request, a reply carrying a list of
 * AchievementData, and the record for a single achievement with five optional fields. Each class
 * implements IExtensible and keeps unrecognised fields in extensionObject, so they are not lost
 * when a message is deserialized and serialized again. The numbers given in ProtoMember are the
 * wire tags and must match those the server uses.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace MsgPb
{
  [global::ProtoBuf.ProtoContract(Name=@"RequestAchievementList")]
  [global::System.Serializable]
  public partial class RequestAchievementList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Holds fields this contract does not declare; Extensible.GetExtensionObject creates it only
    /// when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    public RequestAchievementList() {}
    
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"RetAchievementList")]
  [global::System.Serializable]
  public partial class RetAchievementList : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public RetAchievementList() {}
    
    /// <summary>
    /// Read-only with no setter, so protobuf-net adds decoded items to this existing list; an empty
    /// list means the reply carried no entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AchievementData> _achievement_list = new global::System.Collections.Generic.List<AchievementData>();
    [global::ProtoBuf.ProtoMember(1, Name=@"achievement_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AchievementData> achievement_list
    {
      get { return _achievement_list; }
    }
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::ProtoBuf.ProtoContract(Name=@"AchievementData")]
  [global::System.Serializable]
  public partial class AchievementData : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    public AchievementData() {}
    
    private uint _id;
    /// <summary>
    /// IsRequired is false and the default is 0, so protobuf-net omits a zero id when serializing;
    /// TwosComplement encodes it as a plain varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Same rule as id: a count of 0 is not written to the wire.
    /// </summary>
    private ulong _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong count
    {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// False is the default and is not written.
    /// </summary>
    private bool _is_finish;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"is_finish", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_finish
    {
      get { return _is_finish; }
      set { _is_finish = value; }
    }
    /// <summary>
    /// A zero timestamp is omitted like the other defaults.
    /// </summary>
    private uint _timestamp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    /// <summary>
    /// Same default rule as is_finish: false is not written.
    /// </summary>
    private bool _is_take_award;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"is_take_award", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_take_award
    {
      get { return _is_take_award; }
      set { _is_take_award = value; }
    }
    ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore 1591, 0612, 3021
#endregion
