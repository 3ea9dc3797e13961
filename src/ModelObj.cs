/// <summary>
/// Config row for a character model: display and folder names, material name lists, a shader colour
/// range, camera and animator names, and animation name lists for each context. Build derives
/// nothing, so every field is used as ModelObj_c.Init reads it.
/// </summary>
public class ModelObj : CsvBase
{
	public string desbyour;
	public string name;
	public string ui_name;
	public int model_type;
	public string[] material_name;
	public string[] material_name_special;
	public float shader_color_start;
	public float shader_color_end;
	public string enter_arena;
	public string action_folder_name;
	public string hero_ui_animator;
	public string[] main_anim;
	public string[] ui_anim;
	public string[] attack_anim;
	public string[] guild_train_anim;
	public string[] avg_anim;
	public string[] mysterious_shop_anim;
	public string avg_scene_move_anim;
	public string avg_model_defualt_act;
	public string[] arrow_anim;
	public string victory_camera;
	public int Spring_bone_id;
	public string gacha_show_camera;
	public string hero_show_animator;

	public override void Build ()
	{
	}
}
