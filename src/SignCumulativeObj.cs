using UnityEngine;

/// <summary>
/// Cumulative sign-in rewards with raw '='-split strings.
/// </summary>
public class SignCumulativeObj : CsvBase
{
    

    public string[] cumulative_list;//cumulative_list [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public SignCumulativeObj() { }

    public override void Build()
    {
    }
}
