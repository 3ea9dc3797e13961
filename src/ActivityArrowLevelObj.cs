/*
 * Describes one level of the arrow activity and turns its text-encoded table cells into lookup
 * structures. ActivityArrowLevelObj_c.Init fills the raw fields from binary, and Build then parses
 * the '%'-separated strings into expanded weight lists, spawn paths and a tag probability map.
 * Build reads Length on the string arrays that Init assigns, so it has to run after Init or it
 * throws NullReferenceException. Parsing uses int.Parse and float.Parse, which throw on a
 * malformed cell, so one bad entry stops the whole row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using DG.Tweening;
using MsgPb;
using game.data;

public class ActivityArrowLevelObj : CsvBase {
    public string desc_myLook; /// desc_myLook 描述说明
    public int scene_id; /// scene_id 场景 场景表
    public int bg_sound; /// bg_sound 背景音效 音效表
    public int loop_sound; /// loop_sound 循环音效 音效表
    public int one_arrow_kill_two_sound; /// one_arrow_kill_two_sound 一箭双雕触发音效 音效表
    public int one_arrow_kill_three_sound; /// one_arrow_kill_three_sound 一箭三雕音效 音效表
    public int[] preload_sound; /// preload_sound 预加载音效 音效表id
    public float[] camera_position; /// camera_position 相机位置
    public float[] player_position; /// player_position 玩家位置
    public bool big_skill_kill_all; /// big_skill_kill_all 召唤技能是否只杀击中的怪物 0：否，1：是
    public int big_skill_maxEnergy; /// big_skill_maxEnergy 召唤技能最大能量值
    public int big_skill_time; /// big_skill_time 召唤技能持续时间(s)
    public float big_skill_time_speed; /// big_skill_time_speed 召唤技能作用时间流速(1为现实时间1s游戏内1s)
    public string[] big_skill_monster_weight; /// big_skill_monster_weight 召唤技能召唤怪物权重 怪物ID%权重(千分比)
    public string[] monster_birth_target; /// monster_birth_target 怪物出生点和目标点 怪物出生点x%怪物出生点y%怪物出生点z%怪物目标点x%怪物目标点y%怪物目标点z%（监听的触发事件标签：怪物类型标签）
    public string[] monster_weight; /// monster_weight 怪物权重 怪物ID%权重(千分比)
    public string[] tag_event_probability; /// tag_event_probability 触发事件概率 事件标签%概率(千分比)
    public float refresh_monster_interval; /// refresh_monster_interval 普通模式生成怪物时间间隔
    public float big_skill_refresh_monster_interval; /// big_skill_refresh_monster_interval 技能模式生成怪物时间间隔
    public int monster_count_limit; /// monster_count_limit 自然场景最多怪物数量
    public int max_fire; /// max_fire 最大子弹数
    public int max_count; /// max_count 最大连发数
    public int shot_timeinterval; /// shot_timeinterval 射击时间间隔(ms)
    public int skill_shot_timeinterval; /// skill_shot_timeinterval 技能模式射击时间间隔(ms)

    /// <summary>
    /// Event tag to probability, parsed from tag_event_probability; the value is the number written
    /// in the cell, per-mille by the column's note, and is not scaled to 0..1 here.
    /// </summary>
    public Dictionary<string, float> tagEventProbability;
    /// <summary>
    /// Monster ids repeated once per unit of weight, built from monster_weight, so a uniformly
    /// random index lands on each id in proportion to its weight.
    /// </summary>
    public List<int> monsterWeight;
    /// <summary>
    /// Same expansion as monsterWeight, built from big_skill_monster_weight for the summon skill.
    /// </summary>
    public List<int> bigSkillMonsterWeight;
    /// <summary>
    /// One spawn path per monster_birth_target entry, kept in table order.
    /// </summary>
    public List<MonsterPosition> monsterPosition;

    public ActivityArrowLevelObj() {
	}
	
    public override void Build() {
        monsterWeight = new List<int>();
        int totalWeight = 0;
        // Each entry is 'id%weight'. Example: '101%3' and '102%1' give [101, 101, 101, 102] with a
        // total of 4. A weight of zero or below adds no entries, and a negative one also lowers
        // the running total.
        for (int i = 0, max = monster_weight.Length; i < max; i++) {
            string[] str = monster_weight[i].Split('%');
            int id = int.Parse(str[0]);
            int weight = int.Parse(str[1]);
            totalWeight += weight;
            for (int j = 0; j < weight; j++) {
                monsterWeight.Add(id);
            }
        }
        // An over-limit sum is only logged; the expanded list is still kept in full.
        if (totalWeight > 200) {
            SuperDebug.LogErrorFormat("ActivityArrowLevelObj.monster_weight权重和请勿大于200,totalWeight:{0}", totalWeight);
        }

        totalWeight = 0;
        bigSkillMonsterWeight = new List<int>();
        for (int i = 0, max = big_skill_monster_weight.Length; i < max; i++)
        {
            string[] str = big_skill_monster_weight[i].Split('%');
            int id = int.Parse(str[0]);
            int weight = int.Parse(str[1]);
            totalWeight += weight;
            for (int j = 0; j < weight; j++)
            {
                bigSkillMonsterWeight.Add(id);
            }
        }
        if (totalWeight > 200)
        {
            SuperDebug.LogErrorFormat("ActivityArrowLevelObj.big_skill_monster_weight权重和请勿大于200,totalWeight:{0}", totalWeight);
        }

        // Each entry is 'bx%by%bz%tx%ty%tz' followed by any number of event tags. Example:
        // '0%0%10%0%0%2%left%fast' gives begin (0,0,10), target (0,0,2) and tags {left, fast}.
        monsterPosition = new List<MonsterPosition>();
        for (int i = 0, max = monster_birth_target.Length; i < max; i++)
        {
            string[] str = monster_birth_target[i].Split('%');
            Vector3 beginPosition = new Vector3(float.Parse(str[0]), float.Parse(str[1]), float.Parse(str[2]));
            Vector3 targetPosition = new Vector3(float.Parse(str[3]), float.Parse(str[4]), float.Parse(str[5]));

            // Tokens from index 6 on are the tags this path responds to. Repeated tags collapse in
            // the set, and an entry with exactly six tokens gets an empty set. An entry with fewer
            // than six tokens throws IndexOutOfRangeException above.
            HashSet<string> responsiveEventTag = new HashSet<string>();
            for (int j = 6; j< str.Length;j++)
            {
                responsiveEventTag.Add(str[j]);
            }
            monsterPosition.Add(new MonsterPosition(beginPosition, targetPosition, responsiveEventTag));
        }
        tagEventProbability = new Dictionary<string, float>();
        for (int i = 0, max = tag_event_probability.Length; i < max;i++)
        {
            string[] str = tag_event_probability[i].Split('%');
            // Each entry is 'tag%value'. Dictionary.Add throws ArgumentException if the same tag
            // appears twice, and an entry without '%' throws on str[1].
            tagEventProbability.Add(str[0], float.Parse(str[1]));
        }
    }

    /// <summary>
    /// Spawn point, destination and event-tag set for one path. As a struct it is copied by value,
    /// but every copy points to the same HashSet.
    /// </summary>
    public struct MonsterPosition {
        public Vector3 beginPosition;
        public Vector3 targetPosition;
        public HashSet<string> responsiveEventTag;

        public MonsterPosition(Vector3 _beginPosition, Vector3 _targetPosition, HashSet<string> _responsiveEventTag)
        {
            beginPosition = _beginPosition;
            targetPosition = _targetPosition;
            responsiveEventTag = _responsiveEventTag;
        }
    }
}

public class ActivityArrowLevelObj_c {
    public ActivityArrowLevelObj_c() {}
    /// <summary>
    /// Reads the row in a fixed layout: the bool, the thirteen integers, the int array, the three
    /// floats, the two float arrays, the string and the four string arrays, each group in name
    /// order. Every array is an Int32 length followed by its elements, and Fix is called last.
    /// </summary>
    public static void Init( ActivityArrowLevelObj _csv, BinaryReader _br ) {
        _csv.big_skill_kill_all = _br.ReadBoolean();
        _csv.bg_sound = _br.ReadInt32();
        _csv.big_skill_maxEnergy = _br.ReadInt32();
        _csv.big_skill_time = _br.ReadInt32();
        _csv.ID = _br.ReadInt32();
        _csv.loop_sound = _br.ReadInt32();
        _csv.max_count = _br.ReadInt32();
        _csv.max_fire = _br.ReadInt32();
        _csv.monster_count_limit = _br.ReadInt32();
        _csv.one_arrow_kill_three_sound = _br.ReadInt32();
        _csv.one_arrow_kill_two_sound = _br.ReadInt32();
        _csv.scene_id = _br.ReadInt32();
        _csv.shot_timeinterval = _br.ReadInt32();
        _csv.skill_shot_timeinterval = _br.ReadInt32();

        int array_size_preload_sound;
        array_size_preload_sound = _br.ReadInt32();
        _csv.preload_sound = new int[ array_size_preload_sound ];
        for( int i = 0; i < array_size_preload_sound; ++i ) {
            _csv.preload_sound[ i ] = _br.ReadInt32();
        }
        _csv.big_skill_refresh_monster_interval = _br.ReadSingle();
        _csv.big_skill_time_speed = _br.ReadSingle();
        _csv.refresh_monster_interval = _br.ReadSingle();

        // camera_position and player_position are kept as flat float arrays of whatever length the
        // data gives; nothing here groups them into vectors.
        int array_size_camera_position;
        array_size_camera_position = _br.ReadInt32();
        _csv.camera_position = new float[ array_size_camera_position ];
        for( int i = 0; i < array_size_camera_position; ++i ) {
            _csv.camera_position[ i ] = _br.ReadSingle();
        }

        int array_size_player_position;
        array_size_player_position = _br.ReadInt32();
        _csv.player_position = new float[ array_size_player_position ];
        for( int i = 0; i < array_size_player_position; ++i ) {
            _csv.player_position[ i ] = _br.ReadSingle();
        }
        _csv.desc_myLook = _br.ReadString();

        int array_size_big_skill_monster_weight;
        array_size_big_skill_monster_weight = _br.ReadInt32();
        _csv.big_skill_monster_weight = new string[ array_size_big_skill_monster_weight ];
        for( int i = 0; i < array_size_big_skill_monster_weight; ++i ) {
            _csv.big_skill_monster_weight[ i ] = _br.ReadString();
        }

        int array_size_monster_birth_target;
        array_size_monster_birth_target = _br.ReadInt32();
        _csv.monster_birth_target = new string[ array_size_monster_birth_target ];
        for( int i = 0; i < array_size_monster_birth_target; ++i ) {
            _csv.monster_birth_target[ i ] = _br.ReadString();
        }

        int array_size_monster_weight;
        array_size_monster_weight = _br.ReadInt32();
        _csv.monster_weight = new string[ array_size_monster_weight ];
        for( int i = 0; i < array_size_monster_weight; ++i ) {
            _csv.monster_weight[ i ] = _br.ReadString();
        }

        int array_size_tag_event_probability;
        array_size_tag_event_probability = _br.ReadInt32();
        _csv.tag_event_probability = new string[ array_size_tag_event_probability ];
        for( int i = 0; i < array_size_tag_event_probability; ++i ) {
            _csv.tag_event_probability[ i ] = _br.ReadString();
        }
        _csv.Fix();
    }
}
