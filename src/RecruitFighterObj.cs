/// <summary>
/// Holds a recruit entry's hero_id, ui_id, award_items string and display texts; Build is empty.
/// </summary>
public class RecruitFighterObj : CsvBase
{
    public string award_items;
    public int hero_id;
    public string time_text;
    public string introduce_text;
    public string desc_text;
    public int ui_id;

    public override void Build()
    {
    }
}
