/// <summary>
/// Holds one PVP rank title row: ranking_title and rank_celebrate ints, rank name and number text,
/// promotion text, and picture and prefab names.
/// </summary>
public class PvpRankingTitleObj : CsvBase
{
    public int ranking_title;
    public string ranking_title_picture;
    public string ranking_title_picture_little;
    public string ranking_title_prefabs;
    public string ranking_promotion;
    public string rank_num;
    public string rank_name;
    public int rank_celebrate;

    public override void Build()
    {
    }
}
