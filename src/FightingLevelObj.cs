//战力计算表
public class FightingLevelObj : CsvBase {
    public float average_level_k;//平均等级的系数
    public float qianpaifukong_career_k;//职业加成系数
    public float defense_career_k;//职业加成系数
    public float attack_career_k;//职业加成系数
    public float houpaifukong_career_k;//职业加成系数
    public float Standard_hero_career_k;//标准英雄职业加成
    public float Standard_hero_atk;//标准人战力值
    public float Standard_hero_hp;//标准英雄价值值
    public float Standard_hero_def;//标准英雄防御价值
    public float Standard_hero_crit;//标准英雄暴击概率价值
    public float Standard_hero_decrit;//标准英雄反暴概率价值
    public float Standard_hero_block;//标准英雄格挡概率价值
    public float Standard_hero_offset_block;//标准英雄会心概率价值
    public float Standard_hero_hold_rate;//标准英雄控制命中价值
    public float Standard_hero_control_rate;//标准英雄控制抵挡价值
    public float Standard_hero_anti_control;//标准英雄控制免疫价值
    public float Standard_hero_skill_little;//标准英雄技能威力价值
    public float Standard_hero_final_atk;//标准英雄功击力价值
    public float Standard_hero_final_def;//标准英雄物防力价值
    public float Standard_hero_crit_intensity;//标准英雄会心效果价值
    public float Standard_hero_block_intensity;//标准英雄格挡效果价值
    public float Standard_hero_cure_intensity;//标准英雄复活价值
    public float Standard_hero_blood_rate;//标准英雄吸血价值
    public float Standard_hero_common_up;//标准英雄受大普加成价值
    public float Standard_hero_common_down;//标准英雄予大普减低价值
    public float Standard_hero_big_up;//标准英雄受大爆加成价值
    public float Standard_hero_big_down;//标准英雄予大爆减低价值
    public float Standard_hero_skill_little_up;//标准英雄技能威力提升价值
    public float Standard_hero_skill_little_down;//标准英雄技能威力降低价值
    public float Standard_hero_attack_addition_rate;//标准英雄攻击增加倍率价值
    public float Standard_hero_hurt_addition_rate;//标准英雄受击伤害增加倍率价值
    public float Standard_hero_attack_addition_value;//标准英雄攻击增加数量价值
    public float Standard_hero_hurt_addition_value;//标准英雄收击伤害增加数量价值
    public FightingLevelObj() { }
    public override void Build() {
    }
}

public class FightingLevelObj_c {
    public FightingLevelObj_c() { }
    public static void Init(FightingLevelObj _csv, System.IO.BinaryReader _br) {
        // ID is the only Int32 in the record. All 33 remaining fields are 4-byte floats, so one
        // record is 4 + 33 × 4 = 136 bytes.
        _csv.ID = _br.ReadInt32();
        // Floats are read in case-insensitive alphabetical order, not declaration order. The five
        // career coefficients (attack, average_level, defense, houpaifukong, qianpaifukong) sort
        // before "Standard", so they come first.
        _csv.attack_career_k = _br.ReadSingle();
        _csv.average_level_k = _br.ReadSingle();
        _csv.defense_career_k = _br.ReadSingle();
        _csv.houpaifukong_career_k = _br.ReadSingle();
        _csv.qianpaifukong_career_k = _br.ReadSingle();
        _csv.Standard_hero_anti_control = _br.ReadSingle();
        _csv.Standard_hero_atk = _br.ReadSingle();
        _csv.Standard_hero_attack_addition_rate = _br.ReadSingle();
        _csv.Standard_hero_attack_addition_value = _br.ReadSingle();
        _csv.Standard_hero_big_down = _br.ReadSingle();
        _csv.Standard_hero_big_up = _br.ReadSingle();
        _csv.Standard_hero_block = _br.ReadSingle();
        _csv.Standard_hero_block_intensity = _br.ReadSingle();
        _csv.Standard_hero_blood_rate = _br.ReadSingle();
        // Standard_hero_career_k is read here, between blood_rate and common_down, because of
        // alphabetical order. In the declarations it is the first Standard_hero field.
        _csv.Standard_hero_career_k = _br.ReadSingle();
        _csv.Standard_hero_common_down = _br.ReadSingle();
        _csv.Standard_hero_common_up = _br.ReadSingle();
        _csv.Standard_hero_control_rate = _br.ReadSingle();
        _csv.Standard_hero_crit = _br.ReadSingle();
        _csv.Standard_hero_crit_intensity = _br.ReadSingle();
        _csv.Standard_hero_cure_intensity = _br.ReadSingle();
        _csv.Standard_hero_decrit = _br.ReadSingle();
        _csv.Standard_hero_def = _br.ReadSingle();
        _csv.Standard_hero_final_atk = _br.ReadSingle();
        _csv.Standard_hero_final_def = _br.ReadSingle();
        _csv.Standard_hero_hold_rate = _br.ReadSingle();
        _csv.Standard_hero_hp = _br.ReadSingle();
        _csv.Standard_hero_hurt_addition_rate = _br.ReadSingle();
        _csv.Standard_hero_hurt_addition_value = _br.ReadSingle();
        _csv.Standard_hero_offset_block = _br.ReadSingle();
        _csv.Standard_hero_skill_little = _br.ReadSingle();
        _csv.Standard_hero_skill_little_down = _br.ReadSingle();
        _csv.Standard_hero_skill_little_up = _br.ReadSingle();
        // A new float column must be read at the same position it occupies in the stream.
        // Otherwise every later value, and Fix, sees misaligned data.
        _csv.Fix();
    }
}
