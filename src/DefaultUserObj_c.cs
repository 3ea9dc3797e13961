/// <summary>
/// Fills a DefaultUserObj row from a binary stream: eight ints with ID first and the user_ fields
/// in alphabetical order, then user_default_autograph, then attack_station_hero and initialize_hero
/// as count-prefixed string arrays, then Fix. The ints are not read in declaration order, since
/// user_lv is declared first but read seventh, so new columns must follow the stream order.
/// </summary>
public class DefaultUserObj_c
{
    public static void Init(DefaultUserObj _csv, System.IO.BinaryReader _br)
    {
        _csv.ID = _br.ReadInt32();
        _csv.user_count_num = _br.ReadInt32();
        _csv.user_diamond_num = _br.ReadInt32();
        _csv.user_energy = _br.ReadInt32();
        _csv.user_exp = _br.ReadInt32();
        _csv.user_head_default = _br.ReadInt32();
        _csv.user_lv = _br.ReadInt32();
        _csv.user_vip_lv = _br.ReadInt32();
        _csv.user_default_autograph = _br.ReadString();
        int attack_station_heroLen = _br.ReadInt32();
        _csv.attack_station_hero = new string[attack_station_heroLen];
        for (int i = 0; i < attack_station_heroLen; i++)
        {
             _csv.attack_station_hero[i] = _br.ReadString();
        }
        int initialize_heroLen = _br.ReadInt32();
        _csv.initialize_hero = new string[initialize_heroLen];
        for (int i = 0; i < initialize_heroLen; i++)
        {
             _csv.initialize_hero[i] = _br.ReadString();
        }
        _csv.Fix();
    }
}
