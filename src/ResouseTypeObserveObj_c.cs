/*
 * Reads ID, observe_level and shop_use_item_id, then observe_level_num as an Int32 count and
 * values, then five strings from currency_icon to observe_icon_name, and calls Fix. The int array
 * sits between the ints and the strings in the data.
 */
using System.IO;
public class ResouseTypeObserveObj_c
{
    public static void Init( ResouseTypeObserveObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.observe_level = _br.ReadInt32();
        _csv.shop_use_item_id = _br.ReadInt32();
        {
            int _len  = _br.ReadInt32();
            _csv.observe_level_num = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.observe_level_num[i] = _br.ReadInt32(); 
            }
        }
        _csv.currency_icon = _br.ReadString();
        _csv.my_look = _br.ReadString();
        _csv.observe_detail = _br.ReadString();
        _csv.observe_icon = _br.ReadString();
        _csv.observe_icon_name = _br.ReadString();
        _csv.Fix();
    }
}
