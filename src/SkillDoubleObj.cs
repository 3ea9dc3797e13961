using UnityEngine;

/// <summary>
/// Two-hero skill presentation row. ID holds the skill key.
/// </summary>
public class SkillDoubleObj : CsvBase
{
    

    public int hero_id;//英雄ID;
    public string camera_anim;//camera_anim;
    public string pose_camera_anim;//pose_camera_anim;
    public bool has_pose;//has_pose;
    public string pose_anim;//pose_anim;
    public int pose_type;//pose_type;
    public int pose_type_posi;//pose_type_posi;
    public float[] pose_offset;//pose_offset [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] attack_offset;//attack_offset [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public int[] hit_sound_effectId;//hit_sound_effectId [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public SkillDoubleObj() { }

    public override void Build()
    {
    }
}
