/*
 * Request pairing a ulong role_id with a bool is_star at tags 1 and 2. Both fields are optional; 0
 * and false are their defaults and are left off the wire.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqArrowSendStar")]
  public class ReqArrowSendStar : global::ProtoBuf.IExtensible
  {
    
    private ulong _role_id;
    private bool _is_star;
    private global::ProtoBuf.IExtension extensionObject;

    public ReqArrowSendStar() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Because false is never written, a reader sees is_star as false both when it was sent false
    /// and when it was missing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_star", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool is_star
    {
      get { return _is_star; }
      set { _is_star = value; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
