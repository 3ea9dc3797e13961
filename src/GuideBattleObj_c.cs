/*
 * Deserializes one GuideBattleObj row from a BinaryReader, then calls Fix on the filled object.
 * Fields come grouped by type in the order bool, bool[], int, int[], float, float[], string,
 * string[], and are sorted by name ignoring case within each group. The stream carries no field
 * tags, so the read order alone decides which bytes land in which field. Adding, removing or
 * reordering a read shifts every later value, so any change must be matched by the data this
 * reader consumes.
 */
using System.IO;
using UnityEngine;

public class GuideBattleObj_c
{
	public static void Init(GuideBattleObj _csv, BinaryReader _br)
	{
		_csv.gotoNextGuideDelay = _br.ReadBoolean();
		_csv.none_next = _br.ReadBoolean();
		// Every array is stored as an Int32 count followed by that many elements. A count of 0
		// gives an empty array, not null. A negative count makes the array allocation throw
		// OverflowException, and a short stream makes the reader throw EndOfStreamException.
		int tagChildrenCount = _br.ReadInt32();
		_csv.tagChildren = new bool[tagChildrenCount];
		for (int i = 0; i < tagChildrenCount; i++)
		{
			_csv.tagChildren[i] = _br.ReadBoolean();
		}
		_csv.blank_type = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.next_number = _br.ReadInt32();
		_csv.type = _br.ReadInt32();
		_csv.type_guide = _br.ReadInt32();
		int introSoundCount = _br.ReadInt32();
		_csv.intro_sound = new int[introSoundCount];
		for (int i = 0; i < introSoundCount; i++)
		{
			_csv.intro_sound[i] = _br.ReadInt32();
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
		// showCircleDelay is the only single float, so it sits between the int arrays and the
		// float arrays, each float taking four bytes.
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
		// Strings use BinaryReader's length-prefixed format, so an empty string still takes one
		// byte for its zero length.
		_csv.anim_param = _br.ReadString();
		_csv.beizhu = _br.ReadString();
		_csv.circle_anim = _br.ReadString();
		_csv.circle_anim2 = _br.ReadString();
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
		// Fix runs only after every field has been assigned, so it sees the complete row.
		_csv.Fix();
	}
}
