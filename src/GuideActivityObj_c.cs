/*
 * Fills a GuideActivityObj from a BinaryReader. It reads nine Int32 fields and then four
 * length-prefixed strings, each group in name order ignoring case, and then calls Fix.
 */
using System.IO;

public class GuideActivityObj_c
{
	public static void Init(GuideActivityObj _csv, BinaryReader _br)
	{
		_csv.direction = _br.ReadInt32();
		_csv.gesture_x = _br.ReadInt32();
		_csv.gesture_y = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.next_number = _br.ReadInt32();
		_csv.NPC_id = _br.ReadInt32();
		_csv.NPC_x = _br.ReadInt32();
		_csv.NPC_y = _br.ReadInt32();
		_csv.sound = _br.ReadInt32();
		_csv.gameObjectNames = _br.ReadString();
		_csv.gesture_id = _br.ReadString();
		_csv.talkbefore_ani = _br.ReadString();
		_csv.text = _br.ReadString();
		_csv.Fix();
	}
}
