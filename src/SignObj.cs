using UnityEngine;

/// <summary>
/// Daily sign-in reward row.
/// </summary>
public class SignObj : CsvBase
{
    

    public string[] item_list;//item_list [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public SignObj() { }

    public override void Build()
    {
    }
}
