/// <summary>
/// Reads the ID, then the float ratio via ReadSingle as four bytes, then a count-prefixed string
/// list into blood_volume, then calls Fix.
/// </summary>
public  class WorldbossHpCoefficientObj_c {
	public WorldbossHpCoefficientObj_c(){}

	public static void Init(WorldbossHpCoefficientObj _csv, System.IO.BinaryReader _br)
	{

        _csv.ID = _br.ReadInt32();

        _csv.victory_defeat_ratio = _br.ReadSingle();
		int blood_volumelen = _br.ReadInt32();
		_csv.blood_volume = new string[blood_volumelen];
		for (int i = 0; i < blood_volumelen; i++)
			_csv.blood_volume[i] = _br.ReadString();

		_csv.Fix();
	}
}
