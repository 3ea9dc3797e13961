/*
 * Gives each shared integer code in the MsgPb namespace a name, as protobuf-net enums. Each type
 * carries ProtoContract and each member carries ProtoEnum, whose Value is the number written on
 * the wire, so both ends of a message agree on numbers and not on C# names. In every member shown,
 * the C# constant equals its ProtoEnum Value, so a plain int cast and the protobuf-net mapping
 * give the same member. Several enums start at 1 or skip numbers, so default(T) or a cast from int
 * can give a value with no named member. The types hold no state and no methods, and Serializable
 * also lets .NET serializers that honour that attribute handle them.
 */
using System;
using ProtoBuf;

namespace MsgPb 
{ 
	/// <summary>
	/// Six grades numbered 1 to 6 in the order they are listed, so any numeric comparison of two
	/// grades follows that order, for example Blue (3) is less than Orange (5). There is no 0
	/// member, so a field of this type that is never assigned holds 0 and matches none of the
	/// names.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroBigQuality")]
  public enum HeroBigQuality
  {
		/// <summary>
		/// Name is the label protobuf-net uses for this member when it describes the schema, and
		/// Value 1 is the number actually encoded. Renaming the C# member leaves already encoded
		/// data readable, but changing Value makes old and new peers read the same number as
		/// different members.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_White", Value=1)]
		HeroBigQuality_White = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_Green", Value=2)]
		HeroBigQuality_Green = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_Blue", Value=3)]
		HeroBigQuality_Blue = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_Purple", Value=4)]
		HeroBigQuality_Purple = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_Orange", Value=5)]
		HeroBigQuality_Orange = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroBigQuality_Red", Value=6)]
		HeroBigQuality_Red = 6
  }
	
