using UnityEngine;

/// <summary>
/// Activity reward row. Both arrays hold raw '='-split strings.
/// </summary>
public class RoomRewardActivityObj : CsvBase
{
    

    public int activity;//activity;
    public string[] reward_victory;//reward_victory [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string[] rank_fail;//rank_fail [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public RoomRewardActivityObj() { }

    public override void Build()
    {
    }
}
