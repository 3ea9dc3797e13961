/*
 * Holds a system-state record; Init reads ID and system_on as Int32s, then system_name_mylook as a
 * length-prefixed string, and calls Fix.
 */
using jalvonia.game.common.manager;

public class SystemStateObj : CsvBase
{
	public string system_name_mylook;
	public int system_on;
	public override void Build()
	{
	
	}

}
public class SystemStateObj_c
{
	public static void Init( SystemStateObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.system_on = _br.ReadInt32();
		_csv.system_name_mylook = _br.ReadString();
		_csv.Fix();

	}
}
