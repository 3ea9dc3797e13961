using UnityEngine;

/// <summary>
///	HeroSpringBoneObj
/// </summary>
public class HeroSpringBoneObj : CsvBase
{
	/// <summary>
	/// Each array is read as a count followed by that many strings, so it may be empty but is never
	/// null.
	/// </summary>
	public string name;//名称
	public string[] all_bones;//骨骼下载地址1~all_bones
	public string[] bone_collider;//身体碰撞体1~bone_collider
	public string[] bone_content;//身体骨骼挂点1~bone_content
	public string[] collider;//简易碰撞体1~collider
	public string[] collider_pos;//骨骼碰撞坐标1~collider_pos



    public HeroSpringBoneObj()
    {
    }

    public override void Build()
    {
    }
}
