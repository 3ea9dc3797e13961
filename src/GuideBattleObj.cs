/*
 * Data row that GuideBattleObj_c.Init fills. It holds scalar settings, position and size float
 * arrays, and animation names. It also holds three groups of arrays (talkbefore, intro and
 * talkafter), each with position/size, animation, text and sound entries. Its Build override does
 * nothing.
 */
using UnityEngine;

public class GuideBattleObj : CsvBase
{
	public int next_number;

	public string beizhu;

	public int type;

	public bool none_next;

	public string GameObjectParent;

	public string[] gameObjectNames;

	public float[] pos3d;

	public int blank_type;

	public float[] blank_size;

	public float[] circle_direction;

	public string circle_anim;

	public string circle_anim2;

	public string anim_param;

	public bool gotoNextGuideDelay;

	public float showCircleDelay;

	public bool[] tagChildren;

	public int type_guide;

	public string[] talkbefore_pos_size;

	public string[] talkbefore_ani;

	public string[] talkbefore_text;

	public int[] talkbefore_sound;

	public string[] intro_pos_size;

	public string[] intro_ani;

	public string[] intro_text;

	public int[] intro_sound;

	public string[] talkafter_pos_size;

	public string[] talkafter_ani;

	public string[] talkafter_text;

	public int[] talkafter_sound;

	public override void Build()
	{
	}
}
