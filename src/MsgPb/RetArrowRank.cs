/*
 * Reply holding a list of ArrowRankItem entries plus total_count, self_rank and an optional
 * ActivityArrowResult. protobuf-net writes each item as a length-delimited sub-message under tag 1
 * and self_result as a sub-message under tag 4. The class does not check that items.Count matches
 * total_count or that self_rank points into items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowRank")]
  public class RetArrowRank : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Read-only property; decoding appends, so reusing an instance for a second reply keeps the
    /// first reply's items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ArrowRankItem> _items = new global::System.Collections.Generic.List<ArrowRankItem>();
    private int _total_count;
    private int _self_rank;
    /// <summary>
    /// Defaults to null and is skipped on write while null, so after decoding it is null whenever
    /// tag 4 was absent.
    /// </summary>
    private ActivityArrowResult _self_result;
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowRank() {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArrowRankItem> items
    {
      get { return _items; }
    }
  
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"total_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int total_count
    {
      get { return _total_count; }
      set { _total_count = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"self_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int self_rank
    {
      get { return _self_rank; }
      set { _self_rank = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"self_result", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ActivityArrowResult self_result
    {
      get { return _self_result; }
      set { _self_result = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
