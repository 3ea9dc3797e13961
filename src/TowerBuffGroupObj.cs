/*
 * Holds one tower buff record; Init reads is_rate as a Boolean, five Int32 scalars, a
 * count-prefixed value array and four strings, then calls Fix.
 */
using jalvonia.game.common.manager;

public class TowerBuffGroupObj : CsvBase
{
	public int group_id;
	public int buff_type;
	public string attribute_name_mylook;
	public int[] value;
	public bool is_rate;
	public int drop_rate;
	public int buff_target;
	public string buff_art_title;
	public string buff_icon;
	public string buff_content;
	public override void Build()
	{
	
	}

}
public class TowerBuffGroupObj_c
{
	public static void Init( TowerBuffGroupObj _csv,System.IO.BinaryReader _br )
	{
		// ReadBoolean consumes one byte, and any nonzero byte reads as true.
		_csv.is_rate = _br.ReadBoolean();
		_csv.buff_target = _br.ReadInt32();
		_csv.buff_type = _br.ReadInt32();
		_csv.drop_rate = _br.ReadInt32();
		_csv.group_id = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		// The length of value is whatever count the record holds, including 0.
		int _lena = _br.ReadInt32();
		_csv.value = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.value[i] = _br.ReadInt32();

		}
		_csv.attribute_name_mylook = _br.ReadString();
		_csv.buff_art_title = _br.ReadString();
		_csv.buff_content = _br.ReadString();
		_csv.buff_icon = _br.ReadString();
		_csv.Fix();

	}
}
