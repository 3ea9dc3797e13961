/*
 * Carries one client report of a finished fight as a protobuf-net message. The two scalars are
 * written only when non-zero or true. Each entry of the two lists goes out as its own
 * length-delimited field 3 or field 4.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// End of a trial tower fight (REQ_CLIM_CHAL_FINISH): the difficulty, whether the client won, and what is left of the enemies and the heroes (hp in parts of the whole, anger).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCliChgFinish")]
  public class ReqCliChgFinish : global::ProtoBuf.IExtensible
  {
    public ReqCliChgFinish() {}

    private int _diff;
    /// <summary>
    /// TwosComplement writes diff as a plain varint, so 5 becomes tag byte 0x08 then 0x05, while
    /// any negative value costs ten bytes. A diff of 0 is not written and reads back as 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"diff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int diff
    {
      get { return _diff; }
      set { _diff = value; }
    }
    private bool _sucess_client;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sucess_client", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(bool))]
    public bool sucess_client
    {
      get { return _sucess_client; }
      set { _sucess_client = value; }
    }
    /// <summary>
    /// The list is read-only with no setter, so deserializing appends CliNpc entries to this same
    /// instance; an empty list puts nothing on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<CliNpc> _npcs = new global::System.Collections.Generic.List<CliNpc>();
    [global::ProtoBuf.ProtoMember(3, Name=@"npcs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CliNpc> npcs
    {
      get { return _npcs; }
    }
    private readonly global::System.Collections.Generic.List<CliHero> _heros = new global::System.Collections.Generic.List<CliHero>();
    [global::ProtoBuf.ProtoMember(4, Name=@"heros", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<CliHero> heros
    {
      get { return _heros; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
