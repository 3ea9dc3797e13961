using UnityEngine;

/// <summary>
/// Rank reward row. type separates ranking kinds, as the note below says.
/// </summary>
public class RoomRewardObj : CsvBase
{
    

    public int type;//type;
//排位:1,公会:2
    public int rank;//rank;
    public string[] rank_reward;//rank_reward [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string rank_name;//rank_name;
    public RoomRewardObj() { }

    public override void Build()
    {
    }
}
