/*
 * Holds one skill level row: skill id, level and the skill_exp value; Build adds nothing.
 */
using UnityEngine;

public class SkillExpObj : CsvBase
{
    

    public int skill_id;//必须与挂接skil表的sill_get字段定义一致;
    public int level;//level;
    public int skill_exp;//skill_exp;
    public SkillExpObj() { }

    public override void Build()
    {
    }
}
