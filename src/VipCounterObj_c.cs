/// <summary>
/// Fills a VipCounterObj from a binary reader by reading three ints in a fixed order, then calls
/// Fix.
/// </summary>
public  class VipCounterObj_c {
	public VipCounterObj_c(){}

	public static void Init(VipCounterObj _csv, System.IO.BinaryReader _br)
	{

        _csv.function_type = _br.ReadInt32();

        _csv.ID = _br.ReadInt32();

        _csv.limit_count = _br.ReadInt32();

		_csv.Fix();
	}
}
