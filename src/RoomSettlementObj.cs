using UnityEngine;

/// <summary>
/// Arena settlement row per level. attribute is the only float array.
/// </summary>
public class RoomSettlementObj : CsvBase
{
    

    public string name_me;//name_me;
    public string name;//name;
    public string bottom_color;//bottom_color;
    public string outline_color;//outline_color;
    public int level;//level;
    public int small_level;//small_level;
    public int base_score;//base_score;
    public int win_score;//win_score;
    public int fail_score;//fail_score;
    public int kill_score;//kill_score;
    public int alive_quotiety;//alive_quotiety;
    public int level_quotiety;//level_quotiety;
    /// <summary>
    /// Floats already parsed. Each element is a 4-byte ReadSingle value.
    /// </summary>
    public float[] attribute;//attribute [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string win_reward;//win_reward;
    public string fail_reward;//fail_reward;
    public float fail_recover_rate;//fail_recover_rate;
    public int level_max;//level_max;
    public string[] timer_reward;//timer_reward [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int attribute_ai;//attribute_ai;
    public RoomSettlementObj() { }

    public override void Build()
    {
    }
}
