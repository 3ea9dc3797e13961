/*
 * Declares protobuf-net contracts for chat: a fieldless channel-list request, a reply with a code
 * and a list of ChatChannelInfo, a send request with a channel, a target, string parameters and
 * extra info, a reply with a code and a cooldown, a message wrapping one ChatInfo, and a request
 * holding one role id. Each class is a standalone data holder with no shared state and no required
 * call order. A caller fills the properties and passes the object to the protobuf-net serializer,
 * or reads them after deserialization. Scalars travel as varints and are left out while zero,
 * nested messages are null when absent, and the repeated fields are get-only lists that reading
 * appends to.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
  /// <summary>
  /// One chat channel of the player: channel_type is a game.common.ChatChannelType, dst_value the other player (private) or 0; left_cd_time the seconds until the next message may be sent; private_extra_param the other player of a private channel.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ChatChannelInfo")]
  public class ChatChannelInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this constructor, so a value read from a stream
    /// starts with every number at 0 and private_extra_param null.
    /// </summary>
    public ChatChannelInfo() {}

    private int _channel_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int channel_type
    {
      get { return _channel_type; }
      set { _channel_type = value; }
    }
    /// <summary>
    /// A ulong is written as a varint: ordinary ids cost a few bytes, but any value at or above
    /// 2^63 takes ten. A dst_value of 0 is omitted, so it reads the same as no dst_value at all.
    /// </summary>
    private ulong _dst_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dst_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dst_value
    {
      get { return _dst_value; }
      set { _dst_value = value; }
    }
    /// <summary>
    /// A left_cd_time of 0 is not sent, and a reader that receives none sees 0.
    /// </summary>
    private int _left_cd_time;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"left_cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_cd_time
    {
      get { return _left_cd_time; }
      set { _left_cd_time = value; }
    }
    /// <summary>
    /// A nested message, null by default. When it is null nothing is written for tag 4 and a reader
    /// leaves it null, so check it before dereferencing.
    /// </summary>
    private ChatExtraInfo _private_extra_param = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"private_extra_param", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ChatExtraInfo private_extra_param
    {
      get { return _private_extra_param; }
      set { _private_extra_param = value; }
    }
    /// <summary>
    /// Keeps unknown tags read from the stream so they are emitted again when this object is
    /// reserialized; Extensible.GetExtensionObject creates it only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for the player's chat channels (sent once after login).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChatChannelInfo")]
  public class ReqChatChannelInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No fields, so it serializes to an empty payload.
    /// </summary>
    public ReqChatChannelInfo() {}

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The player's chat channels; ret_code 0 is success.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChatChannelInfo")]
  public class RetChatChannelInfo : global::ProtoBuf.IExtensible
  {
    public RetChatChannelInfo() {}

    /// <summary>
    /// A zero ret_code is omitted on the wire, so a message lacking tag 1 also reads back as 0.
    /// </summary>
    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// A read-only list that protobuf-net fills with Add, each channel being a separate tag-2
    /// entry. An empty list sends nothing and reads back empty rather than null, and reading into a
    /// reused object appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ChatChannelInfo> _channel_infos = new global::System.Collections.Generic.List<ChatChannelInfo>();
    [global::ProtoBuf.ProtoMember(2, Name=@"channel_infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ChatChannelInfo> channel_infos
    {
      get { return _channel_infos; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Sends a chat message: params is the packed message (ChatMessageDataOperater.PackMessage), dst_value the other player of a private message, extra_info that player as the sender knows him.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChat")]
  public class ReqChat : global::ProtoBuf.IExtensible
  {
    public ReqChat() {}

    private int _channel_type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int channel_type
    {
      get { return _channel_type; }
      set { _channel_type = value; }
    }
    private ulong _dst_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"dst_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong dst_value
    {
      get { return _dst_value; }
      set { _dst_value = value; }
    }
    /// <summary>
    /// The @ prefix only lets the C# keyword params serve as a property name, while the contract
    /// Name stays "params". Each string is its own length-delimited tag-3 entry in list order, so
    /// an empty string is sent as a zero-length entry and still counts as an element.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _params = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"params", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> @params
    {
      get { return _params; }
    }
    /// <summary>
    /// Null by default, and in that case tag 4 is not written at all.
    /// </summary>
    private ChatExtraInfo _extra_info = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"extra_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ChatExtraInfo extra_info
    {
      get { return _extra_info; }
      set { _extra_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result of a chat message; ret_code 0 is success, left_cd_time the channel's new cooldown in seconds.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChat")]
  public class RetChat : global::ProtoBuf.IExtensible
  {
    public RetChat() {}

    private int _ret_code;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret_code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int ret_code
    {
      get { return _ret_code; }
      set { _ret_code = value; }
    }
    /// <summary>
    /// A scalar of this reply only; nothing in this class links it to ChatChannelInfo.left_cd_time,
    /// so any stored channel has to be updated by the code that reads it.
    /// </summary>
    private int _left_cd_time;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_cd_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int left_cd_time
    {
      get { return _left_cd_time; }
      set { _left_cd_time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A chat message pushed by the server (content.type is its channel).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NtfChat")]
  public class NtfChat : global::ProtoBuf.IExtensible
  {
    public NtfChat() {}

    /// <summary>
    /// The whole payload is one optional nested message at tag 1, so a message without it
    /// deserializes with chat_info null.
    /// </summary>
    private ChatInfo _chat_info = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"chat_info", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
    public ChatInfo chat_info
    {
      get { return _chat_info; }
      set { _chat_info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for another player's public details (answered by RetPlayerDetail).
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqPlayerDetail")]
  public class ReqPlayerDetail : global::ProtoBuf.IExtensible
  {
    public ReqPlayerDetail() {}

    /// <summary>
    /// A role_id of 0 is omitted, leaving an empty payload identical to a request that sets
    /// nothing.
    /// </summary>
    private ulong _role_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
