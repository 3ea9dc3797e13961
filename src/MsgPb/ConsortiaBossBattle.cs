/*
 * Defines the protobuf-net message contracts for two consortia features. The first is a
 * hero-fragment exchange, with a list, a claim, a send and a notify message. The second is a boss
 * battle, with mission info, mission detail with rival standings, an award claim, a member damage
 * ranking, a member participation list and a pass-rank request. Each class is a plain data holder
 * whose properties map to numbered protobuf fields. Requests carry query keys such as mission_id,
 * page_nr, hero_id or role_id; replies carry a retcode and data, and paged replies add total,
 * total_page, page_nr and a repeated item list. Every class implements IExtensible so that fields
 * it does not declare survive a decode and re-encode.
 */
using System;
using ProtoBuf;

namespace MsgPb
{
    /// <summary>
    /// 回复协会兑换列表
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaExchangeList")]
    public class RetConsortiaExchangeList : IExtensible
    {
        /// <summary>
        /// Storage for repeated field 5. It is readonly and created here, so items is never null.
        /// protobuf-net fills it by calling Add through the getter-only property, and an empty list
        /// writes no bytes at all.
        /// </summary>
        private readonly System.Collections.Generic.List<ConsortiaExchangeItem> _items = new System.Collections.Generic.List<ConsortiaExchangeItem>();

        /// <summary>
        /// Storage for repeated field 6. It is independent of _items, so the two lists may differ
        /// in length, and decoded entries keep their wire order.
        /// </summary>
        private readonly System.Collections.Generic.List<ConsortiaExchangeSenderItem> _senders = new System.Collections.Generic.List<ConsortiaExchangeSenderItem>();

        /// <summary>
        /// Because the DefaultValue is 0, protobuf-net leaves retcode out of the output when it is
        /// 0, and a reply without field 1 decodes as 0. A zero code and a missing code therefore
        /// look the same. A nonzero value is written as key 0x08 followed by its varint, so retcode
        /// 5 becomes the bytes 08 05.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        /// <summary>
        /// Field 2 is set by the sender. Nothing in this class ties total to total_page or to
        /// items.Count, so each must be filled on its own.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"total", DataFormat = DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }

        private int _total;

        /// <summary>
        /// 总页数
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_page", DataFormat = DataFormat.TwosComplement)]
        public int total_page
        {
            get { return _total_page; }
            set { _total_page = value; }
        }

        /// <summary>
        /// Encoded as varint field 3 (key 0x18). The TwosComplement format means a negative value
        /// would still be sent, but as ten bytes.
        /// </summary>
        private int _total_page;

