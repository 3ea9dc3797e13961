/*
 * Reads ID, then celebrate_rate as an Int32 count and values, then celebrate_test as a count and
 * strings, and calls Fix. The two counts are read independently, so nothing here forces the arrays
 * to have the same length.
 */
using System.IO;
public class PvpRankingSentenceObj_c
{
    public static void Init( PvpRankingSentenceObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        {
            int _len  = _br.ReadInt32();
            _csv.celebrate_rate = new int[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.celebrate_rate[i] = _br.ReadInt32(); 
            }
        }
        {
            int _len  = _br.ReadInt32();
            _csv.celebrate_test = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.celebrate_test[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
