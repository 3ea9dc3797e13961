/*
 * Holds a four-field record; Init reads three Int32s, one float and one string in stream order,
 * then calls Fix.
 */
using jalvonia.game.common.manager;

public class TestObj : CsvBase
{
	public int begin;
	public string formt;
	public float robot_power_k;
	public int rebot_x_max;
	public override void Build()
	{
	
	}

}
public class TestObj_c
{
	public static void Init( TestObj _csv,System.IO.BinaryReader _br )
	{
		_csv.begin = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.rebot_x_max = _br.ReadInt32();
		_csv.robot_power_k = _br.ReadSingle();
		_csv.formt = _br.ReadString();
		_csv.Fix();

	}
}