        /// <summary>
        /// 页码
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(4, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        /// <summary>
        /// Field 4 with key 0x20. A page_nr of 0 matches the default and is not written.
        /// </summary>
        private int _page_nr;

        /// <summary>
        /// The member is repeated and not packed. Each ConsortiaExchangeItem is written as its own
        /// field-5 entry with key 0x2A ((5 &lt;&lt; 3) | 2), followed by a length prefix and the
        /// item's bytes. There is no setter, so to replace the contents you must clear the list and
        /// refill it.
        /// </summary>
        [ProtoMember(5, Name = @"items", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ConsortiaExchangeItem> items
        {
            get { return _items; }
        }

        /// <summary>
        /// Uses the same per-element, length-prefixed encoding as items, but under field 6 (key
        /// 0x32) with ConsortiaExchangeSenderItem entries.
        /// </summary>
        [ProtoMember(6, Name = @"senders", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ConsortiaExchangeSenderItem> senders
        {
            get { return _senders; }
        }

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(7, IsRequired = false, Name = @"self_get_count", DataFormat = DataFormat.TwosComplement)]
        public int self_get_count
        {
            get { return _self_get_count; }
            set { _self_get_count = value; }
        }

        /// <summary>
        /// Field 7 with key 0x38. A count of 0 is omitted, and a missing field decodes as 0.
        /// </summary>
        private int _self_get_count;

        /// <summary>
        /// 本次活动中领取的碎片英雄id
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(8, IsRequired = false, Name = @"self_get_hero_id", DataFormat = DataFormat.TwosComplement)]
        public int self_get_hero_id
        {
            get { return _self_get_hero_id; }
            set { _self_get_hero_id = value; }
        }

        /// <summary>
        /// Field 8. A hero id of 0 is not sent, so a receiver cannot tell 0 from an absent value.
        /// </summary>
        private int _self_get_hero_id;

        /// <summary>
        /// Holds any incoming field whose number is outside 1 to 8. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// protobuf-net calls this explicit implementation. Extensible.GetExtensionObject returns
        /// the stored object; if none exists, it creates and stores one when createIfMissing is
        /// true, or returns null when it is false.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 请求领取协会兑换英雄碎片
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaExchangeGet")]
    public class ReqConsortiaExchangeGet : IExtensible
    {
        /// <summary>
        /// 英雄id
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"hero_id", DataFormat = DataFormat.TwosComplement)]
        public int hero_id
        {
            get { return _hero_id; }
            set { _hero_id = value; }
        }

        /// <summary>
        /// A hero_id of 0 equals the DefaultValue, so it is not written and the request goes out
        /// with an empty body. The receiver reads the missing field 1 as 0.
        /// </summary>
        private int _hero_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 回复领取碎片请求
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaExchangeGet")]
    public class RetConsortiaExchangeGet : IExtensible
    {
        /// <summary>
        /// This reply carries only a retcode in field 1. It declares nothing describing what was
        /// granted.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        /// <summary>
        /// Captures any field other than 1 found in the reply, so those fields are written back out
        /// if this object is re-serialized.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 请求发送碎片
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaExchangeSend")]
    public class ReqConsortiaExchangeSend : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public ulong role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// role_id is an unsigned 64-bit id sent as a plain varint on field 1 (key 0x08). The
        /// largest value takes ten bytes.
        /// </summary>
        private ulong _role_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 返回请求发送结果
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaExchangeSend")]
    public class RetConsortiaExchangeSend : IExtensible
    {
        /// <summary>
        /// Unlike the other replies in this namespace, retcode here sits in field 2. A retcode of 5
        /// is encoded as key 0x10 and then 05 (bytes 10 05). Data carrying the code under field 1
        /// would leave retcode at 0 and put field 1 in the extension object.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// This notification declares no fields, so it encodes to zero bytes unless extension data was
    /// captured. Its message type is its whole content.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"NotifyConsortiaExchangeSend")]
    public class NotifyConsortiaExchangeSend : IExtensible
    {
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 协会boss战相关
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossMissionInfo")]
    public class ReqConsortiaBossMissionInfo : IExtensible
    {
        /// <summary>
        /// Like the notification above, this request has no declared fields and serializes to an
        /// empty body.
        /// </summary>
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Reply for the boss mission overview: retcode in field 1 and the battle state in fields 2 to
    /// 8. Every field is optional with a default, so a fresh instance serializes to nothing.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaBossMissionInfo")]
    public class RetConsortiaBossMissionInfo : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"last_pass_mission_id", DataFormat = DataFormat.TwosComplement)]
        public int last_pass_mission_id
        {
            get { return _last_pass_mission_id; }
            set { _last_pass_mission_id = value; }
        }

        private int _last_pass_mission_id;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"self_left_hp", DataFormat = DataFormat.TwosComplement)]
        public int self_left_hp
        {
            get { return _self_left_hp; }
            set { _self_left_hp = value; }
        }

        /// <summary>
        /// self_left_hp and rival_left_hp are signed 32-bit values encoded as varints. A negative
        /// amount takes ten bytes on the wire, and neither value can exceed int.MaxValue.
        /// </summary>
        private int _self_left_hp;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(4, IsRequired = false, Name = @"rival_left_hp", DataFormat = DataFormat.TwosComplement)]
        public int rival_left_hp
        {
            get { return _rival_left_hp; }
            set { _rival_left_hp = value; }
        }

        private int _rival_left_hp;

        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoMember(5, IsRequired = false, Name = @"rival_consortia_name", DataFormat = DataFormat.Default)]
        public string rival_consortia_name
        {
            get { return _rival_consortia_name; }
            set { _rival_consortia_name = value; }
        }

        /// <summary>
        /// Initialized to "" to match the DefaultValue. An unset name is not written, and a reply
        /// without field 5 decodes to "" rather than null. A set name is sent as length-delimited
        /// UTF-8 under key 0x2A.
        /// </summary>
        private string _rival_consortia_name = "";

        /// <summary>
        /// 敌人状态
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(6, IsRequired = false, Name = @"match_state", DataFormat = DataFormat.TwosComplement)]
        public int match_state
        {
            get { return _match_state; }
            set { _match_state = value; }
        }

        private int _match_state;

