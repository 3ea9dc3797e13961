using UnityEngine;

/// <summary>
///	LoadingResouceObj
/// </summary>
public class LoadingResouceObj : CsvBase
{
	public string comments;//注释
	public string[] images;//图片资源列表
	/// <summary>
	/// The rate arrays are read as separate count-prefixed lists, so their lengths are not forced
	/// to match images or each other.
	/// </summary>
	public int[] base_rate;//常驻出现概率
	public int[] level_clear;//限时出现概率1
	public int[] rate_change_1;//全清通关变概率
	public int[] hero_get;//限时出现概率2
	public int[] rate_change_2;//解锁武将变概率


    
    public LoadingResouceObj()
    {
    }

    public override void Build()
    {
    }
}
