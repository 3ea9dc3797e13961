/*
 * Holds one hero configuration row: display text, fashion, fragment and sound ids, anger and
 * revive values, skill ids and combat parameters. HeroObj_c.Init fills the plain fields from a
 * binary stream and ends with Fix, which is empty here. Build then turns the skill_common and
 * skill_hold ids into SkillObj references through StaticData.GetData, so the skill table has to be
 * loaded before Build runs. GetConfigAttribute maps an AttributeType to one stored numeric field.
 * getHeroType derives a grouping number from ID.
 */
using UnityEngine;

/// <summary>
///	HeroObj
/// </summary>
public class HeroObj : CsvBase
{
	public int nameId;//动态文字Id
	public string name_mylook;//策划名
	public string position;//定位
	public int default_fashion_id;//默认时装id
	/// <summary>
	/// This field and the other array fields are filled by HeroObj_c.Init from count-prefixed data.
	/// After loading, a row with no entries has an empty array here, not null.
	/// </summary>
	public int[] hero_fashion_id;//武将时装id
	public string name;//武将名字
	public string cv_name;//CV名称
	/// <summary>
	/// Read with BinaryReader.ReadBoolean, so the column's 1 becomes true and 0 becomes false.
	/// </summary>
	public bool can_attack;//英雄是否允许被攻击 [0]允许攻击 [1]禁止攻击
	public string[] bikini_list;//武将大图ID表
	public int hero_anger_pve;//挑战副本怒气值
	public int hero_anger_pvp;//竞技场怒气值
	public int hero_anger_dwa;//DWA怒气值
	public int kill_target_energy;//击杀目标回怒
	public int myself_effect;//带入无需支付金额
	public int level;//暂时为武将品质
	public bool canBeHold;//能否被持
	public int quality_id;//品质id
	public int star;//星级
	public int sex;//性别 0.男 1.女
	public int aptitude;//资质等级
	public int aptitude_color;//资质颜色
	public int aptitude_emoji_id;//资质表情ID，对应spine动画表情武将id-invitation_id.json
	public int society_exchange_get_fragment_count;//社团集换该武将碎片可让渡份数
	public string society_exchange_send_fragment_award;//社团集换卡池赠送让渡卡片表
	public float aptitude_gain;//资质改变几率
	public string firstly_icon;//头像
	public int sound_effect;//特效音效ID
	public string fight_boss_des;//遭遇boss触发台词
	public string card_detail;//武将简介
	public string fight_boss_local;//遭遇BOSS战得，表情位置
    /// <summary>
    /// Has no description column, but GetConfigAttribute returns it for AttributeType.cup like the
    /// rate fields.
    /// </summary>
    public int cup;
	public int weight;//体重
	public int height;//身高
	public int pai;//广告牌数
	public int fragment_id;//碎片ID
	public int fragment_compound;//合成所需碎片数量
	public int resolve_fragment;//分解获取碎片数量
	public int scroll_id;//必杀技卷轴id
	public int career;//职业
	public int career_numerical;//职业数值
	public int[] fate;//关联武将
	public int[] gene_type;//基因类型
	public float[] gene_rotate_zb;//基因中播
	public int[] equipment;//衣服界面装备-要登场的勋章
	public float revive_rate;//复活概率
	public float revive_hp_rate;//复活加血比例
	public int revive_hp_value;//复活加血值 -10000为HOOK
	public float revive_energy_rate;//复活增加怒气比例
	public float revive_energy_total_rate;//复活怒气比
	public int revive_energy_value;//复活加怒气值 -10000为HOOK
	public int skill_common;//普通技能
	public float skill_common_up;//普通技能伤害加成比例
	public float skill_common_down;//普通技能伤害减免比例
	public int skill_little;//小技能
	public float skill_little_up;//小技能伤害加成比例
	public float skill_little_down;//小技能伤害减免比例
	public float skill_little_rate;//小技能伤害加成比例
	public int skill_big;//必杀技
	public float skill_big_up;//必杀技技能伤害加成比例
	public float skill_big_down;//必杀技技能伤害减免比例
	public int skill_hold;//可被持技能
	public float hold_rate;//持技比率
	public float breakhold_rate;//抑制比率
	public int card_skill_observe;//观察结算页技能展示
	/// <summary>
	/// attack, attack_k and attack_b are kept as separate raw values, and no formula in this class
	/// combines them.
	/// </summary>
	public float attack;//攻击生成公式主属性值
	public float attack_k;//攻击生成公式系数
	public float attack_b;//攻击生成公式常数
	public float defance;//防御生成公式主属性值
	public float defance_k;//防御生成公式系数
	public float defance_b;//防御生成公式常数
	public float hp;//生命生成公式主属性值
	public float hp_k;//生命生成公式系数
	public float hp_b;//生命生成公式b常数
	public int action_first;//战前出手抢占初始值
	public float crit;//基础暴击值
	public float crit_intensity;//暴击增伤比例
	public float offset_crit;//基础会心一击减益
	public float block;//格当值
	public float block_intensity;//格当增伤比例
	public float offset_block;//基础看破减伤
	public float hold_intensity;//持技增幅
	public float final_atk;//最终结算角色元属性攻击
	public float final_def;//最终结算角色元属性防御
	public float final_hp;//最终结算角色元属性生命
	public float control;//控制概率
	public float anti_control;//控制抵抗概率
	public float back_blood_rate;//回血相关
	public float out_blood_rate;//吸血比率
	public float cure_rate;//治疗相关
	public float reflect_hurt_rate;//反伤比例
	public float attack_addition_rate;//破甲攻击比例
	public float hurt_addition_rate;//破防攻击比例
	public int attack_addition_value;//攻击破甲比率
	public int hurt_addition_value;//攻击破防比率
	public float energy_up_rate;//增怒百分比
	public float energy_down_rate;//减怒百分比
	public float pvp_final_atk;//竞技场伤害增加
	public float pvp_final_def;//竞技场伤害减免
	public string describe;//描述
    public int slot;//武将装备槽
	public float career_final_atk;//(万比)相性绝对增伤比例
	public float career_final_def;//(万比)相性绝对减伤比例
	public float career_restraint_k;//相性压制系数
	public float career_under_restraint_k;//相性被压制系数
	public float attacked_per_round;//每回合被联合攻击
	public float skill_big_adjustment;//抑制必杀调整参数
	public int sound_entry_id;//入场语音
	public int sound_victory_id;//胜利语音
	public int[] sound_hero_battle_id;//战斗录音ID
	public int[] special_hit;//走位编号参数
	public float career_skill_common_hit;//普通技能相性增伤
	public float career_skill_little_hit;//小技能能相性增伤
	public float career_skill_big_hit;//必杀技能相性增伤
	public float career_transform_harm_rate;//相性融合伤害加成
	public float career_attack_times;//职业伤害倍数
	public float career_round;//职业环分
	public float career_be_hit_times;//职业受击倍数
	public float[] combo_time;//连击间隔时间
	public float camera_time;//镜头延时
	public int[] pvp_combo_rate;//竞技场连击倍率
	public float kill_times;//击杀目标扣BUFF层数
	public float skill_absolute_k;//主公技能绝对值压制系数
	public float skill_absolute_b;//主公技能绝对值压制常数
	public int[] boss_pose;//招募boss姿势
	public float[] rollcard_pose;//看牌动态姿势
	public string reborn_say;//转生之后，第一次登场台词
	public float career_attack_times_wrong_position;//(万比)职业伤害倍数_错位(高位打低位增幅)万份比倍数
	public float career_round_wrong_position;//(万比)职业环分倍数_错位(低位打高位减幅)万份比倍数
	public float career_be_hit_times_wrong_position;//(万比)职业受击倍数_错位(高位打低位弱化)万份比倍数
	public int hero_position_punishment;//落位攻击惩罚
    public int ladder_hero;
    public int ladder_hero_new;//武将擂台备战武将图标
    public int array;//职业图标标记
    /// <summary>
    /// Build assigns skill_common_obj and skill_hold_obj. skill_little_obj, skill_big_obj,
    /// skill_maxbig_obj and the two arrays are not set anywhere in this class, so they stay null
    /// here.
    /// </summary>
    public SkillObj skill_common_obj;
    public SkillObj skill_little_obj;
    public SkillObj skill_big_obj;
    public SkillObj skill_maxbig_obj;
    public SkillObj skill_hold_obj;
    public SkillObj[] skill_passivity_obj_list;
    public SkillObj[] skill_halo_obj_list;

