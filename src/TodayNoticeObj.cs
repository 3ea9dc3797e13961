/*
 * Holds one notice record with two description texts, a jump target and begin and end values; Init
 * reads five Int32s, then three strings, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TodayNoticeObj : CsvBase
{
	public string mylook;
	public int jump_to_uid;
	public string desc_1;
	public string desc_2;
	public int begin_time;
	public int end_time;
	public int over;
	public override void Build()
	{
	
	}

}
public class TodayNoticeObj_c
{
	public static void Init( TodayNoticeObj _csv,System.IO.BinaryReader _br )
	{
		_csv.begin_time = _br.ReadInt32();
		_csv.end_time = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.jump_to_uid = _br.ReadInt32();
		_csv.over = _br.ReadInt32();
		_csv.desc_1 = _br.ReadString();
		_csv.desc_2 = _br.ReadString();
		_csv.mylook = _br.ReadString();
		_csv.Fix();

	}
}
