using System;
using UnityEngine;

/// <summary>
/// Shop refresh rules. Build registers each row by shop_type.
/// </summary>
public class ShopBasicRuleObj : CsvBase
{
    

    public int shop_type;//shop_type {=1 ( Mystery 神秘商店) ,=2 ( Black 黑市商店) ,= 3 (honour 荣耀之路) ,=4 ( Coliseum 竞技场) ,=5 ( Conch 海螺铺) ,=6 ( Guild 公会商店) ,=7 ( Retaliation 复仇拍卖会) ,=8 ( Luck 抽将纪念币兑换) ,gift=9,神秘抽将商店 secret = 10,巅峰爱琴海 match =11,启蒙爱琴海 school =12}
    public int open_level;//open_level=等级决定开启;
    public bool is_open;//is_open;
    public int energy_value;//energy_value;
    public int display_interval;//display_interval;
    public int max_time;//max_time;
    public int display_time;//display_time;
    public int refresh_day_time;//上次刷新时间记录:1(当天0点开始) 2 (以十分钟为单位来算);
    public string weekday;//yyyyMMdd格式字符串数字 如20160306 多个使用+分割  固定配置时间使用,每天刷新配置为0；
    public string refresh_time;//时间戳，如果当天未到刷新时间，则按前一天刷新数据处理, 固定配置时间使用,每天刷新配置为0；;
    public int refresh_limit_count;//每个时间段限制刷新次数;
    public int refresh_currency;//刷新消费资源0金币1钻石;
    public string[] refresh_cost;//refresh_cost [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int[] consume_resource;//consume_resource [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string currency_desc;//currency_desc;
    public string[] items_refresh_cd;//items_refresh_cd [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int[] refreshExpend;//refreshExpend;
    public ShopBasicRuleObj() { }

    /// <summary>
    /// refreshExpend is already filled by Init. It is allocated here if it is null or shorter than refresh_cost.
    /// </summary>
    public override void Build()
    {
        if(refreshExpend == null || refreshExpend.Length < refresh_cost.Length)
        {
            refreshExpend = new int[refresh_cost.Length];
        }
        // The loop covers refresh_cost, so refreshExpend must be at least that long, or the write
        // throws IndexOutOfRangeException.
        for(int index = 0; index < refresh_cost.Length; index ++)
        {
            // Takes the part after the first '%'. For example, "1%20" gives 20. An entry with no
            // '%' throws IndexOutOfRangeException, and a non-number throws FormatException.
            refreshExpend[index] = int.Parse(refresh_cost[index].Split('%')[1]);
        }
        // The first row of a shop_type wins. Later rows with the same type stay out of the
        // dictionary.
        if(!StaticConfig.ShopBasicRuleObjDic.ContainsKey(shop_type))
        {
            StaticConfig.ShopBasicRuleObjDic.Add(shop_type, this);
        }
    }
}
