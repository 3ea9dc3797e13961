/*
 * Carries a role_id and a name at tags 1 and 2 as a protobuf-net message. Both are optional and
 * are left out on write when they hold their defaults.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NotifyArrowSend")]
  public class NotifyArrowSend : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Unsigned, so unlike the int fields in these messages it cannot hold a negative value.
    /// </summary>
    private ulong _role_id;
    private string _name = string.Empty;
    private global::ProtoBuf.IExtension extensionObject;

    public NotifyArrowSend() {}
    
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
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
