/// <summary>
/// Fills a MainRightNoticeObj from one binary record: eight Int32 fields, a count-prefixed Int32
/// array, one Single, then ten length-prefixed strings, ending with Fix. The read order is the
/// record layout, so moving any read misreads every field after it.
/// </summary>
public class MainRightNoticeObj_c
{
	public static void Init(MainRightNoticeObj _csv, System.IO.BinaryReader _br)
	{
		_csv.condition = _br.ReadInt32();
		_csv.effect = _br.ReadInt32();
		_csv.end_lv = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.open_lv = _br.ReadInt32();
		_csv.sound = _br.ReadInt32();
		_csv.special_type = _br.ReadInt32();
		_csv.type = _br.ReadInt32();
		int _count1 = _br.ReadInt32();
		_csv.cycle_time = new int[_count1];
		for (int _i1 = 0; _i1 < _count1; _i1++)
		{
			_csv.cycle_time[_i1] = _br.ReadInt32();
		}
		_csv.is_turn = _br.ReadSingle();
		_csv.artWord = _br.ReadString();
		_csv.end_time = _br.ReadString();
		_csv.icon = _br.ReadString();
		_csv.my_look = _br.ReadString();
		_csv.npc_effect = _br.ReadString();
		_csv.npc_image = _br.ReadString();
		_csv.open_time = _br.ReadString();
		_csv.state = _br.ReadString();
		_csv.text = _br.ReadString();
		_csv.title = _br.ReadString();
		_csv.Fix();
	}
}
