/*
 * Battle data for a hero in PVP, where quality, star, level, total hp and starting anger come from
 * a server record instead of local progress. The constructor loads the hero's config, picks its
 * fashion, and builds its skills and passive buffs from three skill groups derived from the hero
 * ID. Plain buff add and remove only log errors. Buffs arrive through addOnePvpBuff, which lists
 * them, shows them and applies the absorb-damage effect. Hp is tracked as accumulated damage
 * between minus the total and zero, and both hp and anger changes raise events on the battle view.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.lib.superFunction;
using game.common;
using game.data;
using game.modules.battle.buff;
using game.modules.fashion;
using MsgPb;
using UnityEngine;
using Object = System.Object;

namespace game.modules.battle.pvp.data
{
    public class PvpHeroData : HeroData
    {
        private heropvp _heroPvpInfo;

        public PvpHeroData(heropvp heropvpInfo)
        {
            _heroPvpInfo = heropvpInfo;
            heroObj = StaticData.GetData<HeroObj>(_heroPvpInfo.heroid);
            _buffList = new List<BuffData>();
            _buffDic = new Dictionary<int, List<BuffData>>();
            // Fashion 0 means none is chosen, so the hero's configured default is used. Any other
            // value is treated as a fashion ID.
            if (_heroPvpInfo.fashion == 0)
            {
                m_heroFashion = FashionTools.GetHeroDefaultFashionFromConfig(_heroPvpInfo.heroid);
            }
            else
            {
                m_heroFashion = new FashionData(_heroPvpInfo.fashion);
            }
            
            initMaxSkill();
        }

        public override int GetQuality()
        {
            return _heroPvpInfo.quality;
        }

        public override int GetQualityId()
        {
            // Config base plus the quality step from the server. For example, base 100 at quality
            // 3 gives 103.
            return heroObj.quality_id + _heroPvpInfo.quality;
        }

        public override int Star
        {
            get { return _heroPvpInfo.star; }
        }

        public override int Level
        {
            get { return _heroPvpInfo.lv; }
        }

        private void initMaxSkill()
        {
            // Common and hold skills are always level 1 here. Little and big start null and are
            // filled from the skill groups below.
            skillCommonData = new SkillData(heroObj.skill_common, 1);
            skillHoldData = new SkillData(heroObj.skill_hold, 1);
            skillLittleData = null;
            skillBigData = null;

            // Skill groups are found by integer division of the hero ID. For example, ID 10101
            // gives 101, so groups 102, 103 and 104 are read in turn.
            int littleSkillGroupId = heroObj.ID / 100 + 1;
            SkillModelObj littleModelObj = StaticData.GetData<SkillModelObj>(littleSkillGroupId);
            for (int i = 0; i < littleModelObj.point_group.Length; i++)
            {
                string point = littleModelObj.point_group[i];
                // Each entry is split on '%'. Field 1 is the kind (1 means skill, anything else a
                // buff), field 2 the ID and field 3 the level; field 0 is not read. An entry with
                // fewer than four fields or non-numeric values throws.
                string[] littleArray = point.Split('%');
                int type = int.Parse(littleArray[1]);
                int buffId = int.Parse(littleArray[2]);
                int buffLevel = int.Parse(littleArray[3]);

                if (type == 1)
                {
                    // The first group's skill entry becomes skillBigData. It must come before that
                    // group's buff entries, because they are added to its BuffDataDic.
                    skillBigData = new SkillData(buffId, buffLevel);
                }
                else
                {
                    BuffData buffData = new BuffData(buffId, buffLevel);
                    if (buffData.buffObj.buff_type == BuffKindType.BUFF_HALO)
                    {
                        // Dictionary.Add throws on a repeated key, so each halo or talent buff ID
                        // may appear only once across the three groups.
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

                    if (buffData.buffObj.buff_type == BuffKindType.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

                    // Every buff in this group is also attached to the skill, whatever its kind.
                    skillBigData.BuffDataDic.Add(buffData.buffObj.ID, buffData);
                }
            }

            int midSkillGroupId = heroObj.ID / 100 + 2;
            SkillModelObj midModelObj = StaticData.GetData<SkillModelObj>(midSkillGroupId);
            for (int i = 0; i < midModelObj.point_group.Length; i++)
            {
                string point = midModelObj.point_group[i];
                string[] midArray = point.Split('%');
                int type = int.Parse(midArray[1]);
                int buffId = int.Parse(midArray[2]);
                int buffLevel = int.Parse(midArray[3]);

                if (type == 1)
                {
                    // The second group's skill entry becomes skillLittleData and, as above, must
                    // precede that group's buffs.
                    skillLittleData = new SkillData(buffId, buffLevel);
                }
                else
                {
                    BuffData buffData = new BuffData(buffId, buffLevel);
                    if (buffData.buffObj.buff_type == BuffKindType.BUFF_HALO)
                    {
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

                    if (buffData.buffObj.buff_type == BuffKindType.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }

                    skillLittleData.BuffDataDic.Add(buffData.buffObj.ID, buffData);
                }
            }

            int bigSkillGroupId = heroObj.ID / 100 + 3;
            SkillModelObj bigModelObj = StaticData.GetData<SkillModelObj>(bigSkillGroupId);
            for (int i = 0; i < bigModelObj.point_group.Length; i++)
            {
                SuperDebug.Log("point_group : " + bigModelObj.point_group[i]);
                string point = bigModelObj.point_group[i];
                string[] bigArray = point.Split('%');
                int type = int.Parse(bigArray[1]);
                int buffId = int.Parse(bigArray[2]);
                int buffLevel = int.Parse(bigArray[3]);

                // The third group holds no skill, so a skill entry only logs an error and is
                // skipped.
                if (type == 1)
                {
                    SuperDebug.LogError("天赋树中不应该有技能");
                }
                else
                {
                    BuffData buffData = new BuffData(buffId, buffLevel);
                    // Here halo and talent are exclusive branches, and any other buff kind is
                    // logged and dropped. Unlike the first two groups, no buff is attached to a
                    // skill.
                    if (buffData.buffObj.buff_type == BuffKindType.BUFF_HALO)
                    {
                        haloBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else if (buffData.buffObj.buff_type == BuffKindType.BUFF_TALENT)
                    {
                        talentBuffDataDic.Add(buffData.buffObj.ID, buffData);
                    }
                    else
                    {
                        SuperDebug.LogError("英雄身上天赋树中为什么会有普通类buff，请策划检查！！！！ " + buffData.buffObj.ID);
                    }
                }
            }

            // Runs once all three groups are read, so it sees the complete halo and talent
            // dictionaries.
            refreshSkillBuffChangeAttribute();
        }

        public override void initBattleData()
        {
            base.initBattleData();
            // Set after the base call, so the server's anger value is the last one written.
            _currentAnger = _heroPvpInfo.anger;
        }

        public override void addOneBuff(BuffData buffData)
        {
            SuperDebug.LogError("addOneBuff hero 竞技场报错");
        }

        public override void removeOneBuff(BuffData buffData)
        {
            SuperDebug.LogError("removeOneBuff hero 竞技场报错");
        }

        public override void addOnePvpBuff(BuffData buffData)
        {
            // A role with no hp takes no new buffs.
            if (hasNoHp)
            {
                return;
            }
            // The buff is listed first, then its visual is shown using the flag the list step
            // returns, then its effect is applied.
            bool isTransBuff = addOneBuffToBuffList(buffData);

            addOneBuffArt(buffData, isTransBuff);

            addOnePvpBuffLogic(buffData);
        }

        public override void addOnePvpBuffLogic(BuffData buffData)
        {
            // Only absorb-damage buffs have a PVP effect here. They join absorbDamageList, and the
            // battle view receives REFRESH_PROTECT_HP with this role's source.
            if (buffData.buffObj.buff_subType == BuffKindType.BUFF_ABSORB_DAMAGE)
            {
                absorbDamageList.Add(buffData);
                SuperEvent evt = new SuperEvent("REFRESH_PROTECT_HP");
                evt.data = new Object[] {source};
                SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            }
        }

        public override double getTotalHp()
        {
            return (double)_heroPvpInfo.hp;
        }

        public override bool changeHp(int damageHp, DamageType damageType)
        {
            // _damageHp holds damage taken as a value from -totalHp to 0. Positive input heals,
            // but it cannot push the value above 0.
            _damageHp += damageHp;
            _damageHp = _damageHp > 0 ? 0 : _damageHp;
            double totalHp = getTotalHp();
            // For example, with total 1000, a stored -950 and damage -100, the sum is -1050, which
            // is clamped to -1000.
            _damageHp = -_damageHp > totalHp ? -totalHp : _damageHp;
            if (_damageHp == -totalHp)
            {
                // A killing hit of type Hold, ReDamage or OutBlood leaves 1 hp instead, so -1000
                // becomes -999.
                if ((damageType == DamageType.Hold) || (damageType == DamageType.ReDamage) ||
                     (damageType == DamageType.OutBlood))
                {
                    _damageHp = -totalHp + 1;
                }
            }
            SuperEvent evt = new SuperEvent("CHANGE_HP_NUM");
            evt.data = new Object[] {source};
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
            // If the role view is missing, only the event is sent.
            BattleRole battleRole = BattleManager.Instance.battleRoleController.GetRoleByIndex(source);
            if (battleRole != null)
            {
                battleRole.showRoleHp();
            }
            // Returns false whatever the damage.
            return false;
        }

        public override void changeAngerNum(int changeAngerNum, bool needShowAngerChangeEffect, bool can2Big)
        {
            if (needShowAngerChangeEffect)
            {
                BuffManager.Instance.playChangeAngerEffect(source, changeAngerNum);
            }
            _currentAnger += changeAngerNum;
            _currentAnger = _currentAnger >= 0 ? _currentAnger : 0;
            // Anger is clamped between 0 and energy_max of common config entry 1. For example,
            // with max 100, anger 90 and a change of +30, the result is 100.
            _currentAnger = _currentAnger <= StaticData.GetData<CommonObj>(1).energy_max
                ? _currentAnger
                : StaticData.GetData<CommonObj>(1).energy_max;
            SuperEvent evt = new SuperEvent("CHANGE_ANGER_NUM");
            evt.data = new Object[] {source};
            SuperFunction.Instance.DispatchEvent(BattleManager.Instance.battleView.gameObject, evt);
        }

        public override bool hasNoHp
        {
            get
            {
                if (CurrentHp <= 0)
                {
                    return true;
                }
                return false;
            }
        }

        public override void disposeData()
        {
        }
    }
}
