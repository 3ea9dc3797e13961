/*
 * Wraps a SkillObj config row at a given level. The target area, count and type are copied into
 * fields that level_change entries and buff-driven changes can overwrite. updateAttributeCover
 * runs at construction and on every Level change: getChangeAttributeList picks the highest
 * level_change entry whose level is at or below the skill's level, and its (type, value) pairs are
 * applied only when its target id is this skill. BuffDataDic starts empty and is filled by the
 * code that builds the skill trees.
 */
using game.common;
using System;
using System.Collections.Generic;

namespace game.data
{
    public class SkillData
    {
        public SkillObj skillObj;
        public int skillId;//技能在SkillObj中的id怪物和主角分别加1w和2w的偏移值， 每个不同id的技能是两组数据模型问题

        private int _level;//等级
        private int _target_area;//目标范围   SkillTargetArea表ID（vip技能表id）
        private int _target_num;//目标数量    
        private int _target_type;//目标类型  SkillTargetType表ID

        private Dictionary<int, BuffData> _buffDataDic = new Dictionary<int, BuffData>();

        /// <summary>
        /// Target fields are copied before updateAttributeCover, so level changes apply on top of
        /// the config values.
        /// </summary>
        public SkillData(int skillId, int level)
        {
            this.skillId = skillId;
            this.skillObj = StaticData.GetData<SkillObj>(skillId);
            _level = level;

            _target_area = skillObj.target_area;
            _target_num = skillObj.target_num;
            _target_type = skillObj.target_type;
            updateAttributeCover();
        }

        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
                // Fields are not reset to config first, so a value changed at an earlier level
                // stays unless the new entry overwrites it.
                updateAttributeCover();
            }
        }

        public int Target_area
        {
            get
            {
                return _target_area;
            }
        }

        public int Target_num
        {
            get
            {
                return _target_num;
            }
        }

        public int Target_type
        {
            get
            {
                return _target_type;
            }

        }

        public Dictionary<int, BuffData> BuffDataDic
        {
            get
            {
                return _buffDataDic;
            }
        }

        /** 技能增幅 */
        public double Attack_rate
        { get { return this.skillObj.attack_rate + this.skillObj.attack_rate_k * _level + this.skillObj.attack_rate_b; } }

        /** 技能附值 */
        public double Attack_value
        { get { return this.skillObj.attack_value + this.skillObj.attack_value_k * _level + this.skillObj.attack_value_b; } }

        /// <summary>
        /// 改变技能属性：1 目标范围，2 目标数量，3 目标类型
        /// </summary>
        /// <param name="attributeType">Attribute.</param>
        public void ChangeSkillAttribute(int attributeType, int result)
        {
            if (attributeType == 1)
            {
                _target_area = result;
            }
            else if (attributeType == 2)
            {
                _target_num = result;
            }
            else if (attributeType == 3)
            {
                _target_type = result;
            }
            else
            {
                SuperDebug.LogError("策划同志，你想改变技能的什么属性呢 " + attributeType);
            }
        }

        private void updateAttributeCover()
        {
            //更新技能属性覆盖值
            string[] changeAttModle = getChangeAttributeList();
            if (changeAttModle.Length > 0)
            {
                // Entries read "level%targetSkillId%…%type%value…". Index 2 is not read here.
                int targetSkillId = int.Parse(changeAttModle[1]);
                if (targetSkillId == this.skillObj.ID)
                {
                    for (int i = 4; i < changeAttModle.Length; i += 2)
                    {
                        int type = int.Parse(changeAttModle[i - 1]);
                        int calculation = int.Parse(changeAttModle[i]);
                        ChangeSkillAttribute(type, calculation);
                    }
                }
                else
                {
                    SuperDebug.LogError("技能改变的属性不是技能本身，请策划查看下配置表 " + targetSkillId);
                }
            }
        }

        /*获取该技能对应的等级中的改变的属性和计算值 */
        private string[] getChangeAttributeList()
        {
            // Scans from the end and returns the first entry at or below the current level. With
            // entries for levels 1, 5 and 10 and level 7, the level 5 entry is chosen, provided
            // the entries are in ascending order.
            for (int i = this.skillObj.level_change.Length - 1; i >= 0; i--)
            {
                string[] change = skillObj.level_change[i].Split('%');
                int level = int.Parse(change[0]);
                if (level <= this.Level)
                {
                    return change;
                }
            }
            // An empty array means there is no change for this level.
            string[] list = new string[0];
            return list;
        }
        /*获取技能描述 */
        public string GetDesc()
        {
            return TextCsv.Load(skillObj.desc_id_skill);
        }
    }
}