    /// <summary>
    /// Leaves every field at its default value. The values come later from HeroObj_c.Init, which
    /// writes into an existing instance.
    /// </summary>
    public HeroObj()
    {
    }

    /// <summary>
    /// Empty override. HeroObj_c.Init calls it after the last field is read, so any per-row
    /// adjustment placed here sees a fully loaded row.
    /// </summary>
    public override void Fix()
    {

    }

    /// <summary>
    /// 获取英雄种类
    /// </summary>
    /// <returns></returns>
    public int getHeroType() 
    {
        // Integer division drops the last three digits: ID 12345 gives 12, any ID from 0 to 999
        // gives 0, and -1500 gives -1 because division truncates toward zero.
        return ID / 1000;
    }

    /// <summary>
    /// Must run after the SkillObj table is loaded, because it looks skills up by id. An id of 0 or
    /// less means no skill and yields a null reference.
    /// </summary>
    public override void Build()
    {
        // Only strictly positive ids are looked up; for 0 and negative values StaticData is not
        // called at all.
        if (skill_common > 0)
        {
            this.skill_common_obj = StaticData.GetData<SkillObj>(this.skill_common);
        }
        else {
            // Setting null explicitly clears any reference left by an earlier Build when the id is
            // now 0 or less.
            this.skill_common_obj = null;
        }
        if (this.skill_hold >0)
        {
            this.skill_hold_obj = StaticData.GetData<SkillObj>(this.skill_hold);
        }
        else
        {
            this.skill_hold_obj = null;
        }
    }


