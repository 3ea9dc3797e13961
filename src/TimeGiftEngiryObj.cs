/*
 * Holds a record with engiry_amout and engiry_time; Init reads engiry_amout and ID as Int32s, then
 * engiry_time as a string, and calls Fix.
 */
using jalvonia.game.common.manager;

public class TimeGiftEngiryObj : CsvBase
{
	public string engiry_time;
	public int engiry_amout;
	public override void Build()
	{
	
	}

}
public class TimeGiftEngiryObj_c
{
	public static void Init( TimeGiftEngiryObj _csv,System.IO.BinaryReader _br )
	{
		_csv.engiry_amout = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.engiry_time = _br.ReadString();
		_csv.Fix();

	}
}
