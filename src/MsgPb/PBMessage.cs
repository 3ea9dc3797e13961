/*
 * Holds data-only message classes for protobuf-net: each class maps its properties to numbered
 * wire tags and has no behaviour beyond get and set. For a read, protobuf-net calls the
 * parameterless constructor, so field initializers set defaults first, and then assigns each tag
 * it finds. Repeated tags are filled by adding to the list returned by the getter, and tags that
 * no property declares are handed to the extension object. The classes share no state, and nothing
 * here enforces a call order beyond filling an instance before writing it.
 */
using UnityEngine;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;
namespace MsgPb 
{
    //返回军团信息
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetConsortiaInfo")]
    public partial class RetConsortiaInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries sixty tagged fields, 1 to 60, that mix ints, ulongs, strings, bools and four
        /// repeated lists. The reader and writer must agree on every tag number and wire format, or
        /// fields will be misread or dropped. Tags 1 to 15 need one key byte on the wire; tags 16
        /// and up need two.
        /// </summary>
        public RetConsortiaInfo() {}
        
        /// <summary>
        /// Starts at 0, which matches its DefaultValue. protobuf-net writes nothing for a value
        /// equal to the default, so a reader can't tell a sent 0 from an absent field.
        /// </summary>
        private int _retcode;
        /// <summary>
        /// TwosComplement is a plain varint with no zigzag. A retcode of 1 encodes as key 0x08 then
        /// 0x01, two bytes, but -1 takes a ten-byte varint plus the key, eleven bytes. Switching to
        /// ZigZag would change the bytes and break any peer that still reads the old format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            // Stores the value as given, with no range check and no change event. Any int is
            // accepted and sent unchanged.
            set { _retcode = value; }
        }
        /// <summary>
        /// Encoded as an unsigned 64-bit varint, so values above long.MaxValue still round-trip.
        /// For example, id = 300 encodes as key 0x10 followed by 0xAC 0x02.
        /// </summary>
        private ulong _id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Like every int field in this class, the default is 0 and a 0 is left off the wire.
        /// </summary>
        private int _exp;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        private int _icon;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private int _apply_level;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"apply_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int apply_level
        {
            get { return _apply_level; }
            set { _apply_level = value; }
        }
        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so a fresh instance writes
        /// nothing for this tag. If the setter is given null, protobuf-net writes nothing for it,
        /// and a reader gets string.Empty back from this initializer.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// Default format for a string means a length-delimited UTF-8 field. A name of "abc" at tag
        /// 7 encodes as key 0x3A, length 0x03, then three bytes: five bytes in all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Follows the same empty-string default as name. An empty value and a missing one read
        /// back the same.
        /// </summary>
        private string _introduce = string.Empty;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"introduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string introduce
        {
            get { return _introduce; }
            set { _introduce = value; }
        }
        private string _notice = string.Empty;
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        /// <summary>
        /// From tag 16 on, the field key needs two varint bytes. A nonzero value here costs at
        /// least three bytes.
        /// </summary>
        private int _today_contribute_people;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"today_contribute_people", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_contribute_people
        {
            get { return _today_contribute_people; }
            set { _today_contribute_people = value; }
        }
        private int _today_contribute;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"today_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_contribute
        {
            get { return _today_contribute; }
            set { _today_contribute = value; }
        }
        private int _total_contribute;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"total_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int total_contribute
        {
            get { return _total_contribute; }
            set { _total_contribute = value; }
        }
        /// <summary>
        /// Default format for a bool is a varint 0 or 1. Since false equals the DefaultValue, only
        /// true is written.
        /// </summary>
        private bool _has_read_notice;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"has_read_notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_read_notice
        {
            get { return _has_read_notice; }
            set { _has_read_notice = value; }
        }
        private int _change_name_times;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"change_name_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int change_name_times
        {
            get { return _change_name_times; }
            set { _change_name_times = value; }
        }
        /// <summary>
        /// An unsigned 64-bit varint like id, and 0 is left off the wire. A reader sees 0 whether
        /// the sender set 0 or sent nothing.
        /// </summary>
        private ulong _impeachment_id;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"impeachment_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong impeachment_id
        {
            get { return _impeachment_id; }
            set { _impeachment_id = value; }
        }
        /// <summary>
        /// Typed int, unlike the bool flags around it, so it carries whatever number the sender
        /// writes and not only 0 and 1.
        /// </summary>
        private int _has_impeachment;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"has_impeachment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int has_impeachment
        {
            get { return _has_impeachment; }
            set { _has_impeachment = value; }
        }
        /// <summary>
        /// The explicit default(bool) initializer is the same as the implicit one. Removing it
        /// would change no behaviour.
        /// </summary>
        private bool _need_review = default(bool);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"need_review", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool need_review
        {
            get { return _need_review; }
            set { _need_review = value; }
        }
        /// <summary>
        /// A plain varint with no zigzag, like the other int fields. A negative value here would
        /// take ten bytes on the wire.
        /// </summary>
        private int _force_value;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"force_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int force_value
        {
            get { return _force_value; }
            set { _force_value = value; }
        }
        private int _sub_chairman_count;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"sub_chairman_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sub_chairman_count
        {
            get { return _sub_chairman_count; }
            set { _sub_chairman_count = value; }
        }
        private int _elite_count;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"elite_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int elite_count
        {
            get { return _elite_count; }
            set { _elite_count = value; }
        }
        private int _people_count;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"people_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int people_count
        {
            get { return _people_count; }
            set { _people_count = value; }
        }
        private int _rank;
        [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _player_today_contribute_times;
        [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"player_today_contribute_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_today_contribute_times
        {
            get { return _player_today_contribute_times; }
            set { _player_today_contribute_times = value; }
        }
        private int _position;
        [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private int _player_today_contribute;
        [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name = @"player_today_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_today_contribute
        {
            get { return _player_today_contribute; }
            set { _player_today_contribute = value; }
        }
        private int _player_today_recruit_times;
        [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name = @"player_today_recruit_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_today_recruit_times
        {
            get { return _player_today_recruit_times; }
            set { _player_today_recruit_times = value; }
        }
        private int _contribute_award;
        [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name = @"contribute_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute_award
        {
            get { return _contribute_award; }
            set { _contribute_award = value; }
        }
        /// <summary>
        /// Sits beside level at a different tag. The two are separate fields, and filling one does
        /// not touch the other.
        /// </summary>
        private int _old_level;
        [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name = @"old_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int old_level
        {
            get { return _old_level; }
            set { _old_level = value; }
        }
        /// <summary>
        /// Tag 29 here, but tag 5 in RetConsortiaNoticeAndIntroduce. Tags count per message, so
        /// copying between the two classes has to go property by property.
        /// </summary>
        private string _chairman_name = string.Empty;
        [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name = @"chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chairman_name
        {
            get { return _chairman_name; }
            set { _chairman_name = value; }
        }
        /// <summary>
        /// Tag 30 in this class and tag 4 in the notice reply. It is an unsigned 64-bit varint,
        /// like id.
        /// </summary>
        private ulong _chairman_role_id;
        [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name = @"chairman_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong chairman_role_id
        {
            get { return _chairman_role_id; }
            set { _chairman_role_id = value; }
        }
        /// <summary>
        /// A plain int at tag 31. It takes any value, and 0 is omitted when written.
        /// </summary>
        private int _sts;
        [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name = @"sts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sts
        {
            get { return _sts; }
            set { _sts = value; }
        }
        private int _player_today_exp;
        [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name = @"player_today_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_today_exp
        {
            get { return _player_today_exp; }
            set { _player_today_exp = value; }
        }
        private int _player_total_exp;
        [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name = @"player_total_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_total_exp
        {
            get { return _player_total_exp; }
            set { _player_total_exp = value; }
        }
        private int _player_total_contribute;
        [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name = @"player_total_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int player_total_contribute
        {
            get { return _player_total_contribute; }
            set { _player_total_contribute = value; }
        }
        /// <summary>
        /// Read-only, so protobuf-net fills it by calling Add on this same list while reading.
        /// Reading into an instance that already holds items appends to them rather than replacing
        /// them. An empty list writes nothing.
        /// </summary>
        private readonly List<ConsortiaTrainSkillData> _train_skill = new List<ConsortiaTrainSkillData>();
        /// <summary>
        /// A repeated message with no IsPacked, so each element is written as its own
        /// length-delimited record. Its key is 35&lt;&lt;3|2 = 282, which encodes as 0x9A 0x02.
        /// Element order on the wire follows list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(35, Name = @"train_skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<ConsortiaTrainSkillData> train_skill
        {
            // Returns the same list object on every call. Callers change the contents through Add,
            // Remove or Clear, because the reference itself can't be replaced.
            get { return _train_skill; }
        }
        /// <summary>
        /// The explicit default initializer matches DefaultValue. Only true reaches the wire.
        /// </summary>
        private bool _player_has_exchange_send_notify = default(bool);
        [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name = @"player_has_exchange_send_notify", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool player_has_exchange_send_notify
        {
            get { return _player_has_exchange_send_notify; }
            set { _player_has_exchange_send_notify = value; }
        }
        private bool _player_has_join_consortia_battle = default(bool);
        [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name = @"player_has_join_consortia_battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool player_has_join_consortia_battle
        {
            get { return _player_has_join_consortia_battle; }
            set { _player_has_join_consortia_battle = value; }
        }
        private bool _join_consortia_battle_match = default(bool);
        [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name = @"join_consortia_battle_match", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool join_consortia_battle_match
        {
            get { return _join_consortia_battle_match; }
            set { _join_consortia_battle_match = value; }
        }
        private int _lottery_times;
        [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name = @"lottery_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lottery_times
        {
            get { return _lottery_times; }
            set { _lottery_times = value; }
        }
        private int _lottery_prize_times;
        [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name = @"lottery_prize_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lottery_prize_times
        {
            get { return _lottery_prize_times; }
            set { _lottery_prize_times = value; }
        }
        private string _impeachment_name = string.Empty;
        [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name = @"impeachment_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string impeachment_name
        {
            get { return _impeachment_name; }
            set { _impeachment_name = value; }
        }
        /// <summary>
        /// A plain int with the usual 0 default, which is omitted when written.
        /// </summary>
        private int _today_treasure_boss_change_times;
        [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name = @"today_treasure_boss_change_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_treasure_boss_change_times
        {
            get { return _today_treasure_boss_change_times; }
            set { _today_treasure_boss_change_times = value; }
        }
        /// <summary>
        /// Repeated unsigned 64-bit values, written unpacked, so each id repeats the two-byte key
        /// 43&lt;&lt;3 = 344 (0xD8 0x02) before its own varint. Like train_skill, it has no setter
        /// and grows by appending while reading.
        /// </summary>
        private readonly List<ulong> _consortia_exchange_send_userid = new List<ulong>();
        [global::ProtoBuf.ProtoMember(43, Name = @"consortia_exchange_send_userid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<ulong> consortia_exchange_send_userid
        {
            // Hands out the live list. Edits made through this getter go straight into the next
            // write of the message.
            get { return _consortia_exchange_send_userid; }
        }
        		/// <summary>
        		/// A plain int at tag 44. It starts at 0, and 0 is left off the wire.
        		/// </summary>
        		private int _consortia_exchange_get_times;
        [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name = @"consortia_exchange_get_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int consortia_exchange_get_times
        {
            get { return _consortia_exchange_get_times; }
            set { _consortia_exchange_get_times = value; }
        }
        /// <summary>
        /// A repeated int with no packing. For [1, 2], the key 45&lt;&lt;3 = 360 encodes as 0xE8
        /// 0x02, so the list is written as E8 02 01 E8 02 02, six bytes. Duplicate values are kept
        /// as separate entries.
        /// </summary>
        private readonly List<int> _lock_treasure_area = new List<int>();
        [global::ProtoBuf.ProtoMember(45, Name = @"lock_treasure_area", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> lock_treasure_area
        {
            // The same list is returned on every call, so a reader fills it in place and does not
            // assign a new one.
            get { return _lock_treasure_area; }
        }

        /// <summary>
        /// Its 0 default matches DefaultValue, so a count of 0 is never written.
        /// </summary>
        private int _free_treasure_area_cnt;
        [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name = @"free_treasure_area_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int free_treasure_area_cnt
        {
            get { return _free_treasure_area_cnt; }
            set { _free_treasure_area_cnt = value; }
        }
        private int _end_treasure_area_cnt;
        [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name = @"end_treasure_area_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_treasure_area_cnt
        {
            get { return _end_treasure_area_cnt; }
            set { _end_treasure_area_cnt = value; }
        }
        private int _empty_train_item_cnt;
        [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name = @"empty_train_item_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int empty_train_item_cnt
        {
            get { return _empty_train_item_cnt; }
            set { _empty_train_item_cnt = value; }
        }
        private int _today_boss_challenge_times;
        [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name = @"today_boss_challenge_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_boss_challenge_times
        {
            get { return _today_boss_challenge_times; }
            set { _today_boss_challenge_times = value; }
        }
        /// <summary>
        /// A repeated int written unpacked, like lock_treasure_area, with each element under its
        /// own tag-50 key. An empty list writes nothing and leaves this list empty after a read.
        /// </summary>
        private readonly List<int> _boss_mission_can_award = new List<int>();
        [global::ProtoBuf.ProtoMember(50, Name = @"boss_mission_can_award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> boss_mission_can_award
        {
            // The getter gives the live list, and deserializing into an instance that already
            // holds entries adds to them.
            get { return _boss_mission_can_award; }
        }
        private bool _has_award_position = default(bool);
        [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name = @"has_award_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_award_position
        {
            get { return _has_award_position; }
            set { _has_award_position = value; }
        }
        /// <summary>
        /// A field separate from position at tag 24. Each keeps its own value, and both default to
        /// 0.
        /// </summary>
        private int _old_position;
        [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name = @"old_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int old_position
        {
            get { return _old_position; }
            set { _old_position = value; }
        }
        private bool _has_leave = default(bool);
        [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name = @"has_leave", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_leave
        {
            get { return _has_leave; }
            set { _has_leave = value; }
        }
        private int _battle_position;
        [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name = @"battle_position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int battle_position
        {
            get { return _battle_position; }
            set { _battle_position = value; }
	        }
        private bool _has_ensure_battle_position_change = default(bool);
        [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name = @"has_ensure_battle_position_change", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_ensure_battle_position_change
        {
            get { return _has_ensure_battle_position_change; }
            set { _has_ensure_battle_position_change = value; }
        }
        /// <summary>
        /// Typed int like has_impeachment, not bool like the flags beside it. Values other than 0
        /// and 1 pass through unchanged.
        /// </summary>
        private int _has_read_battle_report;
        [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name = @"has_read_battle_report", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int has_read_battle_report
        {
            get { return _has_read_battle_report; }
            set { _has_read_battle_report = value; }
	        }
        /// <summary>
        /// The explicit default(bool) initializer matches the implicit default. Only true is
        /// written.
        /// </summary>
        private bool _show_lv_up = default(bool);
        [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name = @"show_lv_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool show_lv_up
        {
            get { return _show_lv_up; }
            set { _show_lv_up = value; }
        }
        private bool _has_new_consortia_battle_report = default(bool);
        [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name = @"has_new_consortia_battle_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool has_new_consortia_battle_report
        {
            get { return _has_new_consortia_battle_report; }
            set { _has_new_consortia_battle_report = value; }
        }
        private int _today_exp;
        [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name = @"today_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int today_exp
        {
            get { return _today_exp; }
            set { _today_exp = value; }
        }
        /// <summary>
        /// The last declared tag, 60. Its key, 60&lt;&lt;3 = 480, encodes as 0xE0 0x03, so true is
        /// written as E0 03 01, three bytes.
        /// </summary>
        private bool _hongbao_red_point = default(bool);
        [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name = @"hongbao_red_point", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool hongbao_red_point
        {
            get { return _hongbao_red_point; }
            set { _hongbao_red_point = value; }
        }
        /// <summary>
        /// Null until it is needed. It then holds any fields whose tags none of the properties
        /// above declare, so those bytes survive if the object is read and then written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Passes the field by ref so the Extensible helper can allocate storage into it when
        /// createIfMissing is true. When it is false and nothing has been stored, no storage is
        /// created.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    //请求军团公告及宣言
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqConsortiaNoticeAndIntroduce")]
    public partial class ReqConsortiaNoticeAndIntroduce : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so an encoded instance has no field bytes beyond any extension data,
        /// and the class's own type is the whole request. Its extension storage works as in
        /// RetConsortiaInfo.
        /// </summary>
        public ReqConsortiaNoticeAndIntroduce() {}

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //返回军团公告及宣言
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetConsortiaNoticeAndIntroduce")]
    public partial class RetConsortiaNoticeAndIntroduce : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Numbers its tags from 1 on its own. notice is tag 2 and introduce is tag 3 here, against
        /// 9 and 8 in RetConsortiaInfo, so the bytes of one class can't be read as the other.
        /// </summary>
        public RetConsortiaNoticeAndIntroduce() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// An empty-string default that matches DefaultValue(""). An empty notice is not written,
        /// and it reads back as string.Empty.
        /// </summary>
        private string _notice = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        private string _introduce = string.Empty;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"introduce", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string introduce
        {
            get { return _introduce; }
            set { _introduce = value; }
        }
        /// <summary>
        /// An unsigned 64-bit varint with a 0 default, so a 0 is left off the wire.
        /// </summary>
        private ulong _chairman_role_id;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"chairman_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong chairman_role_id
        {
            get { return _chairman_role_id; }
            set { _chairman_role_id = value; }
        }
        private string _chairman_name = string.Empty;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chairman_name
        {
            get { return _chairman_name; }
            set { _chairman_name = value; }
        }
        /// <summary>
        /// Keeps fields from unknown tags, created only on demand through the method below, as in
        /// the other classes here.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //请求军团调整职位

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqConsortiaChangePosition")]
    public partial class ReqConsortiaChangePosition : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Two fields, a role id at tag 1 and a position at tag 2. If either is 0 it is left off
        /// the wire, so a receiver reads 0 whether or not the sender set it.
        /// </summary>
        public ReqConsortiaChangePosition() {}
        
        /// <summary>
        /// Encoded as an unsigned 64-bit varint. A role id of 300 becomes key 0x08 followed by 0xAC
        /// 0x02.
        /// </summary>
        private ulong _member_role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"member_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong member_role_id
        {
            get { return _member_role_id; }
            set { _member_role_id = value; }
        }
        /// <summary>
        /// A plain int varint. A negative position would cost ten bytes, since this format has no
        /// zigzag.
        /// </summary>
        private int _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    // 返回调整军团职位
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetConsortiaChangePosition")]
    public partial class RetConsortiaChangePosition : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pairs retcode at tag 1 with position at tag 2. With both set to 0, the encoded message
        /// is empty.
        /// </summary>
        public RetConsortiaChangePosition() {}
        
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        /// <summary>
        /// A tag-2 varint here, separate from the position in ReqConsortiaChangePosition even
        /// though the tag number is the same.
        /// </summary>
        private int _position;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int position
        {
            get { return _position; }
            set { _position = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //请求军团弹劾
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqConsortiaImpeachment")]
    public partial class ReqConsortiaImpeachment : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Declares no fields, so an encoded instance carries only extension data, if there is any.
        /// Its contents are entirely the choice of message type.
        /// </summary>
        public ReqConsortiaImpeachment() {}
        
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //返回军团弹劾
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetConsortiaImpeachment")]
    public partial class RetConsortiaImpeachment : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds only retcode. A retcode of 0 makes the whole encoded message zero bytes long,
        /// which is the same as an instance that was never set.
        /// </summary>
        public RetConsortiaImpeachment() {}
        
        /// <summary>
        /// A plain varint. A positive code such as 5 takes two bytes with its key, while a negative
        /// code takes eleven.
        /// </summary>
        private int _retcode;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"retcode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int retcode
        {
            get { return _retcode; }
            set { _retcode = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //通知军团弹劾开始
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"NotifyConsortiaImpeachmentStart")]
    public partial class NotifyConsortiaImpeachmentStart : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds two strings at tags 1 and 2 and an unsigned 64-bit id at tag 3. Any of them left
        /// at its default is not written.
        /// </summary>
        public NotifyConsortiaImpeachmentStart() {}
        
        /// <summary>
        /// Initialized to string.Empty to match its DefaultValue, so an unset chairman_name is not
        /// written and reads back as empty.
        /// </summary>
        private string _chairman_name = string.Empty;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"chairman_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string chairman_name
        {
            get { return _chairman_name; }
            set { _chairman_name = value; }
        }
        private string _impeachment_name = string.Empty;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"impeachment_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string impeachment_name
        {
            get { return _impeachment_name; }
            set { _impeachment_name = value; }
        }
        /// <summary>
        /// An unsigned 64-bit varint with a 0 default. A zero id is left off the wire, and 0 is
        /// also what a reader sees when it is absent.
        /// </summary>
        private ulong _impeachment_role_id;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"impeachment_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(ulong))]
        public ulong impeachment_role_id
        {
            get { return _impeachment_role_id; }
            set { _impeachment_role_id = value; }
        }
        /// <summary>
        /// Unknown tags sent with this notification land here, so they are kept if the object is
        /// written again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


}
