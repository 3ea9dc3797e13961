/*
 * Holds one DwaBasicObj row of fourteen declared int fields, nine float fields and the minimum int
 * array. Build is empty, so the row only carries values.
 */
using UnityEngine;

public class DwaBasicObj : CsvBase
{
    public int registration_ceil;
    public float play_time;
    public int battlefield_num;
    public int matches;
    public int sever_time;
    public int player_level;
    public int stake_min;
    public int stake_max;
    public float DWA_ai_hp_ratio;
    public float DWA_ai_atk_ratio;
    public float DWA_ai_def_ratio;
    public float DWA_ai_ce_def;
    public float DWA_ai_ce_atk;
    public int vip_level;
    public int gold_num_max;
    public int sysmsg_sign_will_end;
    public int sysmsg_is_beg;
    public int sysmsg_top8_occur;
    public int sysmsg_is_end;
    public float pumping_rate;
    public int jackpot_amount;
    public float min_odds;
    public float max_odds;
    public int[] minimum;

    public override void Build()
    {
    }
}
