/*
 * Room state record holding scores, levels, time bounds, battle counts and several int lists,
 * serialized by protobuf-net under tags 1 to 23. Every scalar is optional with a zero default, so
 * zero values are left off the wire and missing tags read back as zero. The four lists are
 * readonly and filled in place as repeated, unpacked fields. The extension object keeps any tag
 * this class does not know, so such tags survive a read followed by a rewrite.
 */
namespace MsgPb {
  [global::ProtoBuf.ProtoContract(Name=@"roomBaseInfo")]
  [global::System.Serializable]
  public class roomBaseInfo : global::ProtoBuf.IExtensible {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor when it deserializes.
    /// </summary>
    public roomBaseInfo() {}

    /// <summary>
    /// Tag 1. As with every int scalar here, a negative value takes ten bytes in twos-complement
    /// varint form, while values 0 to 127 take one byte.
    /// </summary>
    private int _matchScore = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"matchScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int matchScore
    {
      get { return _matchScore; }
      set { _matchScore = value; }
    }

    private int _score = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }

    /// <summary>
    /// level and smallLevel are independent ints; nothing in this class links them or checks their
    /// range.
    /// </summary>
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }

    private int _smallLevel = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"smallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int smallLevel
    {
      get { return _smallLevel; }
      set { _smallLevel = value; }
    }

    /// <summary>
    /// The last* fields under tags 5 to 7 are separate values beside score, level and smallLevel
    /// under tags 2 to 4; this class copies nothing between them.
    /// </summary>
    private int _lastScore = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastScore
    {
      get { return _lastScore; }
      set { _lastScore = value; }
    }

    private int _lastLevel = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lastLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastLevel
    {
      get { return _lastLevel; }
      set { _lastLevel = value; }
    }

    private int _lastSmallLevel = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"lastSmallLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lastSmallLevel
    {
      get { return _lastSmallLevel; }
      set { _lastSmallLevel = value; }
    }

    /// <summary>
    /// awardBeginTm and awardEndTm are plain longs with no order checked between them; 0 in either
    /// is not written, so an unset bound and a bound of 0 read the same.
    /// </summary>
    private long _awardBeginTm = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"awardBeginTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awardBeginTm
    {
      get { return _awardBeginTm; }
      set { _awardBeginTm = value; }
    }

    private long _awardEndTm = default(long);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"awardEndTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long awardEndTm
    {
      get { return _awardEndTm; }
      set { _awardEndTm = value; }
    }

    private int _vitality = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vitality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vitality
    {
      get { return _vitality; }
      set { _vitality = value; }
    }

    /// <summary>
    /// Repeated tag 11. Without IsPacked, each id becomes its own tag and varint, so a list of 5
    /// ids writes 5 tag bytes plus 5 varints. Because the list is readonly, it is never null and
    /// cannot be swapped out; callers add or clear entries instead.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _vitalityId = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(11, Name=@"vitalityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> vitalityId
    {
      get { return _vitalityId; }
    }
  
    /// <summary>
    /// extrabegintm and extraendtm form a second pair of long bounds, handled exactly like the
    /// award pair above.
    /// </summary>
    private long _extrabegintm = default(long);
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"extrabegintm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long extrabegintm
    {
      get { return _extrabegintm; }
      set { _extrabegintm = value; }
    }

    private long _extraendtm = default(long);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"extraendtm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long extraendtm
    {
      get { return _extraendtm; }
      set { _extraendtm = value; }
    }

    /// <summary>
    /// wincnt, losecnt, curBattleCnt and allBattleCnt are stored separately; nothing here keeps
    /// allBattleCnt equal to any sum of the others.
    /// </summary>
    private int _wincnt = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"wincnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int wincnt
    {
      get { return _wincnt; }
      set { _wincnt = value; }
    }

    private int _losecnt = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"losecnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int losecnt
    {
      get { return _losecnt; }
      set { _losecnt = value; }
    }

    private int _curBattleCnt = default(int);
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"curBattleCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curBattleCnt
    {
      get { return _curBattleCnt; }
      set { _curBattleCnt = value; }
    }

    /// <summary>
    /// Tag 17; like the other long fields, a value of 0 is left off the wire.
    /// </summary>
    private long _resettm = default(long);
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"resettm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long resettm
    {
      get { return _resettm; }
      set { _resettm = value; }
    }

    /// <summary>
    /// isfirstseason and needopen are ints rather than bools, so any value can arrive; only 0 is
    /// dropped on the wire.
    /// </summary>
    private int _isfirstseason = default(int);
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isfirstseason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isfirstseason
    {
      get { return _isfirstseason; }
      set { _isfirstseason = value; }
    }

    private int _needopen = default(int);
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"needopen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needopen
    {
      get { return _needopen; }
      set { _needopen = value; }
    }

    /// <summary>
    /// Tag 20, a repeated int list filled in place like vitalityId.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _heroIds = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(20, Name=@"heroIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> heroIds
    {
      get { return _heroIds; }
    }

    /// <summary>
    /// allBattleCnt at tag 21 follows the heroIds list in tag order; protobuf-net writes fields in
    /// ascending tag order, so this is also their order on the wire.
    /// </summary>
    private int _allBattleCnt = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"allBattleCnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int allBattleCnt
    {
      get { return _allBattleCnt; }
      set { _allBattleCnt = value; }
    }

    /// <summary>
    /// countPlayerHeroIDs and countPlayerHeroTimes are separate repeated fields; this class does
    /// not tie their lengths or positions together, so any pairing by index is left to the code
    /// that fills them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _countPlayerHeroIDs = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(22, Name=@"countPlayerHeroIDs", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> countPlayerHeroIDs
    {
      get { return _countPlayerHeroIDs; }
    }

    private readonly global::System.Collections.Generic.List<int> _countPlayerHeroTimes = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(23, Name=@"countPlayerHeroTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> countPlayerHeroTimes
    {
      get { return _countPlayerHeroTimes; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags fall outside 1 to 23;
    /// Extensible.GetExtensionObject creates it on first request only when createIfMissing is true,
    /// and otherwise returns what is stored, which may be null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
