using UnityEngine;

/// <summary>
/// Arena mode row. param holds raw '='-split strings.
/// </summary>
public class RoomWayObj : CsvBase
{
    

    public string name_me;//name_me;
    public string name;//name;
    public string[] param;//param [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public RoomWayObj() { }

    public override void Build()
    {
    }
}
