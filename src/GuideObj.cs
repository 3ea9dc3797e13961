/*
 * Data row filled by GuideObj_c.Init. Its fields match GuideBattleObj except that it lacks
 * circle_anim2 and adds trigger, reset_id, is_node, is_jump, avgbefore_id and avgafter_id. Unlike
 * every other row class shown, it declares no Build override, so it keeps whatever CsvBase
 * supplies.
 */
using UnityEngine;

public class GuideObj : CsvBase
{
	public int next_number;

	public string beizhu;

	public int[] trigger;

	public int[] reset_id;

	public int is_node;

	public bool is_jump;

	public int type;

	public bool none_next;

	public string GameObjectParent;

	public string[] gameObjectNames;

	public float[] pos3d;

	public int blank_type;

	public float[] blank_size;

	public float[] circle_direction;

	public string circle_anim;

	public string anim_param;

	public bool gotoNextGuideDelay;

	public float showCircleDelay;

	public bool[] tagChildren;

	public int type_guide;

	public int[] avgbefore_id;

	public string[] talkbefore_pos_size;

	public string[] talkbefore_ani;

	public string[] talkbefore_text;

	public int[] talkbefore_sound;

	public string[] intro_pos_size;

	public string[] intro_ani;

	public string[] intro_text;

	public int[] intro_sound;

	public int[] avgafter_id;

	public string[] talkafter_pos_size;

	public string[] talkafter_ani;

	public string[] talkafter_text;

	public int[] talkafter_sound;
}
