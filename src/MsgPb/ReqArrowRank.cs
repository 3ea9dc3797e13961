/*
 * Request message with three optional fields: a bool all, an int offset and an int count. This
 * class checks no range, so a negative offset or count is passed through and, as a TwosComplement
 * varint, takes ten bytes.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowRank")]
  public class ReqArrowRank : global::ProtoBuf.IExtensible
  {
    
    private bool _all;
    private int _offset;
    private int _count;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowRank() {}
    
    /// <summary>
    /// false is the default and is not written, so leaving all unset and setting it to false encode
    /// the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"all", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool all
    {
      get { return _all; }
      set { _all = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"offset", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int offset
    {
      get { return _offset; }
      set { _offset = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
