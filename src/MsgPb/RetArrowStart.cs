/*
 * Reply that bundles an ActivityArrowData object, a list of ArrowAwardItem entries, an int retcode
 * and a list of strings. protobuf-net writes data and each award item as length-delimited
 * sub-messages, and writes each string under tag 4 as its own length-delimited entry. This class
 * keeps no relation between the two lists.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace MsgPb
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetArrowStart")]
  public class RetArrowStart : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null by default and skipped while null, so a decoder leaves it null if tag 1 is absent.
    /// </summary>
    private ActivityArrowData _data;
    private readonly global::System.Collections.Generic.List<ArrowAwardItem> _award_items = new global::System.Collections.Generic.List<ArrowAwardItem>();
    private int _retcode;
    /// <summary>
    /// Read-only list that decoding appends to; its length is independent of award_items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _recv_role_name = new global::System.Collections.Generic.List<string>();
    private global::ProtoBuf.IExtension extensionObject;

    public RetArrowStart() {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ActivityArrowData data
    {
      get { return _data; }
      set { _data = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"award_items", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<ArrowAwardItem> award_items
    {
      get { return _award_items; }
    }
  
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int retcode
    {
      get { return _retcode; }
      set { _retcode = value; }
    }
    [global::ProtoBuf.ProtoMember(4, Name=@"recv_role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<string> recv_role_name
    {
      get { return _recv_role_name; }
    }
  
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