	/// <summary>
	/// Twenty-five levels numbered 1 to 25 with no gaps, and each name spells out its number, for
	/// example HeroQualityLevel_Thirteen is 13. A cast (HeroQualityLevel)n gives a named member
	/// only for n from 1 to 25, and 0, the default, is outside that range. Every value is below
	/// 128, so each one encodes as a single varint byte.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroQualityLevel")]
  public enum HeroQualityLevel
  {
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_One", Value=1)]
		HeroQualityLevel_One = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Two", Value=2)]
		HeroQualityLevel_Two = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Three", Value=3)]
		HeroQualityLevel_Three = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Four", Value=4)]
		HeroQualityLevel_Four = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Five", Value=5)]
		HeroQualityLevel_Five = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Six", Value=6)]
		HeroQualityLevel_Six = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Seven", Value=7)]
		HeroQualityLevel_Seven = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Eight", Value=8)]
		HeroQualityLevel_Eight = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Nine", Value=9)]
		HeroQualityLevel_Nine = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Ten", Value=10)]
		HeroQualityLevel_Ten = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Eleven", Value=11)]
		HeroQualityLevel_Eleven = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Twelve", Value=12)]
		HeroQualityLevel_Twelve = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Thirteen", Value=13)]
		HeroQualityLevel_Thirteen = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Fourteen", Value=14)]
		HeroQualityLevel_Fourteen = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Fifteen", Value=15)]
		HeroQualityLevel_Fifteen = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Sixteen", Value=16)]
		HeroQualityLevel_Sixteen = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Seventeen", Value=17)]
		HeroQualityLevel_Seventeen = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Eighteen", Value=18)]
		HeroQualityLevel_Eighteen = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Nineteen", Value=19)]
		HeroQualityLevel_Nineteen = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_Twenty", Value=20)]
		HeroQualityLevel_Twenty = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_TwentyOne", Value=21)]
		HeroQualityLevel_TwentyOne = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_TwentyTwo", Value=22)]
		HeroQualityLevel_TwentyTwo = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_TwentyThree", Value=23)]
		HeroQualityLevel_TwentyThree = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_TwentyFour", Value=24)]
		HeroQualityLevel_TwentyFour = 24,
		/// <summary>
		/// This is the highest level. A twenty-sixth level needs both the C# constant and the
		/// ProtoEnum Value set to 26. Until then, Enum.IsDefined returns false for 26, and ToString
		/// gives the text "26".
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"HeroQualityLevel_TwentyFive", Value=25)]
		HeroQualityLevel_TwentyFive = 25
  }
	
	/// <summary>
	/// Five steps numbered 1 to 5 with no zero member, so an unassigned field holds 0, which
	/// matches no name. The numbers match the first five members of HeroQualityLevel, but the two
	/// are separate types. Moving a value between them needs a cast through int, which keeps the
	/// number, so HeroSmallQuality_Three becomes HeroQualityLevel_Three.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroSmallQuality")]
  public enum HeroSmallQuality
  {
		[global::ProtoBuf.ProtoEnum(Name=@"HeroSmallQuality_One", Value=1)]
		HeroSmallQuality_One = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroSmallQuality_Two", Value=2)]
		HeroSmallQuality_Two = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroSmallQuality_Three", Value=3)]
		HeroSmallQuality_Three = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroSmallQuality_Four", Value=4)]
		HeroSmallQuality_Four = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroSmallQuality_Five", Value=5)]
		HeroSmallQuality_Five = 5
  }
	
	/// <summary>
	/// Zero is None, so default(ItemConsumeSubType) reads as None. Gift is 1 here, while
	/// ItemNoneInstanceItemSubType_Gift below is 4, so the two Gift members do not share a number
	/// and cannot be swapped by casting.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemConsumeSubType")]
  public enum ItemConsumeSubType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemConsumeSubType_None", Value=0)]
		ItemConsumeSubType_None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemConsumeSubType_Gift", Value=1)]
		ItemConsumeSubType_Gift = 1
  }
	
	/// <summary>
	/// Holds a single member with value 1 and no zero member. Any field of this type left at its
	/// default therefore holds 0, which is not WholeFighterCard. Enum.IsDefined for 1 is the only
	/// check that passes.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemFighterSubType")]
  public enum ItemFighterSubType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemFighterSubType_WholeFighterCard", Value=1)]
		ItemFighterSubType_WholeFighterCard = 1
  }
	
	/// <summary>
	/// Six members numbered 0 to 5 with no gaps, with None at 0 as the default. A cast from any int
	/// from 0 to 5 lands on a named member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemNoneInstanceItemSubType")]
  public enum ItemNoneInstanceItemSubType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_None", Value=0)]
		ItemNoneInstanceItemSubType_None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_Coin", Value=1)]
		ItemNoneInstanceItemSubType_Coin = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_Exp", Value=2)]
		ItemNoneInstanceItemSubType_Exp = 2,
		/// <summary>
		/// Phy here is the small code 3, not ItemSerialNum_Phy (4100001). Values from this enum and
		/// from ItemSerialNum are separate ranges, so a cast from one type to the other gives an
		/// unnamed value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_Phy", Value=3)]
		ItemNoneInstanceItemSubType_Phy = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_Gift", Value=4)]
		ItemNoneInstanceItemSubType_Gift = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemNoneInstanceItemSubType_VipExp", Value=5)]
		ItemNoneInstanceItemSubType_VipExp = 5
  }
	
	/// <summary>
	/// Three members with seven-digit values and wide gaps between them, and no zero member. A
	/// protobuf varint carries 7 bits per byte, so 4040001, which lies between 2^21 (2097152) and
	/// 2^28, takes four bytes on the wire. Values under 128 in the other enums take one byte.
	/// Enum.GetValues lists only these three numbers, so code cannot step from one to the next by
	/// adding 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemSerialNum")]
  public enum ItemSerialNum
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemSerialNum_Gold", Value=4040001)]
		ItemSerialNum_Gold = 4040001,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemSerialNum_Diamond", Value=4050001)]
		ItemSerialNum_Diamond = 4050001,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemSerialNum_Phy", Value=4100001)]
		ItemSerialNum_Phy = 4100001
  }
	
	/// <summary>
	/// Four members numbered 0 to 3, with None at 0 as the default value.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemTitleSubType")]
  public enum ItemTitleSubType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemTitleSubType_None", Value=0)]
		ItemTitleSubType_None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemTitleSubType_Internal", Value=1)]
		ItemTitleSubType_Internal = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemTitleSubType_Activity", Value=2)]
		ItemTitleSubType_Activity = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemTitleSubType_Achievement", Value=3)]
		ItemTitleSubType_Achievement = 3
  }
	
	/// <summary>
	/// The values are 0, 4, 5, 6 and 7, and 1 to 3 are not used. A cast such as (ItemType)2 gives
	/// an unnamed value, whose ToString is "2" and for which Enum.IsDefined is false. A new member
	/// given 1, 2 or 3 would make any such number already stored elsewhere read as that new member.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemType")]
  public enum ItemType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"ItemType_None", Value=0)]
		ItemType_None = 0,
		/// <summary>
		/// The first named value after None is 4, not 1, so code that counts item types from 1
		/// upward would pass over three unnamed numbers before reaching Consume.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ItemType_Consume", Value=4)]
		ItemType_Consume = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemType_NoneInstanceItem", Value=5)]
		ItemType_NoneInstanceItem = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemType_Title", Value=6)]
		ItemType_Title = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"ItemType_Fighter", Value=7)]
		ItemType_Fighter = 7
  }
	
	/// <summary>
	/// Three values from 0 to 2. Ready is 0, so a field of this type never set reads as Ready and
	/// not as Win or Lose.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderBattleState")]
  public enum LadderBattleState
  {
		[global::ProtoBuf.ProtoEnum(Name=@"LadderBattleState_Ready", Value=0)]
		LadderBattleState_Ready = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderBattleState_Win", Value=1)]
		LadderBattleState_Win = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderBattleState_Lose", Value=2)]
		LadderBattleState_Lose = 2
  }
	
	/// <summary>
	/// Seven states numbered 0 to 6, with Normal at 0 as the default. The numbers follow the order
	/// of listing only, so a comparison with &lt; or &gt; compares these integers. Under that
	/// comparison NotOpen (5) and Reset (6) sort after End (4).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderState")]
  public enum LadderState
  {
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_Normal", Value=0)]
		LadderState_Normal = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_SignUp", Value=1)]
		LadderState_SignUp = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_Eliminate", Value=2)]
		LadderState_Eliminate = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_Champion", Value=3)]
		LadderState_Champion = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_End", Value=4)]
		LadderState_End = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_NotOpen", Value=5)]
		LadderState_NotOpen = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderState_Reset", Value=6)]
		LadderState_Reset = 6
  }
	
	/// <summary>
	/// Zero is null, which is the default. Every round then has three members in the order beg,
	/// lock, end. For eRound n they are 3n-2, 3n-1 and 3n, so eRound4 gives 10, 11 and 12. The
	/// cRound rounds continue from 30 in the same way, so cRound2_beg is 30 + 3·2 - 2 = 34.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LadderSubState")]
  public enum LadderSubState
  {
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_null", Value=0)]
		LadderSubState_null = 0,
		/// <summary>
		/// Because of this numbering, (value - 1) % 3 is 0 for every beg, 1 for every lock and 2
		/// for every end across all 39 non-null members. (value - 1) / 3 + 1 counts rounds from 1
		/// to 13. For example, 38 gives 37 % 3 = 1, a lock, and 37 / 3 + 1 = 13, the thirteenth
		/// round, cRound3.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound1_beg", Value=1)]
		LadderSubState_eRound1_beg = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound1_lock", Value=2)]
		LadderSubState_eRound1_lock = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound1_end", Value=3)]
		LadderSubState_eRound1_end = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound2_beg", Value=4)]
		LadderSubState_eRound2_beg = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound2_lock", Value=5)]
		LadderSubState_eRound2_lock = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound2_end", Value=6)]
		LadderSubState_eRound2_end = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound3_beg", Value=7)]
		LadderSubState_eRound3_beg = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound3_lock", Value=8)]
		LadderSubState_eRound3_lock = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound3_end", Value=9)]
		LadderSubState_eRound3_end = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound4_beg", Value=10)]
		LadderSubState_eRound4_beg = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound4_lock", Value=11)]
		LadderSubState_eRound4_lock = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound4_end", Value=12)]
		LadderSubState_eRound4_end = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound5_beg", Value=13)]
		LadderSubState_eRound5_beg = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound5_lock", Value=14)]
		LadderSubState_eRound5_lock = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound5_end", Value=15)]
		LadderSubState_eRound5_end = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound6_beg", Value=16)]
		LadderSubState_eRound6_beg = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound6_lock", Value=17)]
		LadderSubState_eRound6_lock = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound6_end", Value=18)]
		LadderSubState_eRound6_end = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound7_beg", Value=19)]
		LadderSubState_eRound7_beg = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound7_lock", Value=20)]
		LadderSubState_eRound7_lock = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound7_end", Value=21)]
		LadderSubState_eRound7_end = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound8_beg", Value=22)]
		LadderSubState_eRound8_beg = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound8_lock", Value=23)]
		LadderSubState_eRound8_lock = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound8_end", Value=24)]
		LadderSubState_eRound8_end = 24,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound9_beg", Value=25)]
		LadderSubState_eRound9_beg = 25,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound9_lock", Value=26)]
		LadderSubState_eRound9_lock = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound9_end", Value=27)]
		LadderSubState_eRound9_end = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound10_beg", Value=28)]
		LadderSubState_eRound10_beg = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound10_lock", Value=29)]
		LadderSubState_eRound10_lock = 29,
		/// <summary>
		/// At 30 this is the last eRound member, and cRound1_beg follows at 31 with no gap.
		/// Inserting an eleventh eRound here would shift every cRound number, unless it took values
		/// above 39.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_eRound10_end", Value=30)]
		LadderSubState_eRound10_end = 30,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound1_beg", Value=31)]
		LadderSubState_cRound1_beg = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound1_lock", Value=32)]
		LadderSubState_cRound1_lock = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound1_end", Value=33)]
		LadderSubState_cRound1_end = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound2_beg", Value=34)]
		LadderSubState_cRound2_beg = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound2_lock", Value=35)]
		LadderSubState_cRound2_lock = 35,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound2_end", Value=36)]
		LadderSubState_cRound2_end = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound3_beg", Value=37)]
		LadderSubState_cRound3_beg = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound3_lock", Value=38)]
		LadderSubState_cRound3_lock = 38,
		/// <summary>
		/// At 39 this is the highest member. A fourth cRound that keeps the three-per-round pattern
		/// would take 40, 41 and 42, and reusing any lower number would clash with an existing
		/// member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"LadderSubState_cRound3_end", Value=39)]
		LadderSubState_cRound3_end = 39
  }
	
	/// <summary>
	/// Seventy-five members numbered 0 to 74 with no gaps, with None at 0 as the default. Every
	/// value is below 128, so each one encodes as a single varint byte. The C# names and the
	/// ProtoEnum Name strings are identical in every entry.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailFuncID")]
  public enum MailFuncID
  {
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_None", Value=0)]
		MailFuncID_None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Pvp", Value=1)]
		MailFuncID_Pvp = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ClimbTower", Value=2)]
		MailFuncID_ClimbTower = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Society", Value=3)]
		MailFuncID_Society = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_DailyTask", Value=4)]
		MailFuncID_DailyTask = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_PvpTitle", Value=5)]
		MailFuncID_PvpTitle = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Clone", Value=6)]
		MailFuncID_Clone = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LadderTreasure", Value=7)]
		MailFuncID_LadderTreasure = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LadderRank", Value=8)]
		MailFuncID_LadderRank = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LadderBet", Value=9)]
		MailFuncID_LadderBet = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_SocietyPassTreasure", Value=10)]
		MailFuncID_SocietyPassTreasure = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LeaveSocietyTreasureAward", Value=11)]
		MailFuncID_LeaveSocietyTreasureAward = 11,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBattleAward", Value=12)]
		MailFuncID_ConsortiaBattleAward = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBattleEndAward", Value=13)]
		MailFuncID_ConsortiaBattleEndAward = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaExchangeSend", Value=14)]
		MailFuncID_ConsortiaExchangeSend = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityDynamicBuyResource", Value=15)]
		MailFuncID_ActivityDynamicBuyResource = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityRankAwardRank", Value=16)]
		MailFuncID_ActivityRankAwardRank = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityRankAwardPower", Value=17)]
		MailFuncID_ActivityRankAwardPower = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityOnline", Value=18)]
		MailFuncID_ActivityOnline = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityTicket", Value=19)]
		MailFuncID_ActivityTicket = 19,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityGold", Value=20)]
		MailFuncID_ActivityGold = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityRecruitHero", Value=21)]
		MailFuncID_ActivityRecruitHero = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityDailyTarget", Value=22)]
		MailFuncID_ActivityDailyTarget = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ActivityXj", Value=23)]
		MailFuncID_ActivityXj = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_AreaFlower", Value=24)]
		MailFuncID_AreaFlower = 24,
		/// <summary>
		/// The value is 25, placed between AreaFlower (24) and ConsortiaBossMissionAward (26). The
		/// digits in its name have no tie to its number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LadderBetRank23", Value=25)]
		MailFuncID_LadderBetRank23 = 25,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBossMissionAward", Value=26)]
		MailFuncID_ConsortiaBossMissionAward = 26,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBossWinnerAward", Value=27)]
		MailFuncID_ConsortiaBossWinnerAward = 27,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBossHpAward", Value=28)]
		MailFuncID_ConsortiaBossHpAward = 28,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBossHurtRankAward", Value=29)]
		MailFuncID_ConsortiaBossHurtRankAward = 29,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_TotalRecharge", Value=30)]
		MailFuncID_TotalRecharge = 30,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaLotteryAward", Value=31)]
		MailFuncID_ConsortiaLotteryAward = 31,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_DayCharge", Value=32)]
		MailFuncID_DayCharge = 32,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_CkAct", Value=33)]
		MailFuncID_CkAct = 33,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_CkActRank", Value=34)]
		MailFuncID_CkActRank = 34,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaPositionAward", Value=35)]
		MailFuncID_ConsortiaPositionAward = 35,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_SingleRecharge", Value=36)]
		MailFuncID_SingleRecharge = 36,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Fashion", Value=37)]
		MailFuncID_Fashion = 37,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_FashionTime", Value=38)]
		MailFuncID_FashionTime = 38,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_FashionEver", Value=39)]
		MailFuncID_FashionEver = 39,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WarMan", Value=40)]
		MailFuncID_WarMan = 40,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_EliteBattle", Value=41)]
		MailFuncID_EliteBattle = 41,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ArenaChallenge", Value=42)]
		MailFuncID_ArenaChallenge = 42,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ExperimentPolite", Value=43)]
		MailFuncID_ExperimentPolite = 43,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ExperimentBox", Value=44)]
		MailFuncID_ExperimentBox = 44,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Arrow", Value=45)]
		MailFuncID_Arrow = 45,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Workfare", Value=46)]
		MailFuncID_Workfare = 46,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_SendGoods", Value=47)]
		MailFuncID_SendGoods = 47,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WhiteUserOnlineFisrt", Value=48)]
		MailFuncID_WhiteUserOnlineFisrt = 48,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_SendItems", Value=49)]
		MailFuncID_SendItems = 49,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WhiteUserOnlineSecond", Value=50)]
		MailFuncID_WhiteUserOnlineSecond = 50,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_VipExp", Value=51)]
		MailFuncID_VipExp = 51,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Condition", Value=52)]
		MailFuncID_Condition = 52,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_Reborn", Value=53)]
		MailFuncID_Reborn = 53,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_BeachLife", Value=54)]
		MailFuncID_BeachLife = 54,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomVitalityAward", Value=55)]
		MailFuncID_RoomVitalityAward = 55,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomPlayerRank", Value=56)]
		MailFuncID_RoomPlayerRank = 56,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomConsortiaRank", Value=57)]
		MailFuncID_RoomConsortiaRank = 57,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomTimerAward", Value=58)]
		MailFuncID_RoomTimerAward = 58,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WorldbossActivty", Value=59)]
		MailFuncID_WorldbossActivty = 59,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WorldbossPersonal", Value=60)]
		MailFuncID_WorldbossPersonal = 60,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WorldbossGuild", Value=61)]
		MailFuncID_WorldbossGuild = 61,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_WorldbossKill", Value=62)]
		MailFuncID_WorldbossKill = 62,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleOffline", Value=63)]
		MailFuncID_RoomBattleOffline = 63,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RechargeAward", Value=64)]
		MailFuncID_RechargeAward = 64,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ArenaTitle", Value=65)]
		MailFuncID_ArenaTitle = 65,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_LadderTitle", Value=66)]
		MailFuncID_LadderTitle = 66,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBattleTitle", Value=67)]
		MailFuncID_ConsortiaBattleTitle = 67,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleCountTitle", Value=68)]
		MailFuncID_RoomBattleCountTitle = 68,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleOneTitle", Value=69)]
		MailFuncID_RoomBattleOneTitle = 69,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleLevel1Title", Value=70)]
		MailFuncID_RoomBattleLevel1Title = 70,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleLevel2Title", Value=71)]
		MailFuncID_RoomBattleLevel2Title = 71,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleLevel3Title", Value=72)]
		MailFuncID_RoomBattleLevel3Title = 72,
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_RoomBattleUseHeroTitle", Value=73)]
		MailFuncID_RoomBattleUseHeroTitle = 73,
		/// <summary>
		/// At 74 this is the highest member. A new one would take 75, since reusing a number
		/// already assigned would make stored or in-flight data carrying that number read as the
		/// new member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"MailFuncID_ConsortiaBuy", Value=74)]
		MailFuncID_ConsortiaBuy = 74
  }
	
	/// <summary>
	/// Success is 0, so default(MailResultType), an unset field, reads as Success and not as
	/// Failure. Code that must tell an unset result from a real success cannot do so from this
	/// value alone.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailResultType")]
  public enum MailResultType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"MailResultType_Success", Value=0)]
		MailResultType_Success = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"MailResultType_Failure", Value=1)]
		MailResultType_Failure = 1
  }
	
	/// <summary>
	/// Six members numbered 0 to 5 with no gaps, with None at 0 as the default. End holds the
	/// highest number, 5, so a new member placed after it takes 6.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailType")]
  public enum MailType
  {
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_None", Value=0)]
		MailType_None = 0,
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_Announcement", Value=1)]
		MailType_Announcement = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_Activity", Value=2)]
		MailType_Activity = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_User", Value=3)]
		MailType_User = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_TitleLifecycle", Value=4)]
		MailType_TitleLifecycle = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"MailType_End", Value=5)]
		MailType_End = 5
  }
	
	/// <summary>
	/// Two members, Save at 1 and Cancel at 2, with no zero member. A value never assigned holds 0,
	/// which is neither Save nor Cancel, and Enum.IsDefined returns false for it.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MartialArtsTrainingOperate")]
  public enum MartialArtsTrainingOperate
  {
		[global::ProtoBuf.ProtoEnum(Name=@"MartialArtsTrainingOperate_Save", Value=1)]
		MartialArtsTrainingOperate_Save = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MartialArtsTrainingOperate_Cancel", Value=2)]
		MartialArtsTrainingOperate_Cancel = 2
  }

}
