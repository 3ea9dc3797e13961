/// <summary>
/// Reads ID, unlock_vip, then an Int32 count and that many buy_price values into the row, then
/// calls Fix.
/// </summary>
public class DailyPoolItemObj_c
{
    public static void Init(DailyPoolItemObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.unlock_vip = _br.ReadInt32();
        int buy_priceLen = _br.ReadInt32();
        _csv.buy_price = new int[buy_priceLen];
        for (int i = 0; i < buy_priceLen; i++)
        {
             _csv.buy_price[i] = _br.ReadInt32();
        }
        _csv.Fix();
    }
}
