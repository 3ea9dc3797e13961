/*
 * Holds a record of ID plus one rebot_quality string, which Init reads in that order before
 * calling Fix.
 */
using jalvonia.game.common.manager;

public class TowerUserLevelObj : CsvBase
{
	public string rebot_quality;
	public override void Build()
	{
	
	}

}
public class TowerUserLevelObj_c
{
	public static void Init( TowerUserLevelObj _csv,System.IO.BinaryReader _br )
	{
		_csv.ID = _br.ReadInt32();
		_csv.rebot_quality = _br.ReadString();
		_csv.Fix();

	}
}
