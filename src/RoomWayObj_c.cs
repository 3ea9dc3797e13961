/*
 * Fills a RoomWayObj with ID, name and name_me, then the param string array as a count followed by
 * that many strings, then calls Fix.
 */
using System.IO;

public class RoomWayObj_c {
    public static void Init(RoomWayObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.name = _br.ReadString(); //name
        _csv.name_me = _br.ReadString(); //name_me
        {//param [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.param = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.param[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
