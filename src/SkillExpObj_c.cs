/*
 * Reads ID, level, skill_exp and skill_id as four ints in that order, then calls Fix.
 */
using System.IO;

public class SkillExpObj_c {
    public static void Init(SkillExpObj _csv, BinaryReader _br){//Init
        _csv.ID = _br.ReadInt32(); //ID
        _csv.level = _br.ReadInt32(); //level
        _csv.skill_exp = _br.ReadInt32(); //skill_exp
        _csv.skill_id = _br.ReadInt32(); //skill_id
 
    _csv.Fix();

    }
}
