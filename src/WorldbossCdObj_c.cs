/// <summary>
/// Reads cost before ID from the stream, then calls Fix.
/// </summary>
public  class WorldbossCdObj_c {
	public WorldbossCdObj_c(){}

	public static void Init(WorldbossCdObj _csv, System.IO.BinaryReader _br)
	{

        _csv.cost = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

		_csv.Fix();
	}
}
