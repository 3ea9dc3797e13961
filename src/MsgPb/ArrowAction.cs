/*
 * Carries one timed arrow action as a protobuf-net message: a millisecond timestamp, an action
 * type, a score and two repeated int and bool lists. protobuf-net matches each property to the
 * wire by its tag number, not by where it is declared. Fields it does not recognise are kept in
 * the extension object, so they survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArrowAction")]
  public class ArrowAction : global::ProtoBuf.IExtensible
  {
    
    private long _timestamp_msec;
    /// <summary>
    /// The property has no setter, so protobuf-net appends decoded ids to this list; decoding into
    /// a reused instance adds to the old entries instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _monster_id = new global::System.Collections.Generic.List<int>();
    /// <summary>
    /// Nothing in this class keeps its length equal to monster_id's.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _is_crit_hit = new global::System.Collections.Generic.List<bool>();
    private ArrowActionType _type;
    private int _score;
    private global::ProtoBuf.IExtension extensionObject;

    public ArrowAction() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"timestamp_msec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(long))]
    public long timestamp_msec
    {
      get { return _timestamp_msec; }
      set { _timestamp_msec = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"monster_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> monster_id
    {
      get { return _monster_id; }
    }
  
    [global::ProtoBuf.ProtoMember(4, Name=@"is_crit_hit", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<bool> is_crit_hit
    {
      get { return _is_crit_hit; }
    }
  
    /// <summary>
    /// Skipped on write only when it equals ArrowActionType_min. The backing field itself starts at
    /// the enum's zero value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(ArrowActionType.ArrowActionType_min)]
    public ArrowActionType type
    {
      get { return _type; }
      set { _type = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
  
    /// <summary>
    /// Returns the holder of unrecognised fields and creates it only when createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