    /// <summary>
    /// Returns the raw configured number widened to double. Int fields convert exactly, while float
    /// fields keep only float precision, so a stored 0.1f comes back as about 0.100000001, not 0.1.
    /// </summary>
    public double GetConfigAttribute(game.common.AttributeType attributeType)
    {
        switch (attributeType)
        {
            // attack, defence and hp return the main formula values (attack, defance, hp), not
            // their _k or _b parts.
            case game.common.AttributeType.attack:
                return this.attack;
            case game.common.AttributeType.defence:
                return this.defance;
            case game.common.AttributeType.hp:
                return this.hp;
            case game.common.AttributeType.crit_rate:
                return this.crit;
            case game.common.AttributeType.offset_crit_rate:
                return this.offset_crit;
            case game.common.AttributeType.offset_block_rate:
                return this.offset_block;
            case game.common.AttributeType.block_rate:
                return this.block;
            case game.common.AttributeType.crit_intensity:
                return this.crit_intensity;
            case game.common.AttributeType.block_intensity:
                return this.block_intensity;
            case game.common.AttributeType.final_atk:
                return this.final_atk;
            case game.common.AttributeType.final_def:
                return this.final_def;
            case game.common.AttributeType.final_hp:
                return this.final_hp;
            // Several AttributeType names differ from the field they read: control_rate reads
            // control, and out_of_control reads anti_control.
            case game.common.AttributeType.control_rate:
                return this.control;
            case game.common.AttributeType.out_of_control:
                return this.anti_control;
            case game.common.AttributeType.back_blood_rate:
                return this.back_blood_rate;
            case game.common.AttributeType.cure_rate:
                return this.cure_rate;
            case game.common.AttributeType.action_first:
                return this.action_first;
            // angry_value always returns the PVE anger value, so hero_anger_pvp and hero_anger_dwa
            // cannot be reached through this method.
            case game.common.AttributeType.angry_value:
                return this.hero_anger_pve;
            case game.common.AttributeType.skill_common_up:
                return this.skill_common_up;
            case game.common.AttributeType.skill_common_down:
                return this.skill_common_down;
            case game.common.AttributeType.skill_little_up:
                return this.skill_little_up;
            case game.common.AttributeType.skill_little_down:
                return this.skill_little_down;
            case game.common.AttributeType.skill_big_up:
                return this.skill_big_up;
            case game.common.AttributeType.skill_big_down:
                return this.skill_big_down;
            case game.common.AttributeType.attack_addition_rate:
                return this.attack_addition_rate;
            case game.common.AttributeType.hurt_addition_rate:
                return this.hurt_addition_rate;
            case game.common.AttributeType.attack_addition_value:
                return this.attack_addition_value;
            case game.common.AttributeType.hurt_addition_value:
                return this.hurt_addition_value;
            case game.common.AttributeType.energy_up_rate:
                return this.energy_up_rate;
            case game.common.AttributeType.energy_down_rate:
                return this.energy_down_rate;
            case game.common.AttributeType.cup:
                return this.cup;
            case game.common.AttributeType.revive_rate:
                return this.revive_rate;
            case game.common.AttributeType.revive_hp_rate:
                return this.revive_hp_rate;
            case game.common.AttributeType.revive_hp_value:
                return this.revive_hp_value;
            case game.common.AttributeType.revive_energy_rate:
                return this.revive_energy_rate;
            case game.common.AttributeType.revive_energy_total_rate:
                return this.revive_energy_total_rate;
            case game.common.AttributeType.revive_energy_value:
                return this.revive_energy_value;
            case game.common.AttributeType.skill_little_rate:
                return this.skill_little_rate;
            case game.common.AttributeType.hold_rate:
                return this.hold_rate;
            // anti_hold_rate reads breakhold_rate.
            case game.common.AttributeType.anti_hold_rate:
                return this.breakhold_rate;

            case game.common.AttributeType.career_final_atk:
                return this.career_final_atk;
            case game.common.AttributeType.career_final_def:
                return this.career_final_def;

            // redamage_rate reads reflect_hurt_rate.
            case game.common.AttributeType.redamage_rate:
                return this.reflect_hurt_rate;

            case game.common.AttributeType.pvp_final_atk:
                return this.pvp_final_atk;
            case game.common.AttributeType.pvp_final_def:
                return this.pvp_final_def;
            case game.common.AttributeType.out_blood_rate:
                return this.out_blood_rate;
            case game.common.AttributeType.hold_intensity:
                return this.hold_intensity;

            // Any AttributeType without a case logs an error and returns 0. From the result alone,
            // a caller cannot tell a missing mapping from a configured zero.
            default:
                {
                    SuperDebug.LogError("获取配置静态属性出错,想要获取一个没有的属性值 : " + attributeType);
                    return 0;
                }

        }
    }
}
