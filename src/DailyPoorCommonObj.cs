/*
 * Holds one DailyPoorCommonObj row with swimsuit_id and four int arrays; Build is empty.
 */
using UnityEngine;

public class DailyPoorCommonObj : CsvBase
{
    public int[] island_id_user;
    public int[] island_id_ai;
    public int swimsuit_id;
    public int[] begin_position_me;
    public int[] begin_position_ai;

    public override void Build()
    {
    }
}
