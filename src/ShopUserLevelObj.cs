/*
 * Holds a user level and its quality value; Build does nothing.
 */
using UnityEngine;

public class ShopUserLevelObj : CsvBase
{
    

    public int user_level;//玩家等级;
    public int quality;//可刷新的最高品质;
    public ShopUserLevelObj() { }

    public override void Build()
    {
    }
}
