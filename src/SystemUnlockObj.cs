/*
 * Holds one system-unlock config record filled by Init from a binary stream (a Boolean, five
 * Int32s, three strings, then a count-prefixed string array), plus a static property that pulls a
 * day value from record 10905's system_unlock_lv entries.
 */
using game.modules.guild;

public class SystemUnlockObj : CsvBase
{
	public string system_name_mylook;
	public string system_name;
	public string system_icon;
	public int system_show_lv;
	public string[] system_unlock_lv;
	public bool system_unlock_observe;
	public int system_order;
	public int system_unlock_animation;
	public int system_priority;
	public override void Build()
	{
	
	}

    /// <summary>
    /// 获取公会战系统解锁时间
    /// </summary>
    public static int GetGuildBattleUnlockDay
    {
        get
        {
            // Scans the parsed entries in order and returns the second item of the first entry
            // whose first item parses to 4; for example, an entry of "4" and "3" gives 3. With no
            // such entry the result is 0, and a non-numeric item makes int.Parse throw
            // FormatException.
            var rec = StaticData.GetData<SystemUnlockObj>(10905);
            var sortTimelist = GuildCommonUse.TransConfig(rec.system_unlock_lv);
            for (int i = 0; i < sortTimelist.Count; i++)
            {
                if (int.Parse(sortTimelist[i][0]) == 4)
                    return int.Parse(sortTimelist[i][1]);
            }
            return 0;
        }
    }
}
public class SystemUnlockObj_c
{
	public static void Init( SystemUnlockObj _csv,System.IO.BinaryReader _br )
	{
		_csv.system_unlock_observe = _br.ReadBoolean();
		_csv.ID = _br.ReadInt32();
		_csv.system_order = _br.ReadInt32();
		_csv.system_priority = _br.ReadInt32();
		_csv.system_show_lv = _br.ReadInt32();
		_csv.system_unlock_animation = _br.ReadInt32();
		_csv.system_icon = _br.ReadString();
		_csv.system_name = _br.ReadString();
		_csv.system_name_mylook = _br.ReadString();
		int _lena = _br.ReadInt32();
		_csv.system_unlock_lv = new string[_lena];
		for( int i = 0;i < _lena;i++ )
		{
			_csv.system_unlock_lv[i] = _br.ReadString();

		}
		_csv.Fix();

	}
}
