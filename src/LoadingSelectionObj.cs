using UnityEngine;

/// <summary>
///	LoadingSelectionObj
/// </summary>
public class LoadingSelectionObj : CsvBase
{
	public int situation_id;//情景id
	public string comments;//注释
	public int resouce_id;//资源id
	public int special_type;//特效类型
	public int special_type_value;//特效参数
	/// <summary>
	/// tips is a count-prefixed string array, empty when the count is 0.
	/// </summary>
	public string[] tips;//可获取武将情报

    
    public LoadingSelectionObj()
    {
    }

    public override void Build()
    {
    }
}
