/*
 * Holds one DwaBattlePatternObj row: an int probability and six strings, including the three
 * pattern_effect_ fields; Build is empty.
 */
using UnityEngine;

public class DwaBattlePatternObj : CsvBase
{
    public string name;
    public string pattern_effect_sex;
    public string pattern_effect_career;
    public string pattern_effect_attribute;
    public int probability;
    public string desc;
    public string desc1;

    public override void Build()
    {
    }
}
