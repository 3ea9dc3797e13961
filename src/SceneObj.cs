using UnityEngine;

/// <summary>
/// Scene row. The float arrays are positions whose lengths come from the file.
/// </summary>
public class SceneObj : CsvBase
{
    

    public string scene_path;//scene_path;
    public string my_look;//my_look;
    public string[] scene_avg_hide_go;//scene_avg_hide_go [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] place_1;//place_1 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] place_2;//place_2 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] place_3;//place_3 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] derection_light_place1;//derection_light_place1 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] derection_light_place2;//derection_light_place2 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] derection_light_place3;//derection_light_place3 [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    public float[] show_role_info;//show_role_info [ JsonField ( AsArray = true , SplitString = '=' ) ] ;
    /// <summary>
    /// scene_skybox is the only scalar float and is read right after ID.
    /// </summary>
    public float scene_skybox;//scene_skybox;
    public SceneObj() { }

    public override void Build()
    {
    }
}
