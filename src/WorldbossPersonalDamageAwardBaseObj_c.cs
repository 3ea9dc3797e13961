/// <summary>
/// Reads base_value, then day, then ID as ints, then calls Fix.
/// </summary>
public  class WorldbossPersonalDamageAwardBaseObj_c {
	public WorldbossPersonalDamageAwardBaseObj_c(){}

	public static void Init(WorldbossPersonalDamageAwardBaseObj _csv, System.IO.BinaryReader _br)
	{

        _csv.base_value = _br.ReadInt32();

        _csv.day = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

		_csv.Fix();
	}
}
