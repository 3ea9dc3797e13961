/*
 * Holds a record with an on value and a name key; Init reads ID, system_on, then
 * system_name_mylook, and calls Fix.
 */
using jalvonia.game.common.manager;

public class SystemInterfaceJumpObj : CsvBase
{
	public string system_name_mylook;
	public int system_on;
	public override void Build()
	{
	
	}

}
public class SystemInterfaceJumpObj_c
{
	public static void Init( SystemInterfaceJumpObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.system_on = _br.ReadInt32();
		_csv.system_name_mylook = _br.ReadString();
		_csv.Fix();

	}
}
