/// <summary>
/// Holds one operate activity row: a show flag, the unlock, rank and jump ids, and text, texture,
/// icon and prefab names; Build leaves it unchanged.
/// </summary>
public class OperateActivityObj : CsvBase
{
    public string activity_desc_myLook;
    public int activity_unlock_funcId;
    public bool activity_is_show_to_OA_view;
    public int activity_rank_id;
    public string activity_name;
    public string activity_desc;
    public string activity_time_desc;
    public string activity_texture;
    public string activity_icon;
    public string label_icon;
    public int activity_jump_funcId;
    public string activity_page_prefab;

    public override void Build()
    {
    }
}
