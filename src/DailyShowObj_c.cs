/// <summary>
/// Fills a DailyShowObj row from a binary stream: ID, then is_open, show_ID and unlockId as
/// count-prefixed int arrays, then activity_name, banner_name and intro_daily as count-prefixed
/// string arrays, then Fix. Every array reads its own count, so the six arrays may differ in
/// length; for example, show_ID could have 3 entries and banner_name 2. Code that indexes them in
/// parallel must check each length.
/// </summary>
public class DailyShowObj_c
{
    public static void Init(DailyShowObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        int is_openLen = _br.ReadInt32();
        _csv.is_open = new int[is_openLen];
        for (int i = 0; i < is_openLen; i++)
        {
             _csv.is_open[i] = _br.ReadInt32();
        }
        int show_IDLen = _br.ReadInt32();
        _csv.show_ID = new int[show_IDLen];
        for (int i = 0; i < show_IDLen; i++)
        {
             _csv.show_ID[i] = _br.ReadInt32();
        }
        int unlockIdLen = _br.ReadInt32();
        _csv.unlockId = new int[unlockIdLen];
        for (int i = 0; i < unlockIdLen; i++)
        {
             _csv.unlockId[i] = _br.ReadInt32();
        }
        int activity_nameLen = _br.ReadInt32();
        _csv.activity_name = new string[activity_nameLen];
        for (int i = 0; i < activity_nameLen; i++)
        {
             _csv.activity_name[i] = _br.ReadString();
        }
        int banner_nameLen = _br.ReadInt32();
        _csv.banner_name = new string[banner_nameLen];
        for (int i = 0; i < banner_nameLen; i++)
        {
             _csv.banner_name[i] = _br.ReadString();
        }
        int intro_dailyLen = _br.ReadInt32();
        _csv.intro_daily = new string[intro_dailyLen];
        for (int i = 0; i < intro_dailyLen; i++)
        {
             _csv.intro_daily[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
