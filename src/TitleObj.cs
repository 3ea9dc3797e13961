/*
 * Holds one title config record: a name, an icon and description texts, attribute string lists,
 * and integer settings. Init reads nine Int32 scalars, two count-prefixed int arrays, seven
 * strings, then two count-prefixed string arrays, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TitleObj : CsvBase
{
	public string name;
	public int type;
	public string obtaincondition;
	public int mail_id;
	public string[] permanentattribute;
	public string[] wearattribute;
	public int nature;
	public int indate;
	public string icon;
	public string dec1;
	public string dec2;
	public string dec3;
	public string dec4;
	public int currencytype;
	public int itemposition;
	public int achievement_id;
	public int system_type;
	public int[] compare;
	public int[] number;
	public override void Build()
	{
	
	}

}
public class TitleObj_c
{
	public static void Init( TitleObj _csv,System.IO.BinaryReader _br )
	{
		_csv.achievement_id = _br.ReadInt32();
		_csv.currencytype = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.indate = _br.ReadInt32();
		_csv.itemposition = _br.ReadInt32();
		_csv.mail_id = _br.ReadInt32();
		_csv.nature = _br.ReadInt32();
		_csv.system_type = _br.ReadInt32();
		_csv.type = _br.ReadInt32();
		// compare and number are read as separate arrays with their own counts, so nothing here
		// keeps their lengths equal.
		int _lena = _br.ReadInt32();
		_csv.compare = new int[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.compare[i] = _br.ReadInt32();

		}
		int _lenb = _br.ReadInt32();
		_csv.number = new int[_lenb];
		for( int i = 0;i < _lenb;i++ )
		{
			_csv.number[i] = _br.ReadInt32();

		}
		_csv.dec1 = _br.ReadString();
		_csv.dec2 = _br.ReadString();
		_csv.dec3 = _br.ReadString();
		_csv.dec4 = _br.ReadString();
		_csv.icon = _br.ReadString();
		_csv.name = _br.ReadString();
		_csv.obtaincondition = _br.ReadString();
		// The string arrays come after all plain strings in the stream; an empty list is stored as
		// a count of 0 and yields an empty array.
		int _lenc = _br.ReadInt32();
		_csv.permanentattribute = new string[_lenc];
		for( int i = 0;i < _lenc;i++ )
		{
			_csv.permanentattribute[i] = _br.ReadString();

		}
		int _lend = _br.ReadInt32();
		_csv.wearattribute = new string[_lend];
		for( int i = 0;i < _lend;i++ )
		{
			_csv.wearattribute[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
