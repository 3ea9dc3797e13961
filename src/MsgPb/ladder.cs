/*
 * Defines the ladder-mode request and reply messages that protobuf-net converts to and from the
 * protocol buffers wire format. Each Req type is sent out and each Ret type is read back. Every
 * property carries a fixed tag number, and only that tag goes on the wire, so tags must stay
 * stable while C# names may change. Scalar fields are skipped when they equal their declared
 * DefaultValue. List fields are getter-only and created with the object, so they are never null.
 * Each class keeps an extension object that holds fields it does not declare.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace MsgPb
{
    /// <summary>
    /// Reply carrying a result code and a list of LadderBattleLog entries; each entry is written as
    /// its own nested message under tag 2.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderBattleLog")]
    [Serializable]
    public class RetLadderBattleLog : ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero until set or read; zero matches the DefaultValue below, so a zero code is never
        /// written and an absent field reads back as zero.
        /// </summary>
        private int _ret_code;                       
        /// <summary>
        /// Readonly and created here, so deserialization adds entries to this same instance instead
        /// of replacing the list; callers fill it through the getter.
        /// </summary>
        private readonly List<MsgPb.LadderBattleLog> _logs = new List<MsgPb.LadderBattleLog>();       
        /// <summary>
        /// Starts null. It is created on first demand by GetExtensionObject and then holds fields
        /// whose tags this class does not declare, so they survive a read-then-write round trip.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        public RetLadderBattleLog() { }
        /// <summary>
        /// Explicit IExtensible member used by protobuf-net: with createIfMissing false it may
        /// return null, and with true it stores a new extension in the ref field so later calls
        /// reuse it.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Tag 1 as a varint. For example 5 is written as the key byte 0x08 ((1&lt;&lt;3)|0)
        /// followed by 0x05, while a negative value takes ten bytes because TwosComplement
        /// sign-extends it.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
        /// <summary>
        /// Repeated field with no setter: an empty list writes nothing, and reading a message that
        /// contains tag 2 more than once adds every occurrence in order.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"logs", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<MsgPb.LadderBattleLog> logs { get { return _logs; } }
    }

    /// <summary>
    /// Asks for the replay of one battle, identified only by battle_id.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderBattleReplay")]
    [Serializable]
    public class ReqLadderBattleReplay : ProtoBuf.IExtensible
    {
        private int _battle_id;
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderBattleReplay() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }  
        /// <summary>
        /// Tag 1; a battle_id of 0 equals the default and is left out, so on the receiving side it
        /// cannot be told apart from an unset id.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"battle_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int battle_id { get { return _battle_id; } set { _battle_id = value; } }
    }


    /// <summary>
    /// Reply to ReqLadderBattleReplay: a result code plus an optional nested LadderReplay.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderBattleReplay")]
    [Serializable]
    public class RetLadderBattleReplay : ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// Null means no replay; a null message member is not written, so an absent tag 2 leaves
        /// this null after reading.
        /// </summary>
        private MsgPb.LadderReplay _replay = null;       
        private ProtoBuf.IExtension extensionObject;
        public RetLadderBattleReplay() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }  
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
        /// <summary>
        /// Tag 2 as a length-delimited nested message; the DefaultValue is null, which matches the
        /// field's initial value.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"replay", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(MsgPb.LadderReplay))]
        public MsgPb.LadderReplay replay { get { return _replay; } set { _replay = value; } }
    }


    /// <summary>
    /// Carries no fields of its own, so it serializes to zero bytes unless the extension object
    /// holds unknown data; the message type alone conveys the request.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderFormat")]
    [Serializable]
    public class ReqLadderFormat : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderFormat() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }   
    }

    /// <summary>
    /// Reply with a result code and a flat list of integer hero values under tag 2.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderFormat")]
    [Serializable]
    public class RetLadderFormat : ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// Never null; filled through the heroes getter when sending, or by the reader when
        /// receiving.
        /// </summary>
        private readonly List<int> _heroes = new List<int>();
        private ProtoBuf.IExtension extensionObject;
        public RetLadderFormat() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
        /// <summary>
        /// Integers written one per tag without packing (IsPacked is not set): [3, 7] becomes 0x10
        /// 0x03 0x10 0x07, since the key for field 2 as a varint is (2&lt;&lt;3)|0 = 0x10.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"heroes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> heroes { get { return _heroes; } }
    }

    /// <summary>
    /// Request with four optional scalars: user_id, round, is_robot and req_type, under tags 1 to
    /// 4.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderFormatDetail")]
    [Serializable]
    public class ReqLadderFormatDetail : ProtoBuf.IExtensible
    {
        /// <summary>
        /// ulong under TwosComplement is a plain unsigned varint, so it takes one to ten bytes. For
        /// example 300 is written as 0xAC 0x02.
        /// </summary>
        private ulong _user_id;
        private int _round;
        private int _is_robot;
        private int _req_type;
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderFormatDetail() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }            
        /// <summary>
        /// Tag 1; 0 is the default and is omitted, so a request for user 0 arrives with no user_id
        /// field at all.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"user_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"round", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round { get { return _round; } set { _round = value; } }
        /// <summary>
        /// An int, not a bool, so any value can be sent; 0 is omitted like the other defaults.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"is_robot", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int is_robot { get { return _is_robot; } set { _is_robot = value; } }
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"req_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int req_type { get { return _req_type; } set { _req_type = value; } }
    }

    /// <summary>
    /// Detailed reply with eleven tags: eight scalars, then one integer list and two lists of
    /// LadderFormatDetailHero messages.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderFormatDetail")]
    [Serializable]
    public class RetLadderFormatDetail : ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ulong _user_id;
        /// <summary>
        /// Starts empty rather than null, which matches DefaultValue(""), so an unset name is not
        /// written and reads back as empty.
        /// </summary>
        private string _user_name = System.String.Empty;
        private int _user_lv;
        private int _is_online;
        private int _count_win;
        private int _count_los;
        private int _show_mode;
        /// <summary>
        /// Integer list under tag 9, written unpacked with one key per element.
        /// </summary>
        private readonly List<int> _champion_bt_rets = new List<int>();
        private readonly List<MsgPb.LadderFormatDetailHero> _heroes = new List<MsgPb.LadderFormatDetailHero>();
        /// <summary>
        /// Separate list from _heroes; each has its own tag (10 and 11), so entries never mix on
        /// the wire even though they share a type.
        /// </summary>
        private readonly List<MsgPb.LadderFormatDetailHero> _heroes_c = new List<MsgPb.LadderFormatDetailHero>();        
        private ProtoBuf.IExtension extensionObject;
        public RetLadderFormatDetail() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"user_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(ulong))]
        public ulong user_id { get { return _user_id; } set { _user_id = value; } }
        /// <summary>
        /// Tag 3, length-delimited UTF-8. An empty string equals the default and is skipped.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"user_name", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string user_name { get { return _user_name; } set { _user_name = value; } }
        [ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"user_lv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int user_lv { get { return _user_lv; } set { _user_lv = value; } }
        [ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"is_online", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int is_online { get { return _is_online; } set { _is_online = value; } }
        [ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"count_win", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int count_win { get { return _count_win; } set { _count_win = value; } }
        [ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"count_los", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int count_los { get { return _count_los; } set { _count_los = value; } }
        [ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"show_mode", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int show_mode { get { return _show_mode; } set { _show_mode = value; } }
        /// <summary>
        /// Getter-only repeated int; an empty list sends nothing, so the receiver sees the same as
        /// a list that was never filled.
        /// </summary>
        [ProtoBuf.ProtoMember(9, Name = @"champion_bt_rets", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> champion_bt_rets { get { return _champion_bt_rets; } }
        /// <summary>
        /// Tag 10; each LadderFormatDetailHero is encoded as its own length-prefixed nested
        /// message.
        /// </summary>
        [ProtoBuf.ProtoMember(10, Name = @"heroes", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<MsgPb.LadderFormatDetailHero> heroes { get { return _heroes; } }
        /// <summary>
        /// Tag 11; same encoding as heroes, kept apart only by its tag number.
        /// </summary>
        [ProtoBuf.ProtoMember(11, Name = @"heroes_c", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<MsgPb.LadderFormatDetailHero> heroes_c { get { return _heroes_c; } }
    }

    /// <summary>
    /// Request that sends two integer lists, heroes (tag 1) and heroes_c (tag 2); the list order is
    /// kept on the wire.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderChangeFormatSort")]
    [Serializable]
    public class ReqLadderChangeFormatSort : ProtoBuf.IExtensible
    {
        private readonly List<int> _heroes = new List<int>();
        private readonly List<int> _heroes_c = new List<int>();       
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderChangeFormatSort() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Elements are written in list order, each under key 0x08, and read back in the same
        /// order, so the sequence itself is the data.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = @"heroes", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> heroes { get { return _heroes; } }
        /// <summary>
        /// Key 0x10 per element; independent of heroes, and either list may be empty.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"heroes_c", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public List<int> heroes_c { get { return _heroes_c; } }
    }

    /// <summary>
    /// Reply with only a result code.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderChangeFormatSort")]
    [Serializable]
    public class RetLadderChangeFormatSort : ProtoBuf.IExtensible
    {
        private int _ret_code;
        private ProtoBuf.IExtension extensionObject;
        public RetLadderChangeFormatSort() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
    }

    /// <summary>
    /// Request with a single round number under tag 1.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderGetAward")]
    [Serializable]
    public class ReqLadderGetAward : ProtoBuf.IExtensible
    {
        private int _round;     
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderGetAward() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        /// <summary>
        /// Round 0 equals the default and is omitted from the encoded request.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"round", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int round { get { return _round; } set { _round = value; } }
    }

    /// <summary>
    /// Reply with a result code and an optional nested Award message.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderGetAward")]
    [Serializable]
    public class RetLadderGetAward : ProtoBuf.IExtensible
    {
        private int _ret_code;
        /// <summary>
        /// Null until set; a null award writes no tag 2, and a reply without tag 2 leaves it null.
        /// </summary>
        private MsgPb.Award _award = null;       
        private ProtoBuf.IExtension extensionObject;
        public RetLadderGetAward() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }           
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
        /// <summary>
        /// Tag 2 as a nested message; the DefaultValue of null only matches the initial state.
        /// </summary>
        [ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = ProtoBuf.DataFormat.Default)]
        [System.ComponentModel.DefaultValue(default(MsgPb.Award))]
        public MsgPb.Award award { get { return _award; } set { _award = value; } }
    }

    /// <summary>
    /// Empty request, like ReqLadderFormat: zero bytes on the wire apart from any extension data.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"ReqLadderBuffDisplay")]
    [Serializable]
    public class ReqLadderBuffDisplay : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        public ReqLadderBuffDisplay() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); } 
    }

    /// <summary>
    /// Reply carrying only ret_code under tag 1.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = @"RetLadderBuffDisplay")]
    [Serializable]
    public class RetLadderBuffDisplay : ProtoBuf.IExtensible
    {
        private int _ret_code;       
        private ProtoBuf.IExtension extensionObject;
        public RetLadderBuffDisplay() { }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }   
        /// <summary>
        /// A zero code is never written, so a reply that is all defaults encodes to zero bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int ret_code { get { return _ret_code; } set { _ret_code = value; } }
    }
}
