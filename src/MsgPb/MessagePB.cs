/*
 * Declares protobuf-net message contracts: plain data classes that carry request and reply fields
 * between the two ends of a protocol, with no logic beyond property storage. Each property is
 * bound to a numeric tag, and only those tags, wire types and values appear in the encoded bytes,
 * never the C# or contract names. Several classes nest inside one another: chaptlist and
 * missionlist wrap lists of retChapter and retMiss; retMissAward holds saodang_award entries;
 * retEntryMiss holds retEntryAward, which holds boxAward. passAward is the shared leaf item for
 * most of these lists. Instances share no state, and the code imposes no order of calls.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace MsgPb
{
    /// <summary>
    /// The contract name only labels the message in generated schemas. Renumbering a tag, or
    /// changing a member's type or DataFormat, breaks compatibility with peers that still use the
    /// current layout.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetConsortiaSendHongbao")]
    public class RetConsortiaSendHongbao : IExtensible
    {
        /// <summary>
        /// Backing field for tag 1. Because of DefaultValue(default(int)), a value of 0 is left out
        /// when writing. A reader that finds the tag missing keeps 0, so a zero retcode and an
        /// absent one look the same.
        /// </summary>
        private int _retcode;
        /// <summary>
        /// With TwosComplement the int goes out as a plain varint. For example, 300 is written as
        /// key byte 0x08 ((1&lt;&lt;3)|0) followed by 0xAC 0x02. A negative value sign-extends to
        /// 64 bits and always costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// Nested message at tag 2. It starts out null, and DefaultValue(null) keeps a null award
        /// off the wire. After deserializing a reply that has no tag 2, this field stays null, so
        /// readers must check it before use.
        /// </summary>
        private Award _award;
        /// <summary>
        /// DataFormat.Default on a class-typed member makes it length-delimited: key byte 0x12
        /// ((2&lt;&lt;3)|2), then the byte length of the nested message, then its bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Award award
        {
            get { return _award; }
            set { _award = value; }
        }

        /// <summary>
        /// Holds fields whose tags this class does not declare. Extensible.GetExtensionObject
        /// creates the store on demand only when createIfMissing is true. Keeping unknown fields
        /// here lets a received message be written back out with them still in it.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// This is an explicit interface implementation, so it can be reached only through an
        /// IExtensible reference. protobuf-net calls it during reads and writes.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with two int fields at tags 1 and 2. An instance with both fields left at 0 encodes
    /// to an empty byte array.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ReqConsortiaGrabHongbao")]
    public class ReqConsortiaGrabHongbao : IExtensible
    {
		
        /// <summary>
        /// Sent at tag 1 only when it is non-zero, because the DefaultValue(default(int)) rule also
        /// applies to outgoing requests.
        /// </summary>
        private int _char_id;
        [ProtoMember(1, IsRequired = false, Name = @"char_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int char_id
        {
            get { return _char_id; }
            set { _char_id = value; }
        }

        /// <summary>
        /// Tag 2 varint. A value of 5 encodes as bytes 0x10 0x05.
        /// </summary>
        private int _hongbao_id;
        [ProtoMember(2, IsRequired = false, Name = @"hongbao_id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hongbao_id
        {
            get { return _hongbao_id; }
            set { _hongbao_id = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The tags and types here match RetConsortiaSendHongbao exactly, so the bytes of either
    /// message decode cleanly as the other.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetConsortiaGrabHongbao")]
    public class RetConsortiaGrabHongbao : IExtensible
    {
        private int _retcode;
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// This award field follows the same null rules as the send reply: it is not written when
        /// null and is left null when absent.
        /// </summary>
        private Award _award;
        [ProtoMember(2, IsRequired = false, Name = @"award", DataFormat = DataFormat.Default), DefaultValue(null)]
        public Award award
        {
            get { return _award; }
            set { _award = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// The contract declares no members. A new instance therefore encodes to zero bytes, so the
    /// message's arrival is its only content. Any fields a peer does send end up in the extension
    /// object.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RetConsortiaHongbaoRedPoint")]
    public class RetConsortiaHongbaoRedPoint : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper whose only content is a repeated list of retChapter messages.
    /// </summary>
    [Serializable, ProtoContract(Name = @"chaptlist")]
    public class chaptlist : IExtensible
    {
        /// <summary>
        /// The list is read-only and created at construction, so it is never null. protobuf-net
        /// fills it by adding decoded items to the existing list instead of assigning a new one.
        /// Merging bytes into an instance that already has entries therefore appends to them. Each
        /// element is written under its own key byte 0x0A.
        /// </summary>
        private readonly List<retChapter> _cplist = new List<retChapter>();
        /// <summary>
        /// Without IsRequired or DefaultValue, an empty list writes nothing. A list that was sent
        /// empty reads back the same as one that was never sent.
        /// </summary>
        [ProtoMember(1, Name = @"cplist", DataFormat = DataFormat.Default)]
        public List<retChapter> cplist
        {
            get { return _cplist; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Item type for chaptlist. It holds five scalar ints and one repeated int list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retChapter")]
    public class retChapter : IExtensible
    {

        /// <summary>
        /// Tag 1. As with every int in this class, 0 is omitted when writing and restored as 0 when
        /// reading.
        /// </summary>
        private int _chapterid;
        [ProtoMember(1, IsRequired = false, Name = @"chapterid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int chapterid
        {
            get { return _chapterid; }
            set { _chapterid = value; }
        }

        /// <summary>
        /// Tag 2 varint. A value of 3 encodes as 0x10 0x03.
        /// </summary>
        private int _star_num;
        [ProtoMember(2, IsRequired = false, Name = @"star_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int star_num
        {
            get { return _star_num; }
            set { _star_num = value; }
        }

        /// <summary>
        /// Stored and sent as a plain int. The code places no range or bit layout on it.
        /// </summary>
        private int _award_flag;
        [ProtoMember(3, IsRequired = false, Name = @"award_flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int award_flag
        {
            get { return _award_flag; }
            set { _award_flag = value; }
        }


        /// <summary>
        /// The repeated int is not packed, so each element gets its own key. For example, [1, 2]
        /// encodes as 0x20 0x01 0x20 0x02, with key (4&lt;&lt;3)|0 = 0x20. Reading appends to this
        /// always-present list, in wire order.
        /// </summary>
        private readonly List<int> _qte_award_flag = new List<int>();
        [ProtoMember(4, Name = @"qte_award_flag", DataFormat = DataFormat.TwosComplement)]
        public List<int> qte_award_flag
        {
            get { return _qte_award_flag; }
        }

        /// <summary>
        /// Tags 5 and 6 are separate ints. Setting one has no effect on the other.
        /// </summary>
        private int _challenge_mail_start_play_state;
        [ProtoMember(5, IsRequired = false, Name = @"challenge_mail_start_play_state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challenge_mail_start_play_state
        {
            get { return _challenge_mail_start_play_state; }
            set { _challenge_mail_start_play_state = value; }
        }

        private int _challenge_mail_end_play_state;
        [ProtoMember(6, IsRequired = false, Name = @"challenge_mail_end_play_state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challenge_mail_end_play_state
        {
            get { return _challenge_mail_end_play_state; }
            set { _challenge_mail_end_play_state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wrapper around a repeated list of retMiss items, laid out the same way as chaptlist.
    /// </summary>
    [Serializable, ProtoContract(Name = @"missionlist")]
    public class missionlist : IExtensible
    {
        /// <summary>
        /// Each element is length-delimited under key 0x0A. Decoded entries are appended to this
        /// never-null list.
        /// </summary>
        private readonly List<retMiss> _misslist = new List<retMiss>();
        [ProtoMember(1, Name = @"misslist", DataFormat = DataFormat.Default)]
        public List<retMiss> misslist
        {
            get { return _misslist; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Item type for missionlist. It has seven int fields at tags 1 to 7, and each one is omitted
    /// when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retMiss")]
    public class retMiss : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        /// <summary>
        /// Uses the same tag number as retChapter.star_num, but the two live in different messages,
        /// so they do not clash.
        /// </summary>
        private int _star_num;
        [ProtoMember(2, IsRequired = false, Name = @"star_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int star_num
        {
            get { return _star_num; }
            set { _star_num = value; }
        }

        /// <summary>
        /// Despite the name, this is an int rather than a bool. Any value can be stored, and only 0
        /// is dropped on write.
        /// </summary>
        private int _box_opened;
        [ProtoMember(3, IsRequired = false, Name = @"box_opened", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int box_opened
        {
            get { return _box_opened; }
            set { _box_opened = value; }
        }

        /// <summary>
        /// Tags 4 and 5 are independent counters. Nothing in this class ties use_num to reset_num.
        /// </summary>
        private int _use_num;
        [ProtoMember(4, IsRequired = false, Name = @"use_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int use_num
        {
            get { return _use_num; }
            set { _use_num = value; }
        }

        private int _reset_num;
        [ProtoMember(5, IsRequired = false, Name = @"reset_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int reset_num
        {
            get { return _reset_num; }
            set { _reset_num = value; }
        }

        /// <summary>
        /// Tag 6 varint. A value of 1 encodes as 0x30 0x01.
        /// </summary>
        private int _night_award_state;
        [ProtoMember(6, IsRequired = false, Name = @"night_award_state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int night_award_state
        {
            get { return _night_award_state; }
            set { _night_award_state = value; }
        }

        /// <summary>
        /// The key for tag 7 is (7&lt;&lt;3)|0 = 0x38.
        /// </summary>
        private int _challenge_mail_award_state;
        [ProtoMember(7, IsRequired = false, Name = @"challenge_mail_award_state", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challenge_mail_award_state
        {
            get { return _challenge_mail_award_state; }
            set { _challenge_mail_award_state = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with two ints and one string. The string is written as length-delimited UTF-8.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqPassMiss")]
    public class reqPassMiss : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        private int _star_num;
        [ProtoMember(2, IsRequired = false, Name = @"star_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int star_num
        {
            get { return _star_num; }
            set { _star_num = value; }
        }

        /// <summary>
        /// This starts as string.Empty rather than null. With DefaultValue(""), an empty string is
        /// not written. A non-empty value such as "ab" encodes as 0x1A 0x02 0x61 0x62.
        /// </summary>
        private string _guide_node = string.Empty;
        [ProtoMember(3, IsRequired = false, Name = @"guide_node", DataFormat = DataFormat.Default), DefaultValue("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply with a retcode, a list of passAward items and three int totals at tags 3 to 5.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retPassMiss")]
    public class retPassMiss : IExtensible
    {

        private int _retcode;
        [ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// The list is read-only and never null. Items decoded from tag 2 are appended in arrival
        /// order, each under key 0x12.
        /// </summary>
        private readonly List<passAward> _award = new List<passAward>();
        [ProtoMember(2, Name = @"award", DataFormat = DataFormat.Default)]
        public List<passAward> award
        {
            get { return _award; }
        }

        /// <summary>
        /// The totals at tags 3, 4 and 5 are separate from the award list. Nothing here derives
        /// them from its items.
        /// </summary>
        private int _exp;
        [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        /// <summary>
        /// The key for tag 4 is 0x20. A value of 1000 encodes as 0x20 0xE8 0x07.
        /// </summary>
        private int _gold;
        [ProtoMember(4, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        private int _hero_exp;
        [ProtoMember(5, IsRequired = false, Name = @"hero_exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int hero_exp
        {
            get { return _hero_exp; }
            set { _hero_exp = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Leaf pair of an item id and a count. It is reused as the element type of retPassMiss.award,
    /// retMissAward.extra_award, saodang_award.award and boxAward.award.
    /// </summary>
    [Serializable, ProtoContract(Name = @"passAward")]
    public class passAward : IExtensible
    {

        private int _itemid;
        [ProtoMember(1, IsRequired = false, Name = @"itemid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }

        /// <summary>
        /// Tag 2 varint. It is omitted when 0, so a received entry with no count reads as 0.
        /// </summary>
        private int _itemnum;
        [ProtoMember(2, IsRequired = false, Name = @"itemnum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int itemnum
        {
            get { return _itemnum; }
            set { _itemnum = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request carrying a mission id and an int flag. The code gives the flag no fixed set of
    /// values.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqMop")]
    public class reqMop : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        /// <summary>
        /// Because 0 is not written, a flag of 0 produces the same bytes as a request with no flag
        /// at all.
        /// </summary>
        private int _flag;
        [ProtoMember(2, IsRequired = false, Name = @"flag", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply with a two-level award layout: a list of saodang_award groups at tag 4, each with its
    /// own passAward list, plus a flat passAward list at tag 7.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retMissAward")]
    public class retMissAward : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        private int _retcode;
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// Tag 3 int. Nothing in this class checks it against the number of entries in the award
        /// list.
        /// </summary>
        private int _complete_num;
        [ProtoMember(3, IsRequired = false, Name = @"complete_num", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int complete_num
        {
            get { return _complete_num; }
            set { _complete_num = value; }
        }

        /// <summary>
        /// Each saodang_award is written as its own length-delimited block under key 0x22
        /// ((4&lt;&lt;3)|2). The groups keep the order they had on the wire.
        /// </summary>
        private readonly List<saodang_award> _award = new List<saodang_award>();
        [ProtoMember(4, Name = @"award", DataFormat = DataFormat.Default)]
        public List<saodang_award> award
        {
            get { return _award; }
        }

        /// <summary>
        /// The key for tag 5 is 0x28, and the key for gold at tag 6 is 0x30.
        /// </summary>
        private int _exp;
        [ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }

        private int _gold;
        [ProtoMember(6, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }


        /// <summary>
        /// Tag 7 list, separate from the grouped award at tag 4. The key is 0x3A. It is appended to
        /// on read, just like the other lists.
        /// </summary>
        private readonly List<passAward> _extra_award = new List<passAward>();
        [ProtoMember(7, Name = @"extra_award", DataFormat = DataFormat.Default)]
        public List<passAward> extra_award
        {
            get { return _extra_award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// One group within retMissAward.award. It pairs a passAward list with the int complete_index.
    /// </summary>
    [Serializable, ProtoContract(Name = @"saodang_award")]
    public class saodang_award : IExtensible
    {
        /// <summary>
        /// Read-only and never null. Decoded passAward entries are appended under key 0x0A.
        /// </summary>
        private readonly List<passAward> _award = new List<passAward>();
        [ProtoMember(1, Name = @"award", DataFormat = DataFormat.Default)]
        public List<passAward> award
        {
            get { return _award; }
        }

        /// <summary>
        /// Tag 2 int. A group with index 0 omits the field, and the receiver still reads it as 0.
        /// </summary>
        private int _complete_index;
        [ProtoMember(2, IsRequired = false, Name = @"complete_index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int complete_index
        {
            get { return _complete_index; }
            set { _complete_index = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }

    /// <summary>
    /// Request with a single int at tag 1. A missid of 0 produces an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqEntryMiss")]
    public class reqEntryMiss : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply nesting three deep: retEntryAward list, then boxAward list, then passAward list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retEntryMiss")]
    public class retEntryMiss : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        /// <summary>
        /// Tag 2 here, whereas retMissAward puts retcode at tag 2 and missid at tag 1. The field
        /// order matches this reply, not every reply in the file.
        /// </summary>
        private int _retcode;
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        /// <summary>
        /// Each retEntryAward goes out as a length-delimited block with key 0x1A. Items are
        /// appended in order on read.
        /// </summary>
        private readonly List<retEntryAward> _award = new List<retEntryAward>();
        [ProtoMember(3, Name = @"award", DataFormat = DataFormat.Default)]
        public List<retEntryAward> award
        {
            get { return _award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element of retEntryMiss.award. It holds two ints plus a list of boxAward.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retEntryAward")]
    public class retEntryAward : IExtensible
    {

        /// <summary>
        /// Tags 1 and 2 are plain ints. Nothing in this class relates pos to wave or to an index in
        /// any list.
        /// </summary>
        private int _pos;
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _wave;
        [ProtoMember(2, IsRequired = false, Name = @"wave", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int wave
        {
            get { return _wave; }
            set { _wave = value; }
        }

        /// <summary>
        /// The key for tag 3 is 0x1A. The list is never null and only grows during deserialization.
        /// </summary>
        private readonly List<boxAward> _award = new List<boxAward>();
        [ProtoMember(3, Name = @"award", DataFormat = DataFormat.Default)]
        public List<boxAward> award
        {
            get { return _award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Element of retEntryAward.award. It pairs an int dropid with a passAward list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"boxAward")]
    public class boxAward : IExtensible
    {

        private int _dropid;
        [ProtoMember(1, IsRequired = false, Name = @"dropid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int dropid
        {
            get { return _dropid; }
            set { _dropid = value; }
        }

        /// <summary>
        /// This list is filled by appending, as with the other read-only lists. Deserializing into
        /// a reused instance therefore keeps the entries it already had.
        /// </summary>
        private readonly List<passAward> _award = new List<passAward>();
        [ProtoMember(2, Name = @"award", DataFormat = DataFormat.Default)]
        public List<passAward> award
        {
            get { return _award; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    /// <summary>
    /// Request with a single missid at tag 1, laid out like reqEntryMiss.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqMissBoxAward")]
    public class reqMissBoxAward : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply carrying only missid and retcode. Unlike the other award replies, it has no award
    /// list.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retMissBoxAward")]
    public class retMissBoxAward : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        /// <summary>
        /// Tag 2 retcode. A value of 0 is not written, so a reply with missid 0 and retcode 0
        /// encodes to an empty message.
        /// </summary>
        private int _retcode;
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request with an int at tag 1 and a string at tag 2. The string follows the same
    /// empty-is-omitted rule as reqPassMiss.guide_node.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqChallengeMailAward")]
    public class reqChallengeMailAward : IExtensible
    {
        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        /// <summary>
        /// The string is initialised to empty, so it is never null unless it is assigned null. The
        /// key for tag 2 is 0x12, followed by the UTF-8 length and bytes.
        /// </summary>
        private string _guide_node = string.Empty;
        [ProtoMember(2, IsRequired = false, Name = @"guide_node", DataFormat = DataFormat.Default), DefaultValue("")]
        public string guide_node
        {
            get { return _guide_node; }
            set { _guide_node = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Reply shaped like retMissBoxAward: missid at tag 1 and retcode at tag 2, with no award
    /// payload.
    /// </summary>
    [Serializable, ProtoContract(Name = @"retChallengeMailAward")]
    public class retChallengeMailAward : IExtensible
    {

        private int _missid;
        [ProtoMember(1, IsRequired = false, Name = @"missid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int missid
        {
            get { return _missid; }
            set { _missid = value; }
        }

        private int _retcode;
        [ProtoMember(2, IsRequired = false, Name = @"retcode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Request holding one int at tag 1. Note that its name is chpid, not missid.
    /// </summary>
    [Serializable, ProtoContract(Name = @"reqChallengeMailStartPlayState")]
    public class reqChallengeMailStartPlayState : IExtensible
    {

        private int _chpid;
        [ProtoMember(1, IsRequired = false, Name = @"chpid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
        public int chpid
        {
            get { return _chpid; }
            set { _chpid = value; }
        }

        /// <summary>
        /// As in every class here, unknown tags are kept in this lazily created store so they can
        /// be written out again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
