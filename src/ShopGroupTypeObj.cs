/*
 * Holds one shop group condition row: a condition type, a required value and a random min/max
 * range, with group_id and my_look; Build adds nothing.
 */
using UnityEngine;

public class ShopGroupTypeObj : CsvBase
{
    

    public int group_id;//group_id;
    public string my_look;//my_look;
    public int condition_type;//条件类型{1玩家等级，2MatchScore，3需求的vip等级，4国战积分}，battle_type，allincome_level_min,vip_level；;
    public int value;//需求值,匹配类型的goto表battle_type 可以包含固定值id,玩家等级读数据库"user"-"level",读取公会的等级读数据库"guild"-"level"，只有MatchScore不用读;
    public int random_min_value;//随机需求下限,读数据库"user"-"match_level",;
    public int random_max_value;//随机需求上限,;
    public ShopGroupTypeObj() { }

    public override void Build()
    {
    }
}
