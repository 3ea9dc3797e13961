/*
 * Deserializes one GuideObj row from a BinaryReader, then calls Fix. Reads are grouped by type in
 * the order bool, bool[], int, int[], float, float[], string, string[], and sorted by field name
 * ignoring case inside each group, not by declaration order in GuideObj. The stream has no tags or
 * markers, so each value's position is fixed only by the reads before it. Any added, dropped or
 * moved read shifts every later field, so changes must mirror the data that feeds this reader.
 */
using System.IO;
using UnityEngine;

public class GuideObj_c
{
	public static void Init(GuideObj _csv, BinaryReader _br)
	{
		// Three bools come first, one byte each. is_jump falls between the two bools
		// GuideBattleObj_c also reads, so a row laid out for that reader would misalign here from
		// the second byte on.
		_csv.gotoNextGuideDelay = _br.ReadBoolean();
		_csv.is_jump = _br.ReadBoolean();
		_csv.none_next = _br.ReadBoolean();
		// Each array is an Int32 count followed by that many elements. A count of 0 gives an empty
		// array, and a negative count makes the allocation throw OverflowException.
		int tagChildrenCount = _br.ReadInt32();
		_csv.tagChildren = new bool[tagChildrenCount];
		for (int i = 0; i < tagChildrenCount; i++)
		{
			_csv.tagChildren[i] = _br.ReadBoolean();
		}
		_csv.blank_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		// is_node is an int even though is_jump is a bool, so it is read in the int group, between
		// ID and next_number.
		_csv.is_node = _br.ReadInt32();
		_csv.next_number = _br.ReadInt32();
		_csv.type = _br.ReadInt32();
		_csv.type_guide = _br.ReadInt32();
		// avgafter_id is read before avgbefore_id, and trigger comes last among the seven int
		// arrays, because these arrays follow name order rather than the order they are declared
		// in GuideObj.
		int avgafterIdCount = _br.ReadInt32();
		_csv.avgafter_id = new int[avgafterIdCount];
		for (int i = 0; i < avgafterIdCount; i++)
		{
			_csv.avgafter_id[i] = _br.ReadInt32();
		}
		int avgbeforeIdCount = _br.ReadInt32();
		_csv.avgbefore_id = new int[avgbeforeIdCount];
		for (int i = 0; i < avgbeforeIdCount; i++)
		{
			_csv.avgbefore_id[i] = _br.ReadInt32();
		}
		int introSoundCount = _br.ReadInt32();
		_csv.intro_sound = new int[introSoundCount];
		for (int i = 0; i < introSoundCount; i++)
		{
			_csv.intro_sound[i] = _br.ReadInt32();
		}
		int resetIdCount = _br.ReadInt32();
		_csv.reset_id = new int[resetIdCount];
		for (int i = 0; i < resetIdCount; i++)
		{
			_csv.reset_id[i] = _br.ReadInt32();
		}
		int talkafterSoundCount = _br.ReadInt32();
		_csv.talkafter_sound = new int[talkafterSoundCount];
		for (int i = 0; i < talkafterSoundCount; i++)
		{
			_csv.talkafter_sound[i] = _br.ReadInt32();
		}
		int talkbeforeSoundCount = _br.ReadInt32();
		_csv.talkbefore_sound = new int[talkbeforeSoundCount];
		for (int i = 0; i < talkbeforeSoundCount; i++)
		{
			_csv.talkbefore_sound[i] = _br.ReadInt32();
		}
		int triggerCount = _br.ReadInt32();
		_csv.trigger = new int[triggerCount];
		for (int i = 0; i < triggerCount; i++)
		{
			_csv.trigger[i] = _br.ReadInt32();
		}
		_csv.showCircleDelay = _br.ReadSingle();
		int blankSizeCount = _br.ReadInt32();
		_csv.blank_size = new float[blankSizeCount];
		for (int i = 0; i < blankSizeCount; i++)
		{
			_csv.blank_size[i] = _br.ReadSingle();
		}
		int circleDirectionCount = _br.ReadInt32();
		_csv.circle_direction = new float[circleDirectionCount];
		for (int i = 0; i < circleDirectionCount; i++)
		{
			_csv.circle_direction[i] = _br.ReadSingle();
		}
		int pos3dCount = _br.ReadInt32();
		_csv.pos3d = new float[pos3dCount];
		for (int i = 0; i < pos3dCount; i++)
		{
			_csv.pos3d[i] = _br.ReadSingle();
		}
		// Unlike GuideBattleObj_c, no circle_anim2 string sits between circle_anim and
		// GameObjectParent, so the strings after circle_anim are one read earlier than in that
		// layout.
		_csv.anim_param = _br.ReadString();
		_csv.beizhu = _br.ReadString();
		_csv.circle_anim = _br.ReadString();
		_csv.GameObjectParent = _br.ReadString();
		int gameObjectNamesCount = _br.ReadInt32();
		_csv.gameObjectNames = new string[gameObjectNamesCount];
		for (int i = 0; i < gameObjectNamesCount; i++)
		{
			_csv.gameObjectNames[i] = _br.ReadString();
		}
		int introAniCount = _br.ReadInt32();
		_csv.intro_ani = new string[introAniCount];
		for (int i = 0; i < introAniCount; i++)
		{
			_csv.intro_ani[i] = _br.ReadString();
		}
		int introPosSizeCount = _br.ReadInt32();
		_csv.intro_pos_size = new string[introPosSizeCount];
		for (int i = 0; i < introPosSizeCount; i++)
		{
			_csv.intro_pos_size[i] = _br.ReadString();
		}
		int introTextCount = _br.ReadInt32();
		_csv.intro_text = new string[introTextCount];
		for (int i = 0; i < introTextCount; i++)
		{
			_csv.intro_text[i] = _br.ReadString();
		}
		int talkafterAniCount = _br.ReadInt32();
		_csv.talkafter_ani = new string[talkafterAniCount];
		for (int i = 0; i < talkafterAniCount; i++)
		{
			_csv.talkafter_ani[i] = _br.ReadString();
		}
		int talkafterPosSizeCount = _br.ReadInt32();
		_csv.talkafter_pos_size = new string[talkafterPosSizeCount];
		for (int i = 0; i < talkafterPosSizeCount; i++)
		{
			_csv.talkafter_pos_size[i] = _br.ReadString();
		}
		int talkafterTextCount = _br.ReadInt32();
		_csv.talkafter_text = new string[talkafterTextCount];
		for (int i = 0; i < talkafterTextCount; i++)
		{
			_csv.talkafter_text[i] = _br.ReadString();
		}
		int talkbeforeAniCount = _br.ReadInt32();
		_csv.talkbefore_ani = new string[talkbeforeAniCount];
		for (int i = 0; i < talkbeforeAniCount; i++)
		{
			_csv.talkbefore_ani[i] = _br.ReadString();
		}
		int talkbeforePosSizeCount = _br.ReadInt32();
		_csv.talkbefore_pos_size = new string[talkbeforePosSizeCount];
		for (int i = 0; i < talkbeforePosSizeCount; i++)
		{
			_csv.talkbefore_pos_size[i] = _br.ReadString();
		}
		int talkbeforeTextCount = _br.ReadInt32();
		_csv.talkbefore_text = new string[talkbeforeTextCount];
		for (int i = 0; i < talkbeforeTextCount; i++)
		{
			_csv.talkbefore_text[i] = _br.ReadString();
		}
		// Fix is called last, after all fields hold their stream values.
		_csv.Fix();
	}
}
