/*
 * Carries one character's state as a single protobuf-net message: counters, timestamps, strings,
 * nested messages such as Package and HerosMsg, and repeated lists. Each scalar is optional and
 * has a DefaultValue of zero, false or the empty string, so only values that differ from it are
 * written. A reader that finds a tag absent leaves the property at that default. Lists are
 * read-only and created up front, so merged data is appended to them. Tags run from 1 to 70 with
 * 19, 44 and 45 unused, and any tag the class does not declare is kept in the extension object and
 * written back on the next serialization.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MainUserData")]
  public class MainUserData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each field initializer equals its member's DefaultValue and each list starts empty, so a
    /// freshly built instance serializes to zero bytes. Reading a zero-byte message gives an
    /// instance equal to a fresh one.
    /// </summary>
    public MainUserData() {}
    
    private ulong _charid;
    /// <summary>
    /// A charid of 0 is left off the wire, so a reader cannot tell an id of 0 from a missing one.
    /// Tags 1 to 15 fit in a one-byte key, so charid 5 serializes as 0x08 0x05.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"charid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong charid
    {
      get { return _charid; }
      set { _charid = value; }
    }

    /// <summary>
    /// Starts as the empty string rather than null, matching DefaultValue(""). An unnamed character
    /// therefore writes nothing for tag 2 and reads back as empty.
    /// </summary>
    private string _charname = string.Empty;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"charname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string charname
    {
      get { return _charname; }
      set { _charname = value; }
    }

    private int _level;
    /// <summary>
    /// A signed int with TwosComplement and not zigzag encoding. Positive values are ordinary
    /// varints, but a negative level such as -1 is sign-extended to 64 bits and takes ten bytes
    /// after the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    /// <summary>
    /// An unsigned 64-bit varint: values up to 127 take one byte, 128 needs two, and the largest
    /// values need ten.
    /// </summary>
    private ulong _exp;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong exp
    {
      get { return _exp; }
      set { _exp = value; }
    }

    /// <summary>
    /// Encoded the same way as level, so 0 costs nothing, small positive amounts cost a byte or
    /// two, and any negative amount costs ten value bytes.
    /// </summary>
    private int _gold = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }

    private int _bindticket = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"bindticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bindticket
    {
      get { return _bindticket; }
      set { _bindticket = value; }
    }

    /// <summary>
    /// Has no initializer, unlike its neighbours, but the resulting 0 still matches its
    /// DefaultValue, so behaviour is the same.
    /// </summary>
    private int _ticket;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ticket", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ticket
    {
      get { return _ticket; }
      set { _ticket = value; }
    }

    private int _phy = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"phy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int phy
    {
      get { return _phy; }
      set { _phy = value; }
    }

    /// <summary>
    /// A nested message written length-delimited under tag 9. It stays at its type's default until
    /// it is assigned or read, so code reading packinfo, heroinfos, chapinfos or missinfos should
    /// expect the unset value. If the same tag arrives more than once, protobuf merges the parts
    /// into one message.
    /// </summary>
    private Package _packinfo = default(Package);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"packinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Package))]
    public Package packinfo
    {
      get { return _packinfo; }
      set { _packinfo = value; }
    }

    private HerosMsg _heroinfos = default(HerosMsg);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"heroinfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(HerosMsg))]
    public HerosMsg heroinfos
    {
      get { return _heroinfos; }
      set { _heroinfos = value; }
    }

    private chaptlist _chapinfos = default(chaptlist);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"chapinfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(chaptlist))]
    public chaptlist chapinfos
    {
      get { return _chapinfos; }
      set { _chapinfos = value; }
    }

    private missionlist _missinfos = default(missionlist);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"missinfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(missionlist))]
    public missionlist missinfos
    {
      get { return _missinfos; }
      set { _missinfos = value; }
    }

    /// <summary>
    /// A 64-bit unsigned varint; a value around 2^40 needs six bytes after the key.
    /// </summary>
    private ulong _msec = default(ulong);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"msec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong msec
    {
      get { return _msec; }
      set { _msec = value; }
    }

    private int _today_phy_buy_times = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"today_phy_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_phy_buy_times
    {
      get { return _today_phy_buy_times; }
      set { _today_phy_buy_times = value; }
    }

    /// <summary>
    /// Each buy-times counter is an independent int. The class holds no limit or reset logic for
    /// any of them; it only stores what it is given.
    /// </summary>
    private int _today_gold_buy_times = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"today_gold_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_gold_buy_times
    {
      get { return _today_gold_buy_times; }
      set { _today_gold_buy_times = value; }
    }

    private string _sign = string.Empty;
    /// <summary>
    /// Tag 16 is the first member whose key needs two bytes, because only tags 1 to 15 fit the
    /// field number and wire type in one byte. Every later member pays that extra byte whenever it
    /// is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }

    private int _icon = default(int);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }

    /// <summary>
    /// A repeated message: each RetFormation is written as its own length-delimited tag-18 entry in
    /// list order. On reading, the entries are appended in the same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetFormation> _hero_formation = new global::System.Collections.Generic.List<RetFormation>();
    [global::ProtoBuf.ProtoMember(18, Name=@"hero_formation", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RetFormation> hero_formation
    {
      get { return _hero_formation; }
    }

    /// <summary>
    /// Takes tag 20, not 19. A message that carries tag 19 puts that value into the extension
    /// object instead of any property.
    /// </summary>
    private Talist _tlist = default(Talist);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"tlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(Talist))]
    public Talist tlist
    {
      get { return _tlist; }
      set { _tlist = value; }
    }

    private int _consortia_apply_count = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"consortia_apply_count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consortia_apply_count
    {
      get { return _consortia_apply_count; }
      set { _consortia_apply_count = value; }
    }

    private int _consortia_coin = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"consortia_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consortia_coin
    {
      get { return _consortia_coin; }
      set { _consortia_coin = value; }
    }

    private int _tlpt = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"tlpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int tlpt
    {
      get { return _tlpt; }
      set { _tlpt = value; }
    }

    /// <summary>
    /// Stored independently of title_list. Nothing here checks that this id appears in that list.
    /// </summary>
    private uint _current_title_id = default(uint);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"current_title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint current_title_id
    {
      get { return _current_title_id; }
      set { _current_title_id = value; }
    }

    /// <summary>
    /// Repeated TitleData entries under tag 25, written in list order. Merging into an existing
    /// instance appends to any titles already held, so duplicates are possible.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TitleData> _title_list = new global::System.Collections.Generic.List<TitleData>();
    [global::ProtoBuf.ProtoMember(25, Name=@"title_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TitleData> title_list
    {
      get { return _title_list; }
    }

    private int _martial_arts = default(int);
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"martial_arts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int martial_arts
    {
      get { return _martial_arts; }
      set { _martial_arts = value; }
    }

    /// <summary>
    /// Follows the same optional-nested rule as packinfo: it stays unset until assigned or read,
    /// and repeated tag-27 parts merge into one value.
    /// </summary>
    private FateDevelopMsg _fate_develop = default(FateDevelopMsg);
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"fate_develop", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(FateDevelopMsg))]
    public FateDevelopMsg fate_develop
    {
      get { return _fate_develop; }
      set { _fate_develop = value; }
    }

    private int _climpt = default(int);
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"climpt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int climpt
    {
      get { return _climpt; }
      set { _climpt = value; }
    }

    private int _areapt = default(int);
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"areapt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int areapt
    {
      get { return _areapt; }
      set { _areapt = value; }
    }

    private int _mysteryshoppoint = default(int);
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"mysteryshoppoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mysteryshoppoint
    {
      get { return _mysteryshoppoint; }
      set { _mysteryshoppoint = value; }
    }

    private int _fatepoint = default(int);
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"fatepoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fatepoint
    {
      get { return _fatepoint; }
      set { _fatepoint = value; }
    }

    /// <summary>
    /// A signed 32-bit int, unlike the unsigned 64-bit open_server_sec. It cannot hold anything
    /// past int.MaxValue, and a negative value costs ten bytes.
    /// </summary>
    private int _createtime = default(int);
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int createtime
    {
      get { return _createtime; }
      set { _createtime = value; }
    }

    private FuncUnlockInfo _func_unlock_info = default(FuncUnlockInfo);
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"func_unlock_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(FuncUnlockInfo))]
    public FuncUnlockInfo func_unlock_info
    {
      get { return _func_unlock_info; }
      set { _func_unlock_info = value; }
    }

    private int _skillcoin = default(int);
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"skillcoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillcoin
    {
      get { return _skillcoin; }
      set { _skillcoin = value; }
    }

    /// <summary>
    /// A bool defaults to false and is written only when true, as key bytes followed by a single
    /// 0x01.
    /// </summary>
    private bool _fund_enabled = default(bool);
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"fund_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool fund_enabled
    {
      get { return _fund_enabled; }
      set { _fund_enabled = value; }
    }

    /// <summary>
    /// A repeated bool that is not packed, so each entry writes its own two-byte key plus one value
    /// byte; four flags cost 12 bytes. False entries are still written, because list elements are
    /// not compared with a default.
    /// </summary>
    private readonly global::System.Collections.Generic.List<bool> _broadcast_enabled = new global::System.Collections.Generic.List<bool>();
    [global::ProtoBuf.ProtoMember(36, Name=@"broadcast_enabled", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<bool> broadcast_enabled
    {
      get { return _broadcast_enabled; }
    }

    private uint _vip_level = default(uint);
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"vip_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint vip_level
    {
      get { return _vip_level; }
      set { _vip_level = value; }
    }

    private ulong _vip_exp = default(ulong);
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"vip_exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong vip_exp
    {
      get { return _vip_exp; }
      set { _vip_exp = value; }
    }

    private int _gene_pt = default(int);
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"gene_pt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gene_pt
    {
      get { return _gene_pt; }
      set { _gene_pt = value; }
    }

    private int _today_gene_buy_times = default(int);
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"today_gene_buy_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_gene_buy_times
    {
      get { return _today_gene_buy_times; }
      set { _today_gene_buy_times = value; }
    }

    private int _gene_reset_time = default(int);
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"gene_reset_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gene_reset_time
    {
      get { return _gene_reset_time; }
      set { _gene_reset_time = value; }
    }

    private int _consortia_feat_coin = default(int);
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"consortia_feat_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consortia_feat_coin
    {
      get { return _consortia_feat_coin; }
      set { _consortia_feat_coin = value; }
    }

    private int _consortia_exchange_coin = default(int);
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"consortia_exchange_coin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int consortia_exchange_coin
    {
      get { return _consortia_exchange_coin; }
      set { _consortia_exchange_coin = value; }
    }


    /// <summary>
    /// Tags 44 and 45 are not declared. Data with those tags is kept in the extension object and
    /// re-emitted unchanged, so those numbers must not be reused for a different type.
    /// </summary>
    private ulong _open_server_sec = default(ulong);
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"open_server_sec", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong open_server_sec
    {
      get { return _open_server_sec; }
      set { _open_server_sec = value; }
    }

    private int _today_init_level = default(int);
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"today_init_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int today_init_level
    {
      get { return _today_init_level; }
      set { _today_init_level = value; }
    }

    /// <summary>
    /// arts_list and temp_arts_list are separate repeated messages under tags 48 and 49. Nothing
    /// here keeps them consistent with each other or with martial_arts.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResponseFightTeamScourMartialArts> _arts_list = new global::System.Collections.Generic.List<ResponseFightTeamScourMartialArts>();
    [global::ProtoBuf.ProtoMember(48, Name=@"arts_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResponseFightTeamScourMartialArts> arts_list
    {
      get { return _arts_list; }
    }

    private readonly global::System.Collections.Generic.List<ResponseTemporaryMartialArtsData> _temp_arts_list = new global::System.Collections.Generic.List<ResponseTemporaryMartialArtsData>();
    [global::ProtoBuf.ProtoMember(49, Name=@"temp_arts_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResponseTemporaryMartialArtsData> temp_arts_list
    {
      get { return _temp_arts_list; }
    }

    /// <summary>
    /// A repeated retChargeNum under tag 50; each element is its own length-delimited entry, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<retChargeNum> _paytimes = new global::System.Collections.Generic.List<retChargeNum>();
    [global::ProtoBuf.ProtoMember(50, Name=@"paytimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<retChargeNum> paytimes
    {
      get { return _paytimes; }
    }

    /// <summary>
    /// forbidtalk_start and forbidtalk_end are stored as given. A value of 0 is omitted from the
    /// wire, and nothing here orders the two or checks them against each other.
    /// </summary>
    private ulong _forbidtalk_start = default(ulong);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"forbidtalk_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong forbidtalk_start
    {
      get { return _forbidtalk_start; }
      set { _forbidtalk_start = value; }
    }

    private ulong _forbidtalk_end = default(ulong);
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"forbidtalk_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong forbidtalk_end
    {
      get { return _forbidtalk_end; }
      set { _forbidtalk_end = value; }
    }

    /// <summary>
    /// Starts empty and is written only when non-empty, so a reason of "" reads back the same as
    /// one never set.
    /// </summary>
    private string _forbidtalk_reason = string.Empty;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"forbidtalk_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string forbidtalk_reason
    {
      get { return _forbidtalk_reason; }
      set { _forbidtalk_reason = value; }
    }

    /// <summary>
    /// Handled the same as the forbidtalk group: two unsigned 64-bit values and a reason string,
    /// each omitted when at its default.
    /// </summary>
    private ulong _forbidonline_start = default(ulong);
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"forbidonline_start", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong forbidonline_start
    {
      get { return _forbidonline_start; }
      set { _forbidonline_start = value; }
    }

    private ulong _forbidonline_end = default(ulong);
    [global::ProtoBuf.ProtoMember(55, IsRequired = false, Name=@"forbidonline_end", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong forbidonline_end
    {
      get { return _forbidonline_end; }
      set { _forbidonline_end = value; }
    }

    private string _forbidonline_reason = string.Empty;
    [global::ProtoBuf.ProtoMember(56, IsRequired = false, Name=@"forbidonline_reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string forbidonline_reason
    {
      get { return _forbidonline_reason; }
      set { _forbidonline_reason = value; }
    }

    /// <summary>
    /// A signed 64-bit value; a negative value takes ten bytes, the same as ulong.MaxValue would.
    /// </summary>
    private long _month_card_ts = default(long);
    [global::ProtoBuf.ProtoMember(57, IsRequired = false, Name=@"month_card_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long month_card_ts
    {
      get { return _month_card_ts; }
      set { _month_card_ts = value; }
    }

    private long _month_card_plus_ts = default(long);
    [global::ProtoBuf.ProtoMember(58, IsRequired = false, Name=@"month_card_plus_ts", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long month_card_plus_ts
    {
      get { return _month_card_plus_ts; }
      set { _month_card_plus_ts = value; }
    }

    /// <summary>
    /// A nested message under tag 59 with the same unset-until-assigned and merge-on-repeat
    /// behaviour as the other nested members.
    /// </summary>
    private PackStone _stonepack = default(PackStone);
    [global::ProtoBuf.ProtoMember(59, IsRequired = false, Name=@"stonepack", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(PackStone))]
    public PackStone stonepack
    {
      get { return _stonepack; }
      set { _stonepack = value; }
    }

    private ulong _exp_stone = default(ulong);
    [global::ProtoBuf.ProtoMember(60, IsRequired = false, Name=@"exp_stone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong exp_stone
    {
      get { return _exp_stone; }
      set { _exp_stone = value; }
    }

    /// <summary>
    /// A repeated AlbumPercent under tag 61. Merged data is appended to the existing list, so
    /// callers that need a fresh list must clear it first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AlbumPercent> _album_percent = new global::System.Collections.Generic.List<AlbumPercent>();
    [global::ProtoBuf.ProtoMember(61, Name=@"album_percent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AlbumPercent> album_percent
    {
      get { return _album_percent; }
    }

    private int _star_stone_score = default(int);
    [global::ProtoBuf.ProtoMember(62, IsRequired = false, Name=@"star_stone_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int star_stone_score
    {
      get { return _star_stone_score; }
      set { _star_stone_score = value; }
    }

    /// <summary>
    /// A repeated StarStoneExecInfo under tag 63. As with the other lists, the property has no
    /// setter, so the contents change only through the list itself.
    /// </summary>
    private readonly global::System.Collections.Generic.List<StarStoneExecInfo> _starstoneexecinfo = new global::System.Collections.Generic.List<StarStoneExecInfo>();
    [global::ProtoBuf.ProtoMember(63, Name=@"starstoneexecinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<StarStoneExecInfo> starstoneexecinfo
    {
      get { return _starstoneexecinfo; }
    }

    private int _phy_reset_time = default(int);
    [global::ProtoBuf.ProtoMember(64, IsRequired = false, Name=@"phy_reset_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int phy_reset_time
    {
      get { return _phy_reset_time; }
      set { _phy_reset_time = value; }
    }

    /// <summary>
    /// A nested roomBaseInfo under tag 65. It stays at its type's default when the tag is absent.
    /// </summary>
    private roomBaseInfo _room_base_info = default(roomBaseInfo);
    [global::ProtoBuf.ProtoMember(65, IsRequired = false, Name=@"room_base_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(roomBaseInfo))]
    public roomBaseInfo room_base_info
    {
      get { return _room_base_info; }
      set { _room_base_info = value; }
    }

    /// <summary>
    /// Name gives the schema field name exactly as written, in camel case here while the other
    /// members use underscores. The binary encoding uses only the tag number 66, so renaming the
    /// property does not change the bytes.
    /// </summary>
    private int _crossCoin = default(int);
    [global::ProtoBuf.ProtoMember(66, IsRequired = false, Name=@"crossCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int crossCoin
    {
      get { return _crossCoin; }
      set { _crossCoin = value; }
    }

    /// <summary>
    /// This bool and the two after it follow the fund_enabled rule: false is omitted, and true
    /// costs two key bytes plus one value byte.
    /// </summary>
    private bool _skip_click_gold_tips = default(bool);
    [global::ProtoBuf.ProtoMember(67, IsRequired = false, Name=@"skip_click_gold_tips", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool skip_click_gold_tips
    {
      get { return _skip_click_gold_tips; }
      set { _skip_click_gold_tips = value; }
    }

    private bool _first_charge_award_state = default(bool);
    [global::ProtoBuf.ProtoMember(68, IsRequired = false, Name=@"first_charge_award_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool first_charge_award_state
    {
      get { return _first_charge_award_state; }
      set { _first_charge_award_state = value; }
    }

    private bool _demo_battle = default(bool);
    [global::ProtoBuf.ProtoMember(69, IsRequired = false, Name=@"demo_battle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool demo_battle
    {
      get { return _demo_battle; }
      set { _demo_battle = value; }
    }

    /// <summary>
    /// A repeated int with TwosComplement and no IsPacked, so each value gets its own two-byte key.
    /// An entry of 5 costs three bytes, and an entry of -1 costs twelve.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _only_one_reward = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(70, Name=@"only_one_reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> only_one_reward
    {
      get { return _only_one_reward; }
    }

    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject only when createIfMissing is true. An
    /// instance that never meets an undeclared tag therefore carries no extension storage.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}

#pragma warning restore CS1591, CS0612, CS3021
