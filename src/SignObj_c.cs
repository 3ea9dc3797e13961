/*
 * Reads ID, then item_list as a count followed by that many strings, and calls Fix once the list
 * is full.
 */
using System.IO;

public class SignObj_c {
    public static void Init(SignObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        {//item_list [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.item_list = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.item_list[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
