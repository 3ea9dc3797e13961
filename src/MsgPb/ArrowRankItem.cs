/*
 * Holds per-role data as a protobuf-net message: role_id, name, score, vip, icon and rank at tags
 * 1 to 6. Each field is optional and carries a DefaultValue, so protobuf-net omits a field whose
 * value equals that default and a reader sees the default for it. Unknown fields are held in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ArrowRankItem")]
  public class ArrowRankItem : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// An unsigned 64-bit id written as a varint; TwosComplement keeps all 64 bits, so values above
    /// long.MaxValue still round-trip.
    /// </summary>
    private ulong _role_id;
    /// <summary>
    /// Starts non-null, so a fresh or name-less message yields a string rather than null unless a
    /// caller assigns null.
    /// </summary>
    private string _name = string.Empty;
    private int _score;
    private int _vip;
    private int _icon;
    private int _rank;
    private global::ProtoBuf.IExtension extensionObject;

    public ArrowRankItem() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    /// <summary>
    /// An ordinary int field with no link to any list position this item may hold; 0 is omitted on
    /// write.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
