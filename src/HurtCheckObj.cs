/*
 * Holds one table row: an ID plus society_max_damage. Build does nothing.
 */
using UnityEngine;

/// <summary>
///	HurtCheckObj
/// </summary>
public class HurtCheckObj : CsvBase
{
	public int society_max_damage;//自己武将伤害
    
    public HurtCheckObj()
    {
    }

    public override void Build()
    {
    }
}
