/*
 * Reads six Int32s (24 bytes) with ID third, then desc_bag and desc_item, then drop_coin and
 * drop_item as count-prefixed string arrays, coin first, and calls Fix. Both arrays hold strings,
 * so swapping the two array reads would silently exchange coins and items.
 */
using System.IO;
public class RollBoxSmallDropObj_c
{
    public static void Init( RollBoxSmallDropObj _csv, System.IO.BinaryReader _br )
    {
        _csv.drop_item_type = _br.ReadInt32();
        _csv.drop_level_limit = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.item_list_id = _br.ReadInt32();
        _csv.preview_type = _br.ReadInt32();
        _csv.small_bag_id = _br.ReadInt32();
        _csv.desc_bag = _br.ReadString();
        _csv.desc_item = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.drop_coin = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.drop_coin[i] = _br.ReadString(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.drop_item = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.drop_item[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
