/// <summary>
/// Reads ID as an Int32 and initial as a 4-byte float, then calls Fix.
/// </summary>
public class DwaBetObj_c
{
    public static void Init(DwaBetObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.initial = _br.ReadSingle();
        _csv.Fix();
    }
}
