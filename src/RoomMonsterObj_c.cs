/*
 * Fills a RoomMonsterObj with six ints, ID first and max_score before min_score, then ai_icon
 * before ai_title, then calls Fix.
 */
using System.IO;

public class RoomMonsterObj_c {
    public static void Init(RoomMonsterObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.level = _br.ReadInt32(); //level
        _csv.level_id = _br.ReadInt32(); //level_id
        _csv.max_score = _br.ReadInt32(); //max_score
        _csv.min_score = _br.ReadInt32(); //min_score
        _csv.small_level = _br.ReadInt32(); //small_level
        _csv.ai_icon = _br.ReadString(); //ai_icon
        _csv.ai_title = _br.ReadString(); //ai_title
 
    _csv.Fix();

    }
}
