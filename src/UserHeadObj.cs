/*
 * Holds one user head record; Init reads head_hero_id and ID as Int32s, three strings, then a
 * count-prefixed beblock_conditon string array, and calls Fix.
 */
using jalvonia.game.common.manager;

public class UserHeadObj : CsvBase
{
	public string user_head_icon;
	public string[] beblock_conditon;
	public string user_head_fight;
	public int head_hero_id;
	public string room_hero;
	public override void Build()
	{
	
	}

}
public class UserHeadObj_c
{
	public static void Init( UserHeadObj _csv,System.IO.BinaryReader _br )
	{
		// head_hero_id precedes ID in the stream, so ID is the second Int32 rather than the first.
		_csv.head_hero_id = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.room_hero = _br.ReadString();
		_csv.user_head_fight = _br.ReadString();
		_csv.user_head_icon = _br.ReadString();
		int _lena = _br.ReadInt32();
		_csv.beblock_conditon = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.beblock_conditon[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
