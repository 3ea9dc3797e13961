/*
 * Reads ID and percentage, then condition_desc and name, then two count-prefixed string arrays,
 * condition before item, and calls Fix. Each array is an Int32 count followed by that many
 * length-prefixed strings, and a count of 0 gives an empty array.
 */
using System.IO;
public class RebornObj_c
{
    public static void Init( RebornObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.percentage = _br.ReadInt32();
        _csv.condition_desc = _br.ReadString();
        _csv.name = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.condition = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.condition[i] = _br.ReadString(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.item = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.item[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
