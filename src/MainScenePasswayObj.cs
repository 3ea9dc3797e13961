/// <summary>
/// Plain config row for a scene passway: camera animation names and pose arrays, hero names and
/// actions, music and effect ids, filled by MainScenePasswayObj_c.Init.
/// </summary>
public class MainScenePasswayObj : CsvBase
{
	public int scene_id;
	public string my_look;
	public string prefab_passway;
	public string[] passway_hero_names;
	public string[] passway_hero_action;
	public string camera_enter_passway_anim;
	public string camera_gogogo_anim;
	public string camera_enter_main_scene_anim;
	public float[] camera_enter_main_position;
	public float[] camera_enter_main_rotation;
	public float[] camera_enter_main_scale;
	public float camera_enter_main_view;
	public int enter_passway_bg_music;
	public int passway_star_effect;
	public int passway_sifter_effect;
	public string passway_bg_img;

	/// <summary>
	/// Empty because every field is used exactly as read.
	/// </summary>
	public override void Build ()
	{
	}
}
