/*
 * Defines the protobuf-net messages for version checks and token checks. ReqVersion sends a single
 * integer, and RetVersion answers with a two-value enum. ReqVeryToken sends six strings and a
 * flag, and RetVeryToken returns an integer code. Every field is optional and is left out when it
 * equals its default.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MsgPb
{
    /// <summary>
    /// Request with one integer under tag 1; 0 is omitted.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqVersion")]
    [Serializable]
    public class ReqVersion : ProtoBuf.IExtensible
    {
        private int _ver;   
        private ProtoBuf.IExtension extensionObject;
        public ReqVersion() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }   
        /// <summary>
        /// Varint tag 1; for example ver 12 encodes as 0x08 0x0C.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ver", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ver { get { return _ver; } set { _ver = value; } }
    }

    /// <summary>
    /// Reply whose only field is a RETCODE enum.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetVersion")]
    [Serializable]
    public class RetVersion : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at FAILED, the enum's 0 value, which is also the DefaultValue, so FAILED is never
        /// written and a reply with no tag 1 reads as FAILED.
        /// </summary>
        private RetVersion.RETCODE _retcode = RetVersion.RETCODE.FAILED;
        private ProtoBuf.IExtension extensionObject;
        public RetVersion() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }     
        /// <summary>
        /// Enum written as its integer value under tag 1; only SUCCESS (1) produces bytes: 0x08
        /// 0x01.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(RetVersion.RETCODE.FAILED)]
        public RetVersion.RETCODE retcode { get { return _retcode; } set { _retcode = value; } }

        /// <summary>
        /// Nested enum whose ProtoEnum values match the C# values, 0 and 1.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"RETCODE")]
        public enum RETCODE
        {           
            [global::ProtoBuf.ProtoEnum(Name = @"FAILED", Value = 0)]
            FAILED = 0,           
            [global::ProtoBuf.ProtoEnum(Name = @"SUCCESS", Value = 1)]
            SUCCESS = 1,
        }
    }

    /// <summary>
    /// Request with six string fields and one integer flag; its tags run from 4 to 10.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqVeryToken")]
    [Serializable]
    public class ReqVeryToken : ProtoBuf.IExtensible
    {
        /// <summary>
        /// All six strings start as "", matching their DefaultValue(""), so the empty ones are not
        /// sent.
        /// </summary>
        private string _code = "";
        private string _type = "";
        private string _appid = "";
        private string _channel = "";
        private string _uin = "";
        private string _ext1 = "";
        private int _flag;
        private ProtoBuf.IExtension extensionObject;
        public ReqVeryToken() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tags here begin at 4; a message carrying tags 1 to 3 would have them kept in the
        /// extension object rather than dropped.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"code", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string code { get { return _code; } set { _code = value; } }
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"type", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string type { get { return _type; } set { _type = value; } }
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"appid", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string appid { get { return _appid; } set { _appid = value; } }
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"channel", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string channel { get { return _channel; } set { _channel = value; } }
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"uin", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string uin { get { return _uin; } set { _uin = value; } }
        [ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"ext1", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string ext1 { get { return _ext1; } set { _ext1 = value; } }
        /// <summary>
        /// Tag 10; a flag of 0 is not written.
        /// </summary>
        [ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"flag", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int flag { get { return _flag; } set { _flag = value; } }
    }

    /// <summary>
    /// Reply with one integer code under tag 1.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetVeryToken")]
    [Serializable]
    public class RetVeryToken : ProtoBuf.IExtensible
    {
        private int _retcode;  
        private ProtoBuf.IExtension extensionObject;
        public RetVeryToken() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Zero is the default and is omitted, so a reply with code 0 encodes to zero bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int retcode { get { return _retcode; } set { _retcode = value; } }
    }
}
