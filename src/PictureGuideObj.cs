/// <summary>
/// Holds a picture guide's mark, title and image names; Build is empty.
/// </summary>
public class PictureGuideObj : CsvBase
{
    public string mark_string;
    public string[] guide_images;
    public string title_name;

    public override void Build()
    {
    }
}
