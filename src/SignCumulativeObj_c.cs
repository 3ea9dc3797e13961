/*
 * Fills a SignCumulativeObj with ID and then cumulative_list, read as an Int32 count followed by
 * that many length-prefixed strings, then Fix.
 */
using System.IO;

public class SignCumulativeObj_c {
    public static void Init(SignCumulativeObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        {//cumulative_list [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.cumulative_list = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.cumulative_list[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
