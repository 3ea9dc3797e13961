#pragma warning disable CS1591, CS0612, CS3021
namespace MsgPb
{
  /// <summary>
  /// ProtoContract with Name sets the schema-level type name, here identical to the C# name. Any
  /// other code sharing the schema matches on that name and on the numbers below, so both must stay
  /// in step with whatever decodes these messages.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name=@"DynamicActivityId")]
  public enum DynamicActivityId
  {
    
    /// <summary>
    /// Zero is the value C# gives any field or local of this enum type that is never assigned, so
    /// an unset activity field reads back as DynamicActivity_min.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_min", Value=0)]
    DynamicActivity_min = 0,
    
    /// <summary>
    /// Each attribute repeats the member's identifier as Name and its C# constant as Value. Keep
    /// the two equal when adding members so the attribute and the constant describe the same
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_fund", Value=1)]
    DynamicActivity_fund = 1,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_workday_welfare", Value=2)]
    DynamicActivity_workday_welfare = 2,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_online_award", Value=3)]
    DynamicActivity_online_award = 3,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_consume_money", Value=4)]
    DynamicActivity_consume_money = 4,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_consume_ticket", Value=5)]
    DynamicActivity_consume_ticket = 5,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_miss", Value=6)]
    DynamicActivity_miss = 6,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_limitck", Value=7)]
    DynamicActivity_limitck = 7,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_lx", Value=8)]
    DynamicActivity_lx = 8,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_RecruitFighter", Value=9)]
    DynamicActivity_RecruitFighter = 9,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_DailyTarget", Value=10)]
    DynamicActivity_DailyTarget = 10,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_rank_award", Value=11)]
    DynamicActivity_rank_award = 11,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_BuyResource", Value=12)]
    DynamicActivity_BuyResource = 12,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_FortuneCat", Value=13)]
    DynamicActivity_FortuneCat = 13,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_LimitTimeLevelRecharge", Value=14)]
    DynamicActivity_LimitTimeLevelRecharge = 14,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_WorldDrop", Value=15)]
    DynamicActivity_WorldDrop = 15,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_Selling", Value=16)]
    DynamicActivity_Selling = 16,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_Condition", Value=17)]
    DynamicActivity_Condition = 17,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ArticleExchange", Value=18)]
    DynamicActivity_ArticleExchange = 18,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_kp", Value=19)]
    DynamicActivity_kp = 19,
    
    /// <summary>
    /// DynamicActivity_MonthCard (20) and DynamicActivityId_Month_Card (81) are separate members
    /// with separate numbers, and a value received as one is never read as the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_MonthCard", Value=20)]
    DynamicActivity_MonthCard = 20,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_Daycharge", Value=21)]
    DynamicActivity_Daycharge = 21,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_TotalRecharge", Value=22)]
    DynamicActivity_TotalRecharge = 22,

    /// <summary>
    /// Values 23, 24 and 25 have no member. C# does not range-check enums, so casting one of those
    /// integers to DynamicActivityId gives an unnamed value: Enum.IsDefined returns false for it
    /// and ToString returns the digits.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"DynamicActivity_SingleRecharge", Value = 26)]
    DynamicActivity_SingleRecharge = 26,

    [global::ProtoBuf.ProtoEnum(Name = @"DynamicActivity_GoldEgg", Value = 27)]
    DynamicActivity_GoldEgg = 27,
    
    /// <summary>
    /// No member uses 28; the sequence resumes here at 29.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_SellingPro", Value=29)]
    DynamicActivity_SellingPro = 29,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_buy_fund", Value=30)]
    DynamicActivity_buy_fund = 30,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_SellingWeek", Value=31)]
    DynamicActivity_SellingWeek = 31,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_LoginAward", Value=32)]
    DynamicActivity_LoginAward = 32,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_SevenDaysSign", Value=33)]
    DynamicActivity_SevenDaysSign = 33,
    
