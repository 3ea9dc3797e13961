using UnityEngine;

/// <summary>
///	HeroStarObj
/// </summary>
public class HeroStarObj : CsvBase
{
	public string name;//武将星级名称
	public int star_type;//星级类型
	/// <summary>
	/// star_max is read as the first byte of the record, before any int.
	/// </summary>
	public bool star_max;//是否满级
	public int addstar_fragment;//升星消耗碎片
	public int addstar_money;//升星消耗关卡钻石
	public float growth_atk;//武将攻击成长系数
	public float growth_def;//武将防御成长系数
	public float growth_hp;//武将生命成长系数
	public float star_atk_value;//升到这个星级上升攻击值
	public float star_def_value;//升到这个星级上升防御值
	public float star_hp_value;//升到这个星级上升生命值
	public int star_add_firstattack;//星级附带先攻值
	public int skill_point;//技能升级点

    public HeroStarObj()
    {
    }

    public override void Build()
    {
    }
}
