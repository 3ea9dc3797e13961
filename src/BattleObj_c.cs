/*
 * Defines BattleObj and a reader that takes battle_type, ID and scene as three Int32 values in
 * name order, then calls Fix.
 */
using System.IO;

public class BattleObj_c
{
    public static void Init(BattleObj _csv,BinaryReader _br)
    {
        _csv.battle_type = _br.ReadInt32();//battle_type
        _csv.ID = _br.ReadInt32();//ID
        _csv.scene = _br.ReadInt32();//scene
        _csv.Fix();
    }
}
public class BattleObj : CsvBase { public BattleObj(){} 	public override void Build(){}  
	public int battle_type ;
	public int scene ;
}
