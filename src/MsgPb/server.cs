/*
 * Defines the messages for server listing and login that protobuf-net maps to protocol buffers.
 * RequestServer carries no fields and asks for RetServerList, which returns Server entries and a
 * gamezone. RequestLogin sends a gamezone and account with optional strings, and RetQuestLogin
 * returns a gateway address, port, ids, token and code. Members marked IsRequired are written even
 * when they hold default values. Other members are skipped when they equal their DefaultValue.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MsgPb
{
    /// <summary>
    /// Has no fields, so it encodes to zero bytes unless the extension object holds unknown data.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RequestServer")]
    [Serializable]
    public class RequestServer : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        public RequestServer() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply holding a list of Server entries under tag 1 and a gamezone under tag 2.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetServerList")]
    [Serializable]
    public class RetServerList : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and never null; received entries are added to it, so it holds exactly those
        /// decoded from one message.
        /// </summary>
        private readonly List<MsgPb.Server> _list = new List<MsgPb.Server>();
        private int _gamezone;
        private ProtoBuf.IExtension extensionObject;
        public RetServerList() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }  
        /// <summary>
        /// Each Server is a length-delimited nested message repeated under tag 1; an empty list
        /// writes nothing.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<MsgPb.Server> list { get { return _list; } }
        /// <summary>
        /// Tag 2; zero equals the default and is omitted.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"gamezone", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int gamezone { get { return _gamezone; } set { _gamezone = value; } }
    }

    /// <summary>
    /// One entry in RetServerList: a required gamezone with optional status and connect_gamezone.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"Server")]
    [Serializable]
    public class Server : ProtoBuf.IExtensible
    {
        private int _gamezone;
        private int _status;
        private int _connect_gamezone;
        private ProtoBuf.IExtension extensionObject;
        public Server() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); } 
        /// <summary>
        /// IsRequired true with no DefaultValue, so this is written even when 0, for example as
        /// 0x08 0x00.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gamezone", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int gamezone { get { return _gamezone; } set { _gamezone = value; } }
        /// <summary>
        /// Optional; a status of 0 is not sent, so the reader cannot tell 0 apart from absent.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int status { get { return _status; } set { _status = value; } }
        /// <summary>
        /// Tag 3; omitted when 0.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"connect_gamezone", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int connect_gamezone { get { return _connect_gamezone; } set { _connect_gamezone = value; } }
    }

    /// <summary>
    /// Login request: required gamezone and account, then five optional fields.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RequestLogin")]
    [Serializable]
    public class RequestLogin : ProtoBuf.IExtensible
    {
        private int _gamezone;
        /// <summary>
        /// Has no initializer, so it is null until set, unlike the string fields below, which start
        /// empty.
        /// </summary>
        private string _account;
        /// <summary>
        /// The explicit default(int) is 0, which equals the DefaultValue, so an unset logintype is
        /// not written.
        /// </summary>
        private int _logintype = default(int);
        /// <summary>
        /// Starting at "" matches DefaultValue(""), so unset strings are not written and absent
        /// strings read back as "".
        /// </summary>
        private string _gameid = "";
        private string _oemtype = "";
        private string _zalvanorkey = "";
        private string _channel = "";
        private ProtoBuf.IExtension extensionObject;
        public RequestLogin() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }  
        /// <summary>
        /// Required tag 1: written even when 0.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gamezone", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int gamezone { get { return _gamezone; } set { _gamezone = value; } }
        /// <summary>
        /// Required tag 2, written as a length-delimited string.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"account", DataFormat = ProtoBuf.DataFormat.Default)]
        public string account { get { return _account; } set { _account = value; } }
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"logintype", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int logintype { get { return _logintype; } set { _logintype = value; } }
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"gameid", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string gameid { get { return _gameid; } set { _gameid = value; } }
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"oemtype", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string oemtype { get { return _oemtype; } set { _oemtype = value; } }
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"zalvanorkey", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string zalvanorkey { get { return _zalvanorkey; } set { _zalvanorkey = value; } }
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"channel", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string channel { get { return _channel; } set { _channel = value; } }
    }

    /// <summary>
    /// Login reply: a required gatewayip followed by optional port, tempid, token and retcode.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetQuestLogin")]
    [Serializable]
    public class RetQuestLogin : ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initializer, so null until set or read.
        /// </summary>
        private string _gatewayip;
        private int _port;
        private int _tempid;
        /// <summary>
        /// Starts empty and is omitted while empty.
        /// </summary>
        private string _token = "";
        private int _retcode;
        private ProtoBuf.IExtension extensionObject;
        public RetQuestLogin() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }   
        /// <summary>
        /// Required tag 1, so the writer always tries to emit it regardless of its value.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gatewayip", DataFormat = ProtoBuf.DataFormat.Default)]
        public string gatewayip { get { return _gatewayip; } set { _gatewayip = value; } }
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"port", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int port { get { return _port; } set { _port = value; } }
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"tempid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int tempid { get { return _tempid; } set { _tempid = value; } }
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"token", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string token { get { return _token; } set { _token = value; } }
        /// <summary>
        /// Tag 5; a retcode of 0 is the default and is not transmitted.
        /// </summary>
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"retcode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int retcode { get { return _retcode; } set { _retcode = value; } }
    }
}
