/// <summary>
///	MainRightNoticeObj
/// </summary>
public class MainRightNoticeObj : CsvBase
{
	public string my_look;//策划名
	public int type;//类型
	public int open_lv;//开启等级
	public int end_lv;//关闭等级
	public int[] cycle_time;//时间周期
	public string open_time;//开启时间
	public string end_time;//关闭时间
	public int effect;//播放特效
	public string state;//默认状态
	public int special_type;//特别功能索引
	public string icon;//通知图标
	public string npc_image;//黑星立绘
	/// <summary>
	/// This is a float, although only 0 and 1 are described.
	/// </summary>
	public float is_turn;//0:右,1:左
	public string npc_effect;//npc特效
	public string title;//标题
	public string artWord;//艺术字
	public string text;//内容
	public int sound;//播放语音
	public int condition;//功能达成情况
    

    public MainRightNoticeObj()
    {
    }

    public override void Build()
    {
    }
}
