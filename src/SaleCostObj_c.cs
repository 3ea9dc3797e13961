/*
 * Reads the inherited ID, whose column comment names another field, then the hero_fate_cost string
 * array as a count plus strings, then Fix.
 */
using System.IO;

public class SaleCostObj_c {
    public static void Init(SaleCostObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //hero_is_finish
        {//hero_fate_cost [ JsonField ( AsArray = true , SplitString = '=' ) ]
        int len=_br.ReadInt32();
        _csv.hero_fate_cost = new string[len];
        for(int i = 0; i< len ; i++){
           _csv.hero_fate_cost[i]= _br.ReadString();
        }
        }
 
    _csv.Fix();

    }
}
