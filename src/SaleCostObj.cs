using UnityEngine;

/// <summary>
/// A single-array row whose key is read into ID.
/// </summary>
public class SaleCostObj : CsvBase
{
    

    public string[] hero_fate_cost;//hero_fate_cost [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public SaleCostObj() { }

    public override void Build()
    {
    }
}
