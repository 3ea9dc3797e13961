/// <summary>
/// One hero clone reward row: the hero, three named awards, a special award, a price, and a
/// probability that starts at initial_probability and rises by increment up to max_count
/// accumulations.
/// </summary>
public class CloneAwardObj : CsvBase{
/// <summary>
/// 英雄ID
/// </summary>
public int hero_id;
/// <summary>
/// 奖励1
/// </summary>
public string Award_1;
/// <summary>
/// 奖励2
/// </summary>
public string Award_2;
/// <summary>
/// 奖励3
/// </summary>
public string Award_3;
/// <summary>
/// 奖励类型或金额
/// </summary>
public int[] reward_list;
/// <summary>
/// 价格
/// </summary>
public int price;
/// <summary>
/// 特殊奖励
/// </summary>
public string special_award;
/// <summary>
/// 需累加的次数
/// </summary>
public int max_count;
/// <summary>
/// 初始概率
/// </summary>
public int initial_probability;
/// <summary>
/// 概率增量
/// </summary>
public int increment;public override void Build(){}
}
