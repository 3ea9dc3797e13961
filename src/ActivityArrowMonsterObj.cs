using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

/// <summary>
/// One archery target type. This is plain data, and Build parses nothing.
/// </summary>
public class ActivityArrowMonsterObj : CsvBase {
    public string my_look; /// my_look 怪物名称
    public int model_id; /// model_id 模型/投掷物 模型ID
    public int normal_point; /// normal_point 普通箭得分
    public int special_point; /// special_point 爆头箭得分
    public float move_speed; /// move_speed 速度
    public int energy; /// energy 召唤技能能量(击杀得分) 无则为0
    public string name; /// name 箭上显示的名称
    public int self_eff_id; /// self_eff_id 怪物携带的特效ID 特效表
    public int run_eff_id; /// run_eff_id 怪物移动时挂在脚下
    public int jump_eff_id; /// jump_eff_id 怪物攻击时跳跃触发
    public int die_sound; /// die_sound 死亡音效
    public int headshot_sound; /// headshot_sound 爆头音效
	
	public ActivityArrowMonsterObj() {
	}
	
    public override void Build() {
    }

}

public class ActivityArrowMonsterObj_c {
    public ActivityArrowMonsterObj_c() {}
    /// <summary>
    /// The ints in name order (with ID among them), then move_speed as the only float, then the two
    /// strings. Any change here must match the file writer.
    /// </summary>
    public static void Init( ActivityArrowMonsterObj _csv, BinaryReader _br ) {
        _csv.die_sound = _br.ReadInt32();
        _csv.energy = _br.ReadInt32();
        _csv.headshot_sound = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.jump_eff_id = _br.ReadInt32();
        _csv.model_id = _br.ReadInt32();
        _csv.normal_point = _br.ReadInt32();
        _csv.run_eff_id = _br.ReadInt32();
        _csv.self_eff_id = _br.ReadInt32();
        _csv.special_point = _br.ReadInt32();
        _csv.move_speed = _br.ReadSingle();
        _csv.my_look = _br.ReadString();
        _csv.name = _br.ReadString();
        _csv.Fix();
    }
}
