/*
 * Reads buycount and ID, then desc and welfare_text_id, then award as an Int32 count followed by
 * that many strings, and calls Fix. award is the array that NationalWelfareObj.Build parses.
 */
using System.IO;
public class NationalWelfareObj_c
{
    public static void Init( NationalWelfareObj _csv, System.IO.BinaryReader _br )
    {
        _csv.buycount = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.desc = _br.ReadString();
        _csv.welfare_text_id = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.award = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.award[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
