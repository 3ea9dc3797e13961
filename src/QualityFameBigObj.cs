/// <summary>
/// Holds one hero quality step: level, star and colour codes, attack, defence and hp totals as
/// floats, and point and cost ints; Build derives nothing.
/// </summary>
public class QualityFameBigObj : CsvBase
{
    public string hero_name;
    public int quality_lv;
    public int quality_star;
    public string quality_lv_translate;
    public int quality_colour;
    public string mylook;
    public bool lv_max;
    public int level;
    public float hp_total;
    public float atk_total;
    public float def_total;
    public int firststrike_now;
    public int skill_point;
    public int reborn_cost;

    public override void Build()
    {
    }
}
