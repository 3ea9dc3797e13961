/*
 * Declares protobuf-net message contracts: request and result types, ranking row types, and a
 * question-reply response that nests a list of ItemAward. Each class is a plain data holder whose
 * properties map to numbered protobuf fields; the serializer reads and writes them through those
 * numbers and never through the C# names. Every class also implements IExtensible, so fields on
 * the wire that have no matching member are kept rather than dropped. No state is shared between
 * types and no call order is needed: a caller fills an instance and serializes it, or receives one
 * from deserialization.
 */
namespace MsgPb
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    /// <summary>
    /// Carries one int in tag 1. With icon = 300, the bytes are 0x08 (tag 1, varint) followed by
    /// 0xAC 0x02, which is three bytes in all. With icon = 0, nothing is written and the message is
    /// empty.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSetIcon")]
    public class ReqSetIcon : IExtensible
    {
        /// <summary>
        /// Starts at 0, which equals the declared default, so a new instance that is never assigned
        /// serializes to zero bytes.
        /// </summary>
        private int _icon;
        /// <summary>
        /// Stays null until the library asks for it with createIfMissing true, for example when a
        /// read meets a tag this type has no member for. Any unknown fields are stored here and are
        /// written back out when the same instance is serialized again.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Explicit implementation, so it is reachable only through an IExtensible reference, which
        /// is how the library calls it. The field is passed by ref so the helper can store a newly
        /// created extension object into it and reuse that object on later calls.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// The number 1 is the field's wire identity, and Name does not change the bytes.
        /// TwosComplement means a plain varint, so a negative value costs ten bytes. Because
        /// IsRequired is false and the default is 0, a zero is not written and the reader then
        /// leaves 0 in place.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="icon", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int icon
        {
            get
            {
                return this._icon;
            }
            set
            {
                this._icon = value;
            }
        }
    }

    /// <summary>
    /// Has the same wire shape as ReqSetIcon, a single varint in tag 1. Bytes of one type therefore
    /// decode without error as the other, so the receiver must know the message type from outside
    /// the payload.
    /// </summary>
    [Serializable, ProtoContract(Name="RetSetIcon")]
    public class RetSetIcon : IExtensible
    {
        private int _retcode;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// A retcode of 0 is omitted when writing. An empty payload therefore decodes to 0, and the
        /// reader cannot tell an explicit zero from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="retcode", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int retcode
        {
            get
            {
                return this._retcode;
            }
            set
            {
                this._retcode = value;
            }
        }
    }

    /// <summary>
    /// Carries one string in tag 1, written length-prefixed as UTF-8. For sign = "hi", the bytes
    /// are 0x0A 0x02 0x68 0x69, where 0x0A is tag 1 with wire type 2.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqSetSign")]
    public class ReqSetSign : IExtensible
    {
        /// <summary>
        /// Initialized to empty, so a message that arrives without field 1 leaves sign as "" rather
        /// than null.
        /// </summary>
        private string _sign = string.Empty;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// DefaultValue("") means an empty string is not written. A sender that sets "" and a
        /// sender that never sets the field produce the same bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="sign", DataFormat=DataFormat.Default), DefaultValue("")]
        public string sign
        {
            get
            {
                return this._sign;
            }
            set
            {
                this._sign = value;
            }
        }
    }

    /// <summary>
    /// Has the same layout as RetSetIcon: one varint retcode in tag 1 that is omitted when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name="RetSetSign")]
    public class RetSetSign : IExtensible
    {
        private int _retcode;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="retcode", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int retcode
        {
            get
            {
                return this._retcode;
            }
            set
            {
                this._retcode = value;
            }
        }
    }

    /// <summary>
    /// Carries two scalar fields. With index = 0 and enabled = true, only field 2 is written, as
    /// 0x10 0x01. With both values at their defaults, the message is empty.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqEnableBroadcast")]
    public class ReqEnableBroadcast : IExtensible
    {
        /// <summary>
        /// The private fields are declared in a different order from the tags. That is harmless,
        /// because the serializer orders fields by tag number and not by declaration order.
        /// </summary>
        private bool _enabled;
        private int _index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 is a varint. An index of 0 is indistinguishable on the wire from no index at all.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }

        /// <summary>
        /// A bool is sent as a varint 0 or 1, and false matches the default, so it is skipped.
        /// Receiving enabled = true therefore needs field 2 to be present.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="enabled", DataFormat=DataFormat.Default), DefaultValue(false)]
        public bool enabled
        {
            get
            {
                return this._enabled;
            }
            set
            {
                this._enabled = value;
            }
        }
    }

    /// <summary>
    /// Declares no data members, so it serializes to zero bytes unless its extension store holds
    /// unknown fields captured during an earlier read.
    /// </summary>
    [Serializable, ProtoContract(Name="RetEnableBroadcast")]
    public class RetEnableBroadcast : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has no payload fields. The only information it conveys is which message type the sender
    /// chose.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqDemoBattleOk")]
    public class ReqDemoBattleOk : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Another empty message. It decodes from an empty buffer, and any fields it receives go into
    /// the extension store.
    /// </summary>
    [Serializable, ProtoContract(Name="RetDemoBattleOk")]
    public class RetDemoBattleOk : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Carries a single index in tag 1. A value of 0 is omitted, like the other zero defaults.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqOnlyOneReward")]
    public class ReqOnlyOneReward : IExtensible
    {
        private int _index;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Negative indexes are allowed by the int type and cost ten bytes each as TwosComplement
        /// varints.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="index", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int index
        {
            get
            {
                return this._index;
            }
            set
            {
                this._index = value;
            }
        }
    }

    /// <summary>
    /// Its result field is named ret_code, while RetSetIcon and RetSetSign use retcode. The wire
    /// layout is the same (tag 1 varint), but code reading these results must use each type's own
    /// property name.
    /// </summary>
    [Serializable, ProtoContract(Name="RetOnlyOneReward")]
    public class RetOnlyOneReward : IExtensible
    {
        private int _ret_code;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Attribute order inside the brackets has no effect. The DefaultValue and ProtoMember
        /// settings here match the other retcode fields.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="ret_code", DataFormat=DataFormat.TwosComplement)]
        public int ret_code
        {
            get
            {
                return this._ret_code;
            }
            set
            {
                this._ret_code = value;
            }
        }
    }

    /// <summary>
    /// Carries one int id in tag 1. An id of 0 would arrive as an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name="NtfQuestionBegin")]
    public class NtfQuestionBegin : IExtensible
    {
        private int _id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }
    }

    /// <summary>
    /// Pairs two ints in tags 1 and 2. For id = 7 and reply_id = 2, the bytes are 0x08 0x07 0x10
    /// 0x02. A zero in either field drops that pair of bytes.
    /// </summary>
    [Serializable, ProtoContract(Name="ReqQuestionReply")]
    public class ReqQuestionReply : IExtensible
    {
        private int _id;
        private int _reply_id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="reply_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int reply_id
        {
            get
            {
                return this._reply_id;
            }
            set
            {
                this._reply_id = value;
            }
        }
    }

    /// <summary>
    /// Combines a scalar result code with a repeated nested message. That makes it the one type
    /// here whose size grows with its content rather than with a fixed field set.
    /// </summary>
    [Serializable, ProtoContract(Name="RespQuestionReply")]
    public class RespQuestionReply : IExtensible
    {
        /// <summary>
        /// Created eagerly and readonly, so awards is never null. Deserialization appends into this
        /// list, so reading two payloads into the same instance accumulates entries from both.
        /// </summary>
        private readonly List<ItemAward> _awards = new List<ItemAward>();
        private int _res_code;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 varint with default 0, so a zero res_code is omitted even when awards are present.
        /// </summary>
        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="res_code", DataFormat=DataFormat.TwosComplement)]
        public int res_code
        {
            get
            {
                return this._res_code;
            }
            set
            {
                this._res_code = value;
            }
        }

        /// <summary>
        /// As a repeated field it has no default. Each ItemAward is written as its own field-2
        /// record with key 0x12 and a length prefix, and an empty list writes nothing. A getter
        /// with no setter is enough because the serializer adds to the existing list.
        /// </summary>
        [ProtoMember(2, Name="awards", DataFormat=DataFormat.Default)]
        public List<ItemAward> awards
        {
            get
            {
                return this._awards;
            }
        }
    }

    /// <summary>
    /// One row of a ranking, made entirely of scalar fields. Tags 1 to 10 each fit in a one-byte
    /// key, and any field left at zero or empty is omitted from the row.
    /// </summary>
    [Serializable, ProtoContract(Name="RankTotalPowerUnit")]
    public class RankTotalPowerUnit : IExtensible
    {
        private int _hero_num;
        private int _rank;
        /// <summary>
        /// Unsigned 64-bit and sent as a varint. For example, 2^32 needs five bytes, and values at
        /// or above 2^63 need ten.
        /// </summary>
        private ulong _user_id;
        private int _user_atk_first;
        private int _user_icon;
        private int _user_lv;
        private string _user_name = string.Empty;
        private int _user_title_id;
        private int _user_total_power;
        private int _user_vip_lv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 holds user_id in this type and in four other row types below.
        /// RankConsortiaLevelUnit uses tag 1 for con_id instead.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="user_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="user_lv", DataFormat=DataFormat.TwosComplement)]
        public int user_lv
        {
            get
            {
                return this._user_lv;
            }
            set
            {
                this._user_lv = value;
            }
        }

        /// <summary>
        /// user_name is tag 3 here but tag 4 in RankHeroPowerUnit and tag 6 in the other row types.
        /// Moving a name between row types must go through the properties, not through raw field
        /// bytes.
        /// </summary>
        [DefaultValue(""), ProtoMember(3, IsRequired=false, Name="user_name", DataFormat=DataFormat.Default)]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="user_icon", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_icon
        {
            get
            {
                return this._user_icon;
            }
            set
            {
                this._user_icon = value;
            }
        }

        /// <summary>
        /// A plain int32 varint. A negative total would cost ten bytes, and zero is not sent.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="user_total_power", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_total_power
        {
            get
            {
                return this._user_total_power;
            }
            set
            {
                this._user_total_power = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="user_title_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_title_id
        {
            get
            {
                return this._user_title_id;
            }
            set
            {
                this._user_title_id = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="hero_num", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hero_num
        {
            get
            {
                return this._hero_num;
            }
            set
            {
                this._hero_num = value;
            }
        }

        /// <summary>
        /// rank is tag 8 in this type. A rank of 0 is not written, so a reader sees 0 both for rank
        /// zero and for rows with no rank.
        /// </summary>
        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        /// <summary>
        /// Named user_vip_lv here, while Rank2048Unit, RankConsortiaHongbaoUnit and
        /// RankUserLevelUnit use user_viplv. Shared code must address each type by its own property
        /// name.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="user_vip_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_vip_lv
        {
            get
            {
                return this._user_vip_lv;
            }
            set
            {
                this._user_vip_lv = value;
            }
        }

        /// <summary>
        /// Tag 10 is the highest in this type. It is still a one-byte key, since tags up to 15 fit
        /// in a single key byte.
        /// </summary>
        [DefaultValue(0), ProtoMember(10, IsRequired=false, Name="user_atk_first", DataFormat=DataFormat.TwosComplement)]
        public int user_atk_first
        {
            get
            {
                return this._user_atk_first;
            }
            set
            {
                this._user_atk_first = value;
            }
        }
    }

    /// <summary>
    /// A ranking row combining user fields in tags 1 to 4 with hero fields from tag 5 onward. No
    /// member is declared for tag 6.
    /// </summary>
    [Serializable, ProtoContract(Name="RankHeroPowerUnit")]
    public class RankHeroPowerUnit : IExtensible
    {
        /// <summary>
        /// Backing fields are listed alphabetically, which differs from wire order. Only the
        /// ProtoMember numbers decide how each value is encoded and read.
        /// </summary>
        private int _hero_id;
        private int _hero_lv;
        private int _hero_power;
        private int _hero_quality;
        private int _hero_star;
        private int _rank;
        private ulong _user_id;
        private int _user_lv;
        private string _user_name = string.Empty;
        private int _user_title_id;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="user_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="user_lv", DataFormat=DataFormat.TwosComplement)]
        public int user_lv
        {
            get
            {
                return this._user_lv;
            }
            set
            {
                this._user_lv = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="user_title_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_title_id
        {
            get
            {
                return this._user_title_id;
            }
            set
            {
                this._user_title_id = value;
            }
        }

        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="user_name", DataFormat=DataFormat.Default)]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }

        /// <summary>
        /// hero_id takes tag 5 and hero_lv takes tag 7. If incoming data carries a field 6, it is
        /// held in the extension store and written back out on re-serialization, not assigned to
        /// any property.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="hero_id", DataFormat=DataFormat.TwosComplement)]
        public int hero_id
        {
            get
            {
                return this._hero_id;
            }
            set
            {
                this._hero_id = value;
            }
        }

        /// <summary>
        /// Tag 7 varint. A level of 0 is omitted and reads back as 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="hero_lv", DataFormat=DataFormat.TwosComplement)]
        public int hero_lv
        {
            get
            {
                return this._hero_lv;
            }
            set
            {
                this._hero_lv = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="hero_star", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hero_star
        {
            get
            {
                return this._hero_star;
            }
            set
            {
                this._hero_star = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="hero_quality", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hero_quality
        {
            get
            {
                return this._hero_quality;
            }
            set
            {
                this._hero_quality = value;
            }
        }

        /// <summary>
        /// hero_power is a signed int32. Zero is skipped and negative values take ten bytes.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="hero_power", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int hero_power
        {
            get
            {
                return this._hero_power;
            }
            set
            {
                this._hero_power = value;
            }
        }

        /// <summary>
        /// rank is tag 11 in this type, unlike the other row types. Each type's tags are
        /// independent.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }
    }

    /// <summary>
    /// A ranking row whose tags 1 to 6 hold user_id, user_icon, user_viplv, user_lv, user_title_id
    /// and user_name. RankConsortiaHongbaoUnit and RankUserLevelUnit use the same numbering for
    /// those six.
    /// </summary>
    [Serializable, ProtoContract(Name="Rank2048Unit")]
    public class Rank2048Unit : IExtensible
    {
        private int _composite_num;
        private int _rank;
        private int _score;
        private ulong _user_id;
        private int _user_icon;
        private int _user_lv;
        /// <summary>
        /// Empty by default, so a row with no name decodes to "" rather than null.
        /// </summary>
        private string _user_name = string.Empty;
        private int _user_title_id;
        private int _user_viplv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="user_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="user_icon", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_icon
        {
            get
            {
                return this._user_icon;
            }
            set
            {
                this._user_icon = value;
            }
        }

        [DefaultValue(0), ProtoMember(3, IsRequired=false, Name="user_viplv", DataFormat=DataFormat.TwosComplement)]
        public int user_viplv
        {
            get
            {
                return this._user_viplv;
            }
            set
            {
                this._user_viplv = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="user_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_lv
        {
            get
            {
                return this._user_lv;
            }
            set
            {
                this._user_lv = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="user_title_id", DataFormat=DataFormat.TwosComplement)]
        public int user_title_id
        {
            get
            {
                return this._user_title_id;
            }
            set
            {
                this._user_title_id = value;
            }
        }

        [DefaultValue(""), ProtoMember(6, IsRequired=false, Name="user_name", DataFormat=DataFormat.Default)]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }

        /// <summary>
        /// composite_num and score are separate varints in tags 7 and 8. Neither is derived from
        /// the other in this code.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="composite_num", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int composite_num
        {
            get
            {
                return this._composite_num;
            }
            set
            {
                this._composite_num = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="score", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int score
        {
            get
            {
                return this._score;
            }
            set
            {
                this._score = value;
            }
        }

        /// <summary>
        /// Tag 9 holds rank here and in RankConsortiaHongbaoUnit, while RankUserLevelUnit puts rank
        /// at tag 7.
        /// </summary>
        [DefaultValue(0), ProtoMember(9, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }
    }

    /// <summary>
    /// Shares tags 1 to 6 and rank at tag 9 with Rank2048Unit. Tags 7 and 8 carry hongbao_num and
    /// hongbao_value instead of composite_num and score, so one type's bytes read as the other
    /// would put values in differently named fields.
    /// </summary>
    [Serializable, ProtoContract(Name="RankConsortiaHongbaoUnit")]
    public class RankConsortiaHongbaoUnit : IExtensible
    {
        private int _hongbao_num;
        private int _hongbao_value;
        private int _rank;
        private ulong _user_id;
        private int _user_icon;
        private int _user_lv;
        private string _user_name = string.Empty;
        /// <summary>
        /// Defaults to 0, like every int field in these rows, so an unset value produces no bytes.
        /// </summary>
        private int _user_title_id;
        private int _user_viplv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="user_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="user_icon", DataFormat=DataFormat.TwosComplement)]
        public int user_icon
        {
            get
            {
                return this._user_icon;
            }
            set
            {
                this._user_icon = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="user_viplv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_viplv
        {
            get
            {
                return this._user_viplv;
            }
            set
            {
                this._user_viplv = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="user_lv", DataFormat=DataFormat.TwosComplement)]
        public int user_lv
        {
            get
            {
                return this._user_lv;
            }
            set
            {
                this._user_lv = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="user_title_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_title_id
        {
            get
            {
                return this._user_title_id;
            }
            set
            {
                this._user_title_id = value;
            }
        }

        [DefaultValue(""), ProtoMember(6, IsRequired=false, Name="user_name", DataFormat=DataFormat.Default)]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }

        /// <summary>
        /// Tag 7 varint with default 0.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="hongbao_num", DataFormat=DataFormat.TwosComplement)]
        public int hongbao_num
        {
            get
            {
                return this._hongbao_num;
            }
            set
            {
                this._hongbao_num = value;
            }
        }

        /// <summary>
        /// Tag 8 varint. This type does not combine it with hongbao_num; it stores the value as
        /// received.
        /// </summary>
        [DefaultValue(0), ProtoMember(8, IsRequired=false, Name="hongbao_value", DataFormat=DataFormat.TwosComplement)]
        public int hongbao_value
        {
            get
            {
                return this._hongbao_value;
            }
            set
            {
                this._hongbao_value = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }
    }

    /// <summary>
    /// A ranking row with the same tags 1 to 6 as Rank2048Unit. It then puts rank at tag 7 and adds
    /// a second string, consortia_name, at tag 8.
    /// </summary>
    [Serializable, ProtoContract(Name="RankUserLevelUnit")]
    public class RankUserLevelUnit : IExtensible
    {
        /// <summary>
        /// Initialized to empty, so rows without field 8 expose "" rather than null.
        /// </summary>
        private string _consortia_name = string.Empty;
        private int _rank;
        private ulong _user_id;
        private int _user_icon;
        private int _user_lv;
        private string _user_name = string.Empty;
        private int _user_title_id;
        private int _user_viplv;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired=false, Name="user_id", DataFormat=DataFormat.TwosComplement), DefaultValue(0f)]
        public ulong user_id
        {
            get
            {
                return this._user_id;
            }
            set
            {
                this._user_id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="user_icon", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_icon
        {
            get
            {
                return this._user_icon;
            }
            set
            {
                this._user_icon = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="user_viplv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int user_viplv
        {
            get
            {
                return this._user_viplv;
            }
            set
            {
                this._user_viplv = value;
            }
        }

        [DefaultValue(0), ProtoMember(4, IsRequired=false, Name="user_lv", DataFormat=DataFormat.TwosComplement)]
        public int user_lv
        {
            get
            {
                return this._user_lv;
            }
            set
            {
                this._user_lv = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="user_title_id", DataFormat=DataFormat.TwosComplement)]
        public int user_title_id
        {
            get
            {
                return this._user_title_id;
            }
            set
            {
                this._user_title_id = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="user_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string user_name
        {
            get
            {
                return this._user_name;
            }
            set
            {
                this._user_name = value;
            }
        }

        /// <summary>
        /// rank here is tag 7, not 9 as in Rank2048Unit and RankConsortiaHongbaoUnit. Tag numbers
        /// cannot be assumed across row types.
        /// </summary>
        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        /// <summary>
        /// Written length-prefixed as UTF-8 under key 0x42 (tag 8, wire type 2), and omitted when
        /// empty.
        /// </summary>
        [DefaultValue(""), ProtoMember(8, IsRequired=false, Name="consortia_name", DataFormat=DataFormat.Default)]
        public string consortia_name
        {
            get
            {
                return this._consortia_name;
            }
            set
            {
                this._consortia_name = value;
            }
        }
    }

    /// <summary>
    /// A ranking row keyed by con_id instead of user_id. It holds two varint ints, two strings and
    /// a rank in tags 1 to 6.
    /// </summary>
    [Serializable, ProtoContract(Name="RankConsortiaLevelUnit")]
    public class RankConsortiaLevelUnit : IExtensible
    {
        /// <summary>
        /// Both string fields start empty, so an absent field reads back as "" rather than null.
        /// </summary>
        private string _con_charman_name = string.Empty;
        private ulong _con_id;
        private int _con_icon;
        private int _con_lv;
        private string _con_name = string.Empty;
        private int _rank;
        private IExtension extensionObject;


        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 is an unsigned 64-bit varint, with the same size rules as the user_id fields: up
        /// to ten bytes for the largest values.
        /// </summary>
        [DefaultValue(0f), ProtoMember(1, IsRequired=false, Name="con_id", DataFormat=DataFormat.TwosComplement)]
        public ulong con_id
        {
            get
            {
                return this._con_id;
            }
            set
            {
                this._con_id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="con_icon", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int con_icon
        {
            get
            {
                return this._con_icon;
            }
            set
            {
                this._con_icon = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="con_lv", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int con_lv
        {
            get
            {
                return this._con_lv;
            }
            set
            {
                this._con_lv = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="con_name", DataFormat=DataFormat.Default), DefaultValue("")]
        public string con_name
        {
            get
            {
                return this._con_name;
            }
            set
            {
                this._con_name = value;
            }
        }

        /// <summary>
        /// Tag 5 string with default "", so an empty con_charman_name is not sent.
        /// </summary>
        [DefaultValue(""), ProtoMember(5, IsRequired=false, Name="con_charman_name", DataFormat=DataFormat.Default)]
        public string con_charman_name
        {
            get
            {
                return this._con_charman_name;
            }
            set
            {
                this._con_charman_name = value;
            }
        }

        /// <summary>
        /// rank is tag 6 here, the highest tag in this type. A zero rank is omitted like the other
        /// defaults.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="rank", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }
    }
}
