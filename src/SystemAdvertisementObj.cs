/*
 * Holds one advertisement config record and fills it from a binary stream, reading six Int32
 * fields and then two length-prefixed strings before calling Fix.
 */
using jalvonia.game.common.manager;

public class SystemAdvertisementObj : CsvBase
{
	public int type_id;
	public string desc;
	public string resource;
	public int rule;
	public int start_day;
	public int end_day;
	public int load_banner_from_server;
	public override void Build()
	{
	
	}

}
public class SystemAdvertisementObj_c
{
	public static void Init( SystemAdvertisementObj _csv,System.IO.BinaryReader _br )
	{
		// The reads follow the stored layout rather than declaration order, so reordering any line
		// would misalign every later field.
		_csv.end_day = _br.ReadInt32();
		_csv.ID = _br.ReadInt32();
		_csv.load_banner_from_server = _br.ReadInt32();
		_csv.rule = _br.ReadInt32();
		_csv.start_day = _br.ReadInt32();
		_csv.type_id = _br.ReadInt32();
		_csv.desc = _br.ReadString();
		_csv.resource = _br.ReadString();
		_csv.Fix();

	}
}
