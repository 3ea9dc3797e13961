using UnityEngine;

/// <summary>
/// Skill layout row. Each array holds raw '='-split values.
/// </summary>
public class SkillModelObj : CsvBase
{
    

    public string desc;//desc;
    public int major_ball;//major_ball;
    public string[] point_group;//point_group [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string[] ball_icon_name;//ball_icon_name [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int[] point_colour;//point_colour [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string[] father_point;//father_point [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public string[] son_point;//son_point [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public SkillModelObj() { }

    public override void Build()
    {
    }
}
