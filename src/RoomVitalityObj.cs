using UnityEngine;

/// <summary>
/// Vitality reward row with two string arrays.
/// </summary>
public class RoomVitalityObj : CsvBase
{
    

    public int vitality;//vitality;
    public string[] reward;//reward [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string[] timer_reward;//timer_reward [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public RoomVitalityObj() { }

    public override void Build()
    {
    }
}
