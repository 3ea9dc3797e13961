/*
 * Holds one DefaultUserObj row of user_ int values, two hero string arrays and
 * user_default_autograph; Build is empty.
 */
using UnityEngine;

public class DefaultUserObj : CsvBase
{
    public string[] initialize_hero;
    public string[] attack_station_hero;
    public int user_lv;
    public int user_exp;
    public int user_vip_lv;
    public int user_count_num;
    public int user_diamond_num;
    public int user_energy;
    public int user_head_default;
    public string user_default_autograph;

    public override void Build()
    {
    }
}