        /// <summary>
        /// 挑战次数
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(7, IsRequired = false, Name = @"challenge_times", DataFormat = DataFormat.TwosComplement)]
        public int challenge_times
        {
            get { return _challenge_times; }
            set { _challenge_times = value; }
        }

        /// <summary>
        /// Field 7. No check here relates challenge_times to reset_times in field 8; both are
        /// copied as given.
        /// </summary>
        private int _challenge_times;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(8, IsRequired = false, Name = @"reset_times", DataFormat = DataFormat.TwosComplement)]
        public int reset_times
        {
            get { return _reset_times; }
            set { _reset_times = value; }
        }

        /// <summary>
        /// Field 8 with key 0x40, omitted when 0.
        /// </summary>
        private int _reset_times;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Because 0 is the DefaultValue of mission_id, the zero case described below produces an empty
    /// request body. The receiver sees the same thing as if the field were never set.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossMissionDetail")]
    public class ReqConsortiaBossMissionDetail : IExtensible
    {
        /// <summary>
        /// 如果为0表示获取自己
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
            get { return _mission_id; }
            set { _mission_id = value; }
        }

        private int _mission_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 协会boss战完成后的协会列表
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ConsortiaBossCompleteTopItem")]
    public class ConsortiaBossCompleteTopItem : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        [ProtoMember(1, IsRequired = false, Name = @"consortia_id", DataFormat = DataFormat.TwosComplement)]
        public ulong consortia_id
        {
            get { return _consortia_id; }
            set { _consortia_id = value; }
        }

        /// <summary>
        /// consortia_id goes out as an unsigned varint under field 1. One of these items is encoded
        /// as a nested length-delimited message inside the parent's rival_items entries.
        /// </summary>
        private ulong _consortia_id;

        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Defaults to "" so a consortium without a name never decodes as null.
        /// </summary>
        private string _name = "";

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"boss_left_hp", DataFormat = DataFormat.TwosComplement)]
        public int boss_left_hp
        {
            get { return _boss_left_hp; }
            set { _boss_left_hp = value; }
        }

        /// <summary>
        /// Field 3 is signed, and a value of 0 is omitted. A rival whose boss has 0 HP left
        /// therefore sends no field 3, and the receiver still reads 0.
        /// </summary>
        private int _boss_left_hp;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Mission detail reply: has_award and boss_left_hp for the queried mission, plus a repeated
    /// list of rival consortia in field 4.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaBossMissionDetail")]
    public class RetConsortiaBossMissionDetail : IExtensible
    {
        /// <summary>
        /// Readonly list for field 4. Merging data into an instance that already holds entries
        /// appends to them rather than replacing them, so clear the list before reusing an
        /// instance.
        /// </summary>
        private readonly System.Collections.Generic.List<ConsortiaBossCompleteTopItem> _rival_items = new System.Collections.Generic.List<ConsortiaBossCompleteTopItem>();

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        /// <summary>
        /// false is the default and is not written. true is sent as key 0x10 with varint 1, giving
        /// the bytes 10 01.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(false)]
        [ProtoMember(2, IsRequired = false, Name = @"has_award", DataFormat = DataFormat.Default)]
        public bool has_award
        {
            get { return _has_award; }
            set { _has_award = value; }
        }

        private bool _has_award;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"boss_left_hp", DataFormat = DataFormat.TwosComplement)]
        public int boss_left_hp
        {
            get { return _boss_left_hp; }
            set { _boss_left_hp = value; }
        }

        private int _boss_left_hp;

        /// <summary>
        /// Each ConsortiaBossCompleteTopItem is its own field-4 entry with key 0x22 and a length
        /// prefix. With no entries, field 4 is absent and the list stays empty.
        /// </summary>
        [ProtoMember(4, Name = @"rival_items", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ConsortiaBossCompleteTopItem> rival_items
        {
            get { return _rival_items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// The award request carries only a mission_id. A value of 0 is omitted, leaving an empty body.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossMissionAward")]
    public class ReqConsortiaBossMissionAward : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
            get { return _mission_id; }
            set { _mission_id = value; }
        }

        private int _mission_id;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// This reply carries only a retcode in field 1, omitted when 0.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaBossMissionAward")]
    public class RetConsortiaBossMissionAward : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Request for the member damage ranking: mission_id is field 1 and page_nr is field 2. Both
    /// default to 0, so asking for mission 0, page 0 sends zero bytes.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossMemberHurtList")]
    public class ReqConsortiaBossMemberHurtList : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
            get { return _mission_id; }
            set { _mission_id = value; }
        }

        private int _mission_id;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        private int _page_nr;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 协会boss伤害榜
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ConsortiaBossMemberHurtItem")]
    public class ConsortiaBossMemberHurtItem : IExtensible
    {
        /// <summary>
        /// Numbering starts at 2 and no field 1 is declared. A field 1 in incoming data is
        /// therefore kept in the extension object instead of being mapped to a property.
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        [ProtoMember(2, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public ulong role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        private ulong _role_id;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _icon;

        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Defaults to "" so that a missing name decodes as "" rather than null.
        /// </summary>
        private string _name = "";

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(5, IsRequired = false, Name = @"hurt_hp", DataFormat = DataFormat.TwosComplement)]
        public int hurt_hp
        {
            get { return _hurt_hp; }
            set { _hurt_hp = value; }
        }

        /// <summary>
        /// hurt_hp is a signed 32-bit total sent as a varint under key 0x28, so the damage it can
        /// hold is limited to int.MaxValue.
        /// </summary>
        private int _hurt_hp;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Paged damage-ranking reply. Fields 1 to 4 have the same numbers and meaning slots as
    /// RetConsortiaExchangeList, field 5 holds ConsortiaBossMemberHurtItem entries, and there is no
    /// senders list.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaBossMemberHurtList")]
    public class RetConsortiaBossMemberHurtList : IExtensible
    {
        /// <summary>
        /// Readonly, never-null list for field 5. protobuf-net adds decoded rows to it in wire
        /// order.
        /// </summary>
        private readonly System.Collections.Generic.List<ConsortiaBossMemberHurtItem> _items = new System.Collections.Generic.List<ConsortiaBossMemberHurtItem>();

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"total", DataFormat = DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }

        private int _total;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_page", DataFormat = DataFormat.TwosComplement)]
        public int total_page
        {
            get { return _total_page; }
            set { _total_page = value; }
        }

        private int _total_page;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(4, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        private int _page_nr;

        [ProtoMember(5, Name = @"items", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ConsortiaBossMemberHurtItem> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// The participation-list request sends only page_nr in field 1. Page 0 is omitted, giving an
    /// empty body.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossMemberJoinProcessList")]
    public class ReqConsortiaBossMemberJoinProcessList : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        private int _page_nr;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// 协会boss每个协会成面参与进度
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ConsortiaBossMemberJoinProcessItem")]
    public class ConsortiaBossMemberJoinProcessItem : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0f)]
        [ProtoMember(1, IsRequired = false, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
        public ulong role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }

        /// <summary>
        /// role_id is field 1 here, while ConsortiaBossMemberHurtItem puts role_id in field 2. The
        /// two item types share property names but cannot decode each other's bytes.
        /// </summary>
        private ulong _role_id;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private int _icon;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        private int _level;

        [global::System.ComponentModel.DefaultValueAttribute("")]
        [ProtoMember(4, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Field 4, length-delimited. It is initialized to "" to match its DefaultValue.
        /// </summary>
        private string _name = "";

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(5, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }

        private int _position;

        /// <summary>
        /// 已经使用的挑战次数
        /// </summary>
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(6, IsRequired = false, Name = @"boss_challenge_times", DataFormat = DataFormat.TwosComplement)]
        public int boss_challenge_times
        {
            get { return _boss_challenge_times; }
            set { _boss_challenge_times = value; }
        }

        /// <summary>
        /// Field 6 with key 0x30. Zero uses are not written, and a missing field decodes as 0.
        /// </summary>
        private int _boss_challenge_times;

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Paged participation reply, with the same header fields 1 to 4 as the other paged replies.
    /// Field 5 repeats ConsortiaBossMemberJoinProcessItem entries.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"RetConsortiaBossMemberJoinProcessList")]
    public class RetConsortiaBossMemberJoinProcessList : IExtensible
    {
        /// <summary>
        /// Readonly list for field 5. Each element is encoded as a length-prefixed sub-message
        /// under key 0x2A.
        /// </summary>
        private readonly System.Collections.Generic.List<ConsortiaBossMemberJoinProcessItem> _items = new System.Collections.Generic.List<ConsortiaBossMemberJoinProcessItem>();

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement)]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private int _retcode;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"total", DataFormat = DataFormat.TwosComplement)]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }

        private int _total;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(3, IsRequired = false, Name = @"total_page", DataFormat = DataFormat.TwosComplement)]
        public int total_page
        {
            get { return _total_page; }
            set { _total_page = value; }
        }

        private int _total_page;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(4, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        private int _page_nr;

        [ProtoMember(5, Name = @"items", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<ConsortiaBossMemberJoinProcessItem> items
        {
            get { return _items; }
        }

        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Here page_nr is field 1 and mission_id is field 2, the reverse of
    /// ReqConsortiaBossMemberHurtList. Bytes built for one class and decoded as the other would
    /// swap the two values.
    /// </summary>
    [Serializable]
    [ProtoContract(Name = @"ReqConsortiaBossPassRankList")]
    public class ReqConsortiaBossPassRankList : IExtensible
    {
        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(1, IsRequired = false, Name = @"page_nr", DataFormat = DataFormat.TwosComplement)]
        public int page_nr
        {
            get { return _page_nr; }
            set { _page_nr = value; }
        }

        private int _page_nr;

        [global::System.ComponentModel.DefaultValueAttribute(0)]
        [ProtoMember(2, IsRequired = false, Name = @"mission_id", DataFormat = DataFormat.TwosComplement)]
        public int mission_id
        {
            get { return _mission_id; }
            set { _mission_id = value; }
        }

        private int _mission_id;

        private IExtension extensionObject;

        /// <summary>
        /// Same lazy extension handling as the other classes: the extension object is created only
        /// when protobuf-net requests it with createIfMissing set to true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

}