    /// <summary>
    /// The 12 in this name is not its number: the member encodes as 34, and the next member, whose
    /// name ends in 1, encodes as 35.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_VIP12", Value=34)]
    DynamicActivity_VIP12 = 34,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DyanmicActivity_VIP1", Value=35)]
    DyanmicActivity_VIP1 = 35,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_WarMan", Value=36)]
    DynamicActivity_WarMan = 36,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_EliteBattle", Value=37)]
    DynamicActivity_EliteBattle = 37,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ArenaChallenge", Value=38)]
    DynamicActivity_ArenaChallenge = 38,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ExperimentPolite", Value=39)]
    DynamicActivity_ExperimentPolite = 39,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ExperimentBox", Value=40)]
    DynamicActivity_ExperimentBox = 40,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_CloneHuman", Value=41)]
    DynamicActivity_CloneHuman = 41,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ClimBoxAward", Value=42)]
    DynamicActivity_ClimBoxAward = 42,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_GoldIslandAward", Value=43)]
    DynamicActivity_GoldIslandAward = 43,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_StrikeLibraryAward", Value=44)]
    DynamicActivity_StrikeLibraryAward = 44,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_GoddessFightAward", Value=45)]
    DynamicActivity_GoddessFightAward = 45,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_VirtualWarAward", Value=46)]
    DynamicActivity_VirtualWarAward = 46,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_VipAward", Value=47)]
    DynamicActivity_VipAward = 47,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_Arrow", Value=48)]
    DynamicActivity_Arrow = 48,
    
    /// <summary>
    /// Likewise the digits in DynamicActivity_2048 are part of the name only; its value is 49.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_2048", Value=49)]
    DynamicActivity_2048 = 49,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_BeachLife", Value=50)]
    DynamicActivity_BeachLife = 50,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_7DayHappy", Value=51)]
    DynamicActivity_7DayHappy = 51,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ClickGold", Value=52)]
    DynamicActivity_ClickGold = 52,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_RechargeFeedback", Value=53)]
    DynamicActivity_RechargeFeedback = 53,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_EverydayWelfare", Value=54)]
    DynamicActivity_EverydayWelfare = 54,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ClimBoxDoubling", Value=55)]
    DynamicActivity_ClimBoxDoubling = 55,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ChipExchange", Value=56)]
    DynamicActivity_ChipExchange = 56,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_RechargeAward", Value=57)]
    DynamicActivity_RechargeAward = 57,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ConsortiaBuy", Value=58)]
    DynamicActivity_ConsortiaBuy = 58,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_ChampionBox", Value=59)]
    DynamicActivity_ChampionBox = 59,
    
    /// <summary>
    /// Despite its name, this is not the largest member. Twenty-two further members follow with
    /// values 61 through 82, so comparing a value against DynamicActivity_max treats every one of
    /// them as larger than it.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivity_max", Value=60)]
    DynamicActivity_max = 60,
    
    /// <summary>
    /// From here the prefix becomes DynamicActivityId_, and the numbering runs without gaps from 61
    /// to 82.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Chouka", Value=61)]
    DynamicActivityId_Chouka = 61,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Fold_cost", Value=62)]
    DynamicActivityId_Fold_cost = 62,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Gift", Value=63)]
    DynamicActivityId_Gift = 63,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Powerrank", Value=64)]
    DynamicActivityId_Powerrank = 64,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Powerrankreward", Value=65)]
    DynamicActivityId_Powerrankreward = 65,
    
    /// <summary>
    /// The _arena and _court suffixes give 66 and 67 their own numbers here. They do the same below
    /// for 73 and 74, beside the plain Worldupskill at 72.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Recharge_arena", Value=66)]
    DynamicActivityId_Recharge_arena = 66,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Recharge_court", Value=67)]
    DynamicActivityId_Recharge_court = 67,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Sevendayback", Value=68)]
    DynamicActivityId_Sevendayback = 68,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Sevendaysgoal", Value=69)]
    DynamicActivityId_Sevendaysgoal = 69,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Shopping", Value=70)]
    DynamicActivityId_Shopping = 70,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Pointreward", Value=71)]
    DynamicActivityId_Pointreward = 71,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Worldupskill", Value=72)]
    DynamicActivityId_Worldupskill = 72,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Worldupskill_arena", Value=73)]
    DynamicActivityId_Worldupskill_arena = 73,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Worldupskill_court", Value=74)]
    DynamicActivityId_Worldupskill_court = 74,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Library", Value=75)]
    DynamicActivityId_Library = 75,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Dianxiang_pk", Value=76)]
    DynamicActivityId_Dianxiang_pk = 76,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Item_Use", Value=77)]
    DynamicActivityId_Item_Use = 77,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Alliance_War", Value=78)]
    DynamicActivityId_Alliance_War = 78,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Kill_Monster", Value=79)]
    DynamicActivityId_Kill_Monster = 79,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_First_Charge", Value=80)]
    DynamicActivityId_First_Charge = 80,
    
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Month_Card", Value=81)]
    DynamicActivityId_Month_Card = 81,
    
    /// <summary>
    /// This is the last member. A new one needs a comma after this line and a number not already
    /// taken, 83 being the next above the current highest.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"DynamicActivityId_Country_Bless", Value=82)]
    DynamicActivityId_Country_Bless = 82
  }
}
#pragma warning restore CS1591, CS0612, CS3021
