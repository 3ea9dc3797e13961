/// <summary>
/// Holds one player level row of experience, cap, gold, crit and unlock values, plus combat ints
/// and crit_multiplying strings; Build derives nothing from them.
/// </summary>
public class PlayerLevelExpObj : CsvBase
{
    public bool lv_max;
    public int exp_now;
    public int exp_all;
    public int levelup_power;
    public int max_power;
    public int max_gold_point;
    public int base_gold_num;
    public int crit_change;
    public string[] crit_multiplying;
    public int max_buy_engry;
    public string user_level_function;
    public int gene_point_limit;
    public int guild_exchange_unlock_aptitude;
    public bool shop_green_dot_guide;
    public int[] combat;

    public override void Build()
    {
    }
}
