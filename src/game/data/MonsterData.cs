/*
 * Holds a monster's configuration and battle state; attributes, skills and model all come from a
 * MonsterObj row. The level constructor sets _level, loads the config, then initSkillData reads
 * the three tree_level entries in the order talent (index 2), little skill (index 1) and big skill
 * (index 0). It builds SkillData and BuffData objects and applies each buff's level-based changes
 * to earlier points. In battle, initBattleData restores saved anger and hp. changeHp and
 * changeAngerNum clamp _damageHp and _currentAnger and dispatch events to the battle view.
 * canBigSkill allows the big skill only at full anger, and then only if the config flag is set or
 * the round is listed.
 */
using Assets.Scripts.lib.superFunction;
using game.common;
using game.common.manager;
using game.modules.battle;
using game.modules.battle.buff;
using game.modules.fashion;
using MsgPb;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace game.data
{
    public class MonsterData : BaseRoleData
    {
        /** 怪物配置 */
        public MonsterObj monsterObj;
        /** 当前怪物的资源数据 */
        public FashionData m_monsterFashionData;
        /** 怪物等级 */
        protected int _level;
        /// <summary>
        /// 怪物剩余生命值，只在主线关卡时使用，每场战斗结束保存怪物剩余血量。
        /// </summary>
        public double saveLeftHp = -1;   //怪物血量
        /// <summary>
        /// A negative value means nothing is saved; initBattleData applies each value only when it
        /// is 0 or more.
        /// </summary>
        public int saveAnger = -1;      //怪物怒气

        /// <summary>
        /// Leaves monsterObj, skills and the buff containers unset, for subclasses that fill them
        /// in themselves.
        /// </summary>
        public MonsterData()
        {
        }

        /// 根据怪物ID和等级构建怪物信息
        public MonsterData(int monsterId, int level)
        {
            // Set before initSkillData, because the common and hold skills are created at Level.
            _level = level;
            monsterObj = StaticData.GetData<MonsterObj>(monsterId);

            initSkillData();

            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
            m_monsterFashionData = new FashionData(monsterObj.fashion_id);
        }


        /// <summary>
        /// Each tree_level entry reads "treeId%level0%level1%…", one level per point_group index.
        /// For example, "5003%1%0%2" loads point 0 at level 1, skips point 1 and loads point 2 at
        /// level 2. The entry needs one more part than the tree has points.
        /// </summary>
        protected virtual void initSkillData()
        {
            // An id of 0 or less means no such skill, and the field is left as it was.
            if (monsterObj.skill_common > 0)
            {
                skillCommonData = new SkillData(monsterObj.skill_common, Level);
            }
            if (monsterObj.skill_hold > 0)
            {
                skillHoldData = new SkillData(monsterObj.skill_hold, Level);
            }
            // An empty tree_level skips all three trees; otherwise at least three entries are
            // needed.
            if (monsterObj.tree_level.Length > 0)
            {
                string bigSkillAndBuffTreeLevel = monsterObj.tree_level[2];
                string[] points = bigSkillAndBuffTreeLevel.Split('%');
                int skillPointId = int.Parse(points[0]);
                SkillModelObj skillByBigBuffKindObj = StaticData.GetData<SkillModelObj>(skillPointId);
                for (int i = 0; i < skillByBigBuffKindObj.point_group.Length; i++)
                {
                    string[] spGroup = skillByBigBuffKindObj.point_group[i].Split('%');
                    // Every talent tree point is treated as a buff, so the type at index 1 is not
                    // checked here.
                    int buffId = int.Parse(spGroup[2]);
                    int buffLevel = int.Parse(points[i + 1]);
                    if (buffLevel <= 0) continue;
                    BuffData buffData = new BuffData(buffId, buffLevel);
                    if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                    {
                        // Dictionary.Add throws if the same buff id reaches either dictionary
                        // twice.
                        haloBuffDataDic.Add(buffId, buffData);
                    }
                    else if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(buffId, buffData);
                    }
                    else
                    {
                        SuperDebug.LogError("天赋树里面为什么会有普通buff，策划赶紧去查一下什么情况！！！ " + buffId);
                    }
                    // Change lists give the target id at index 1, then (type, value) pairs at
                    // indices 3 and 4, 5 and 6, and so on. A trailing unpaired entry is not read.
                    string[] changeAttModle = buffData.GetChangeAttributeList();
                    if (changeAttModle.Length > 0)
                    {
                        // The target must already be in the halo or talent dictionaries. If it is
                        // missing, an error is logged and its changes are skipped.
                        int targetBuffId = int.Parse(changeAttModle[1]);
                        // The talent tree is processed first, so the only buffs these lookups can
                        // find are earlier talent points.
                        BuffData targetBuffData = null;
                        if (haloBuffDataDic.ContainsKey(targetBuffId))
                        {
                            targetBuffData = haloBuffDataDic[targetBuffId];
                        }
                        else if (talentBuffDataDic.ContainsKey(targetBuffId))
                        {
                            targetBuffData = talentBuffDataDic[targetBuffId];
                        }
                        else
                        {
                            SuperDebug.LogError("改变的buffId在天赋树之前的的节点找不到，请策划查看下配置表 " + targetBuffId);
                        }

                        for (int n = 4; targetBuffData != null && n < changeAttModle.Length; n += 2)
                        {
                            int type = int.Parse(changeAttModle[n - 1]);
                            // Buff changes are parsed as float, while skill changes below use
                            // int.Parse, so skill change values must be whole numbers.
                            float calculation = float.Parse(changeAttModle[n]);
                            targetBuffData.ChangeSkillAttribute(type, calculation);
                        }
                    }
                }
                //小技能和buff树
                string smallSkillAndBuffTreeLevel = monsterObj.tree_level[1];
                SuperDebug.Log("smallSkillAndBuffTree : " + smallSkillAndBuffTreeLevel);
                string[] littleSkillAndBuffPoints = smallSkillAndBuffTreeLevel.Split('%');
                int littleSkillAndBuffPointId = int.Parse(littleSkillAndBuffPoints[0]);
                SkillModelObj skillByLittleAndBuffKindObj = StaticData.GetData<SkillModelObj>(littleSkillAndBuffPointId);
                for (int i = 0; i < skillByLittleAndBuffKindObj.point_group.Length; i++)
                {
                    string[] spGroup = skillByLittleAndBuffKindObj.point_group[i].Split('%');
                    // Index 1 of the point decides between a skill point and a buff point.
                    bool isSkillPoint = int.Parse(spGroup[1]) == (int)POINT_TYPE.POINT_SKILL;
                    if (isSkillPoint)
                    {
                        int skillId = int.Parse(spGroup[2]);
                        int skillLevel = int.Parse(littleSkillAndBuffPoints[i + 1]);
                        // A skipped skill point leaves skillLittleData unset. Any buff point with
                        // a level above 0 then needs a loaded skill point earlier in this tree.
                        if (skillLevel <= 0) continue;
                        skillLittleData = new SkillData(skillId, skillLevel);
                    }
                    else
                    {
                        SuperDebug.Log("buffId : " + spGroup[2]);
                        int buffId = int.Parse(spGroup[2]);
                        int buffLevel = int.Parse(littleSkillAndBuffPoints[i + 1]);
                        if (buffLevel <= 0) continue;
                        BuffData buffData = new BuffData(buffId, buffLevel);
                        // Added to the skill's own dictionary before any change lookup, so later
                        // buff points in this tree can target it.
                        skillLittleData.BuffDataDic.Add(buffId, buffData);
                        if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                        {
                            haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                        }
                        if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                        {
                            talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                        }
                        string[] changeAttModle = buffData.GetChangeAttributeList();
                        if (changeAttModle.Length > 0)
                        {
                            // Index 2 of the change list decides whether the change targets the
                            // little skill itself or one of its buffs.
                            bool type = int.Parse(changeAttModle[2]) == (int)POINT_TYPE.POINT_SKILL;
                            if (type)
                            {
                                int skillId = int.Parse(changeAttModle[1]);
                                // A mismatched skill id is only logged, and the changes are still
                                // applied to skillLittleData.
                                if (skillLittleData.skillObj.ID != skillId)
                                {
                                    SuperDebug.LogError("小技能树后面的buff节点改变的技能不是主技能节点，策划请检查配置 " + skillId);
                                }
                                for (int n = 4; n < changeAttModle.Length; n += 2)
                                {
                                    int skillType = int.Parse(changeAttModle[n - 1]);
                                    int skillCalculation = int.Parse(changeAttModle[n]);
                                    // SkillData reads type 1 as target area, 2 as target count and
                                    // 3 as target type.
                                    skillLittleData.ChangeSkillAttribute(skillType, skillCalculation);
                                }
                            }
                            else
                            {
                                int targetBuffId = int.Parse(changeAttModle[1]);
                                // Only buffs already in this skill's dictionary, that is earlier
                                // points of the little tree, can be changed.
                                if (skillLittleData.BuffDataDic.ContainsKey(targetBuffId))
                                {
                                    //这样做是默认 小技能树后面的buff改变的属性值都是小技能树前面的技能树
                                    BuffData targetBuffData = skillLittleData.BuffDataDic[targetBuffId];
                                    for (int n = 4; n < changeAttModle.Length; n += 2)
                                    {
                                        int buffType = int.Parse(changeAttModle[n - 1]);
                                        float buffCalculation = float.Parse(changeAttModle[n]);
                                        targetBuffData.ChangeSkillAttribute(buffType, buffCalculation);
                                    }
                                }
                                else
                                {
                                    SuperDebug.LogError("改变的buffId在小技能树之前的的节点找不到，请策划查看下配置表 " + targetBuffId);
                                }
                            }
                        }
                    }
                }

                //大招技能树
                string bigskillTreeLevel = monsterObj.tree_level[0];
                string[] bigskillPoints = bigskillTreeLevel.Split('%');
                int bigskillPointId = int.Parse(bigskillPoints[0]);
                SkillModelObj skillByBigKindObj = StaticData.GetData<SkillModelObj>(bigskillPointId);
                for (int i = 0; i < skillByBigKindObj.point_group.Length; i++)
                {
                    string[] spGroup = skillByBigKindObj.point_group[i].Split('%');
                    bool isSkillPoint = int.Parse(spGroup[1]) == (int)POINT_TYPE.POINT_SKILL;
                    if (isSkillPoint)
                    {
                        int skillId = int.Parse(spGroup[2]);
                        int skillLevel = int.Parse(bigskillPoints[i + 1]);
                        if (skillLevel <= 0) continue;
                        // As in the little tree, any loaded buff point after this needs the skill
                        // point to have been loaded.
                        skillBigData = new SkillData(skillId, skillLevel);
                    }
                    else
                    {
                        int buffId = int.Parse(spGroup[2]);
                        int buffLevel = int.Parse(bigskillPoints[i + 1]);
                        if (buffLevel <= 0) continue;
                        BuffData buffData = new BuffData(buffId, buffLevel);
                        skillBigData.BuffDataDic.Add(buffId, buffData);
                        if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_HALO)
                        {
                            haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                        }
                        if (buffData.buffObj.buff_type == (int)BUFF_TYPE.BUFF_TALENT)
                        {
                            talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                        }
                        string[] changeAttModle = buffData.GetChangeAttributeList();
                        if (changeAttModle.Length > 0)
                        {
                            bool type = int.Parse(changeAttModle[2]) == (int)POINT_TYPE.POINT_SKILL;
                            if (type)
                            {
                                int skillId = int.Parse(changeAttModle[1]);
                                if (skillBigData.skillObj.ID != skillId)
                                {
                                    SuperDebug.LogError("大技能树后面的buff节点改变的技能不是主技能节点，策划请检查配置 " + skillId);
                                }
                                for (int n = 4; n < changeAttModle.Length; n += 2)
                                {
                                    int skillType = int.Parse(changeAttModle[n - 1]);
                                    int skillCalculation = int.Parse(changeAttModle[n]);
                                    skillBigData.ChangeSkillAttribute(skillType, skillCalculation);
                                }
                            }
                            else
                            {
                                int targetBuffId = int.Parse(changeAttModle[1]);
                                // Only earlier buff points of the big tree can be targets here.
                                if (skillBigData.BuffDataDic.ContainsKey(targetBuffId))
                                {
                                    //这样做是默认大技能树后面的buff改变的属性值都是小技能树前面的技能树
                                    BuffData targetBuffData = skillBigData.BuffDataDic[targetBuffId];
                                    for (int n = 4; n < changeAttModle.Length; n += 2)
                                    {
                                        int buffType = int.Parse(changeAttModle[n - 1]);
                                        float buffCalculation = float.Parse(changeAttModle[n]);
                                        targetBuffData.ChangeSkillAttribute(buffType, buffCalculation);
                                    }
                                }
                                else
                                {
                                    SuperDebug.LogError("改变的buffId在大技能树之前的的节点找不到，请策划查看下配置表 " + targetBuffId);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 怪物等级
        /// </summary>
        public override int Level
        {
            get
            {
                return _level;
            }
        }

        /// <summary>
        /// Anger starts at the configured Initial_rate and is replaced by any saved anger. A saved
        /// hp of 3000 with a total of 8000 gives _damageHp = -5000.
        /// </summary>
        public override void initBattleData()
        {
            base.initBattleData();
            _currentAnger = monsterObj.Initial_rate;
            if (saveAnger >= 0)
            {
                _currentAnger = saveAnger;
            }
            if (saveLeftHp >= 0)
            {
                _damageHp = saveLeftHp - getTotalHp();
            }
        }

        /// <summary>
        /// 战力一半是生存 一半是攻防
        /// </summary>
        /// <value>The fight power.</value>
        public override int FightPower
        {
            // Uses static attributes only, so buffs do not count. Example: hp 10000, defence 500
            // with factor 2, attack 1000 with factor 1 and fighting_capacity 10 give sqrt(11000 *
            // 1000) / 10 ≈ 331 after truncation.
            get
            {
                float fightPowerK = monsterObj.fight_power_k;
                double attack = GetStaticAttribute(AttributeType.attack);
                float aiAttack = StaticData.GetData<DwaBasicObj>(1).DWA_ai_ce_atk;
                double deffence = GetStaticAttribute(AttributeType.defence);
                float aiDeffence = StaticData.GetData<DwaBasicObj>(1).DWA_ai_ce_def;
                double hpValue = GetStaticAttribute(AttributeType.hp);
                float fightPowerValue = StaticData.GetData<CommonObj>(1).fighting_capacity;
                int fightPower = (int)(Math.Sqrt((hpValue + deffence * aiDeffence) * attack * aiAttack) / fightPowerValue);
                return fightPower;
            }
        }

        /// <summary>
        /// Like the hero version, but with no tower, talent or gene terms and no rounding. Raw
        /// 1000, equip 0, rate 0.2 and flat 50 give 1250.
        /// </summary>
        public override double GetDynamicAttribute(AttributeType attributeType)
        {
            if (_changePropertyValueDic.ContainsKey(attributeType))
            {
                return _changePropertyValueDic[attributeType];
            }
            double[] buffDoubleValue = GetBattleBuffRateAndValue(attributeType);
            double equipValue = drawAttributeDic[attributeType];
            double rawValue = GetStaticAttribute(attributeType);
            double curvalue = (rawValue + equipValue) * (1 + buffDoubleValue[0]) + buffDoubleValue[1];
            AttributeTypeConfigObj attributeTypeConfigObj = StaticData.GetData<AttributeTypeConfigObj>((int)attributeType);
            if (curvalue < 0 && !attributeTypeConfigObj.can_lt_0)
            {
                return 0;
            }
            return curvalue;
        }

        /// <summary>
        /// Forwards to GetRoleAttribute, so a subclass that overrides that method changes the
        /// static, dynamic and fight power values together.
        /// </summary>
        public override double GetStaticAttribute(AttributeType attributeType)
        {
            return GetRoleAttribute(attributeType);
        }

        public override double GetRoleAttribute(AttributeType attributeType)
        {
            return monsterObj.GetConfigAttribute(attributeType);
        }

        /*判断是否可以释放小技能 */
        protected override bool canLittleSkill()
        {
            if (!HasSmallSkillData)
            {
                return false;
            }
            // Random.value lies in [0, 1], so a rate of 30 gives about a 30% chance and a rate of
            // 100 or more always passes.
            float random = UnityEngine.Random.value * 100f;
            double littleSkillRate = GetDynamicAttribute(AttributeType.skill_little_rate);
            if (random <= littleSkillRate)
            {
                return true;
            }
            return false;
        }

        /** 职业 */
        public override int Career
        {
            get
            {
                return monsterObj.career;
            }
        }

        /** 派别 */
        public override int Pai
        {
            get
            {
                return monsterObj.pai;
            }
        }

        /** 性别 */
        public override int Sex
        {
            get
            {
                return monsterObj.sex;
            }
        }

        /** 普通技的id */
        public override int Skill_Common
        {
            get
            {
                return monsterObj.skill_common;
            }
        }

        /** 小技能id */
        public override int Skill_Little
        {
            get
            {
                return monsterObj.skill_little;
            }
        }

        /** 大招id */
        public override int Skill_Big
        {
            get
            {
                return monsterObj.skill_big;
            }
        }

        /** 主动技id */
        public override int Skill_Hold
        {
            get
            {
                return monsterObj.skill_hold;
            }
        }

        /** 普通技对象 */
        public override SkillObj Skill_Common_obj
        {
            get
            {
                return monsterObj.skill_common_obj;
            }
        }

        /** 小技能对象 */
        public override SkillObj Skill_Little_obj
        {
            get
            {
                return monsterObj.skill_little_obj;
            }
        }

        /** 大招对象 */
        public override SkillObj Skill_Big_obj
        {
            get
            {
                return monsterObj.skill_big_obj;
            }
        }

        /** 主动技对象 */
        public override SkillObj Skill_Hold_obj
        {
            get
            {
                return monsterObj.skill_hold_obj;
            }
        }

        /** 天赋 */
        public override int Aptitude
        {
            get
            {
                return monsterObj.aptitude;
            }
        }

        /// 杀死怪物转怪物都怒气
        public override int KillTargetEnergy
        {
            get
            {
                return monsterObj.kill_target_energy;
            }
        }

        /// 怪物id
        public override int ID
        {
            get
            {
                return monsterObj.ID;
            }
        }

        /// 怪物分数
        public override double Cup
        {
            get
            {
                return monsterObj.cup;
            }
        }

        /// 怪物名字
        public override string Name
        {
            get
            {
                return fashionData.Name;
            }
        }

        /*重构后*/
        public override float ModelScale
        {
            get
            {
                return m_monsterFashionData.ModelRate;
            }

        }

        public override int[] SpecialHit
        {
            get
            {
                return monsterObj.special_hit;
            }
        }
        public override ModelObj ModelObj
        {
            get
            {
                return fashionData.Model;
            }
        }

        /// <summary>
        /// Sums the remaining value of every absorb shield, counting negative values as 0.
        /// </summary>
        public override double GetTotalProtectHp()
        {
            double absorbChangeValue = 0;
            for (int i = 0; i < absorbDamageList.Count; i++)
            {
                int changeDamageHp = absorbDamageList[i].buffValue >= 0 ? absorbDamageList[i].buffValue : 0;
                absorbChangeValue += changeDamageHp;
            }
            return absorbChangeValue;
        }

        /// <summary>
        /// Previews the fraction of total hp a hit would remove without consuming any shields.
        /// Healing returns 0.
        /// </summary>
        public override double GetChangedHpRate(double damageHp)
        {
            if (damageHp >= 0)
            {
                return 0;
            }
            for (int i = 0; i < absorbDamageList.Count; i++)
            {
                double oldValue = damageHp;
                // A shield at least as large as the remaining damage absorbs it fully and brings
                // it to 0; otherwise the damage shrinks by the shield's value.
                damageHp = oldValue + absorbDamageList[i].buffValue > 0 ? 0 : oldValue + absorbDamageList[i].buffValue;
            }
            double totalHp = getTotalHp();
            // Example: total 1000, already -800 and a hit of -400 after shields go past -1000, so
            // the result is (1000 - 800) / 1000 = 0.2 instead of 0.4.
            if (_damageHp + damageHp < -totalHp)
            {
                return (totalHp + _damageHp) / totalHp;  // 要计入溢出 目标死透
            }

            return (-damageHp) / totalHp;
        }

        /// <summary>
        /// 改变生命值
        /// </summary>
        /// <param name="damageHp"></param>
        /// <param name="damageType"></param>
        public override bool changeHp(int damageHp, DamageType damageType)
        {
            bool hasAbsorbBuff = false;
            double cureRate = GetDynamicAttribute(AttributeType.cure_rate);
            if (damageHp > 0)
            {
                // Healing is scaled by cure_rate as a percentage: 200 with a rate of 50 becomes
                // 300.
                damageHp = (int)(damageHp * (100 + cureRate) / 100);
            }
            else
            {
                List<BuffData> removeBuffList = new List<BuffData>();
                for (int i = 0; i < absorbDamageList.Count; i++)
                {
                    int oldValue = damageHp;
                    // Each shield shrinks by the incoming damage. Damage of -150 against a shield
                    // of 100 leaves -50 damage and a shield of -50, which is then removed. Once
                    // the damage reaches 0, later shields are unchanged.
                    damageHp = oldValue + absorbDamageList[i].buffValue > 0 ? 0 : oldValue + absorbDamageList[i].buffValue;
                    absorbDamageList[i].buffValue += oldValue;
                    if (absorbDamageList[i].buffValue <= 0)
                    {
                        // Spent shields are collected first and removed after the loop, so the
                        // list is not changed while it is iterated.
                        removeBuffList.Add(absorbDamageList[i]);
                    }
                }
                // Checked before removal, so a shield used up by this hit still counts as
                // absorbing.
                if (absorbDamageList.Count > 0)
                {
                    hasAbsorbBuff = true;
                }
                for (int i = 0; i < removeBuffList.Count; i++)
                {
                    removeOneBuff(removeBuffList[i]);
                }
                removeBuffList.Clear();
            }
            _damageHp += damageHp;
            // Keeps _damageHp between -totalHp and 0, so overheal and overkill are both dropped.
            _damageHp = _damageHp > 0 ? 0 : _damageHp;
            double totalHp = getTotalHp();
            _damageHp = -_damageHp > totalHp ? -totalHp : _damageHp;
            if (-_damageHp == totalHp)
            {
                // Damage of these three types can leave the monster at 1 hp but never kills it.
                if (damageType == DamageType.Hold || damageType == DamageType.ReDamage || damageType == DamageType.OutBlood)
                {
                    _damageHp = -totalHp + 1;
                }
            }
            SuperEvent warToTool = new SuperEvent("CHANGE_HP_NUM");
            warToTool.data = new System.Object[2];
            warToTool.data[0] = this.source;
            // Reports the change after healing scaling and shield absorption.
            warToTool.data[1] = damageHp;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, warToTool);
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(this.source);
            if (battleRole != null)
            {
                battleRole.showRoleHp();
            }
            return hasAbsorbBuff;
        }
        public override void changeAngerNum(int changeAngerNumber, bool needShowAngerChangeEffect, bool can2Big)
        {
            if (changeAngerNumber == 0)
            {
                return;
            }
            // While sealed, gains are ignored but losses still apply.
            if (changeAngerNumber > 0 && this.isSeal())
            {
                return;
            }
            if (changeAngerNumber > 0)
            {
                // Only gains are scaled by energy_up_rate as a percentage: 20 with a rate of 50
                // becomes 30. The effect shows the scaled value.
                changeAngerNumber = (int)(changeAngerNumber * (1 + GetDynamicAttribute(AttributeType.energy_up_rate) / 100));
            }
            if (needShowAngerChangeEffect)
            {
                BuffManager.Instance.playChangeAngerEffect(this.source, changeAngerNumber);
            }
            this._currentAnger += changeAngerNumber;
            this._currentAnger = this._currentAnger >= 0 ? this._currentAnger : 0;
            // Clamps anger to between 0 and CommonObj 1's energy_max.
            this._currentAnger = this._currentAnger <= StaticData.GetData<CommonObj>(1).energy_max ? this._currentAnger : StaticData.GetData<CommonObj>(1).energy_max;
            SuperEvent warToTool = new SuperEvent("CHANGE_ANGER_NUM");
            warToTool.data = new System.Object[1];
            warToTool.data[0] = this.source;
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, warToTool);

            // At full anger during PREBATTLE, the big skill is queued as the pre-attack. Positions
            // below ENEMY_POS_1 qualify only when SideAttack is HERO_FIRST, and positions from
            // ENEMY_POS_1 up only when it is MONSTER_FIRST.
            if (can2Big && this._currentAnger >= (StaticData.GetData<CommonObj>(1).energy_max)
                && (BattleManager.Instance.battleProcessController.State == (int)BattleProcessController.DASTATE.PREBATTLE))
            {
                if (source < (int)RoleSite.ENEMY_POS_1
                    && BattleManager.Instance.battleProcessController.SideAttack == (int)SIDE_FIRST.HERO_FIRST
                    && this.canBigSkill())
                {
                    preAttackType = (int)SkillUseType.big_skill;
                }
                else if (source >= (int)RoleSite.ENEMY_POS_1
                    && BattleManager.Instance.battleProcessController.SideAttack == (int)SIDE_FIRST.MONSTER_FIRST
                    && this.canBigSkill())
                {
                    preAttackType = (int)SkillUseType.big_skill;
                }

            }
        }
        public override bool CanBeHold
        {
            get
            { return monsterObj.canBeHold; }
        }

        /// <summary>
        /// Needs big skill data and full anger, plus either max_anger_big_skill or the current band
        /// listed in big_skill_round. With rounds [2, 4] and band 3, only the flag allows it.
        /// </summary>
        protected override bool canBigSkill()
        {
            int curBand = BattleManager.Instance.battleProcessController.CurBand;
            bool hasBandCanReleaseBig = false;
            for (int i = 0; i < monsterObj.big_skill_round.Length; i++)
            {
                if (curBand == monsterObj.big_skill_round[i])
                {
                    hasBandCanReleaseBig = true;
                    break;
                }
            }
            return (HasBigSkillData && _currentAnger >= StaticData.GetData<CommonObj>(1).energy_max
                 && (monsterObj.max_anger_big_skill == true ||  /** 达到条件直接放大招 */ hasBandCanReleaseBig));
        }

        /// <summary>
        /// 角色类型
        /// </summary>
        /// <value>The type of the role.</value>
        public override RoleType roleType
        {
            get
            {
                return RoleType.MONSTER;
            }
        }

        public override bool CanAttack
        {
            get
            {
                return monsterObj.can_attack;
            }
        }

        public override FashionData fashionData
        {
            get
            {
                return m_monsterFashionData;
            }
        }

        public override void disposeData()
        {

        }

        public override double GetGeneEffectByType(GeneEffectType geneEffectType)
        {
            SuperDebug.LogError("怪物没有基因 GetGeneEffectByType");
            return 0;
        }

        /// <summary>
        /// Returns { 0, 0 }, the same [rate, value] shape that the attribute formulas index.
        /// </summary>
        public override double[] GetGeneAttributeAddAll(AttributeType attributeType)
        {
            SuperDebug.LogError("怪物没有基因 GetGeneAttributeAddAll");
            return new double[2];
        }
    }
}
