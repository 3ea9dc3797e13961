/*
 * Declares protobuf-net message contracts: plain classes whose numbered ProtoMember attributes fix
 * how each property maps to a protobuf field when a ProtoBuf serializer writes or reads them. Most
 * come in request/reply pairs, marked by req/ret or Request/Response prefixes, and a few are
 * nested element types carried in the lists of other messages. The classes share no state and have
 * no logic beyond field storage, so nothing here needs calls in a set order. Each implements
 * IExtensible, so every instance can keep fields it did not recognise and write them back out.
 */
namespace MsgPb
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ProtoBuf;

    // reqChallengeMailEndPlayState
    [Serializable, ProtoContract(Name = @"reqChallengeMailEndPlayState")]
    public class reqChallengeMailEndPlayState : IExtensible
    {
        /// <summary>
        /// Holds field 1 only; a new instance with chpid left at 0 serializes to zero bytes,
        /// because optional fields equal to their DefaultValue are not written.
        /// </summary>
        private int _chpid;

        /// <summary>
        /// TwosComplement on an int gives a plain varint with no zigzag step, so 300 takes two
        /// bytes (0xAC 0x02) but any negative value such as -1 takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net asks for a store; it then keeps any fields read from the
        /// wire that this class does not map, so a decode-then-encode cycle writes them back.
        /// </summary>
        IExtension extensionObject;
        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible. The helper
        /// creates the store on demand when createIfMissing is true; when it is false and nothing
        /// was stored it returns null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retChallengeMailPlayState
    [Serializable, ProtoContract(Name = @"retChallengeMailPlayState")]
    public class retChallengeMailPlayState : IExtensible
    {
        /// <summary>
        /// Reply that echoes chpid under field 1 and adds a result code under field 2.
        /// </summary>
        private int _chpid;

        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        private int _retcode;

        /// <summary>
        /// Because 0 is the declared default, a retcode of 0 never reaches the wire, and a reader
        /// sees an absent field and an explicit 0 as the same value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // reqChapterAward
    [Serializable, ProtoContract(Name = @"reqChapterAward")]
    public class reqChapterAward : IExtensible
    {
        /// <summary>
        /// Request with three optional fields: two ints and a string.
        /// </summary>
        private int _chpid;

        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        private int _pos;

        /// <summary>
        /// default(int) is 0, so pos follows the same skip-when-zero rule as chpid.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Initialised to the same value as the DefaultValue below, so a fresh instance does not
        /// write field 3 until guide_node is given a different value.
        /// </summary>
        private string _guide_node = string.Empty;

        /// <summary>
        /// DataFormat.Default on a string writes a length prefix followed by the UTF-8 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"guide_node", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retChapterAward
    [Serializable, ProtoContract(Name = @"retChapterAward")]
    public class retChapterAward : IExtensible
    {
        /// <summary>
        /// Same shape as retChallengeMailPlayState: chpid on field 1, retcode on field 2.
        /// </summary>
        private int _chpid;

        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        private int _retcode;

        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // reqChapterPlotComplete
    [Serializable, ProtoContract(Name = @"reqChapterPlotComplete")]
    public class reqChapterPlotComplete : IExtensible
    {
        /// <summary>
        /// chpid on field 1, followed by a repeated int list on field 2.
        /// </summary>
        private int _chpid;

        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        /// <summary>
        /// The list is created once and has no setter; protobuf-net adds decoded elements to it, so
        /// callers fill it with Add rather than by assigning a new list.
        /// </summary>
        private readonly List<int> _indices = new List<int>();

        /// <summary>
        /// No IsPacked is set, so each element gets its own key and varint: [3, 5] becomes 0x10
        /// 0x03 0x10 0x05, four bytes. An empty list writes nothing at all.
        /// </summary>
        [ProtoMember(2, Name = @"indices", DataFormat = DataFormat.TwosComplement)]
        public List<int> indices
        {
            get { return _indices; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retChapterPlotComplete
    [Serializable, ProtoContract(Name = @"retChapterPlotComplete")]
    public class retChapterPlotComplete : IExtensible
    {
        /// <summary>
        /// Mirrors reqChapterPlotComplete and adds retcode as field 3, after the list.
        /// </summary>
        private int _chpid;

        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }
        private readonly List<int> _indices = new List<int>();

        [ProtoMember(2, Name = @"indices", DataFormat = DataFormat.TwosComplement)]
        public List<int> indices
        {
            get { return _indices; }
        }
        private int _retcode;

        /// <summary>
        /// Field 3 follows the repeated field 2; a reader goes by field number, so where it falls
        /// among the list items on the wire does not matter.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // reqEscapeMiss
    [Serializable, ProtoContract(Name = @"reqEscapeMiss")]
    public class reqEscapeMiss : IExtensible
    {
        /// <summary>
        /// Has no mapped fields: an instance encodes to zero bytes, yet it can still carry unknown
        /// fields through its extension store.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retEscapeMiss
    [Serializable, ProtoContract(Name = @"retEscapeMiss")]
    public class retEscapeMiss : IExtensible
    {
        /// <summary>
        /// Empty reply matching reqEscapeMiss; it is also zero bytes on the wire.
        /// </summary>
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // reqReset
    [Serializable, ProtoContract(Name = @"reqReset")]
    public class reqReset : IExtensible
    {
        /// <summary>
        /// Single optional int, missid, on field 1.
        /// </summary>
        private int _missid;

        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retReset
    [Serializable, ProtoContract(Name = @"retReset")]
    public class retReset : IExtensible
    {
        /// <summary>
        /// Echoes missid on field 1 and adds retcode on field 2.
        /// </summary>
        private int _missid;

        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }
        private int _retcode;

        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // reqNightWareAward
    [Serializable, ProtoContract(Name = @"reqNightWareAward")]
    public class reqNightWareAward : IExtensible
    {
        private int _missid;

        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // retNightWareAward
    [Serializable, ProtoContract(Name = @"retNightWareAward")]
    public class retNightWareAward : IExtensible
    {
        /// <summary>
        /// Here the result code is field 1 and missid is field 2, the reverse of retReset; the wire
        /// layout follows these numbers, not the order of the declarations.
        /// </summary>
        private int _ret_code;

        [ProtoMember(1, IsRequired = false, Name = @"ret_code", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int ret_code
        {
            get { return _ret_code; }
            set { _ret_code = value; }
        }
        private int _missid;

        [ProtoMember(2, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Three optional uint fields, each left out of the output while it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"DailyTargetInfo")]
    public class DailyTargetInfo : IExtensible
    {
        private uint _id;

        /// <summary>
        /// For uint, TwosComplement is an ordinary unsigned varint of at most five bytes, so 127
        /// fits in one byte and 128 needs two.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _count;

        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint count
        {
            get { return _count; }
            set { _count = value; }
        }
        private uint _state;

        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint state
        {
            get { return _state; }
            set { _state = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type for the property lists below. Both fields are required, so they are written
    /// even when they hold 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FightTeamScourProperty")]
    public class FightTeamScourProperty : IExtensible
    {
        private uint _type;

        /// <summary>
        /// IsRequired = true makes protobuf-net write the field whatever its value, so no
        /// DefaultValue attribute is involved.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private float _value;

        /// <summary>
        /// FixedSize on a float gives four little-endian bytes under key 0x15 (field 2, wire type
        /// 5), so an element with a one-byte type costs 2 + 5 = 7 bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = DataFormat.FixedSize)]
        public float value
        {
            get { return _value; }
            set { _value = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying one required uint id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestFightTeamScourMartialArts")]
    public class RequestFightTeamScourMartialArts : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"ResponseFightTeamScourMartialArts")]
    public class ResponseFightTeamScourMartialArts : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Each element is written as its own length-delimited sub-message under field 2; element
        /// order is kept, and decoded elements are added to this list.
        /// </summary>
        private readonly List<FightTeamScourProperty> _data_list = new List<FightTeamScourProperty>();

        [ProtoMember(2, Name = @"data_list", DataFormat = DataFormat.Default)]
        public List<FightTeamScourProperty> data_list
        {
            get { return _data_list; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with three required uints, all written even when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestFightTeamScourMartialArtsTraining")]
    public class RequestFightTeamScourMartialArtsTraining : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _type;

        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _sub_type;

        [ProtoMember(3, IsRequired = true, Name = @"sub_type", DataFormat = DataFormat.TwosComplement)]
        public uint sub_type
        {
            get { return _sub_type; }
            set { _sub_type = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same wire shape as RequestFightTeamScourMartialArts: one required uint on field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestFightTeamScourUnlockMartialArts")]
    public class RequestFightTeamScourUnlockMartialArts : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Uses the same field numbers and types as ResponseFightTeamScourMartialArts, so the two
    /// encode identical bytes for identical contents; only the property names differ.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResponseTemporaryMartialArtsData")]
    public class ResponseTemporaryMartialArtsData : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private readonly List<FightTeamScourProperty> _prop_list = new List<FightTeamScourProperty>();

        [ProtoMember(2, Name = @"prop_list", DataFormat = DataFormat.Default)]
        public List<FightTeamScourProperty> prop_list
        {
            get { return _prop_list; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Single required uint result on field 1; it is written even when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FightTeamScourErrorCode")]
    public class FightTeamScourErrorCode : IExtensible
    {
        private uint _result;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two required uints followed by a repeated uint field.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestMartialArtsSaveTemporaryData")]
    public class RequestMartialArtsSaveTemporaryData : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        private uint _type;

        [ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Unpacked, like the int list above: each uint carries its own key byte, and an empty list
        /// adds nothing to the output.
        /// </summary>
        private readonly List<uint> _indices = new List<uint>();

        [ProtoMember(3, Name = @"indices", DataFormat = DataFormat.TwosComplement)]
        public List<uint> indices
        {
            get { return _indices; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with no mapped fields; an instance encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestMartialArtsStateList")]
    public class RequestMartialArtsStateList : IExtensible
    {
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element type for ResponseMartialArtsStateList: a required id and a required flag.
    /// </summary>
    [Serializable, ProtoContract(Name = @"MartialArtsStateData")]
    public class MartialArtsStateData : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Starts false, and because the field is required, false is still sent as the key plus one
        /// 0x00 byte.
        /// </summary>
        private bool _unlock = default(bool);

        [ProtoMember(2, IsRequired = true, Name = @"unlock", DataFormat = DataFormat.Default)]
        public bool unlock
        {
            get { return _unlock; }
            set { _unlock = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"ResponseMartialArtsStateList")]
    public class ResponseMartialArtsStateList : IExtensible
    {
        /// <summary>
        /// Repeated sub-messages on field 1; decoding adds them to this readonly list in wire
        /// order.
        /// </summary>
        private readonly List<MartialArtsStateData> _states = new List<MartialArtsStateData>();

        [ProtoMember(1, Name = @"states", DataFormat = DataFormat.Default)]
        public List<MartialArtsStateData> states
        {
            get { return _states; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with one required uint id.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestFightTeamTrainingUnlock")]
    public class RequestFightTeamTrainingUnlock : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as FightTeamScourErrorCode: one required uint on field 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ResponseFightTeamTrainingResult")]
    public class ResponseFightTeamTrainingResult : IExtensible
    {
        private uint _result;

        [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        public uint result
        {
            get { return _result; }
            set { _result = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with one required uint id, laid out like RequestFightTeamTrainingUnlock.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RequestFightTeamTrainingLevelUp")]
    public class RequestFightTeamTrainingLevelUp : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Record with seven fields, all required, so every one is written even when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SocialFightReportData")]
    public class SocialFightReportData : IExtensible
    {
        private uint _id;

        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// ulong under TwosComplement is an unsigned varint of up to ten bytes; the same applies to
        /// dstid and winner.
        /// </summary>
        private ulong _srcid;

        [ProtoMember(2, IsRequired = true, Name = @"srcid", DataFormat = DataFormat.TwosComplement)]
        public ulong srcid
        {
            get { return _srcid; }
            set { _srcid = value; }
        }
        private ulong _dstid;

        [ProtoMember(3, IsRequired = true, Name = @"dstid", DataFormat = DataFormat.TwosComplement)]
        public ulong dstid
        {
            get { return _dstid; }
            set { _dstid = value; }
        }
        private ulong _winner;

        [ProtoMember(4, IsRequired = true, Name = @"winner", DataFormat = DataFormat.TwosComplement)]
        public ulong winner
        {
            get { return _winner; }
            set { _winner = value; }
        }
        private uint _timestamp;

        [ProtoMember(5, IsRequired = true, Name = @"timestamp", DataFormat = DataFormat.TwosComplement)]
        public uint timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        /// <summary>
        /// size is a separate field: assigning data leaves it unchanged, so the two stay in step
        /// only if the caller sets both.
        /// </summary>
        private uint _size;

        [ProtoMember(6, IsRequired = true, Name = @"size", DataFormat = DataFormat.TwosComplement)]
        public uint size
        {
            get { return _size; }
            set { _size = value; }
        }
        /// <summary>
        /// Starts null until assigned; a byte array is written as a length prefix followed by the
        /// raw bytes, unchanged.
        /// </summary>
        private byte[] _data;

        /// <summary>
        /// DataFormat.Default on byte[] gives a length-delimited field, so the array's own length
        /// is always on the wire apart from the size field.
        /// </summary>
        [ProtoMember(7, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
        public byte[] data
        {
            get { return _data; }
            set { _data = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two optional uints; an instance with both at 0 encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name = @"OneKeyOperateFriend")]
    public class OneKeyOperateFriend : IExtensible
    {
        private uint _type;

        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint type
        {
            get { return _type; }
            set { _type = value; }
        }
        private uint _sub_type;

        /// <summary>
        /// sub_type is field 2 and, like type, is skipped while it equals its default of 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"sub_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue((uint)0)]
        public uint sub_type
        {
            get { return _sub_type; }
            set { _sub_type = value; }
        }
        IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
